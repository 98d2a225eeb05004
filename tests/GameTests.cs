/*
 * Drives the game through Program.Command and the live components, then checks three things: what
 * was printed, what was saved to the prefs file and which objects are active. The constructor
 * sends Console output to a StringWriter and boots with a new temp prefs file. Said clears that
 * buffer before an action and returns only what the action printed, and Run is Said over a list of
 * commands. Console, Host, Input and PlayerPrefs are all static, so test parallelization is turned
 * off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using AppTrackerUnitySDK;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game afresh from the example's scenes, with empty prefs, and plays one thing
// the game does through the example's commands or the components that its scenes hold.
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so the constructor redirects output and boots
	/// again each time.
	/// </summary>
	StringWriter output = new StringWriter ();
	/// <summary>
	/// GetTempFileName creates an empty file, so the prefs start with no keys.
	/// </summary>
	string prefs = Path.GetTempFileName ();

	public GameTests () {
		Console.SetOut (output);
		// Boot destroys every object of the previous test, kept ones too, and resets time, input
		// and the ad stubs.
		Program.Boot (prefs);
	}

	string Said (Action action) {
		output.GetStringBuilder ().Clear ();
		action ();
		return output.ToString ();
	}

	string Run (params string[] commands) {
		return Said (() => Array.ForEach (commands, Program.Command));
	}

	/// <summary>
	/// GameObject.Find matches active objects only, so a hidden object counts as not shown.
	/// </summary>
	static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	/// <summary>
	/// Single throws unless exactly one active instance exists, so a bare Live call asserts that.
	/// </summary>
	static T Live<T> () {
		return Object.FindObjectsOfType<T> ().Single ();
	}

	void OpenGame () {
		// Six seconds reach the main menu, BeginGamePressed 1 loads the game scene, and 0.1 s (5
		// frames) lets its scripts start.
		Run ("wait 6", "call BeginGamePressed 1", "wait 0.1");
	}

	[Fact]
	public void FirstRunWritesTheImageFlagsOnceAndEachManagerStaysOne () {
		Run ("wait 0.1");
		string[] saved = File.ReadAllLines (prefs);
		Assert.Contains ("settingsDone26=2000", saved);
		// There are 31 flags: Img0 to Img4 are saved as 0, and Img5 to Img30 as 1.
		for (int i = 0; i <= 30; i++) {
			Assert.Contains ("Img" + i + "Downloaded=" + (i < 5 ? 0 : 1), saved);
		}
		PlayerPrefs.SetInt ("Img5Downloaded", 0);
		PlayerPrefs.Save ();
		// Rebooting with the same file after changing Img5's flag checks that a second run does
		// not write the flags again.
		Program.Boot (prefs);
		SoundManager sounds = Live<SoundManager> ();
		// MainMenuClicked loads scene 0, whose builder makes new managers; the asserts check that
		// the first SoundManager survived and that one of each manager remains.
		Run ("wait 6", "call BeginGamePressed 1", "call MainMenuClicked", "wait 0.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("Img5Downloaded"));
		Assert.Same (sounds, Live<SoundManager> ());
		Live<GlobalGameObject> ();
		Live<MusicManager> ();
		Live<AdsInappManager> ();
	}

	[Fact]
	public void LoadingWaitsForSceneTwoThenFiveSecondsAtTimeScaleOne () {
		// With no entry for scene 2, its stream progress reads 0, so loading never finishes and
		// the time scale stays 0; Program.Boot registers scene 2 again below.
		Host.scenes.Remove (2);
		Time.timeScale = 0;
		Run ("wait 6");
		Assert.Equal (0, Time.timeScale);
		Program.Boot (prefs);
		// Host.Boot set the time scale back to 1, so it is zeroed again; 4.9 s is 245 frames.
		Time.timeScale = 0;
		Assert.DoesNotContain ("scene 2", Run ("wait 4.9"));
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("scene 2 loaded", Run ("wait 0.2"));
	}

	[Fact]
	public void AdsStartWithLeadboltAndUnityAdsThenRequestEveryAdAfterThirtyMilliseconds () {
		Run ("wait 0.02");
		Assert.True (Advertisement.IsReady ());
		Assert.False (Chartboost.hasInterstitial (CBLocation.LevelComplete));
		// Two more frames run. A 0.03 s wait begun in frame one wakes in frame three, because the
		// coroutine step sees times 0, 0.02 and 0.04.
		Run ("wait 0.04");
		Assert.True (Chartboost.hasInterstitial (CBLocation.LevelComplete) && Chartboost.hasRewardedVideo (CBLocation.GameScreen));
		Assert.True (AppTrackerAndroid.isAdReady ("inapp") && AppTrackerAndroid.isAdReady ("video"));
		Assert.Contains ("banner shown", Run ("call ShowBanner"));
	}

	[Fact]
	public void MainMenuOpensWithFullMusicNoBannerAndAnInterstitial () {
		string opened = Run ("wait 6");
		AudioSource music = GameObject.Find ("MusicManager").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.Equal (1, music.volume);
		Assert.True (Shown ("MainMenu"));
		Assert.Contains ("banner hidden", opened);
		Assert.Contains ("ad: Chartboost interstitial", opened);
	}

	[Fact]
	public void ReplayOpensTheGridSizePanelOnceForTheSamePictureThenTheMainMenu () {
		// Each call runs one frame, so BeginGamePressed has loaded the game before
		// WinReplayPressed; after wait 6 the menu opens on the grid-size panel for picture 4.
		Run ("wait 6", "call ThumbnailClicked 4", "call BeginGamePressed 1", "call WinReplayPressed", "wait 6");
		Assert.True (Shown ("SelectDetails"));
		Assert.False (Shown ("MainMenu"));
		Run ("call BeginGamePressed 1", "call MainMenuClicked", "wait 6");
		Assert.Equal (4, PlayerPrefs.GetInt ("ImageSelected"));
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("SelectDetails"));
	}

	[Fact]
	public void MainMenuButtonsOpenPictureSelectTheRatingAndTheStore () {
		Run ("wait 6");
		// The rating link expected below carries the bundle identifier set in Program.Boot.
		string pressed = Run ("call PlayPressed", "call RateUsPressed", "call MoreGamesPressed");
		Assert.True (Shown ("SelectImage"));
		Assert.False (Shown ("MainMenu"));
		Assert.Contains ("opened: market://details?id=com.example.jigsaw", pressed);
		Assert.Contains ("opened: https://play.google.com/store/apps/developer?id=Example+Studio", pressed);
	}

	[Fact]
	public void PictureSelectMovesTheBorderGoesBackOrOpensGridSizeWithAdsAndIconsInTurn () {
		Run ("wait 6", "call PlayPressed", "call ThumbnailClicked 3");
		Assert.False (Shown ("Border0"));
		Assert.True (Shown ("Border3"));
		Run ("call SelectImageBackPressed");
		Assert.True (Shown ("MainMenu"));
		string next = Run ("call PlayPressed", "call SelectImageNextButtonPressed");
		Assert.True (Shown ("SelectDetails"));
		Assert.Contains ("banner shown", next);
		Assert.Contains ("ad: Chartboost interstitial", next);
		Assert.Contains ("ad: Unity Ads video", next);
		// There are six icons in all: the test expects one popup sound in the first 0.3 s and the
		// other five within the next second.
		Assert.Single (Run ("wait 0.3").Split ('\n'), "sound: Popup");
		Assert.Equal (5, Run ("wait 1").Split ('\n').Count (line => line == "sound: Popup"));
	}

	[Theory]
	[InlineData (1, 3)]
	[InlineData (2, 4)]
	[InlineData (3, 5)]
	[InlineData (7, 0)]
	public void GridSizeStoresRowsColumnsAndThePictureThenStartsTheGame (int grid, int rows) {
		Run ("wait 6", "call PlayPressed", "call ThumbnailClicked 4", "call SelectImageNextButtonPressed");
		Assert.Contains ("scene 1 loaded", Run ("call BeginGamePressed " + grid));
		// An unknown grid size such as 7 stores neither key, and GetInt then gives 0 for a missing
		// key.
		Assert.Equal (rows != 0, PlayerPrefs.HasKey ("RowValue") && PlayerPrefs.HasKey ("ColumnValue"));
		Assert.Equal (rows, PlayerPrefs.GetInt ("RowValue"));
		Assert.Equal (rows, PlayerPrefs.GetInt ("ColumnValue"));
		Assert.Equal (4, PlayerPrefs.GetInt ("ImageSelected"));
	}

	[Fact]
	public void GridSizeBackReturnsToPictureSelectAndHidesTheBanner () {
		Run ("wait 6", "call PlayPressed", "call SelectImageNextButtonPressed");
		Assert.Contains ("banner hidden", Run ("call SelectDetailsBackPressed"));
		Assert.True (Shown ("SelectImage"));
		Assert.False (Shown ("SelectDetails"));
	}

	[Fact]
	public void EscapeOnTheMainMenuOnlyOffersToQuit () {
		Run ("wait 6", "call PlayPressed", "key escape");
		Assert.False (Shown ("QuitPopup"));
		Run ("call SelectImageBackPressed", "key escape");
		Assert.True (Shown ("QuitPopup"));
		Run ("call hideApplicationQuitPopup");
		Assert.False (Shown ("QuitPopup"));
		// Host.quit is what ends Main's command loop.
		Assert.Contains ("quit", Run ("key escape", "call quitApplication"));
		Assert.True (Host.quit);
	}

	[Fact]
	public void GameOpensWithQuietMusicHelpTextForFiveSecondsAndABackground () {
		Run ("wait 6", "call BeginGamePressed 1");
		string opened = Run ("wait 0.1");
		// The game lowers the music to 0.3, where the menu had it at 1.
		Assert.Equal (0.3f, GameObject.Find ("MusicManager").GetComponent<AudioSource> ().volume);
		Assert.Contains ("sound: Press", opened);
		Assert.Contains ("material of Background: ", opened);
		Assert.True (Shown ("HelpText"));
		Run ("wait 5");
		Assert.False (Shown ("HelpText"));
		Run ("call HelpTextPressed");
		Assert.True (Shown ("HelpText"));
	}

	[Fact]
	public void MenuButtonSlidesTheButtonsOutThenBack () {
		OpenGame ();
		Assert.Equal (new[] { "PauseSlideOut", "RestartSlideOut", "MenuSlideOut", "MusicSlideOut" }, Animations (Run ("call MenuButtonPressed")));
		Assert.Equal (180, GameObject.Find ("MenuButton").transform.rotation.z);
		Assert.Equal (new[] { "PauseSlideIn", "RestartSlideIn", "MenuSlideIn", "MusicSlideIn" }, Animations (Run ("call MenuButtonPressed")));
		Assert.Equal (0, GameObject.Find ("MenuButton").transform.rotation.z);
	}

	static string[] Animations (string said) {
		return said.Split ('\n').Where (line => line.StartsWith ("animation: ")).Select (line => line.Substring (11)).ToArray ();
	}

	[Fact]
	public void EscapePausesWithAdsUntilResume () {
		OpenGame ();
		string paused = Run ("key escape");
		// With the time scale at 0 the stub's clock stops, so coroutines wait until resume.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PauseCanvas"));
		Assert.Contains ("sound: Press", paused);
		Assert.Contains ("ad: Chartboost interstitial", paused);
		Assert.Contains ("ad: Unity Ads video", paused);
		Assert.Equal ("", Run ("key escape"));
		Run ("call ResumeClicked");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("PauseCanvas"));
	}

	[Fact]
	public void RestartReloadsTheGameAndMainMenuGoesBackToTheStart () {
		OpenGame ();
		Assert.Contains ("scene 1 loaded", Run ("call RestartClicked"));
		Assert.Contains ("scene 0 loaded", Run ("call MainMenuClicked"));
	}

	[Fact]
	public void MusicButtonTurnsTheMusicOffThenOn () {
		OpenGame ();
		AudioSource music = GameObject.Find ("MusicManager").GetComponent<AudioSource> ();
		Assert.Contains ("sprite of MusicButton: MusicOff", Run ("call MusicButtonClicked"));
		Assert.False (music.enabled);
		Assert.Contains ("sprite of MusicButton: MusicOn", Run ("call MusicButtonClicked"));
		Assert.True (music.enabled);
	}

	[Fact]
	public void WinSplashOffersTheNextPictureUpToTheLastOrTheMenu () {
		OpenGame ();
		string won = Run ("call DisplayWinSplash");
		Assert.Contains ("sound: Winning", won);
		Assert.Contains ("shown: WinSplash", won);
		Assert.Contains ("ad: Unity Ads video", won);
		// 28 is set by hand so that one next step reaches 29, which a further next leaves
		// unchanged.
		PlayerPrefs.SetInt ("ImageSelected", 28);
		Assert.Contains ("scene 1 loaded", Run ("call WinNextLevelPressed"));
		Assert.Equal (29, PlayerPrefs.GetInt ("ImageSelected"));
		Run ("wait 0.1", "call WinNextLevelPressed");
		Assert.Equal (29, PlayerPrefs.GetInt ("ImageSelected"));
		Assert.Contains ("scene 0 loaded", Run ("wait 0.1", "call WinMenuPressed"));
	}

	[Fact]
	public void InterstitialsGoChartboostLeadboltAdMobThenAVideo () {
		Run ("wait 0.1");
		AdsInappManager ads = Live<AdsInappManager> ();
		// Each showInterstitialAd call shows from the first network with an ad ready. The test
		// then uses up that network's ad itself, so the next call falls through to the next
		// network.
		Assert.Contains ("ad: Chartboost interstitial", Said (ads.showInterstitialAd));
		Assert.True (Chartboost.hasInterstitial (CBLocation.LevelComplete));
		Chartboost.showInterstitial (CBLocation.LevelComplete);
		Assert.Contains ("ad: Leadbolt inapp", Said (ads.showInterstitialAd));
		Assert.True (AppTrackerAndroid.isAdReady ("inapp"));
		AppTrackerAndroid.loadModule ("inapp");
		Assert.Contains ("ad: AdMob interstitial", Said (ads.showInterstitialAd));
		// Reflection reads the manager's non-public AdMob interstitial so the test can use it up.
		InterstitialAd admob = (InterstitialAd)typeof (AdsInappManager).GetField ("interstitial", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (ads);
		Assert.True (admob.IsLoaded ());
		admob.Show ();
		Assert.Equal ("ad: Unity Ads video\n", Said (ads.showInterstitialAd));
		Assert.Equal ("banner shown\nbanner hidden\n", Said (() => { ads.ShowBanner (); ads.HideBanner (); }));
	}

	[Fact]
	public void VideosGoUnityAdsChartboostThenLeadbolt () {
		// Before the ads manager's Start: no network is set up yet.
		AdsInappManager ads = Live<AdsInappManager> ();
		ads.loadChartboostVideo ();
		Assert.Contains ("ad: Chartboost rewarded video", Said (ads.showVideoAd));
		Assert.True (Chartboost.hasRewardedVideo (CBLocation.GameScreen));
		Chartboost.showRewardedVideo (CBLocation.GameScreen);
		// Leadbolt caches only once a session has started, so the test starts one.
		AppTrackerAndroid.startSession ("key");
		ads.loadLeadboltVideo ();
		Assert.Equal ("ad: Leadbolt video\n", Said (ads.showVideoAd));
		Assert.True (AppTrackerAndroid.isAdReady ("video"));
		// These frames run the manager's Start, after which Unity Ads is ready and comes first.
		Run ("wait 0.1");
		Assert.Equal ("ad: Unity Ads video\n", Said (ads.showVideoAd));
	}

	[Fact]
	public void SoundsPlayTheirClips () {
		SoundManager sounds = Live<SoundManager> ();
		string played = Said (() => {
			sounds.playSound ();
			sounds.PlayPopup ();
			sounds.PlayWinningSound ();
			sounds.PlayCorrectSound ();
		});
		Assert.Equal ("sound: Press\nsound: Popup\nsound: Winning\nsound: Correct\n", played);
	}

	[Fact]
	public void DragPansTheCameraWithinBoundsUnlessAPieceIsPickedUp () {
		OpenGame ();
		Transform camera = Camera.main.transform;
		PanMouse pan = Camera.main.GetComponent<PanMouse> ();
		Run ("drag 40 -20");
		// Moving the mouse 40 and -20 pixels shifts the camera by (2, -1); drag 200 200 would
		// reach (12, 9), but the test expects it held at (4, 4).
		Assert.Equal (new Vector3 (2, -1, 0), camera.localPosition);
		Run ("drag 200 200");
		Assert.Equal (new Vector3 (4, 4, 0), camera.localPosition);
		pan.piecePickedUp = true;
		Run ("drag -40 0");
		Assert.Equal (4, camera.localPosition.x);
		// The coroutine's first step runs now; the flag must still be set after 0.4 s (20 frames)
		// and cleared by 0.6 s.
		pan.StartCoroutine (pan.MakePiecePickedUpFalse ());
		Run ("wait 0.4");
		Assert.True (pan.piecePickedUp);
		Run ("wait 0.2");
		Assert.False (pan.piecePickedUp);
	}

	[Fact]
	public void PinchFollowsTheFingersWithinBoundsUnlessAPieceIsPickedUp () {
		OpenGame ();
		// The camera starts at the stub's size 5. Spreading the fingers from 100 to 104 px takes
		// it to 3, closing them from 300 to 100 takes it to 7, and the last pinch stops at 2.
		Assert.Contains ("camera size: 3", Run ("pinch 100 104"));
		Assert.Contains ("camera size: 7", Run ("pinch 300 100"));
		Assert.Contains ("camera size: 2", Run ("pinch 100 1000"));
		Camera.main.GetComponent<PinchZoom> ().piecePickedUp = true;
		Assert.Contains ("camera size: 2", Run ("pinch 300 200"));
	}

	[Fact]
	public void TestDragsItsCameraUntilABoundAndAgainOnceBackInside () {
		Run ("load 3");
		Transform test = GameObject.Find ("Test").transform;
		Transform camera = Camera.main.transform;
		Run ("drag 100 0");
		Assert.Equal (4, test.localPosition.x);
		Assert.Equal (5, camera.localPosition.x);
		Run ("drag -40 0");
		Assert.Equal (2, test.localPosition.x);
		Assert.Equal (5, camera.localPosition.x);
		Run ("drag -20 0");
		Assert.Equal (1, test.localPosition.x);
		Assert.Equal (4, camera.localPosition.x);
	}
}
