// Stand-in for the AdMob plug-in, not the plug-in itself: it shows no ad, it only keeps what was asked of it.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public static readonly List<string> asked = new List<string>();
		public void Show() => asked.Add("banner shown");
		public void Destroy() => asked.Add("banner destroyed");
	}

	public class InterstitialAd
	{
		public void Show() => BannerView.asked.Add("full-screen ad shown");
	}
}
