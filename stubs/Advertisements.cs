// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network, an ad shown is a logged line.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId, bool testMode) {
			isInitialized = true;
			Debug.Log ("Unity Ads initialized for " + gameId + ", test mode " + testMode);
		}

		public static bool IsReady () {
			return isInitialized;
		}

		public static void Show () {
			Debug.Log ("Unity Ads ad shown");
		}
	}
}
