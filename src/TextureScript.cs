/*
 * Plays textures as a one-shot flipbook on this renderer's material and deactivates the object
 * once the last frame is shown; OnEnable restarts it from frame 0.
 */
using UnityEngine;

public class TextureScript : MonoBehaviour {
	
	public Texture[] textures; 
	public float changeInterval = 0.33F; 
	private float calcTime = 0;
	
	void Start () {
		calcTime = 0;
	}
	
	void Update () {
		if( textures.Length == 0 )
			return;

		int index = (int)( calcTime / changeInterval );
		index = index % textures.Length;
		renderer.material.mainTexture = textures[ index ];
		if(index == textures.Length - 1)
		{
			index = 0;
			gameObject.SetActiveRecursively(false);
		}
		// Time advances by a fixed 0.01 per frame, so with an interval of 0.33 each texture shows
		// for about 33 frames, whatever the frame rate.
		calcTime +=0.01f;
	}
	void OnEnable()
	{
		calcTime = 0;
	}
}
