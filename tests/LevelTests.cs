/*
 * Checks the level picker and the infinite stage picker: what a new profile shows, which choices
 * load a scene, and what they save. Open adds the level scene and runs one frame without booting
 * the home scene. Each test begins with empty prefs and no level loaded.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	static LevelManager Open()
	{
		LevelManager levels = Scenes.Levels();
		Engine.Frame();
		return levels;
	}

	[Fact]
	public void NewProfileShowsLevelOneOpenAndTheRestLocked()
	{
		PlayerPrefs.SetInt("PREFS_TOT_CASH", 250);
		LevelManager levels = Open();
		Assert.Equal("250", levels.labelTotCash.text);
		// Each level button has a child lock image and a child number text. A locked level shows
		// the lock and hides the number.
		Transform first = levels.levelButtons[0].transform, second = levels.levelButtons[1].transform;
		Assert.False(first.Find("Image_Lock").gameObject.activeSelf);
		Assert.Equal("1", first.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(second.Find("Image_Lock").gameObject.activeSelf);
		Assert.False(second.Find("Text").gameObject.activeSelf);
	}

	[Fact]
	public void OnlyAnUnlockedLevelIsChosen()
	{
		LevelManager levels = Open();
		// Level 2 is still locked, so nothing loads and no current level is saved.
		levels.OnLevelSelected(2);
		Assert.Null(Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey(GameData.PREFS_CUR_LEVEL));
		levels.OnLevelSelected(1);
		Assert.Equal("SceneLevelLoading", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt(GameData.PREFS_CUR_LEVEL, 0));
	}

	[Fact]
	public void MoreLevelsOpensItsAddressAndBackGoesToTheGarage()
	{
		LevelManager levels = Open();
		// Opening the address only writes a line to the log, so the check reads the log.
		levels.OnMoreLevelsButtonClicked("https://example.org/more-levels");
		Assert.Contains("OpenURL: https://example.org/more-levels", log.ToString());
		levels.OnBackButtonClicked();
		Assert.Equal("SceneGarageLoading", Application.loadedLevelName);
	}

	[Fact]
	public void InfiniteLevelsSaveTheChosenStage()
	{
		PlayerPrefs.SetInt("PREFS_TOT_CASH", 40);
		InfLevelManager levels = Scenes.InfLevels();
		Engine.Frame();
		Assert.Equal("40", levels.labelTotCash.text);
		// The chosen stage is saved under its own key, and the loading scene is the same one that
		// ordinary levels use.
		levels.OnLevelSelected(4);
		Assert.Equal(4, PlayerPrefs.GetInt("PREFS_SEL_STAGE", 0));
		Assert.Equal("SceneLevelLoading", Application.loadedLevelName);
		levels.OnBackButtonClicked();
		Assert.Equal("SceneGarageLoading", Application.loadedLevelName);
	}
}
