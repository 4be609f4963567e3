/*
 * Runs the main menu. Start shows only the menu panel, unpauses the game, decides whether the
 * rating prompt appears, and shows ads unless ad removal is recorded. The button handlers switch
 * between the menu, level selection, help and exit panels. The rating, feedback and purchase
 * handlers store their choice in the shared Preferences singleton, which saves each value as soon
 * as it is set.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class MainMenuUI : MonoBehaviour {

	public GameObject mainMenu;
	public GameObject levelSelection;
	public GameObject exitDial;
	public GameObject rateUsDial;
	public GameObject HelpScreen;

	void Start () {

		GameAnalytics.Initialize ();
		GA_TestLogEvents.Instance.GameAnalyticeEventStart ("Main Menu");

		mainMenu.SetActive (true);
		levelSelection.SetActive (false);
		exitDial.SetActive (false);
		rateUsDial.SetActive (false);
		HelpScreen.SetActive (false);

		// Time scale and audio pause are global settings that persist across scene loads, so both
		// are reset here to undo any pause left in effect.
		Time.timeScale = 1;
		AudioListener.pause = false;

		// RateUs counts menu starts and is read here before the increment below. On the very first
		// start, when it is 0, the prompt stays hidden. Once the player has answered (isRate is
		// 1), the prompt returns only on counts that are multiples of 7: a count of 14 shows it
		// and 15 does not. Before any answer, it shows on every later start.
		if (Preferences.Instance.RateUs == 0) {
			rateUsDial.SetActive (false);
		} else {
			if (Preferences.Instance.isRate == 1) {
				if (Preferences.Instance.RateUs % 7 == 0) {
					rateUsDial.SetActive (true);
				} else {
					rateUsDial.SetActive (false);
				}
			} else {
				rateUsDial.SetActive (true);
			}

		}

		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.hideAds = false;
			ConsoliAds.Instance.ShowBanner (0);
			ConsoliAds.Instance.ShowInterstitial (0);
		}
		Preferences.Instance.RateUs++;

	}

	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			exitDial.SetActive (true);
		}
	}

	public void Play () {
		GA_TestLogEvents.Instance.GameAnalyticeEventEnd ("Main Menu");
		mainMenu.SetActive (false);
		levelSelection.SetActive (true);
		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.ShowInterstitial (1);
		}
	}

	public void MoreFun () {
		Application.OpenURL (ConsoliAds.Instance.MoreFunURL ());
	}

	public void RateUs () {
		Preferences.Instance.isRate = 1;
		NPBinding.Utility.RateMyApp.AskForReviewNow();
	}

	public void Help (){
		HelpScreen.SetActive (true);
	}

	public void CloseHelp () {
		HelpScreen.SetActive (false);
	}

	public void Exit () {
		exitDial.SetActive (true);
	}

	public void CloseLevelSelection () {
		mainMenu.SetActive (true);
		levelSelection.SetActive (false);
		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.ShowInterstitial (0);
		}
	}

	public void NoExit () {
		exitDial.SetActive (false);
	}
	public void YesExit () {
		Application.Quit ();
	}

	public void RateUsNow () {
		Preferences.Instance.isRate = 1;
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
		rateUsDial.SetActive (false);
	}

	public void RateUsLater () {
		rateUsDial.SetActive (false);
	}

	public void RateUsNO () {
		Preferences.Instance.isRate = 1;
		string email = ConsoliAds.Instance.supportEmail;
		string subject = MyEscapeURL ("Feedback");
		string body = MyEscapeURL ("");
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	/// <summary>
	/// EscapeURL encodes spaces as plus signs. Replacing them with %20 makes mail clients read them
	/// as spaces in the mailto subject and body.
	/// </summary>
	private string MyEscapeURL (string url) {
		return WWW.EscapeURL (url).Replace("+","%20");
	}

	public void RemoveAds () {
		Preferences.Instance.RemoveAds = 1;
		GSF_InAppController.Instance.BuyInAppProduct (0);
	}

	public void Restore () {
		GSF_InAppController.Instance.RestorePurchases ();
	}
}
