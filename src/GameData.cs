/*
 * Holds the game's shared settings as public static fields: PlayerPrefs key strings, numeric IDs
 * for controls, platforms, game modes and levels, scene names, store and social links, and the
 * price and stat tables. It has no methods, so other classes read the fields directly. For
 * example, MyPluginManager reads the IAP keys through PlayerPrefs.GetInt and looks up appBundleIds
 * by app number. The fields are static but not const or readonly, so any code can reassign one at
 * runtime, and every reader then sees the new value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameData : MonoBehaviour {

	/// <summary>
	/// Each PREFS_ value is the same as its field name and serves as a PlayerPrefs key. Changing a
	/// string leaves data saved under the old key unreachable.
	/// </summary>
	public static string PREFS_IS_FIRST_TIME = "PREFS_IS_FIRST_TIME";
	public static string PREFS_MUSIC_STATE = "PREFS_MUSIC_STATE";
	public static string PREFS_SOUND_STATE = "PREFS_SOUND_STATE";
	public static string PREFS_IS_RATED = "PREFS_IS_RATED";
	public static string PREFS_PLAYER_CONTROL_SIMUL = "PREFS_PLAYER_CONTROL_SIMUL";
	public static string PREFS_PLAYER_CONTROL_INF = "PREFS_PLAYER_CONTROL_INF";

	/// <summary>
	/// Control scheme IDs start at 1, so a stored 0 matches none of them.
	/// </summary>
	public static int CONTROL_TILT_ID = 1;
	public static int CONTROL_TOUCH_ID = 2;
	public static int CONTROL_STEERWHEEL_ID = 3;
	
	/// <summary>
	/// The three platform IDs pair by name with the three rating URLs below.
	/// </summary>
	public static int PLATFORM_ANDROID = 1;
	public static int PLATFORM_IOS = 2;
	public static int PLATFORM_WP8 = 3;

	public static string gamename = string.Empty;
	public static string androidRatingURL = "market://details?id=com.samplestudio.truckracing";
	public static string iOSRatingURL = string.Empty;
	public static string wp8RatingURL = string.Empty;

	public static string fbURL = "https://www.facebook.com/samplestudiogames/";
	public static string twitterURL = "https://twitter.com/SampleStudioGames/";
	public static string moreGamesUrl = string.Empty;

	/// <summary>
	/// These names go to scene loading by name, so each must match a scene name exactly.
	/// </summary>
	public static string SCENE_LOADING_GAMEMODE = "SceneLoadingGameMode";
	public static string SCENE_HOME = "SceneHome";
	public static string SCENE_ENVI = "SceneEnvi";
	public static string SCENE_GARAGE = "SceneGarage";
	public static string SCENE_GARAGE_LOADER = "SceneLoadingGarage";
	public static string SCENE_CHALLENGES = "SceneChallenges";

	public static string SCENE_LOADING_LEVEL = "SceneLoading";
	public static string SCENE_HIGHWAY1 = "SceneHighway1";
	public static string SCENE_HIGHWAY2 = "SceneHighway2";

	
	/// <summary>
	/// Key that stores one of the MODE_ values, which are 1 and 2.
	/// </summary>
	public static string PREFS_GAME_MODE = "PREFS_GAME_MODE";
	public static int MODE_TRAFFIC_RACE = 1;
	public static int MODE_CHALLENGES = 2;

	public static string PREFS_LEVEL_MODE = "PREFS_LEVEL_MODE";
	/// <summary>
	/// Level mode values run from 1 to 4. The challenge level values below run from 11 to 20, so
	/// the two sets never collide.
	/// </summary>
	public static int LEVEL_ONEWAY = 1;
	public static int LEVEL_TWOWAY = 2;
	public static int LEVEL_TIMETRAIL = 3;
	public static int LEVEL_FREERIDE = 4;
	public static int NO_OF_GAMEMODES = 2;
	public static int NO_OF_VEH_COLORS = 4;
	
	/// <summary>
	/// LEVEL_CHn is always 10 + n, so LEVEL_CH3 is 13.
	/// </summary>
	public static int LEVEL_CH1 = 11;
	public static int LEVEL_CH2 = 12;
	public static int LEVEL_CH3 = 13;
	public static int LEVEL_CH4 = 14;
	public static int LEVEL_CH5 = 15;
	public static int LEVEL_CH6 = 16;
	public static int LEVEL_CH7 = 17;
	public static int LEVEL_CH8 = 18;
	public static int LEVEL_CH9 = 19;
	public static int LEVEL_CH10 = 20;
	
	public static string PREFS_IS_GARAGE_DONE = "PREFS_IS_GARAGE_DONE";
	
	public static string PREFS_VEH_UNLOCKEDSTATUS = "PREFS_VEH_UNLOCKEDSTATUS";
	public static string PREFS_VEH_DECAL_UNLOCKSTATUS = "PREFS_VEH_DECAL_UNLOCKSTATUS";
	public static string PREFS_VEH_HORN_UNLOCKSTATUS = "PREFS_VEH_HORN_UNLOCKSTATUS";
	public static string PREFS_ENVI_UNLOCKEDSTATUS = "PREFS_ENVI_UNLOCKEDSTATUS";
	public static string PREFS_CHALLENGES_UNLOCKEDSTATUS = "PREFS_CHALLENGES_UNLOCKEDSTATUS";
	public static string PREFS_DIR_UNLOCKEDSTATUS = "PREFS_DIR_UNLOCKEDSTATUS";
	public static string PREFS_WEATHER_UNLOCKEDSTATUS = "PREFS_WEATHER_UNLOCKEDSTATUS";
	public static string PREFS_VEH_SPEED = "PREFS_VEH_SPEED";
	public static string PREFS_VEH_POWER = "PREFS_VEH_POWER";
	public static string PREFS_VEH_HANDLING = "PREFS_VEH_HANDLING";
	public static string PREFS_VEH_BRAKE = "PREFS_VEH_BRAKE";
	public static string PREFS_LAST_USED_DECAL = "PREFS_LAST_USED_DECAL";
	public static string PREFS_VEH_CURDECAL = "PREFS_VEH_CURDECAL";
	public static string PREFS_VEH_CURHORN = "PREFS_VEH_CURHORN";
	public static string PREFS_ENVI_CUR_WEATHER = "PREFS_ENVI_CUR_WEATHER";
	public static string PREFS_CHAL_CUR_DIR = "PREFS_CHAL_CUR_DIR";
	

	/// <summary>
	/// The price tables are indexed from 0, and a 0 entry means the item costs nothing. ENVI_PRICE
	/// has three entries.
	/// </summary>
	public static int[] ENVI_PRICE = new int[] {0, 25000, 50000};
	/// <summary>
	/// Twelve entries made of the four-price pattern 0, 5000, 7500, 10000 repeated three times.
	/// That is one block of four for each of the three ENVI_PRICE entries, since 3 × 4 = 12.
	/// </summary>
	public static int[] WEATHER_PRICE = new int[] {0, 5000, 7500, 10000, 0, 5000, 7500, 10000, 0, 5000, 7500, 10000};
	
	public static int[] CHALLENGES_PRICE = new int[] {0, 0, 0, 1000};
	/// <summary>
	/// Six entries made of the pattern 0, 5000 repeated three times. DIRECTION_NAMES has two
	/// entries.
	/// </summary>
	public static int[] DIR_PRICE = new int[] {0, 5000, 0, 5000, 0, 5000};
	
	/// <summary>
	/// DECAL_PRICE and DECAL_BONUS_PERCENT run in parallel with five entries each. Decal 2, for
	/// example, costs 5000 and carries a 10 percent bonus; the bonus is 5 times the index.
	/// </summary>
	public static int[] DECAL_PRICE = new int[] {0, 2500, 5000, 7500, 10000};
	public static float[] DECAL_BONUS_PERCENT = new float[] {0f, 5f, 10f, 15f, 20f};
	public static int[] HORN_PRICE = new int[] {0, 1500};
	
	/// <summary>
	/// Six upgrade prices rising by 500 each. Each MAX_ stat table below has seven values, and
	/// UPGRADE_VAL equals the step of 5 between neighbouring values.
	/// </summary>
	public static int[] UPGRADES_PRICE = new int[] {500, 1000, 1500, 2000, 2500, 3000};
	public static int UPGRADE_VAL = 5;

	/// <summary>
	/// Each stat table rises by 5 from its own base: speed and power 45 to 75, brake 50 to 80,
	/// handling 55 to 85.
	/// </summary>
	public static int[] MAX_SPEED = new int[] {45, 50, 55, 60, 65, 70, 75};
	public static int[] MAX_POWER = new int[] {45, 50, 55, 60, 65, 70, 75};
	public static int[] MAX_BRAKE = new int[] {50, 55, 60, 65, 70, 75, 80};
	public static int[] MAX_HANDLING = new int[] {55, 60, 65, 70, 75, 80, 85};

	/// <summary>
	/// CHALLENGES_NAMES and CHALLENGES_PRICE have four entries each, so the same index picks a
	/// challenge's name and its price.
	/// </summary>
	public static string[] CHALLENGES_NAMES = new string[]{"ENDLESS", "TIMER", "FREE RIDE", "ZOMBIE ATTACK"};
	public static string[] DIRECTION_NAMES = new string[]{"ONE-WAY", "TWO-WAY"};
	public static int NO_OF_CHALLENGES = 3;

	public static string PREFS_PLAYED_CNT = "PREFS_PLAYED_CNT";
	public static string PREFS_RACINGECU_STATUS = "PREFS_RACINGECU_STATUS";
	public static string PREFS_CUSTOMEXHAUST_STATUS = "PREFS_CUSTOMEXHAUST_STATUS";
	public static string PREFS_FOGLAMP_STATUS = "PREFS_FOGLAMP_STATUS";
	public static string PREFS_ABS_STATUS = "PREFS_ABS_STATUS";
	public static string PREFS_CROSSPLYTYRES_STATUS = "PREFS_CROSSPLYTYRES_STATUS";
	public static string PREFS_ARB_STATUS = "PREFS_ARB_STATUS";

	public static string PREFS_STAGES_SPEED = "PREFS_STAGES_SPEED";
	public static string PREFS_STAGES_POWER = "PREFS_STAGES_POWER";
	public static string PREFS_STAGES_BRAKE = "PREFS_STAGES_BRAKE";
	public static string PREFS_STAGES_HANDLING = "PREFS_STAGES_HANDLING";

	public static string PREFS_FB_LIKED = "PREFS_FB_LIKED";
	public static string PREFS_TWITTER_FOLLOWED = "PREFS_TWITTER_FOLLOWED";
	/// <summary>
	/// MyPluginManager.CheckAppInstalation takes a 1-based app number and reads appBundleIds[appId
	/// - 1], so app 1 maps to the first entry. There are three entries, the same count as the
	/// PREFS_APPn_INSTALLED keys.
	/// </summary>
	public static string[] appBundleIds = new[] {
		"com.samplestudio.runnergame",
		"com.otherstudio.racingincar",
		"com.samplestudio.hillclimbing"
	};

	public static string PREFS_APP1_INSTALLED = "PREFS_APP1_INSTALLED";
	public static string PREFS_APP2_INSTALLED = "PREFS_APP2_INSTALLED";
	public static string PREFS_APP3_INSTALLED = "PREFS_APP3_INSTALLED";

	public static string PREFS_ACH_CC1 ="PREFS_ACH_CC1";
	public static string PREFS_ACH_CC2 ="PREFS_ACH_CC2";
	public static string PREFS_ACH_CC3 ="PREFS_ACH_CC3";
	public static string PREFS_ACH_CC4 ="PREFS_ACH_CC4";
	public static string PREFS_ACH_CC5 ="PREFS_ACH_CC5";
	public static string PREFS_ACH_CC6 ="PREFS_ACH_CC6";
	public static string PREFS_ACH_CC7 ="PREFS_ACH_CC7";

	/// <summary>
	/// MyPluginManager reads PREFS_IAP_REMADS before showing banners or interstitials, and 1
	/// suppresses them. Either unlock-all purchase also sets it to 1.
	/// </summary>
	public static string PREFS_IAP_REMADS = "PREFS_IAP_REMADS";
	public static string PREFS_IAP_DBLCASH = "PREFS_IAP_DBLCASH";
	
	public static string PREFS_IAP_UNLOCK_ALL_LEVELS = "PREFS_IAP_UNLOCK_ALL_LEVELS";
	public static string PREFS_IAP_UNLOCK_ALL_VEHICLES = "PREFS_IAP_UNLOCK_ALL_VEHICLES";
	public static string PREFS_IAP_600k = "PREFS_IAP_600k";
	public static string PREFS_IAP_900k = "PREFS_IAP_900k";
	public static string PREFS_IAP_1500k = "PREFS_IAP_1500k";
	public static string PREFS_IAP_2000k = "PREFS_IAP_2000k";


	/// <summary>
	/// MyPluginManager reads this key into isOldPkgPurchased whenever it refreshes the remove-ads
	/// flag.
	/// </summary>
	public static string PREFS_IS_PURCHASEDONEONCE = "PREFS_IS_PURCHASEDONEONCE";
	public static string PREFS_CUR_LEVEL = "PREFS_CUR_LEVEL";
		
}
