// Stand-in for Unity's rendering, camera, animation and audio types. Nothing is drawn: a
// renderer is visible while it lies in front of the main camera within its far distance, clips
// are timed by their length and speed, and sounds are counted.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}
	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}
	public class Shader : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader = new Shader();
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;
		public Texture GetTexture(string propertyName) => textures.TryGetValue(propertyName, out Texture t) ? t : null;
		internal Material Copy()
		{
			var m = new Material { name = name, shader = shader };
			foreach (var kv in textures) m.textures[kv.Key] = kv.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Unlike Unity, where reading renderer.material gives the renderer its own instance of a
		/// shared material, this stub keeps a plain field, so two renderers get separate materials
		/// only through the copy made in OnCopied.
		/// </summary>
		public Material material = new Material();
		internal bool visible;
		internal override void OnCopied() => material = material.Copy();
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		/// <summary>
		/// Finds the first active object named Main Camera that has a Camera, while Unity picks the
		/// first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.Live().Where(g => g.active && g.name == "Main Camera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float speed = 1f;
		public float time;
		public WrapMode wrapMode;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;

		public void AddClip(AnimationClip c, string name)
		{
			states[name] = new AnimationState { clip = c, wrapMode = c.wrapMode };
			if (clip == null) clip = c;
		}
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public bool isPlaying => states.Values.Any(s => s.enabled);
		public bool IsPlaying(string name) => this[name]?.enabled == true;
		public bool Play() => clip != null && Play(clip.name);
		public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
		/// <summary>Plays the clip, from its start unless it is already playing, and stops the others (one layer here).</summary>
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			if (!s.enabled) s.time = 0f;
			Stop();
			s.enabled = true;
			return true;
		}
		public void CrossFade(string name)
		{
			if (!IsPlaying(name)) Play(name);
		}
		public void Stop()
		{
			foreach (AnimationState s in states.Values) { s.enabled = false; }
		}
		internal void Step(float dt)
		{
			foreach (AnimationState s in states.Values.Where(s => s.enabled))
			{
				s.time += dt * s.speed;
				if ((s.wrapMode == WrapMode.Once || s.wrapMode == WrapMode.Default) && s.time >= s.clip.length) { s.enabled = false; s.time = 0f; }
			}
		}
		internal override void OnActivated() { if (playAutomatically) Play(); }
		internal override void OnCopied()
		{
			var copy = new Dictionary<string, AnimationState>();
			foreach (var kv in states) copy[kv.Key] = new AnimationState { clip = kv.Value.clip, speed = kv.Value.speed, wrapMode = kv.Value.wrapMode };
			states = copy;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		/// <summary>The clips this source has played, in order.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { if (!mute) played.Add(clip); }
	}

	public static partial class Engine
	{
		/// <summary>Sends OnBecameVisible and OnBecameInvisible as renderers enter or leave the camera's view.</summary>
		static void StepVisibility()
		{
			Camera cam = Camera.main;
			if (cam == null) return;
			Vector3 eye = cam.transform.position, look = cam.transform.forward;
			foreach (Renderer r in Active<Renderer>())
			{
				Vector3 d = r.transform.position - eye;
				bool seen = r.enabled && Vector3.Dot(d, look) > 0 && d.magnitude <= cam.farClipPlane;
				if (seen == r.visible) continue;
				r.visible = seen;
				r.gameObject.SendMessage(seen ? "OnBecameVisible" : "OnBecameInvisible");
			}
		}

		static void StepAnimations()
		{
			foreach (Animation a in Active<Animation>()) a.Step(Time.deltaTime);
		}
	}
}
