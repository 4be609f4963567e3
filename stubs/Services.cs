// Plain stand-ins for the services the game calls: each call prints a line, and the store never sells.
using System;
using UnityEngine;

namespace GameAnalyticsSDK {
	public static class GameAnalytics {
		public static void Initialize () { Console.WriteLine ("GameAnalytics: initialized"); }

		/// <summary>
		/// This stub only prints the event name, while the GameAnalytics SDK records the design
		/// event and sends it to its service.
		/// </summary>
		public static void NewDesignEvent (string eventName) { Console.WriteLine ("GameAnalytics: event " + eventName); }
	}
}

public class ConsoliAds {
	public static ConsoliAds Instance = new ConsoliAds ();
	public bool hideAds;
	public string supportEmail = "support@example.com";

	public void ShowBanner (int sceneIndex) { Console.WriteLine ("ConsoliAds: banner " + sceneIndex); }

	public void ShowInterstitial (int sceneIndex) { Console.WriteLine ("ConsoliAds: interstitial " + sceneIndex); }

	public string MoreFunURL () { return "https://example.com/more-games"; }

	public string RateUsURL () { return "https://example.com/rate"; }
}

public class GSF_InAppController {
	public static GSF_InAppController Instance = new GSF_InAppController ();

	public void BuyInAppProduct (int productIndex) { Console.WriteLine ("Store: product " + productIndex + " not bought"); }

	public void RestorePurchases () { Console.WriteLine ("Store: nothing to restore"); }
}

public static class NPBinding {
	public static class Utility {
		public static class RateMyApp {
			public static void AskForReviewNow () { Console.WriteLine ("RateMyApp: asks for a review"); }
		}
	}
}

public static class LocalNotification {
	public static void CancelNotification (int id) { Console.WriteLine ("LocalNotification: " + id + " cancelled"); }

	public static void SendRepeatingNotification (int id, long delay, long repeat, string title, string message, Color32 color, bool sound, bool vibrate, bool lights, string icon) {
		Console.WriteLine ("LocalNotification: " + id + " in " + delay + " s, every " + repeat + " s: " + title + ": " + message);
	}
}

public class RCCCamManager : Behaviour { }

public class RCCCarCamera : Behaviour { }
