/*
 * A lazily created single instance that sends GameAnalytics design events named after a screen
 * plus ":Start" or ":End", e.g. "Main Menu:Start".
 */
using GameAnalyticsSDK;

public class GA_TestLogEvents
{
	private GA_TestLogEvents ()
	{
	}

	public static GA_TestLogEvents Instance {
		get {
			if (_instance == null) {
				_instance = new GA_TestLogEvents();
			}
			return _instance;
		}
	}

	public void GameAnalyticeEventStart (string screen) {
		GameAnalytics.NewDesignEvent (screen + ":Start");
	}

	public void GameAnalyticeEventEnd (string screen) {
		GameAnalytics.NewDesignEvent (screen + ":End");
	}

	private static GA_TestLogEvents _instance = null;
}
