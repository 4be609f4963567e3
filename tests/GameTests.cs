/*
 * These tests drive the game through the console Scene and check both the state text that Show and
 * Do return and what the service stubs print. The constructor resets Preferences and sends console
 * output into log before each test, so printed service calls can be matched as substrings or
 * regexes. Most tests build a Scene, feed it lines through Do and match the returned text. The
 * last test checks CopyEncoder output by inflating it with System.IO.Compression.
 */
using System;
using System.IO;
using System.IO.Compression;
using Unity.IO.Compression;
using UnityEngine;
using Xunit;

public class GameTests {
	StringWriter log = new StringWriter ();
	Preferences prefs = Preferences.Instance;

	public GameTests () {
		prefs.Reset ();
		Console.SetOut (log);
	}

	Scene OnLevel (int level) {
		// The level is set before the Scene is built, so its first LoadLevel already uses it.
		prefs.Level = level;
		return new Scene ();
	}

	[Theory]
	[InlineData (0, 0, 0, "")]
	[InlineData (3, 0, 1, ", rate-us dialog")]
	[InlineData (7, 1, 0, ", rate-us dialog")]
	[InlineData (8, 1, 1, "")]
	public void MenuOpensByItsRules (int rateUs, int isRate, int removeAds, string dialog) {
		prefs.RateUs = rateUs; prefs.isRate = isRate; prefs.RemoveAds = removeAds;
		// These are set opposite to what is checked once the Scene is built.
		Time.timeScale = 0; AudioListener.pause = true;
		Scene scene = new Scene ();
		Assert.StartsWith ("Shown: main menu" + dialog + "\n", scene.Show ());
		// The stored rateUs counter is expected to be one above the preference, e.g. 4 for RateUs
		// 3.
		Assert.True (Time.timeScale == 1 && !AudioListener.pause && PlayerPrefs.GetInt ("rateUs", 0) == rateUs + 1);
		Assert.Contains ("GameAnalytics: initialized\nGameAnalytics: event Main Menu:Start", log.ToString ());
		scene.Do ("Play");
		scene.Do ("CloseLevelSelection");
		Assert.Contains ("event Main Menu:End", log.ToString ());
		// Splitting on "ConsoliAds" gives one more piece than there are occurrences; four ad calls
		// are expected without RemoveAds and none with it.
		Assert.Equal (4 - 4 * removeAds, log.ToString ().Split ("ConsoliAds").Length - 1);
	}

	[Theory]
	[InlineData ("escape", "main menu, exit dialog", "NoExit")]
	[InlineData ("Exit", "main menu, exit dialog", "NoExit")]
	[InlineData ("Help", "main menu, help screen", "CloseHelp")]
	[InlineData ("Play", "level selection", "CloseLevelSelection")]
	public void PanelsOpenAndClose (string open, string shown, string close) {
		Scene scene = new Scene ();
		// Do runs one frame after the action, so the first returned line already shows the opened
		// panel.
		Assert.StartsWith ("Shown: " + shown + "\n", scene.Do (open));
		Assert.StartsWith ("Shown: main menu\n", scene.Do (close));
	}

	// The rate-us dialog is open before the click.
	[Theory]
	[InlineData ("YesExit", "quits", "")]
	[InlineData ("RateUs", "asks for a review", "dialog\n.*isRate 1")]
	[InlineData ("RateUsNow", "opens https://example.com/rate", "main menu\n.*isRate 1")]
	[InlineData ("RateUsLater", "", "main menu\n.*isRate 0")]
	[InlineData ("RateUsNO", "opens mailto:support@example.com?subject=Feedback&body=\n", "dialog\n.*isRate 1")]
	[InlineData ("MoreFun", "opens https://example.com/more-games", "")]
	[InlineData ("RemoveAds", "product 0 not bought", "RemoveAds 1")]
	[InlineData ("Restore", "nothing to restore", "RemoveAds 0")]
	public void ButtonsCallOut (string button, string line, string shown) {
		prefs.RateUs = 1;
		// shown is a regex matched anywhere in the result; the empty rows always match, so they
		// check only the log.
		Assert.Matches (shown, new Scene ().Do (button));
		Assert.Contains (line, log.ToString ());
	}

	[Fact]
	public void DailyReminderIsScheduled () {
		new Scene ();
		// The reminder is expected to be cancelled and then rescheduled with id 1, a delay of 3600
		// s (one hour), a repeat of 86400 s (one day) and Application.productName as its title.
		Assert.Matches ("LocalNotification: 1 cancelled\nLocalNotification: 1 in 3600 s, every 86400 s: Game: (The road is blocked!|Come and clear it.)\n", log.ToString ());
	}

