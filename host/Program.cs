using System;
using System.IO;

namespace Host
{
	/// <summary>
	/// Starts the game as the phone's Unity player would, at the splash scene (or the scene named
	/// as the first argument), then runs one typed command a line from standard input.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string prefs = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");
			var runner = new Runner(prefs, args.Length > 0 ? args[0] : Scenes.Splash);
			string line;
			while (!runner.Quit && (line = Console.ReadLine()) != null)
			{
				if (!runner.Do(line)) Console.WriteLine("unknown command: " + line);
			}
			return 0;
		}
	}
}
