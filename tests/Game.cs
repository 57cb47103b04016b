using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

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

namespace Tests
{
	/// <summary>What a run's tests look at and place, through the scene's own objects and scripts.</summary>
	public static class Run
	{
		/// <summary>From the splash into a run, past the tutorial unless the prefs say otherwise.</summary>
		public static Game Start(params string[] prefLines)
		{
			Game g = Game.AtMenu(prefLines.Length == 0 ? new[] { "TUTORIAL=1" } : prefLines);
			g.Run("click PlayClickBtn");
			return g;
		}

		public static GameObject Player => Game.Find("Main Player");
		public static PlayerControllerScript Controller => Player.GetComponent<PlayerControllerScript>();
		public static MainScript Main => Game.Script<MainScript>();
		public static ScoreManager Score => Game.Script<ScoreManager>();
		public static ObjectPoolingScript Pool => Game.Script<ObjectPoolingScript>();
		public static ZombieChase Chaser => Game.Script<ZombieChase>("ZombieChase");

		/// <summary>A point in the player's lane, this far ahead.</summary>
		public static Vector3 Ahead(float distance, float height = 0f)
		{
			Transform p = Player.transform;
			return new Vector3(p.position.x, height, p.position.z) + p.forward * distance;
		}

		/// <summary>Places a free pooled obstacle of this kind this far ahead in the player's lane.</summary>
		public static GameObject Obstacle(string kind, float distance)
		{
			int index = System.Array.FindIndex(Pool._obstaclePoolArr, o => o.name == kind && !o.active);
			Pool.PlaceObstacleForTutorial(index, Ahead(distance));
			return Pool._obstaclePoolArr[index];
		}

		/// <summary>Places a pooled coin this far ahead, as ObjectPoolingScript does.</summary>
		public static GameObject Coin(float distance, float sideways = 0f)
		{
			GameObject coin = Pool._coinPool.First(c => !c.active);
			coin.SetActiveRecursively(true);
			coin.GetComponent<CoinsScript>().ActivateObject(Ahead(distance, 1f) + Player.transform.right * sideways, Player);
			return coin;
		}

		/// <summary>Places the pooled power-up with this tag ahead, as ObjectPoolingScript's placing does.</summary>
		public static GameObject PowerUp(string tag, float distance)
		{
			GameObject p = Pool._powerUpsPoolArr.First(x => x.tag == tag);
			p.transform.position = Ahead(distance, 1f);
			p.SetActiveRecursively(true);
			return p;
		}

		/// <summary>A zombie from the platforms' own prefab, this far ahead.</summary>
		public static GameObject Zombie(float distance)
		{
			GameObject prefab = Engine.All.First(g => g.name == "StartPoint").GetComponent<WaypointsScript>().zombie;
			return (GameObject)Object.Instantiate(prefab, Ahead(distance), Player.transform.rotation);
		}
	}
}
