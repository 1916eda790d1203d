// Stand-in for the ad network's SDK: it shows nothing, keeps what it was asked to show, and lets
// the example or a test close the open view, which it reports to its listeners.
using System;
using System.Collections.Generic;

namespace ChartboostSDK {
	public static class Chartboost {
		// Every view asked for, oldest first, as "<view> <location>".
		public static List<string> shown = new List<string>();
		public static string openView;
		public static event Action didCloseMoreApps;

		public static void ShowInterstitial(string location) {
			Open("Interstitial " + location);
		}

		public static void ShowMoreApps(string location) {
			Open("MoreApps " + location);
		}

		static void Open(string view) {
			shown.Add(view);
			openView = view;
		}

		public static void CloseView() {
			bool moreApps = openView != null && openView.StartsWith("MoreApps");
			openView = null;
			if(moreApps && didCloseMoreApps != null) didCloseMoreApps();
		}
	}
}
