// Stand-in for the MoPub ad network's plug-in (an ad service, not rebuilt): it records what was asked and shows no ad.
using System.Collections.Generic;

public static class MoPubAds {
	public const string _interstitialOnGpEndId = "interstitialOnGpEnd";
	public const string _interstitialOnStartId = "interstitialOnStart";

	public static List<string> loaded = new List<string>();
	public static List<string> shown = new List<string>();

	public static void loadAd(string adUnitId) { loaded.Add(adUnitId); }
	public static void showAd(string adUnitId) { shown.Add(adUnitId); }
}
