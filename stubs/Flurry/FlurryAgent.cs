// Stand-in for the Flurry analytics plugin: records each event with its parameters and logs it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FlurryAgent
{
	public static List<KeyValuePair<string, Dictionary<string, string>>> Events = new List<KeyValuePair<string, Dictionary<string, string>>>();

	public static void LogEvent(string name, Dictionary<string, string> parameters)
	{
		Dictionary<string, string> copy = new Dictionary<string, string>(parameters ?? new Dictionary<string, string>());
		Events.Add(new KeyValuePair<string, Dictionary<string, string>>(name, copy));
		Debug.Log("Flurry " + name + " " + string.Join(",", copy.Select(kv => kv.Key + "=" + kv.Value)));
	}

	public static void Reset()
	{
		Events.Clear();
	}
}
