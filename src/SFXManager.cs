using UnityEngine;

public class SFXManager : MonoBehaviour {

	public static SFXManager instance;

	public AudioClip ButtonClip;
	public AudioClip CrashClip;

	void Awake()
	{
		if(instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(gameObject);
			return;
		}

		// Persists across scenes, as BGMManager does.
		DontDestroyOnLoad(this);
	}

	public void PlayButton()
	{
		PlaySound(ButtonClip);
	}

	public void PlayCrashSound()
	{
		PlaySound(CrashClip);
	}

	void PlaySound(AudioClip clip)
	{
		// Sound state 1, the default, allows playback.
		if(PlayerPrefs.GetInt(GameData.PREFS_SOUND_STATE , 1) == 1 )
		{
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}

} // end of main class
