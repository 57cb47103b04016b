// Stand-in for the Flurry analytics plugin: each session start, event and session end is recorded
// in order and printed.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NerdFlurry
{
	/// <summary>Every event logged since the program started, with its parameters.</summary>
	public static readonly List<(string name, Dictionary<string, string> parameters)> Events = new List<(string, Dictionary<string, string>)>();

	public void StartSession(string apiKey) => Engine.Print("[flurry] session started");
	public void EndSession() => Engine.Print("[flurry] session ended");
	public void LogEvent(string eventName, bool timed) => LogEvent(eventName, new Dictionary<string, string>(), timed);
	public void LogEvent(string eventName, Dictionary<string, string> parameters, bool timed)
	{
		Events.Add((eventName, new Dictionary<string, string>(parameters)));
		Engine.Print("[flurry] event: " + eventName + (parameters.Count > 0 ? " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}" : ""));
	}
}
