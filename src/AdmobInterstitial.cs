/*
 * Loads an interstitial through a native Android plugin object in Awake, then polls it every
 * Update and displays it the first time it reports loaded.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    private static AdmobInterstitial s_Controller;

    [System.NonSerialized]
    private static AndroidJavaObject jo;

    [System.NonSerialized]
    public static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    [System.NonSerialized]
    private static int iTime;

    public bool bol_;

    public AdmobInterstitial()
    {
        bol_ = true;
    }

    public virtual void Awake()
    {
        s_Controller = this;
        jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
        jo.Call("playintads", new object[] {InterUnit_Id});
    }

    public virtual void Update()
    {
        // Polled every frame, so Awake must already have created jo.
        bool isInterLoaded = jo.Call<bool>("isInterstitialLoaded");
        if (isInterLoaded && bol_) {
            // Cleared before displaying so later frames that still see the ad loaded never call
            // display again.
            bol_ = false;
            jo.Call("displayInterstitial");
        }
    }

}
