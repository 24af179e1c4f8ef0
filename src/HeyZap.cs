/*
 * Starts the Heyzap SDK with no options on Start and immediately asks it to show an interstitial
 * with an empty tag.
 */
using System;
using UnityEngine;

[System.Serializable]
public class HeyZap : UnityEngine.MonoBehaviour
{
    public HeyZap()
    {
    }

    public virtual void Start()
    {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.show(string.Empty);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
