/*
 * Keeps one background-music player alive across scene loads and switches its single AudioSource
 * between the intro, endless-race, challenge and result clips. Awake claims the static instance,
 * restores the saved volume and schedules the looping intro. Other scripts then call the Play
 * methods through instance. Each Play method first checks the music-on preference and, when it is
 * on, sets clip, loop flag and the cached volume before playing.
 */
using UnityEngine;
using System.Collections;

public class BGMManager : MonoBehaviour {

	public static BGMManager instance;

	/// <summary>
	/// Last volume set. Each Play method reapplies it, because every clip change goes through the
	/// same AudioSource.
	/// </summary>
	float myVol = 1.0f;

	
	
	
	public AudioClip GameintroClip;
	public AudioClip GameintroLoopClip;
	public AudioClip ChallengesLoopClip;

	public AudioClip InfRaceLoopClip;
	
	public AudioClip ResultClip;

	void Awake()
	{
		// The first instance keeps the static reference. A copy from a reload of its scene goes at
		// once, so the first keeps playing.
		if(instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(gameObject);
			return;
		}
		 
		DontDestroyOnLoad(this);
		
		
		
		// Falls back to full volume (1.0) when no volume has been saved yet.
		myVol = PlayerPrefs.GetFloat("PREFS_BGM_VOL", 1.0f);
		SetVolume(myVol);
		
		// Starts the looping intro after 0.1 s.
		StartCoroutine(MusicSeq());

	}

	IEnumerator MusicSeq()
	{
		yield return new WaitForSeconds(0.1f);

		// Goes through instance, which Awake has just set to this object.
		instance.PlayGameIntroLoop();
	}


	public void PlayGameIntroOnce()
	{
		// Music state counts as on (1) when the key is unset; any other value skips playback and
		// leaves the current clip as it was.
		if(PlayerPrefs.GetInt(GameData.PREFS_MUSIC_STATE , 1) == 1 )
		{
			GetComponent<AudioSource>().clip = GameintroClip;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().volume = myVol;
			GetComponent<AudioSource>().Play();

		}
	}


	public void PlayGameIntroLoop()
	{
		if(PlayerPrefs.GetInt(GameData.PREFS_MUSIC_STATE , 1) == 1 )
		{

			GetComponent<AudioSource>().clip = GameintroLoopClip;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().volume = myVol;
			GetComponent<AudioSource>().Play();
		
		}
	}


    public void PlayInfRaceLoop()
    {
        if (PlayerPrefs.GetInt(GameData.PREFS_MUSIC_STATE, 1) == 1)
        {

            GetComponent<AudioSource>().clip = InfRaceLoopClip;
            GetComponent<AudioSource>().loop = true;
            GetComponent<AudioSource>().volume = myVol;
            GetComponent<AudioSource>().Play();

        }
    }

	public void PlayChallengesLoop()
	{
		if(PlayerPrefs.GetInt(GameData.PREFS_MUSIC_STATE , 1) == 1 )
		{
		
			GetComponent<AudioSource>().clip = ChallengesLoopClip;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().volume = myVol;
			GetComponent<AudioSource>().Play();

		}
	}


	public void PlayResultClip()
	{
		if(PlayerPrefs.GetInt(GameData.PREFS_MUSIC_STATE , 1) == 1 )
		{

			GetComponent<AudioSource>().clip = ResultClip;
			GetComponent<AudioSource>().loop = false;
			GetComponent<AudioSource>().volume = myVol;
			GetComponent<AudioSource>().Play();
	
		}
	}



	/// <summary>
	/// Only changes the live AudioSource and the cache. The saved PlayerPrefs value is read back
	/// only in Awake and by the scene managers.
	/// </summary>
	public void SetVolume(float vol)
	{
		GetComponent<AudioSource>().volume = vol;
		myVol = vol;
	}

	public void StopMusic()
	{
		GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// Does not check the music-on preference, unlike the Play methods.
	/// </summary>
	public void ContinueMusic()
	{
		GetComponent<AudioSource>().Play();
	}

	public bool isPlaying()
	{
		return GetComponent<AudioSource>().isPlaying;
	}





} // end of main class
