// Stand-ins for Unity Ads (UnityEngine.Advertisements) and the Chartboost SDK (ChartboostSDK): no ad can be
// downloaded here, so Unity Ads is never ready unless a test's own call says so, and showing only prints.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;

		public static bool IsReady()
		{
			return ready;
		}

		public static void Show()
		{
			Debug.Log("Unity Ads: showing an ad");
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public string name;

		public static CBLocation locationFromName(string name)
		{
			return new CBLocation { name = name };
		}
	}

	public static class Chartboost
	{
		static HashSet<string> cached = new HashSet<string>();

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location.name);
			UnityEngine.Debug.Log("Chartboost: interstitial cached at " + location.name);
		}

		public static void showInterstitial(CBLocation location)
		{
			UnityEngine.Debug.Log("Chartboost: showing " + (cached.Remove(location.name) ? "the cached" : "an") + " interstitial at " + location.name);
		}
	}
}
