using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>Runs the frames and turns typed commands into taps, keys, swipes and app events.</summary>
	public class Runner
	{
		public Runner(string prefsFile, string scene)
		{
			Engine.Reset();
			AdMobAndroid.Reset();
			TapjoyPlugin.Reset();
			NerdFlurry.Events.Clear();
			PlayerPrefs.Load(prefsFile);
			Engine.SceneBuilder = Scenes.Build;
			Engine.LoadLevel(scene);
		}

		public bool Quit => Engine.QuitRequested;

		public void Frames(int n)
		{
			for (int i = 0; i < n && !Quit; i++) Engine.Frame();
		}

		/// <summary>Runs one command line; false when it is not a command.</summary>
		public bool Do(string line)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) return true;
			switch (w[0])
			{
				case "wait": Frames(w.Length > 1 ? int.Parse(w[1], CultureInfo.InvariantCulture) : 1); return true;
				case "click":
					if (w.Length < 2) return false;
					Click(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null);
					Frames(1);
					return true;
				case "key":
					if (w.Length < 2) return false;
					Input.SetKey(w[1], true); Frames(1);
					Input.SetKey(w[1], false); Frames(1);
					return true;
				case "swipe": return w.Length > 1 && Swipe(w[1]);
				case "pause": Engine.Broadcast("OnApplicationPause", true); return true;
				case "resume": Engine.Broadcast("OnApplicationPause", false); return true;
				case "show": Show(); return true;
				case "quit": Application.Quit(); return true;
			}
			return false;
		}

		/// <summary>A tap, taking one frame, on the button whose handler is the method: sent to the named active object, or else to the first active object with a script that has it.</summary>
		public void Click(string method, string target)
		{
			if (target != null)
			{
				GameObject go = GameObject.Find(target);
				if (go == null) Engine.Print("no active object " + target);
				else go.SendMessage(method);
				return;
			}
			GameObject button = Engine.All.FirstOrDefault(g => g.active && g.GetComponents<MonoBehaviour>().Any(mb => mb.enabled && Engine.Handles(mb, method)));
			if (button == null) Engine.Print("no active button for " + method);
			else button.SendMessage(method);
		}

		/// <summary>A finger swipe over three frames, which also drives the mouse as a phone does.</summary>
		public bool Swipe(string direction)
		{
			Vector2 d;
			switch (direction)
			{
				case "up": d = new Vector2(0, 200); break;
				case "down": d = new Vector2(0, -200); break;
				case "left": d = new Vector2(-200, 0); break;
				case "right": d = new Vector2(200, 0); break;
				default: return false;
			}
			Vector2 start = new Vector2(Screen.width / 2, Screen.height / 2), end = start + d;
			Input.SetTouches(new Touch { phase = TouchPhase.Began, position = start });
			Input.SetMouse(start, true);
			Frames(1);
			Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = end });
			Input.SetMouse(end, null);
			Frames(1);
			Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = end });
			Input.SetMouse(end, false);
			Frames(1);
			Input.SetTouches();
			return true;
		}

		/// <summary>Prints each active UI widget with its path and what it shows.</summary>
		public void Show()
		{
			foreach (GameObject go in Engine.All.Where(g => g.active))
				foreach (UIWidget w in go.GetComponents<UIWidget>())
					Engine.Print(Engine.PathOf(go.transform) + ": " + Describe(w));
		}

		static string Describe(UIWidget w)
		{
			switch (w)
			{
				case UILabel l: return "\"" + l.text + "\"";
				case UISprite s: return "sprite " + s.spriteName;
				case UISlider s: return "slider " + s.sliderValue.ToString("0.00", CultureInfo.InvariantCulture);
				case UITexture t: return "texture " + (t.mainTexture == null ? "none" : t.mainTexture.name);
			}
			return w.GetType().Name;
		}
	}
}
