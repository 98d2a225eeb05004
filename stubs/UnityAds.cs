// Stand-in for Unity Ads (UnityEngine.Advertisements): no network and no money. Supported, as on
// Android; a video is ready once initialized, and showing it says so on stdout.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {

		internal static bool initialized;

		public static bool isSupported {
			get { return true; }
		}

		public static void Initialize (string gameId) {
			initialized = true;
		}

		public static bool IsReady () {
			return initialized;
		}

		public static void Show () {
			if (initialized) {
				Console.WriteLine ("ad: Unity Ads video");
			}
		}
	}
}
