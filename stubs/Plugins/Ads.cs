// Stand-ins for the Chartboost, Heyzap and Leadbolt (AdController) ad SDKs: each call writes one line
// saying what was asked; no ad is shown.
using UnityEngine;

namespace Chartboost
{
	public static class CBBinding
	{
		static bool initialised;

		public static void init(string appId, string appSignature)
		{
			initialised = true;
			Host.Event("ad: Chartboost init " + appId);
		}

		public static void showInterstitial(string location)
		{
			Host.Event(initialised ? "ad: Chartboost interstitial " + location : "ad: Chartboost interstitial " + location + " refused: not initialised");
		}
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int options) { Host.Event("ad: Heyzap start " + publisherId); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Host.Event("ad: Heyzap interstitial" + (tag.Length == 0 ? "" : " " + tag)); }
}

public static class AdController
{
	public const string TYPE_DISPLAY = "display";
	public static void initAdWithSectionId(string sectionId, string type) { Host.Event("ad: Leadbolt init " + sectionId + " " + type); }
	public static void loadAdToCache() { Host.Event("ad: Leadbolt cache"); }
	public static void loadAd() { Host.Event("ad: Leadbolt display"); }
}

// Stand-in for the share plugin: writes what would be shared.
public static class SocialNetworks
{
	public static void ShareURL(string title, string url) { Host.Event("share: " + title + " " + url); }
}
