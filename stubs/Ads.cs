// Stand-ins for the ad service and the cross-promotion ad: each call prints one line and shows nothing.
using System;

public static class AdmobVNTIS {
	public static void _showBanner () {
		Console.WriteLine ("(ad) banner shown");
	}

	public static void _hideBanner () {
		Console.WriteLine ("(ad) banner hidden");
	}
}

public static class AdmobVNTIS_Interstitial {
	public static void _showInterstitial () {
		Console.WriteLine ("(ad) interstitial");
	}

	public static void _showInterstitialImmediately () {
		Console.WriteLine ("(ad) interstitial, immediately");
	}
}

public class CrossMarket {
	public static CrossMarket Instance { get; } = new CrossMarket ();

	public static void Hide () {
		Console.WriteLine ("(ad) cross-promotion hidden");
	}

	public void ShowAd () {
		Console.WriteLine ("(ad) cross-promotion shown");
	}
}
