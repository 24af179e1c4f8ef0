/*
 * Initializes the Chartboost binding on Start and shows the Default interstitial then, and again
 * whenever Escape is released.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ChartBoost : UnityEngine.MonoBehaviour
{
    public ChartBoost()
    {
    }

    public virtual void Start()
    {
        Chartboost.CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
        Chartboost.CBBinding.showInterstitial("Default");
    }

    public virtual void Update()
    {
        // Checked each frame, so every release of Escape requests another interstitial.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            Chartboost.CBBinding.showInterstitial("Default");
        }
    }

    public virtual void Main()
    {
    }
}
