// Stands in for the ad service: the game asks for an interstitial by message, and this only logs
// that an ad was asked for. No ad is shown.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public void showChartboostInterstitial() => Debug.Log("ad asked for: Chartboost interstitial");
    public void showAdMobIntertitial() => Debug.Log("ad asked for: AdMob interstitial");
}
