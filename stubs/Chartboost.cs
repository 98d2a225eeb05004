// Stand-in for the Chartboost SDK (ChartboostSDK): no network and no money. Caching readies an
// interstitial or rewarded video at a location and raises its didCache event; showing asks the
// shouldDisplay event, raises didDisplay, says so on stdout and uses the ad up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {

	public class CBLocation {

		/// <summary>
		/// The Chartboost SDK defines many more named locations than these two.
		/// </summary>
		public static readonly CBLocation GameScreen = new CBLocation ("Game Screen");
		public static readonly CBLocation LevelComplete = new CBLocation ("Level Complete");

		string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	/// <summary>
	/// The Chartboost SDK's CBImpressionError has many kinds of error; this stub keeps only
	/// Internal.
	/// </summary>
	public enum CBImpressionError {
		Internal
	}

	public static class Chartboost {

		internal static HashSet<string> ready = new HashSet<string> ();

#pragma warning disable CS0067 // raised by the real SDK for what can't happen here
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadMoreApps, didFailToLoadRewardedVideo, didFailToLoadInPlay;
		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial, didCacheInterstitial, didDisplayInterstitial;
		public static event Action<CBLocation> didDismissMoreApps, didCloseMoreApps, didClickMoreApps, didCacheMoreApps, didDisplayMoreApps;
		public static event Action<CBLocation> didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo, didCacheRewardedVideo, didDisplayRewardedVideo;
		public static event Action<CBLocation> didCacheInPlay, willDisplayVideo;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial, shouldDisplayMoreApps, shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action didPauseClickForConfirmation;
#pragma warning restore CS0067

		public static void cacheInterstitial (CBLocation location) {
			Cache ("interstitial", location, didCacheInterstitial);
		}

		public static bool hasInterstitial (CBLocation location) {
			return ready.Contains ("interstitial" + location);
		}

		public static void showInterstitial (CBLocation location) {
			Show ("interstitial", location, shouldDisplayInterstitial, didDisplayInterstitial);
		}

		public static void cacheRewardedVideo (CBLocation location) {
			Cache ("rewarded video", location, didCacheRewardedVideo);
		}

		public static bool hasRewardedVideo (CBLocation location) {
			return ready.Contains ("rewarded video" + location);
		}

		public static void showRewardedVideo (CBLocation location) {
			Show ("rewarded video", location, shouldDisplayRewardedVideo, didDisplayRewardedVideo);
		}

		static void Cache (string kind, CBLocation location, Action<CBLocation> didCache) {
			ready.Add (kind + location);
			if (didCache != null) {
				didCache (location);
			}
		}

		static void Show (string kind, CBLocation location, Func<CBLocation, bool> shouldDisplay, Action<CBLocation> didDisplay) {
			if (!ready.Contains (kind + location) || (shouldDisplay != null && !shouldDisplay (location))) {
				return;
			}
			ready.Remove (kind + location);
			Console.WriteLine ("ad: Chartboost " + kind + " at " + location);
			if (didDisplay != null) {
				didDisplay (location);
			}
		}
	}
}
