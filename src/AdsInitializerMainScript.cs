/*
 * Sets up four ad sources when the scene starts: an AdMob banner and interstitial, Chartboost, and
 * Unity Ads. Start requests the banner, which in turn requests the interstitial, then initializes
 * Chartboost and Unity Ads. The ad objects live in static fields, so other scripts can call the
 * static show methods without a reference to this component. Those show methods depend on Start
 * having run first to create the ad objects.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class AdsInitializerMainScript : MonoBehaviour
{
	bool unityTestMode = false;
	/// <summary>
	/// Static because the static requestAdmobInterstitial reads it.
	/// </summary>
	static string adUnitIdInterstitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	/// <summary>
	/// Set only in RequestBanner, so it stays null until Start has run.
	/// </summary>
	public static BannerView bannerView;
	public static InterstitialAd interstitial;

	string unityId= "YOUR_UNITY_ADS_GAME_ID";

	AdsInitializerMainScript adsClassInstance;

	string adUnitIdBanner = "YOUR_ADMOB_BANNER_UNIT_ID";
	/********************************************************************************************
	 * Called when application starts
	 ********************************************************************************************/
	void Start()
	{
		adsClassInstance = this;
		RequestBanner();
		ChartboostSDK.CBExternal.init ();
		ChartboostSDK.Chartboost.setAutoCacheAds (true);
		ChartboostSDK.Chartboost.setMediation (ChartboostSDK.CBMediation.AdMob, "1.0");
		// Unity Ads is initialized only on supported platforms and only once, so a later Start
		// leaves the first initialization in place.
		if (Advertisement.isSupported && !Advertisement.isInitialized) 
		{
			// unityTestMode is passed through as the test-mode flag.
			Advertisement.Initialize(unityId,unityTestMode);
		}

	}

	void Update()
	{
		
	}
	#region admobbanner
	/********************************************************************************************
	 * Requests Admob  Banner ads
	 ********************************************************************************************/
	void RequestBanner()
	{
		// The banner is static and outlasts the scene, so the one from an earlier Start goes first.
		if (bannerView != null)
		{
			bannerView.Destroy();
		}
		bannerView = new BannerView(adUnitIdBanner, AdSize.SmartBanner, AdPosition.Top);

		AdRequest request = new AdRequest.Builder().Build();

		bannerView.LoadAd(request);
		// Show is called right after LoadAd, without waiting for the load to finish.
		showAdmobBannerView();
		// Chained here so that Start begins loading both AdMob formats.
		requestAdmobInterstitial ();
	}
	#endregion

	#region admobinter
	/********************************************************************************************
	 * Requests Admob  Interstitial ads
	 ********************************************************************************************/
	static void requestAdmobInterstitial()
	{
		// Each call replaces the static reference with a new InterstitialAd, destroying the previous one.
		if (interstitial != null)
		{
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd(adUnitIdInterstitial);

		AdRequest request = new AdRequest.Builder().Build();

		interstitial.LoadAd(request);
	}
		/********************************************************************************************
		 * Shows interstitial ad 
		 ********************************************************************************************/
		public static void showAdmobInter()
		{
			// Throws a NullReferenceException if called before Start has created the interstitial.
			if (interstitial.IsLoaded())
			{
				interstitial.Show();
			}
			// Runs whether or not an ad was shown, so every call swaps in a newly loading
			// interstitial.
			requestAdmobInterstitial ();

		}
	#endregion

		#region admobbanner
		/********************************************************************************************
		 * Shows Admob  Banner ads
		 ********************************************************************************************/
		public static void showAdmobBannerView()
		{
			// Throws a NullReferenceException if called before RequestBanner has created the
			// banner.
			bannerView.Show();
		}
	#endregion

		#region chartboostinter
		/********************************************************************************************
		 * Chartboost interstitial
		 ********************************************************************************************/
		public static void showChartBoostInterstitial() {
			Debug.Log ("Chartboost intersitial from adsinitializerMainScript");
			// Depends on the Chartboost setup done in Start.
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		}
		#endregion

		#region  unityads

		/********************************************************************************************
		 * Shows interstitial ad 
		 ********************************************************************************************/
		public static void showUnityAds()
		{
			// When no ad is ready, the call does nothing and does not retry.
			if (Advertisement.IsReady())
			{
				Advertisement.Show();
			}
		}

		#endregion




}
