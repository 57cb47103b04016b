// Stand-in for the NGUI widgets and tween the scripts use (global namespace, as in NGUI): labels,
// sprites, sliders and textures hold what they show; TweenPosition moves on unscaled time.
using UnityEngine;

public class UIWidget : MonoBehaviour { }

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite { }

public class UISlider : UIWidget
{
	public float sliderValue = 1f;
}

/// <summary>A texture on screen; each change of texture is printed, as the screen shows it.</summary>
public class UITexture : UIWidget
{
	Texture texture;
	public Texture mainTexture
	{
		get => texture;
		set
		{
			texture = value;
			Engine.Print("[screen] " + Engine.PathOf(transform) + ": texture " + (value == null ? "none" : value.name));
		}
	}
}

/// <summary>Moves its object's local position to a target over a duration, also while the game is paused.</summary>
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1f;
	float factor;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tp = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tp.from = go.transform.localPosition;
		tp.to = pos;
		tp.duration = duration;
		tp.factor = 0f;
		tp.enabled = true;
		return tp;
	}

	void Update()
	{
		factor = duration > 0f ? factor + Time.unscaledDeltaTime / duration : 1f;
		transform.localPosition = Vector3.Lerp(from, to, factor);
		if (factor >= 1f) enabled = false;
	}
}
