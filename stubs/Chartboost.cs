// Stand-in for the Chartboost SDK (ChartboostSDK): no ad network, set-up and ads shown are logged lines.
using UnityEngine;

namespace ChartboostSDK {

	public enum CBMediation {
		AdMob
	}

	public enum CBLocation {
		Default
	}

	public static class CBExternal {
		public static void init () {
			Debug.Log ("Chartboost initialized");
		}
	}

	public static class Chartboost {
		public static void setAutoCacheAds (bool autoCacheAds) {
			Debug.Log ("Chartboost auto cache " + autoCacheAds);
		}

		public static void setMediation (CBMediation mediation, string version) {
			Debug.Log ("Chartboost mediation " + mediation + " " + version);
		}

		public static void showInterstitial (CBLocation location) {
			Debug.Log ("Chartboost interstitial shown at " + location);
		}
	}
}
