// Stand-in for the AdMob SDK (GoogleMobileAds.Api): an interstitial that a load fills and a show
// empties; showing prints a line instead of an ad.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		private string unitId;
		private bool loaded;

		public InterstitialAd(string unitId)
		{
			this.unitId = unitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Console.WriteLine("ad: interstitial " + unitId + " shown");
			loaded = false;
		}
	}
}
