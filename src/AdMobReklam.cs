/*
 * Shows a banner ad when its object starts, and a full-screen ad when GameOver is called.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobReklam : MonoBehaviour {

	public BannerView bannerView;

	// Use this for initialization
	void Start () {
		bannerView = new BannerView();
		bannerView.Show();
	}

	public void GameOver()
	{
		new InterstitialAd().Show();
	}
}
