// Stand-in for the Leadbolt AppTracker SDK (AppTrackerUnitySDK): no network and no money. Once a
// session has started, caching a placement readies it; loading it shows it on stdout and uses it up.
using System;
using System.Collections.Generic;

namespace AppTrackerUnitySDK {

	public static class AppTrackerAndroid {

		static bool session;
		static HashSet<string> ready = new HashSet<string> ();

		public static void startSession (string appKey) {
			session = true;
		}

		public static void loadModuleToCache (string placement) {
			if (session) {
				ready.Add (placement);
			}
		}

		public static bool isAdReady (string placement) {
			return ready.Contains (placement);
		}

		public static void loadModule (string placement) {
			if (ready.Remove (placement)) {
				Console.WriteLine ("ad: Leadbolt " + placement);
			}
		}

		internal static void Reset () {
			session = false;
			ready.Clear ();
		}
	}
}