	// The obstacle's mass is 10 in play, 10000 after.
	[Theory]
	[InlineData (2)]
	[InlineData (4)]
	public void ReachingTheFinishCompletesTheLevel (int level) {
		Scene scene = OnLevel (level);
		Assert.Contains ("mass 10; vehicle FreezePosition", scene.Do ("trigger Finish"));
		// Fader alpha prints with one decimal, so 1.0 means the fade in has finished.
		Assert.Contains ("isLevelComplete False; fader 1.0", scene.Do ("wait 1"));
		// The expected unlock is level + 1, e.g. 3 for level 2.
		Assert.Matches ($"LevelUnlock {level + 1},.*\nisActive False.*Complete True; fader 0.0\nobstacle mass 10000", scene.Do ("wait 3"));
	}

	[Fact]
	public void ReceiveCompletesLevelOneOnceAndNeverLowersTheUnlock () {
		prefs.LevelUnlock = 5;
		Scene scene = new Scene ();
		// An unlock of 5 above the played level must stay 5, matching GameLogic, which raises it
		// only while it is at most Level.
		Assert.Matches ("LevelUnlock 5,.*\nisActive False.*Complete True", scene.Do ("collide Receive"));
		prefs.LevelUnlock = 1;
		// A second contact must not raise the lowered unlock of 1 again.
		Assert.Contains ("LevelUnlock 1", scene.Do ("collide Receive"));
	}

	[Theory]
	[InlineData (3)]
	[InlineData (5)]
	[InlineData (6)]
	public void TerrainClearsTheObstacle (int level) {
		Scene scene = OnLevel (level);
		Assert.Matches ("isPlaced True.*Complete False; fader 0.1", scene.Do ("collide Terrain"));
		// The camera is expected at that level's point, e.g. (3, 20, -30) for level 3, with both
		// car camera components off.
		Assert.Contains ($"False; fader 0.0\nobstacle mass 10; vehicle None\ncamera at ({level}, 20, -30), car camera off; DummyHurdle gone", scene.Do ("wait 3"));
		scene.Do ("wait 5");
		scene.Do ("collide Terrain");
		Assert.Contains ("isClean True, isLevelComplete True; fader 0.0", scene.Do ("leave Road"));
	}

	[Theory]
	[InlineData (1, "trigger Finish")]
	[InlineData (1, "collide Terrain")]
	[InlineData (2, "collide Terrain")]
	public void OtherContactsChangeNothing (int level, string line) {
		Scene scene = OnLevel (level);
		// The text from "; turned" on is dropped because the angle changes with every frame,
		// whatever the line does.
		string before = scene.Show ().Split ("; turned")[0];
		Assert.Equal (before, scene.Do (line).Split ("; turned")[0]);
	}

	[Fact]
	public void RotationTurnsHalfADegreeASecond () {
		// Half a degree a second over 22 frames of 0.1 s (the loading frame, twenty wait frames
		// and the one after them) is 2.2 s, which gives 1.10.
		Assert.EndsWith ("turned 1.10", new Scene ().Do ("wait 2"));
	}

	[Fact]
	public void PreferencesAreReadBackOnTheNextRun () {
		prefs.isRate = 1; prefs.Level = 2; prefs.CarrerMode = 3; prefs.Score = 4; prefs.RateUs = 5; prefs.LevelUnlock = 6; prefs.RemoveAds = 7;
		// Passing true lets Activator build a second Preferences even though its constructor is
		// not public; it must hold the values just set.
		Preferences p = (Preferences) Activator.CreateInstance (typeof (Preferences), true);
		Assert.Equal (new [] { 1, 2, 3, 4, 5, 6, 7 }, new [] { p.isRate, p.Level, p.CarrerMode, p.Score, p.RateUs, p.LevelUnlock, p.RemoveAds });
	}

	[Fact]
	public void CopyEncoderWritesStoredBlocksThatInflate () {
		byte[] data = new byte[70000];
		new System.Random (1).NextBytes (data);
		DeflateInput input = new DeflateInput { Buffer = data, Count = data.Length };
		OutputBuffer output = new OutputBuffer { Bytes = new byte[70100] };
		new CopyEncoder ().GetBlock (input, output, false);
		// The first call is expected to take 65531 bytes, leaving 4469 for the second.
		Assert.Equal (70000 - 65531, input.Count);
		new CopyEncoder ().GetBlock (input, output, false);
		new CopyEncoder ().GetBlock (null, output, true);
		// A final empty stored block starts with a byte holding only the BFINAL bit, which is 1,
		// followed by its four length bytes, so that byte sits five from the end.
		Assert.Equal (1, output.Bytes[output.BytesWritten - 5]);
		MemoryStream inflated = new MemoryStream ();
		// Inflating with the platform's DeflateStream must give back the original 70000 random
		// bytes.
		new DeflateStream (new MemoryStream (output.Bytes, 0, output.BytesWritten), CompressionMode.Decompress).CopyTo (inflated);
		Assert.Equal (data, inflated.ToArray ());
	}
}
