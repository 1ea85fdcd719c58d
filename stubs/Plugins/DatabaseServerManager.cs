// Stand-in for the ad service: it shows no ad, it logs the request.
using UnityEngine;

namespace ObveZa.Scene.Main
{
	public static class DatabaseServerManager
	{
		public enum Type
		{
			ResultAutoInterstitialAd
		}
		public static void AdView(Type type)
		{
			Debug.Log("Interstitial ad: " + type);
		}
	}
}
