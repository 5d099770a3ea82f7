/*
 * Checks the music and sound-effect singletons that the home scene boots. The music is read from
 * the AudioSource on the object tagged bgm, whose clip, loop, volume and play state only record
 * what was set. Sound effects show up as Sound lines in the log. Saved music state, sound state
 * and volume are written before booting to stand for a player's settings.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
	static AudioSource Music() => GameObject.FindGameObjectWithTag("bgm").GetComponent<AudioSource>();

	[Fact]
	public void IntroLoopStartsAfterATenthAtTheSavedVolume()
	{
		PlayerPrefs.SetFloat("PREFS_BGM_VOL", 0.4f);
		Scenes.Boot();
		// At 0.08 seconds nothing plays, and by 0.12 the intro loop has started at the saved
		// volume, so the start waits about a tenth of a second.
		Engine.Run(0.08f);
		Assert.False(Music().isPlaying);
		Engine.Run(0.04f);
		Assert.True(Music().isPlaying);
		Assert.Equal("game_intro_loop", Music().clip.name);
		Assert.True(Music().loop);
		Assert.Equal(0.4f, Music().volume);
	}

	[Fact]
	public void EachPlaySwitchesTheClipAndItsLooping()
	{
		Scenes.Boot();
		Engine.Run(0.2f);
		BGMManager bgm = BGMManager.instance;
		bgm.SetVolume(0.25f);
		bgm.PlayResultClip();
		// Each play call sets its own clip and loop flag and keeps the volume set before it.
		Assert.Equal(("result", false, 0.25f), (Music().clip.name, Music().loop, Music().volume));
		bgm.PlayInfRaceLoop();
		Assert.Equal(("inf_race_loop", true), (Music().clip.name, Music().loop));
		bgm.PlayChallengesLoop();
		Assert.Equal(("challenges_loop", true), (Music().clip.name, Music().loop));
		bgm.PlayGameIntroOnce();
		Assert.Equal(("game_intro", false), (Music().clip.name, Music().loop));
		bgm.StopMusic();
		Assert.False(bgm.isPlaying());
		bgm.ContinueMusic();
		Assert.True(bgm.isPlaying());
	}

	[Fact]
	public void ReloadedHomeSceneLeavesTheMusicAsItIs()
	{
		Scenes.Boot();
		Engine.Run(0.2f);
		BGMManager bgm = BGMManager.instance;
		bgm.PlayResultClip();
		// The second boot keeps the first manager and does not replace the result clip with the
		// intro.
		Application.LoadLevel("SceneHome");
		Scenes.Boot();
		Engine.Run(0.2f);
		Assert.Same(bgm, BGMManager.instance);
		Assert.Equal("result", Music().clip.name);
	}

	[Fact]
	public void NothingPlaysWhileMusicIsOff()
	{
		// With music saved as off, the manager neither plays nor sets a clip, even when asked to.
		PlayerPrefs.SetInt(GameData.PREFS_MUSIC_STATE, 0);
		Scenes.Boot();
		Engine.Run(0.2f);
		BGMManager.instance.PlayResultClip();
		Assert.False(Music().isPlaying);
		Assert.Null(Music().clip);
	}

	[Fact]
	public void LevelScreensKeepTheMusicCarriedOver()
	{
		PlayerPrefs.SetFloat("PREFS_BGM_VOL", 0.8f);
		Scenes.Boot();
		Engine.Run(0.2f);
		BGMManager.instance.SetVolume(0.3f);
		// The levels screen leaves playing music alone, keeping the unsaved 0.3. Once the music is
		// stopped, the infinite levels screen restarts it at the saved 0.8.
		Scenes.Levels();
		Engine.Frame();
		Assert.Equal(0.3f, Music().volume);

		BGMManager.instance.StopMusic();
		Scenes.InfLevels();
		Engine.Frame();
		Assert.Equal(0.8f, Music().volume);
		Assert.True(Music().isPlaying);
	}

	[Fact]
	public void SoundEffectsPlayOnlyWhileSoundIsOn()
	{
		Scenes.Boot();
		log.GetStringBuilder().Clear();
		SFXManager.instance.PlayButton();
		SFXManager.instance.PlayCrashSound();
		Assert.Equal("Sound: button\nSound: crash\n", log.ToString().Replace("\r", ""));
		// With sound saved as off, the same calls log nothing more, so the state is read at each
		// call and not only at boot.
		PlayerPrefs.SetInt(GameData.PREFS_SOUND_STATE, 0);
		SFXManager.instance.PlayButton();
		SFXManager.instance.PlayCrashSound();
		Assert.Equal("Sound: button\nSound: crash\n", log.ToString().Replace("\r", ""));
	}
}
