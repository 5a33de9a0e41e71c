// Stand-in for the AdMob Android plug-in (an ad service, not rebuilt): each call writes one line
// and shows no ad. The names keep the plug-in's spelling.
using UnityEngine;

public static class AdMobAndroid
{
    public static void displayInterstital() { Debug.Log("ad: interstitial"); }
    public static void refreshAd() { Debug.Log("ad: banner refreshed"); }
    public static void hideBanner(bool hide) { Debug.Log("ad: banner hidden " + hide); }
}
