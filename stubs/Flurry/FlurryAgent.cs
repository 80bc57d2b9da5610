// Stand-in for the Flurry analytics plugin: logs each event with its parameters.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FlurryAgent
{
	public static void LogEvent(string name, Dictionary<string, string> parameters)
	{
		Debug.Log("Flurry " + name + " " + string.Join(",", parameters.Select(kv => kv.Key + "=" + kv.Value)));
	}
}
