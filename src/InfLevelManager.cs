/*
 * Sets up the endless-mode level picker. It starts the menu music loop if the music object exists
 * and shows the saved cash total. Picking a level stores the chosen stage and loads the loading
 * scene.
 */
using UnityEngine;

using UnityEngine.UI;


public class InfLevelManager : MonoBehaviour {

    public Text labelTotCash;
   
    GameObject bgmObj;
    float myVolBGM = 1.0f;
   
    void Start () 
	{
		
		bgmObj = GameObject.FindGameObjectWithTag("bgm");
		myVolBGM = PlayerPrefs.GetFloat("PREFS_BGM_VOL", 1.0f);
		// The tag check comes before any use of BGMManager.instance. The saved volume is applied
		// only when nothing is playing yet.
		if(bgmObj)
		{
			if(!BGMManager.instance.isPlaying())
			{
				BGMManager.instance.SetVolume(myVolBGM);
			}
			BGMManager.instance.PlayGameIntroLoop();
		}

		
		int curTotCash = 0;
		curTotCash = PlayerPrefs.GetInt("PREFS_TOT_CASH", 0);
		labelTotCash.text = curTotCash.ToString();
    
	}

	public void OnBackButtonClicked()
	{
		Application.LoadLevel("SceneGarageLoading");
	}
    public void OnLevelSelected(int levelNum)
    {
        // Stored under its own stage key, separate from the level key that LevelManager writes.
        PlayerPrefs.SetInt("PREFS_SEL_STAGE", levelNum);
        Application.LoadLevel("SceneLevelLoading");
    }
}
