/*
 * Runs ads, billing, analytics and Google Play Games calls through one object that persists across
 * scenes. Awake keeps a single instance, initializes Unity Ads and caches the remove-ads flag.
 * Start then begins analytics, sets up AdMob, subscribes the event handlers, connects billing and
 * shows a top banner unless ads were removed. Billing continues by callback: connection leads to
 * product retrieval, which restores earlier unlock purchases, and each new purchase writes unlock
 * flags to PlayerPrefs and refreshes any LevelManager or SimGarageManager found by tag. Rewarded
 * videos and app-install checks credit coins through the SimGarageManager on the object tagged
 * GarageM.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MyPluginManager : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to run Awake. Every later copy destroys itself.
	/// </summary>
	public static MyPluginManager instance;
	
	#region IAd ID'S 
	private const string MY_BANNERS_AD_UNIT_ID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	private const string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

	private GoogleMobileAdBanner banner1;
	private GoogleMobileAdBanner banner2;
	
	private bool IsInterstisialsAdReady;
	#endregion

	private string gameId = "YOUR_UNITY_ADS_GAME_ID";

	private int currentAppId = -1;

	private int isRemAdsPurchased;
	private int isOldPkgPurchased;
	
	void Awake(){
		// A later copy, such as one in a scene that is loaded again, destroys its GameObject and
		// returns before reaching any setup code.
		if (instance == null) {
			instance = this;
		} else {
			Destroy(gameObject);
			return;
		}
		// Keeps this object alive across scene loads so instance stays valid.
		DontDestroyOnLoad(this);
		
		// Unity Ads is only initialized on platforms that report support for it.
		if (Advertisement.isSupported) {
			Advertisement.Initialize (gameId);
		}
		
		currentAppId = -1;

		// A cached 0 means ads are not removed. Start reads this value to decide whether to create
		// the banner.
		isRemAdsPurchased = PlayerPrefs.GetInt (GameData.PREFS_IAP_REMADS, 0);
		isOldPkgPurchased = PlayerPrefs.GetInt (GameData.PREFS_IS_PURCHASEDONEONCE, 0);
	}
	
	// Use this for initialization
	void Start () {

		#region Init Google Analytics 
		AndroidGoogleAnalytics.Instance.StartTracking();
		#endregion
		
		#region AdMob Banners and Interstisials Init
		AndroidAdMob.Client.Init(MY_BANNERS_AD_UNIT_ID);
		AndroidAdMob.Client.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);
		AndroidAdMob.Client.SetGender(GoogleGender.Male);
		AndroidAdMob.Client.AddKeyword("game");
		AndroidAdMob.Client.SetBirthday(1989,AndroidMonth.MARCH,18);
		AndroidAdMob.Client.TagForChildDirectedTreatment(false);

		
		// These handlers set IsInterstisialsAdReady when an interstitial loads and clear it when
		// one opens.
		AndroidAdMob.Client.OnInterstitialLoaded += OnInterstisialsLoaded; 
		AndroidAdMob.Client.OnInterstitialOpened += OnInterstisialsOpen;
		
		AndroidAdMobController.Instance.OnRewardedVideoLoaded += HandleOnRewardedVideoLoaded;
		AndroidAdMobController.Instance.OnRewardedVideoAdClosed += HandleOnRewardedVideoAdClosed; 
		#endregion

		// The handlers are attached before Connect so that the setup result reaches
		// OnBillingConnected.
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		AndroidInAppPurchaseManager.Client.Connect ();

		if (isRemAdsPurchased == 0) {
			CreateBannerUpperCneter ();
		}
	}

	#region Google Play Games services

	public void ShowLeaderboards(){
		// Each Google Play Games call here does nothing unless the connection state is
		// STATE_CONNECTED.
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlayManager.Instance.ShowLeaderBoardsUI ();
		}
	}

	public void ShowAchievements(){
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlayManager.Instance.ShowAchievementsUI ();
		}
	}

	public void SubmitLeaderboardScore(string lbId, long score){
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlayManager.Instance.SubmitScoreById (lbId, score);
		}
	}
	
	public void SubmitAchievement(string achId){
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			GooglePlayManager.Instance.UnlockAchievementById (achId);
		}
	}

	#endregion

	#region Admob Rewarded videos

	void HandleOnRewardedVideoAdClosed (){
	}

	void HandleOnRewardedVideoLoaded (){
		
	}
	#endregion

	#region Admob interstisial ads

	public void StartInterstitialAd(){
		// The flag is re-read before each call because a purchase handler may have set
		// PREFS_IAP_REMADS to 1 since Awake.
		isRemAdsPurchased = PlayerPrefs.GetInt (GameData.PREFS_IAP_REMADS, 0);
		isOldPkgPurchased = PlayerPrefs.GetInt (GameData.PREFS_IS_PURCHASEDONEONCE, 0);
		if (isRemAdsPurchased == 0) {
			AndroidAdMob.Client.StartInterstitialAd ();
		}
	}
	
	public void LoadInterstitialAd(){
		isRemAdsPurchased = PlayerPrefs.GetInt (GameData.PREFS_IAP_REMADS, 0);
		isOldPkgPurchased = PlayerPrefs.GetInt (GameData.PREFS_IS_PURCHASEDONEONCE, 0);
		if (isRemAdsPurchased == 0) {
			AndroidAdMob.Client.LoadInterstitialAd ();
		}
	}
	
	public void ShowInterstitialAd(){
		isRemAdsPurchased = PlayerPrefs.GetInt (GameData.PREFS_IAP_REMADS, 0);
		isOldPkgPurchased = PlayerPrefs.GetInt (GameData.PREFS_IS_PURCHASEDONEONCE, 0);
		if (isRemAdsPurchased == 0) {
			AndroidAdMob.Client.ShowInterstitialAd ();
		}
	}
	#endregion

	#region Admob banners

	public void CreateBannerUpperCneter(){
		banner1 = AndroidAdMob.Client.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
	}
	
	public void CreateBannerBottomCenter(){
		banner2 = AndroidAdMob.Client.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
	}
	
	public void BannerHide () {
		// This check uses the flag as last cached and does not re-read PlayerPrefs. Banner calls
		// are skipped while banner1 is null.
		if (banner1 != null && isRemAdsPurchased == 0) {
			banner1.Hide ();
		}
	}
	
	public void BannerShow () {
		isRemAdsPurchased = PlayerPrefs.GetInt (GameData.PREFS_IAP_REMADS, 0);
		isOldPkgPurchased = PlayerPrefs.GetInt (GameData.PREFS_IS_PURCHASEDONEONCE, 0);
		if (banner1 != null && isRemAdsPurchased == 0) {
			banner1.Show ();
		}
	}
	
	public void BannerRefresh () {
		// Expects banner1 to have been created by CreateBannerUpperCneter.
		banner1.Refresh ();
	}
	
	private void BannerDestrouy () {
		// Clearing banner1 afterwards makes BannerHide and BannerShow skip the banner.
		AndroidAdMob.Client.DestroyBanner (banner1.id);
		banner1 = null;
	}
	#endregion

	#region IADs Events Handler
	
	private void OnInterstisialsLoaded (){
		IsInterstisialsAdReady = true;
	}
	
	private void OnInterstisialsOpen () {
		IsInterstisialsAdReady = false;
	}
	#endregion

	#region Chartboost ads
	public void ShowChartboostInterstitialAd() {
		isRemAdsPurchased = PlayerPrefs.GetInt (GameData.PREFS_IAP_REMADS, 0);
		isOldPkgPurchased = PlayerPrefs.GetInt (GameData.PREFS_IS_PURCHASEDONEONCE, 0);
	}
	#endregion

	#region Unity Video Ads

	public void ShowUnityVideoAd() {
		// The result is passed to HandleShowResult, which only logs skips and failures.
		Advertisement.Show(new ShowOptions {
			resultCallback = HandleShowResult
		});
	}
	
	void HandleShowResult (ShowResult result){
		
		switch (result) {
		case ShowResult.Finished:
			break;
		case ShowResult.Skipped:
			Debug.LogWarning("Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.LogError("Video failed to show.");
			break;
		}
	}

	public void ShowUnityRewardAd() {
		Advertisement.Show(new ShowOptions {
			resultCallback = HandleRewardShowResult
		});
	}
	
	void HandleRewardShowResult (ShowResult result){
		
		switch (result) {
		case ShowResult.Finished:
			// A finished reward video credits 1000 coins through the SimGarageManager on the
			// object tagged GarageM.
			GameObject.FindGameObjectWithTag ("GarageM").GetComponent<SimGarageManager>().UpdateCoins(1000);
			break;
		case ShowResult.Skipped:
			Debug.LogWarning("Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.LogError("Video failed to show.");
			break;
		}
	}

	public bool IsUnityAdReady(){
		// Returns exactly what Advertisement.IsReady reports.
		if(Advertisement.IsReady()){
			return true;
		}
		return false;
	}
	#endregion

	/// <summary>
	/// appId is 1-based: appId 2 reads appBundleIds[1]. It is stored so that the asynchronous
	/// callback knows which app was checked.
	/// </summary>
	public void CheckAppInstalation (int appId) {
		currentAppId = appId;
		AndroidNativeUtility.OnPackageCheckResult += OnPackageCheckResult;
		AndroidNativeUtility.Instance.CheckIsPackageInstalled(GameData.appBundleIds[appId - 1]);
	}

	private void OnPackageCheckResult(AN_PackageCheckResult res) {
		// If the package is installed, the player gets 10000 coins and that app's button is
		// disabled. Otherwise the store page for the same package opens.
		if (res.IsSucceeded) {
			GameObject.FindGameObjectWithTag("GarageM").GetComponent<SimGarageManager>().UpdateCoins(10000);
			GameObject.FindGameObjectWithTag("GarageM").GetComponent<SimGarageManager>().DisableAppButton(currentAppId);
		} else {
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + GameData.appBundleIds[currentAppId - 1]);
		}
		// Detaching here keeps a later CheckAppInstalation from adding a second handler that would
		// credit coins twice.
		AndroidNativeUtility.OnPackageCheckResult -= OnPackageCheckResult;
	}
	#region IAP
	private static void OnBillingConnected(BillingResult result) {
		// The handler detaches itself, so it runs once per subscription.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		
		if(result.IsSuccess) {
			AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			
		}
		Debug.Log("Connection Responce: " + result.Response.ToString() + " " + result.Message);
		
	}
	
	private static void OnRetrieveProductsFinised(BillingResult result){
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		if(result.IsSuccess) {
			//for unlock all update
			if (PlayerPrefs.GetInt(GameData.PREFS_IAP_UNLOCK_ALL_LEVELS, 0) == 0 &&
			    AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("iap_unlock_all")){
				PlayerPrefs.SetInt(GameData.PREFS_IAP_UNLOCK_ALL_LEVELS, 1);
				PlayerPrefs.SetInt(GameData.PREFS_IAP_REMADS, 1);
			}
			
			if (PlayerPrefs.GetInt(GameData.PREFS_IAP_UNLOCK_ALL_VEHICLES, 0) == 0 &&
			    AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased("iap_unlock_allveh")){
				PlayerPrefs.SetInt(GameData.PREFS_IAP_UNLOCK_ALL_VEHICLES, 1);
				PlayerPrefs.SetInt(GameData.PREFS_IAP_REMADS, 1);
			}
			// Logs each retrieved product's details.
			foreach(GoogleProductTemplate template in AndroidInAppPurchaseManager.Client.Inventory.Products) {
				Debug.Log(template.Title);
				Debug.Log(template.OriginalJson);
				Debug.Log(template.LocalizedPrice);
				Debug.Log(template.PriceCurrencyCode);
				Debug.Log(template.IsOpen);
			}
		}
		else {
			
		}
		Debug.Log("Connection Response: " + result.Response.ToString() + " " + result.Message);
	}
	
	private static void OnProductPurchased(BillingResult result) {
		// Only successful purchases are processed; other results are just logged below.
		if(result.IsSuccess) {
			OnProcessingPurchasedProduct(result.Purchase);
		}
		else {
			
		}
		Debug.Log("Purchased Responce: " + result.Response.ToString() + " " + result.Message);
	}
	
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		// Matches the SKU exactly. Each unlock SKU also sets the remove-ads flag.
		if (purchase.SKU.Equals("iap_unlock_all")) {
			PlayerPrefs.SetInt (GameData.PREFS_IAP_REMADS, 1);
			PlayerPrefs.SetInt (GameData.PREFS_IAP_UNLOCK_ALL_LEVELS, 1); //unlocking all levels
			
			// Every element ends up true. With TOTAL_LEVELS of 3, for example, the array saved is
			// [true, true, true].
			bool[] temparr = new bool[LevelManager.TOTAL_LEVELS];
			temparr[0] = true;
			for (int i = 1; i < LevelManager.TOTAL_LEVELS; i++) {
				temparr[i] = true;
			}

			PlayerPrefsX.SetBoolArray ("PREFS_LEVELS_UNLOCKSTATUS", temparr);
			PlayerPrefs.SetInt("PREFS_ALL_LEVELS_COMPLETED", 1);
			
			// LevelManager is refreshed only if an object tagged LevelM exists in the loaded
			// scene.
			GameObject levelManager = GameObject.FindGameObjectWithTag ("LevelM");
			if (levelManager) {
				levelManager.GetComponent<LevelManager>().RefreshLevels();
			}
			
		} else if (purchase.SKU.Equals("iap_unlock_allveh")) {
			PlayerPrefs.SetInt (GameData.PREFS_IAP_REMADS, 1);
			PlayerPrefs.SetInt (GameData.PREFS_IAP_UNLOCK_ALL_VEHICLES, 1); //unlocking all vehicles
			
			bool[] temparr = new bool[SimGarageManager.TOTAL_VEHICLES];
			temparr[0] = true;
			for (int i = 1; i < SimGarageManager.TOTAL_VEHICLES; i++) {
				temparr[i] = true;
			}

			PlayerPrefsX.SetBoolArray (GameData.PREFS_VEH_UNLOCKEDSTATUS, temparr);
			
			// The garage is refreshed only if an object tagged GarageM is present.
			GameObject garageManager = GameObject.FindGameObjectWithTag("GarageM");
			if (garageManager) {
				garageManager.GetComponent<SimGarageManager>().RefreshUnlockAll();
			}
		}
	}
	
	public void InAppPurchaseItem(string sku){
		AndroidInAppPurchaseManager.Client.Purchase(sku);
	}
	
	/// <summary>
	/// Adds coins to the PREFS_TOT_CASH total, which starts at 0 if the key is unset. A negative
	/// value subtracts.
	/// </summary>
	public static void UpdateCoins(int coins){
		int cash = PlayerPrefs.GetInt ("PREFS_TOT_CASH", 0);
		cash += coins;
		PlayerPrefs.SetInt ("PREFS_TOT_CASH", cash);
	}
	#endregion

	#region Google Analytics
	/// <summary>
	/// Passes the three strings unchanged to the analytics event call.
	/// </summary>
	public void GoogleAnalyticsTrackThisEvent(string category, string action, string label) {
		AndroidGoogleAnalytics.Instance.SendEvent(category, action, label);
	}
	#endregion
}
