/*
 * Shows an interstitial ad once a minute, starting 60 seconds after Main runs.
 */
using UnityEngine;

public class AdCaller : MonoBehaviour {

    public void FullPage()
	{
		AdmobAd.Instance().LoadInterstitialAd();
	}
	
	// Use this for initialization
	void Main () 
	{
		InvokeRepeating("FullPage", 60, 60);
	}

}
