// Stand-in for the Chartboost ads plugin: an interstitial request is only written to the log.
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		public static void showInterstitial(string location)
		{
			Debug.Log("Chartboost showInterstitial: " + location);
		}

		// No interstitial is ever on screen here, so the back key is never taken by one.
		public static bool onBackPressed()
		{
			return false;
		}
	}
}
