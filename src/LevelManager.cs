/*
 * Runs the career level-select screen. Start begins the menu music, creates the unlock table for a
 * new profile, then calls RefreshLevels. RefreshLevels draws each button from that bool array,
 * stored through PlayerPrefsX, and shows the cash total. Choosing a level saves its 1-based number
 * and loads the loading scene, but only when that level is unlocked. The unlock-all button starts
 * a purchase through the plugin manager, and RefreshLevels hides that button once the purchase
 * flag reads 1.
 */
using UnityEngine;
using UnityEngine.UI;



public class LevelManager : MonoBehaviour 
{
   /// <summary>
   /// Sets the length of the unlock array and of the button loop; levelButtons needs at least this
   /// many entries, in level order.
   /// </summary>
   public static int TOTAL_LEVELS = 10;
   public GameObject[] levelButtons;
   public Text labelTotCash;
   GameObject bgmObj;
   GameObject plugObj;
   public GameObject UnlockAllButton;

   float myVolBGM = 1.0f;

   void Start () 
   {

		bgmObj = GameObject.FindGameObjectWithTag("bgm");
		plugObj = GameObject.FindGameObjectWithTag("plug");
		myVolBGM = PlayerPrefs.GetFloat("PREFS_BGM_VOL", 1.0f);
		if(bgmObj)
		{
			if(!BGMManager.instance.isPlaying())
			{
				BGMManager.instance.SetVolume(myVolBGM);
			}
			BGMManager.instance.PlayGameIntroLoop();
		}

       // A new profile has no saved levels yet: level 1 starts unlocked, the rest locked.
       if (!PlayerPrefs.HasKey("PREFS_LEVELS_UNLOCKSTATUS"))
       {
           // New bool array elements start false, so only slot 0 needs setting.
           bool[] levelsStatus = new bool[TOTAL_LEVELS];
           levelsStatus[0] = true;
           PlayerPrefsX.SetBoolArray("PREFS_LEVELS_UNLOCKSTATUS", levelsStatus);
       }

       RefreshLevels();

   }

	public void OnBackButtonClicked()
	{
		Application.LoadLevel("SceneGarageLoading");
	}
   public void OnLevelSelected(int levelNum)
   {
        // levelNum is 1-based: level 3 reads slot 2.
        bool[] levelsStatus = PlayerPrefsX.GetBoolArray("PREFS_LEVELS_UNLOCKSTATUS");
        if (levelsStatus[levelNum - 1])
        {
            
            PlayerPrefs.SetInt(GameData.PREFS_CUR_LEVEL, levelNum);
            
            Application.LoadLevel("SceneLevelLoading");
        }
   }

   public void RefreshLevels()
   {
        if( PlayerPrefs.GetInt(GameData.PREFS_IAP_UNLOCK_ALL_LEVELS, 0) == 1)
        {
            UnlockAllButton.SetActive(false);
        }

        bool[] levelsStatus = PlayerPrefsX.GetBoolArray("PREFS_LEVELS_UNLOCKSTATUS");

        // Each button needs children named "Image_Lock" and "Text" for the Find calls below.
        for (int i = 0; i < LevelManager.TOTAL_LEVELS; i++)
        {
            if (levelsStatus[i])
            {
                levelButtons[i].transform.Find("Image_Lock").gameObject.SetActive(false);

                // Unlock leveltext
                GameObject myBtnText = levelButtons[i].transform.Find("Text").gameObject;
                myBtnText.SetActive(true);
                // Shows the 1-based number: slot 0 is labelled "1".
                myBtnText.GetComponent<Text>().text = (i + 1).ToString();

            }
            else
            {
                levelButtons[i].transform.Find("Image_Lock").gameObject.SetActive(true);

                // lock leveltext
                GameObject myBtnText = levelButtons[i].transform.Find("Text").gameObject;
                myBtnText.SetActive(false);

            }

        }



      int curTotCash = 0;
      curTotCash = PlayerPrefs.GetInt("PREFS_TOT_CASH", 0);
      labelTotCash.text = curTotCash.ToString();

   }

    public void OnUnlockAllButtonClicked()
    {
        // The plugin object is found by tag in Start; without it the click does nothing.
        if (plugObj)
        {
            MyPluginManager.instance.InAppPurchaseItem("iap_unlock_all");          
        }
    }

    public void OnMoreLevelsButtonClicked(string url)
    {
        Application.OpenURL(url);
    }
}
