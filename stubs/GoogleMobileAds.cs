// Stand-in for the Google Mobile Ads (AdMob) plugin (GoogleMobileAds.Api): no network and no
// money. A request loads at once; the banner and the interstitial say on stdout what is shown.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {

		public class Builder {

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {

		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition {
		Top
	}

	public class BannerView {

		bool loaded;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public void Show () {
			if (loaded) {
				Console.WriteLine ("banner shown");
			}
		}

		public void Hide () {
			Console.WriteLine ("banner hidden");
		}
	}

	public class InterstitialAd {

		bool loaded;

		public InterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		// Uses the ad up.
		public void Show () {
			if (loaded) {
				loaded = false;
				Console.WriteLine ("ad: AdMob interstitial");
			}
		}
	}
}
