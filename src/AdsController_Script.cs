/*
 * Keeps one ad controller alive across scene loads. It loads an interstitial from Google Mobile
 * Ads and sends Chartboost rewarded-video results to the shop. Start loads the interstitial and
 * subscribes to Chartboost's completion and load-failure events. LoadVideoAds shows the shop's
 * loading panel and mutes all audio before asking for a video. Both Chartboost callbacks hide the
 * panel and restore the volume from the stored sound preference. Then they either grant brains or
 * show an error notice.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdsController_Script : MonoBehaviour
{
	private InterstitialAd interstitial;

	public static AdsController_Script instance;

	private string interstitialId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	private string playerPrefsHasSound = "prefsHasSound";

	private void Awake ()
	{
		CreateInstance();
	}

	private void CreateInstance()
	{
		// A later copy destroys its own GameObject, so the static reference always points at the
		// first controller created.
		if(instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;

			DontDestroyOnLoad(gameObject);
		}
	}

	private void Start()
	{
		CreateAndLoadInterstitial();

		ChartboostSDK.Chartboost.didCompleteRewardedVideo += VideoAdsCompleted;

		ChartboostSDK.Chartboost.didFailToLoadRewardedVideo += FailedToLoadVideoAds;
	}

	private void CreateAndLoadInterstitial()
	{
		interstitial = new InterstitialAd(interstitialId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public void ShowInterstitialAdTrigger()
	{
		StartCoroutine(ShowInterstitialAd());
	}

	private IEnumerator ShowInterstitialAd()
	{
		// The half-second wait runs before the load state is checked.
		yield return new WaitForSeconds(0.5f);
		if(interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			// A fresh request is issued on the same ad and checked at once, so Show runs here only
			// if loading has already finished by the next line.
			AdRequest request = new AdRequest.Builder().Build();
			interstitial.LoadAd(request);

			if(interstitial.IsLoaded())
			{
				interstitial.Show();
			}
		}
	}

	public void LoadVideoAds()
	{
		ShopController_Script.instance.ShowLoadingPanel();
		// Audio stays muted while the video plays; CheckMusicOnOff in either callback restores it.
		AudioListener.volume = 0;
		ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.Default);
	}

	public void VideoAdsCompleted(ChartboostSDK.CBLocation location, int reward)
	{
		ShopController_Script.instance.HideLoadingPanel();

		CheckMusicOnOff();

		ShopController_Script.instance.AddBrains();
		ShopController_Script.instance.ShowNotification( "You have earned 100 brains!" );
	}

	private void FailedToLoadVideoAds(ChartboostSDK.CBLocation location, ChartboostSDK.CBImpressionError error)
	{
		ShopController_Script.instance.HideLoadingPanel();

		CheckMusicOnOff();

		// Concatenating with an empty string gives the error's name. Only the two network-related
		// names get the connection message; any other error gets the generic notice.
		string errorName = error + string.Empty;

		if(errorName == "InternetUnavailable" || errorName == "NetworkFailure")
		{
			ShopController_Script.instance.ShowNotification( "Please check your internet connection." );
		}
		else
		{
			ShopController_Script.instance.ShowNotification( "No ads available as oF the moment" );
		}
	}

	private void CheckMusicOnOff()
	{
		// An unset preference returns an empty string, which counts as sound on. Only "Y" or unset
		// sets volume 1; any other stored value keeps audio muted.
		string hasSound = PlayerPrefs.GetString (playerPrefsHasSound);

		if(hasSound == string.Empty || hasSound == "Y")
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;
		}
	}
}
