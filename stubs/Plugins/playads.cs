// Stand-in for the Java ad plugin that AdmobInterstitial opens through AndroidJavaObject: a request
// loads an interstitial at once; showing it writes one line.
using UnityEngine;

namespace com.example.googleplayplugin
{
	public class playads
	{
		bool loaded;

		public void playintads(string unitId)
		{
			Host.Event("ad: AdMob interstitial requested " + unitId);
			loaded = true;
		}

		public bool isInterstitialLoaded() { return loaded; }

		public void displayInterstitial()
		{
			Host.Event("ad: AdMob interstitial shown");
			loaded = false;
		}
	}
}
