/*
 * Starts the Google Mobile Ads SDK on Android through Unity's Java bridge. The client is a single
 * instance, created eagerly and reached only through Instance.
 */
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
    public class MobileAdsClient : IMobileAdsClient
    {
        private static MobileAdsClient instance = new MobileAdsClient();

        /// <summary>
        /// The constructor is private, so the static field is the only instance.
        /// </summary>
        private MobileAdsClient()
        {
        }

        public static MobileAdsClient Instance
        {
            get
            {
                return MobileAdsClient.instance;
            }
        }

        public void Initialize(string appId)
        {
            // Initialize passes the current Unity activity, read from UnityPlayer, and appId to
            // the Java MobileAds.initialize static method.
            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass mobileAdsClass = new AndroidJavaClass("com.google.android.gms.ads.MobileAds");
            mobileAdsClass.CallStatic("initialize", new object[]
            {
                activity,
                appId
            });
        }
    }
}
