// Stand-in for the AdMob ad plugin: reaches no ad network, it prints each interstitial request
// and counts it.
using System;

public class AdmobAd {

	static AdmobAd instance = new AdmobAd();

	public int interstitialRequests;

	public static AdmobAd Instance ()
	{
		return instance;
	}

	public void LoadInterstitialAd ()
	{
		interstitialRequests++;
		Console.WriteLine("Interstitial ad requested (" + interstitialRequests + ")");
	}
}
