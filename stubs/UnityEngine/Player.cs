// Stand-in for Unity's Time, Input, PlayerPrefs, Application, Screen and Debug. The host feeds
// Input; PlayerPrefs are kept in a text file of key=value lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { Android, WindowsEditor }
	public enum SleepTimeout { NeverSleep = -1, SystemSetting = -2 }
	public enum KeyCode { None, Escape, Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public static class Time
	{
		/// <summary>Scales deltaTime and the time that Invoke and WaitForSeconds run on.</summary>
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		internal static float unscaledDeltaTime { get; private set; }
		internal static void Reset() { timeScale = 1f; deltaTime = 0f; time = 0f; realtimeSinceStartup = 0f; }
		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Input as the host feeds it: keys by name, the mouse and one finger.</summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static bool mouseDown, mouseUp;
		static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition { get; private set; }

		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); touchList.Clear(); mouseDown = mouseUp = false; }
		internal static void EndFrame() { down.Clear(); up.Clear(); mouseDown = mouseUp = false; }

		/// <summary>Host: a key goes down (true) or up (false) for the coming frame.</summary>
		public static void SetKey(string name, bool pressed)
		{
			name = name.ToLowerInvariant();
			if (pressed) { held.Add(name); down.Add(name); }
			else { held.Remove(name); up.Add(name); }
		}
		/// <summary>Host: the mouse button at a position; pressed, released, or held (null).</summary>
		public static void SetMouse(Vector3 position, bool? pressed)
		{
			mousePosition = position;
			if (pressed == true) mouseDown = true;
			if (pressed == false) mouseUp = true;
		}
		/// <summary>Host: the touches of the coming frame.</summary>
		public static void SetTouches(params Touch[] t) { touchList.Clear(); touchList.AddRange(t); }

		static string Name(KeyCode k) => k.ToString().ToLowerInvariant();
		public static bool GetKey(string name) => held.Contains(name.ToLowerInvariant());
		public static bool GetKeyDown(string name) => down.Contains(name.ToLowerInvariant());
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
		public static bool GetKeyUp(string name) => up.Contains(name.ToLowerInvariant());
		public static bool GetKeyUp(KeyCode key) => GetKeyUp(Name(key));
		/// <summary>"Jump" is the space key, as in Unity's default input settings.</summary>
		public static bool GetButton(string buttonName) => buttonName == "Jump" && GetKey("space");
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
	}

	/// <summary>Kept as key=value lines in the file given to Load, written on each change.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string path;

		/// <summary>Host: reads the preferences kept in this file (none yet if it is missing).</summary>
		public static void Load(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}
		static void Write(string key, string value)
		{
			values[key] = value ?? "";
			if (path != null) File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
		}
		public static int GetInt(string key) => values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
		public static void SetInt(string key, int value) => Write(key, value.ToString());
		public static string GetString(string key) => values.TryGetValue(key, out string v) ? v : "";
		public static void SetString(string key, string value) => Write(key, value);
	}

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static int targetFrameRate;
		/// <summary>Loads the scene at the end of this frame, as Unity does.</summary>
		public static void LoadLevel(string name) => Engine.RequestLevel(name);
		public static void OpenURL(string url) => Engine.Print("[url] " + url);
		public static void Quit()
		{
			if (Engine.QuitRequested) return;
			Engine.QuitRequested = true;
			Engine.Broadcast("OnApplicationQuit");
			Engine.Print("[app] quit");
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static SleepTimeout sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("[log] " + message);
		public static void LogWarning(object message) => Engine.Print("[warning] " + message);
	}
}
