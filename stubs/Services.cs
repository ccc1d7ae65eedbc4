// Stand-ins for the outside services the scripts call, none of which is rebuilt here: the
// level-manager asset, the ad services and the in-app store.
using UnityEngine;

namespace MadLevelManager
{
	/// <summary>The level manager's argument string of the level being played, set by whatever loads the level.</summary>
	public static class MadLevel
	{
		public static string arguments;
	}
}

/// <summary>The ad services (Chartboost, Unity Ads with Leadbolt, AdMob): each only logs that an ad would show.</summary>
public static class allAds
{
	public const string PACKAGE_NAME = "com.solnovik.animal.rescue.heli";

	public static void chartboostAdsInter () { Debug.Log ("Chartboost interstitial ad would show"); }
	public static void unityAdsWLeadbolt () { Debug.Log ("Unity Ads (Leadbolt) ad would show"); }
	public static void adMobIntWithUnity () { Debug.Log ("AdMob interstitial ad would show"); }
}

/// <summary>The in-app store: it answers unpaid, so count, the index of the purchased helicopter,
/// is 0, the free one. Only a test's own call sets it.</summary>
public static class inappurchase
{
	public static int count;
}
