// Stand-in for the ad plugin: it logs each interstitial asked for and shows no ad.
using UnityEngine;

public static class GoogleMobileAd {
	public static int interstitialsRequested;

	public static void LoadInterstitialAd () {
		interstitialsRequested++;
		Debug.Log ("ad stand-in: interstitial requested, none shown");
	}
}
