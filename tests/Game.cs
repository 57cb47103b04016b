using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// One start of the program as the host makes it, with its own PlayerPrefs file: commands are
	/// typed as at the host's prompt, and what the game prints is kept. A script's exception fails
	/// the test.
	/// </summary>
	public sealed class Game : IDisposable
	{
		readonly StringWriter output = new StringWriter();
		public readonly string Prefs;
		public Runner Runner { get; private set; }

		public Game(string scene = Scenes.Splash, string prefs = null, params string[] prefLines)
		{
			Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
			if (prefLines.Length > 0) File.WriteAllLines(Prefs, prefLines);
			Start(scene);
		}

		/// <summary>Starts the program again on the same PlayerPrefs file.</summary>
		public void Start(string scene = Scenes.Splash)
		{
			CheckErrors();
			Engine.Out = output;
			UnityEngine.Random.seed = 7;
			Runner = new Runner(Prefs, scene);
		}

		/// <summary>From the splash to the main menu.</summary>
		public static Game AtMenu(params string[] prefLines)
		{
			var g = new Game(Scenes.Splash, null, prefLines);
			g.Run("wait 130");
			return g;
		}

		public Game Run(params string[] commands)
		{
			foreach (string c in commands) Assert.True(Runner.Do(c), "not a command: " + c);
			return this;
		}

		public string Output => output.ToString();
		/// <summary>What was printed since the mark.</summary>
		public string Since(int mark) => Output.Substring(mark);
		public int Mark => output.GetStringBuilder().Length;

		public static GameObject Find(string path) => GameObject.Find(path);
		public static bool Active(string path) => Find(path) != null;
		public static string Text(string path) => Find(path).GetComponent<UILabel>().text;
		public static string Sprite(string path) => Find(path).GetComponent<UISprite>().spriteName;
		public static T Script<T>(string path = "GameManager") where T : Component => Find(path).GetComponent<T>();

		void CheckErrors()
		{
			Assert.True(Engine.Errors.Count == 0, "a script threw: " + string.Join("\n", Engine.Errors.Select(e => e.ToString())));
		}

		public void Dispose()
		{
			Engine.Out = Console.Out;
			CheckErrors();
			File.Delete(Prefs);
		}
	}
}
