using UnityEngine;
using ChartboostSDK;
using UnityEngine.Advertisements;
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;



public class AdsInappManager : MonoBehaviour {

	private InterstitialAd interstitial;
	private BannerView bannerView;
	
	[Header("Android Settings")]
	string AdmobAndroidBannerID;							//Admob Android Banner ID
	string AdmobAndroidInterstitialID;						//Admob Android Interstitial ID
	string LeadboltAndroidID;								//Leadbolt Android ID
	string UnityAndroidID;									//Unity Android ID

	static AdsInappManager instance = null;		//static instance of this class

	void Awake(){

		//to make this class globally accessible
		if (instance) {
			DestroyImmediate (gameObject);
		} else {
			DontDestroyOnLoad(gameObject);
			instance = this;	
		}

		//android App IDs
		AdmobAndroidBannerID="YOUR_ADMOB_BANNER_AD_UNIT_ID";
		AdmobAndroidInterstitialID="YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

		LeadboltAndroidID="YOUR_LEADBOLT_APP_KEY";

		UnityAndroidID="YOUR_UNITY_ADS_GAME_ID";
	}


	void Start() {

		//initialize leadbolt
		AppTrackerUnitySDK.AppTrackerAndroid.startSession(LeadboltAndroidID);

		//initialize Unity Ads
		if (Advertisement.isSupported) {
			Advertisement.Initialize (UnityAndroidID);
		}

		//load all ads
		StartCoroutine(loadAds());

		//To avoide GameObject to be destroyed on Scene load
		DontDestroyOnLoad (gameObject);

	}

	void OnDestroy () {
		if (instance == this) {
			instance = null;
		}
	}

	IEnumerator loadAds(){

		yield return new WaitForSeconds(0.03f);

		///////////Android Ads
			
		//Banner
		showAdmobBanner();
		//chartboost interstitial
		loadChartboostInterstitial();
		//admob interstitial
		loadAdmobInterstitial();
		//leadbolt interstitial
		loadLeadboltInterstitial();
		//leadbolt video
		loadLeadboltVideo();
		//chartboost video
		loadChartboostVideo();

	}

