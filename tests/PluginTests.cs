using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PluginTests : SceneTest
{
	static MyPluginManager Start()
	{
		Scenes.Boot();
		Engine.Run(0.1f);
		return MyPluginManager.instance;
	}

	[Fact]
	public void TopBannerShowsAtStartAndAdsPlay()
	{
		MyPluginManager plugins = Start();
		// A top banner is created at start without being asked for.
		Assert.Contains("AdMob: banner 1 created at UpperCenter", log.ToString());
		plugins.CreateBannerBottomCenter();
		plugins.BannerHide();
		plugins.BannerShow();
		plugins.BannerRefresh();
		plugins.StartInterstitialAd();
		plugins.ShowUnityVideoAd();
		Engine.Frame();
		// Removing carriage returns lets the expected lines match on any platform. Because
		// Contains checks one joined string, the lines must appear in call order with nothing
		// logged between them.
		Assert.Contains("banner 1 hidden\nAdMob: banner 1 shown\nAdMob: banner 1 refreshed\nAdMob: interstitial loading\nAdMob: interstitial shown\nUnity Ads: video shown", log.ToString().Replace("\r", ""));
	}

	[Fact]
	public void ReloadedHomeSceneKeepsOneManager()
	{
		MyPluginManager plugins = Start();
		// Reloading and booting the home scene again must not make a second manager, a second
		// banner or a second billing connection.
		Application.LoadLevel("SceneHome");
		Scenes.Boot();
		Engine.Run(0.1f);
		Assert.Same(plugins, MyPluginManager.instance);
		Assert.DoesNotContain("banner 2", log.ToString());
		// Equal first and last positions mean the billing line is logged at most once.
		Assert.Equal(log.ToString().IndexOf("Billing: connecting"), log.ToString().LastIndexOf("Billing: connecting"));
	}

	[Fact]
	public void NoAdsOnceRemoveAdsIsBought()
	{
		// With the remove-ads purchase saved, no banner is made at start.
		PlayerPrefs.SetInt(GameData.PREFS_IAP_REMADS, 1);
		MyPluginManager plugins = Start();
		Assert.DoesNotContain("AdMob: banner 1", log.ToString());
		// The log is cleared so that the ad calls below can be shown to log nothing at all.
		log.GetStringBuilder().Clear();
		plugins.BannerShow();
		plugins.LoadInterstitialAd();
		plugins.ShowInterstitialAd();
		plugins.StartInterstitialAd();
		Engine.Frame();
		Assert.Equal("", log.ToString());
	}

	[Fact]
	public void RewardVideoWatchedToTheEndAddsCashInTheGarage()
	{
		SimGarageManager garage = Scenes.Garage();
		Start().ShowUnityRewardAd();
		// The reward is credited during the next frame: the label still reads 0 right after the
		// call, then 1000, the same amount that is saved.
		Assert.Equal("0", garage.labelTotCash.text);
		Engine.Frame();
		Assert.Equal("1000", garage.labelTotCash.text);
		Assert.Equal(1000, PlayerPrefs.GetInt("PREFS_TOT_CASH", 0));
	}

	[Theory]
	[InlineData(ShowResult.Skipped, "Warning: Video was skipped.")]
	[InlineData(ShowResult.Failed, "Error: Video failed to show.")]
	public void RewardVideoNotWatchedToTheEndGivesNothing(ShowResult result, string logged)
	{
		SimGarageManager garage = Scenes.Garage();
		Advertisement.answer = result;
		Start().ShowUnityRewardAd();
		Engine.Frame();
		Assert.Contains(logged, log.ToString());
		Assert.Equal("0", garage.labelTotCash.text);
		Assert.False(PlayerPrefs.HasKey("PREFS_TOT_CASH"));
	}

	[Fact]
	public void UnpaidUnlockAllUnlocksNothing()
	{
		SimGarageManager garage = Scenes.Garage();
		LevelManager levels = Scenes.Levels();
		Start();
		// Both purchases are only asked for. With no Buy on the client, nothing is granted and
		// both unlock-all buttons stay visible.
		levels.OnUnlockAllButtonClicked();
		garage.OnUnlockAllVehiclesButtonClicked();
		Engine.Frame();
		Assert.Contains("Billing: purchase of iap_unlock_all asked", log.ToString());
		Assert.Contains("Billing: purchase of iap_unlock_allveh asked", log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt(GameData.PREFS_IAP_UNLOCK_ALL_LEVELS, 0));
		Assert.Equal(0, PlayerPrefs.GetInt(GameData.PREFS_IAP_UNLOCK_ALL_VEHICLES, 0));
		Assert.True(levels.UnlockAllButton.activeSelf);
		Assert.True(garage.UnlockAllButton.activeSelf);
	}

	[Fact]
	public void BoughtUnlockAllOpensEveryLevelAndRemovesAds()
	{
		LevelManager levels = Scenes.Levels();
		Start();
		// Buying the all-levels product opens every level, hides its button and also saves the
		// remove-ads flag.
		AndroidInAppPurchaseManager.Client.Buy("iap_unlock_all");
		Engine.Frame();
		Assert.False(levels.UnlockAllButton.activeSelf);
		Assert.All(levels.levelButtons, button => Assert.False(button.transform.Find("Image_Lock").gameObject.activeSelf));
		Assert.Equal(1, PlayerPrefs.GetInt(GameData.PREFS_IAP_REMADS, 0));
	}

	[Fact]
	public void BoughtUnlockAllVehiclesRefreshesTheGarage()
	{
		SimGarageManager garage = Scenes.Garage();
		Start();
		// Moving to the locked vehicle 2 first shows that the garage refreshes its buttons once
		// all vehicles are bought.
		Tap(garage.LoadNextVeh);
		AndroidInAppPurchaseManager.Client.Buy("iap_unlock_allveh");
		Engine.Frame();
		Assert.Equal(new[] { true, true, true }, PlayerPrefsX.GetBoolArray(GameData.PREFS_VEH_UNLOCKEDSTATUS));
		Assert.True(garage.NextButton.activeSelf);
		Assert.False(garage.VehUnlockButton.activeSelf);
		Assert.False(garage.UnlockAllButton.activeSelf);
	}

	[Fact]
	public void HeldPurchaseIsRestoredWhenBillingConnects()
	{
		// Bought before the manager starts, the purchase is held by the client and granted when
		// billing connects. The vehicles product also turns on remove-ads, but it does not unlock
		// the levels.
		AndroidInAppPurchaseManager.Client.Buy("iap_unlock_allveh");
		Start();
		Assert.Equal(1, PlayerPrefs.GetInt(GameData.PREFS_IAP_UNLOCK_ALL_VEHICLES, 0));
		Assert.Equal(1, PlayerPrefs.GetInt(GameData.PREFS_IAP_REMADS, 0));
		Assert.Equal(0, PlayerPrefs.GetInt(GameData.PREFS_IAP_UNLOCK_ALL_LEVELS, 0));
	}

	[Fact]
	public void PlayGamesWorkOnlyWhileConnected()
	{
		MyPluginManager plugins = Start();
		plugins.ShowLeaderboards();
		plugins.ShowAchievements();
		plugins.SubmitLeaderboardScore("lb_passengers", 12);
		plugins.SubmitAchievement("ach_first_ride");
		Assert.Contains("Play Games: leaderboards open\nPlay Games: achievements open", log.ToString().Replace("\r", ""));
		Assert.Equal(12, GooglePlayManager.Instance.scores["lb_passengers"]);
		Assert.Contains("ach_first_ride", GooglePlayManager.Instance.achievements);

		// Once the connection is disconnected, every leaderboard and achievement call is dropped:
		// nothing is logged and the score stays 12.
		GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
		log.GetStringBuilder().Clear();
		plugins.ShowLeaderboards();
		plugins.ShowAchievements();
		plugins.SubmitLeaderboardScore("lb_passengers", 30);
		plugins.SubmitAchievement("ach_other");
		Assert.Equal("", log.ToString());
		Assert.Equal(12, GooglePlayManager.Instance.scores["lb_passengers"]);
	}

	[Fact]
	public void InstalledAppEarnsCashAndHidesItsButton()
	{
		// Marks the second listed app as installed. CheckAppInstalation counts from 1, so id 2
		// checks appBundleIds[1].
		AndroidNativeUtility.installedPackages.Add(GameData.appBundleIds[1]);
		SimGarageManager garage = Scenes.Garage();
		Start().CheckAppInstalation(2);
		Engine.Frame();
		// An installed app pays 10000 cash and hides only the button at its own index.
		Assert.Equal("10000", garage.labelTotCash.text);
		Assert.Equal(10000, PlayerPrefs.GetInt("PREFS_TOT_CASH", 0));
		Assert.False(garage.appButtons[1].activeSelf);
		Assert.True(garage.appButtons[0].activeSelf);
	}

	[Fact]
	public void AppNotInstalledOpensItsStorePage()
	{
		SimGarageManager garage = Scenes.Garage();
		// App 3, appBundleIds[2], is not installed, so its store page opens and no cash is given.
		Start().CheckAppInstalation(3);
		Engine.Frame();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + GameData.appBundleIds[2], log.ToString());
		Assert.Equal("0", garage.labelTotCash.text);
	}

	[Fact]
	public void TrackedEventIsSent()
	{
		Start().GoogleAnalyticsTrackThisEvent("ride", "drop", "hotel");
		// Category, action and label are logged in that order, joined by commas.
		Assert.Contains("Analytics: ride, drop, hotel", log.ToString());
	}
}
