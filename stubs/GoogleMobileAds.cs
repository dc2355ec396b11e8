// Stand-in for the Google Mobile Ads SDK (AdMob): no ad network, an ad shown is a logged line.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public enum AdPosition {
		Top
	}

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class BannerView {
		string adUnitId;
		AdPosition position;

		public BannerView (string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
		}

		public void Show () {
			Debug.Log ("AdMob banner " + adUnitId + " shown at the " + position);
		}

		public void Destroy () {
			Debug.Log ("AdMob banner " + adUnitId + " destroyed");
		}
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		/// <summary>
		/// The ad is marked loaded at once here. The real SDK loads it asynchronously, so IsLoaded
		/// stays false there until the request completes.
		/// </summary>
		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			Debug.Log ("AdMob interstitial " + adUnitId + " shown");
		}

		public void Destroy () {
			loaded = false;
		}
	}
}

namespace GoogleMobileAds.Common {

	public interface IMobileAdsClient {
		void Initialize (string appId);
	}
}