	//Call this function everytime you want Video Ad to be displayed (for ANDROID)
	public void showVideoAd() {

		if(isUnityAdsVideoAvailable()){
			showUnityAdsVideo();
		}
		else if(Chartboost.hasRewardedVideo(CBLocation.GameScreen)){
			Chartboost.showRewardedVideo(CBLocation.GameScreen);
			loadChartboostVideo();
		}
		else{
			if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("video")){
				AppTrackerUnitySDK.AppTrackerAndroid.loadModule("video");
			}
			loadLeadboltVideo();
		}
	}

	//Banner Ads

	public void HideBanner(){

		bannerView.Hide ();

	}

	public void ShowBanner(){

		bannerView.Show ();

	}

	//For ANDROID DEVICEs call showInterstitialAd() function whereever you want your Interstitial Ad to displayed.
	public void showInterstitialAd() {

		//display chartboost interstitial
		if(Chartboost.hasInterstitial(CBLocation.LevelComplete)){
			Chartboost.showInterstitial(CBLocation.LevelComplete);

			//requeust chartboost interstitial
			loadChartboostInterstitial();
		}
		//if leadbolt has interstitial
		else if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp")) {
			AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");

			//requeust leadbolt interstitial
			loadLeadboltInterstitial();
		}
		//if admob ad is ready
		else if (interstitial.IsLoaded()) {
			interstitial.Show ();

			//request for next ad
			loadAdmobInterstitial();
		}
		//if all of the interstital ad displayed fails, Display Rewarded Video Ad
		else{
			showVideoAd();
		}
	}

	//////////Show More Apps

	public void showMoreApps(){
		#if UNITY_ANDROID
		//android
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		#endif

	}

	//////////Show Rate Us 

	public void showRateUs(){
		#if UNITY_ANDROID
		//android
		Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
		#endif
	}

	/////////Admob Ads

	//for banner ad
	public void showAdmobBanner(){
		// Config Admob banner ad
		bannerView = new BannerView(AdmobAndroidBannerID, AdSize.SmartBanner, AdPosition.Top);

		// Create an empty ad request.
		AdRequest requestBanner = new AdRequest.Builder().Build();

		// Load the banner with the request.
		bannerView.LoadAd(requestBanner);
	}


	//load admob fullscreen ad
	public void loadAdmobInterstitial(){

		interstitial = new InterstitialAd (AdmobAndroidInterstitialID);

		AdRequest requestInterstitial = new AdRequest.Builder().Build();
		interstitial.LoadAd(requestInterstitial);
	}

	//show admob fullscreen ad
	public void showAdmobInterstitial(){
		if (interstitial.IsLoaded()) {
			interstitial.Show ();
			//request for Admob Ad after this.
			loadAdmobInterstitial();
		}
	}


	////////////Unity Ads

	//check if unity ads video is ready
	public bool isUnityAdsVideoAvailable(){
		if (Advertisement.IsReady()) {
			return true;
		}
		return false;

	}

	public void showUnityAdsVideo(){
		Advertisement.Show ();
	}


	//////LEADBOLT ADS


	//////load leadbolt interstial ad manually
	public void loadLeadboltInterstitial(){				//Not necessary
		#if UNITY_ANDROID
		AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
		#endif

	}

	//////load leadbolt video ad manually
	public void loadLeadboltVideo(){					//Not necessary
		#if UNITY_ANDROID
		AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("video");
		#endif
	}

	//Check if Video Ad is Ready or not
	public bool isLeadboltVideoAvailable(){
		#if UNITY_ANDROID
		if(AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("video")){
			return true;
		}
		#endif
		return false;
	}

	public void loadChartboostInterstitial(){
		Chartboost.cacheInterstitial(CBLocation.LevelComplete);
	}

	/////////*For Chartboost.showInterstitial(CBLocation.LevelComplete); call showInerstitialAd() function*/

	//check if chartboost rewarded video is ready or not
	public bool _isChartboostHasRewardedVideo(){
		if(Chartboost.hasRewardedVideo(CBLocation.GameScreen)){
			return true;
		}
		return false;
	}

	public void loadChartboostVideo(){
		Chartboost.cacheRewardedVideo(CBLocation.GameScreen);
	}


	void OnEnable() {
		//Listen to chartboost events to help you debug or
		//to help with analytics or to perform actions when specific events occurs.
		// Listen to all impression-related events
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;

		Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;
		Chartboost.didClickMoreApps += didClickMoreApps;
		Chartboost.didCacheMoreApps += didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps += didDisplayMoreApps;

		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;

		Chartboost.didCacheInPlay += didCacheInPlay;
		Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
		Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
		Chartboost.willDisplayVideo += willDisplayVideo;
	}

	void OnDisable() {
		// Remove event handlers
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;

		Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps -= didDismissMoreApps;
		Chartboost.didCloseMoreApps -= didCloseMoreApps;
		Chartboost.didClickMoreApps -= didClickMoreApps;
		Chartboost.didCacheMoreApps -= didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps -= didDisplayMoreApps;

		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;

		Chartboost.didCacheInPlay -= didCacheInPlay;
		Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
		Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
		Chartboost.willDisplayVideo -= willDisplayVideo;
	}

	/// Ad specific handlers
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
		Debug.Log(String.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
	}

	void didDismissInterstitial(CBLocation location) {
		Debug.Log("didDismissInterstitial: " + location);
	}

	void didCloseInterstitial(CBLocation location) {
		Debug.Log("didCloseInterstitial: " + location);
	}

	void didClickInterstitial(CBLocation location) {
		Debug.Log("didClickInterstitial: " + location);
	}

	void didCacheInterstitial(CBLocation location) {
		Debug.Log("didCacheInterstitial: " + location);
	}

	bool shouldDisplayInterstitial(CBLocation location) {
		Debug.Log("shouldDisplayInterstitial: " + location);

		return true;
	}

	void didDisplayInterstitial(CBLocation location) {
		Debug.Log("didDisplayInterstitial: " + location);
	}

	void didFailToLoadMoreApps(CBLocation location, CBImpressionError error) {
		Debug.Log(String.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location));
	}

	void didDismissMoreApps(CBLocation location) {
		Debug.Log(String.Format("didDismissMoreApps at location: {0}", location));
	}

	void didCloseMoreApps(CBLocation location) {
		Debug.Log(String.Format("didCloseMoreApps at location: {0}", location));
	}

	void didClickMoreApps(CBLocation location) {
		Debug.Log(String.Format("didClickMoreApps at location: {0}", location));
	}

	void didCacheMoreApps(CBLocation location) {
		Debug.Log(String.Format("didCacheMoreApps at location: {0}", location));
	}

	bool shouldDisplayMoreApps(CBLocation location) {
		Debug.Log(String.Format("shouldDisplayMoreApps at location: {0}", location));

		return true;
	}

	void didDisplayMoreApps(CBLocation location) {
		Debug.Log("didDisplayMoreApps: " + location);
	}

	void didFailToRecordClick(CBLocation location, CBImpressionError error) {
		Debug.Log(String.Format("didFailToRecordClick: {0} at location: {1}", error, location));
	}

	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
		Debug.Log(String.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}

	void didDismissRewardedVideo(CBLocation location) {
		Debug.Log("didDismissRewardedVideo: " + location);
	}

	void didCloseRewardedVideo(CBLocation location) {
		Debug.Log("didCloseRewardedVideo: " + location);
	}

	void didClickRewardedVideo(CBLocation location) {
		Debug.Log("didClickRewardedVideo: " + location);
	}

	void didCacheRewardedVideo(CBLocation location) {
		Debug.Log("didCacheRewardedVideo: " + location);
	}

	bool shouldDisplayRewardedVideo(CBLocation location) {
		Debug.Log("shouldDisplayRewardedVideo: " + location);

		return true;
	}

	void didCompleteRewardedVideo(CBLocation location, int reward) {
		Debug.Log(String.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
	}

	void didDisplayRewardedVideo(CBLocation location) {
		Debug.Log("didDisplayRewardedVideo: " + location);
	}

	void didCacheInPlay(CBLocation location) {
		Debug.Log("didCacheInPlay called: " + location);
	}

	void didFailToLoadInPlay(CBLocation location, CBImpressionError error) {
		Debug.Log(String.Format("didFailToLoadInPlay: {0} at location: {1}", error, location));
	}

	void didPauseClickForConfirmation() {
		Debug.Log("didPauseClickForConfirmation called");
	}

	void willDisplayVideo(CBLocation location) {
		Debug.Log("willDisplayVideo: " + location);
	}
}
