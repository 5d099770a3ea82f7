/*
 * Drives the vehicle garage through its button handlers and checks what it shows and saves. Open
 * boots the home scene, adds the garage and runs one frame, so its components get their first
 * messages before any check. Tap calls a handler and then runs a frame, and that frame is when
 * Destroy takes effect. Prefs written before Open stand for a saved profile, since each test
 * starts with empty prefs. The tests rely on three vehicles: vehicle 1 is free and unlocked,
 * vehicle 2 costs 1500 and vehicle 3 costs 3000.
 */
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
	static SimGarageManager Open()
	{
		Scenes.Boot();
		SimGarageManager garage = Scenes.Garage();
		Engine.Frame();
		return garage;
	}

	/// <summary>
	/// The preview vehicle is found by its Player tag, so this always returns whichever vehicle is
	/// shown now.
	/// </summary>
	static GameObject Preview() => GameObject.FindGameObjectWithTag("Player");

	[Fact]
	public void NewProfileShowsVehicleOneUnlocked()
	{
		SimGarageManager garage = Open();
		Assert.Equal(1, Preview().GetComponent<MyVehicleProp>().vehId);
		Assert.Equal("0", garage.vehPrice.text);
		Assert.True(garage.NextButton.activeSelf);
		Assert.False(garage.VehUnlockButton.activeSelf);
		// On a fresh profile the unlock states read back as vehicle 1 open and the other two
		// locked.
		Assert.Equal(new[] { true, false, false }, PlayerPrefsX.GetBoolArray(GameData.PREFS_VEH_UNLOCKEDSTATUS));
	}

	[Fact]
	public void ShowsTheSavedVehicleWithItsPriceAndTheCash()
	{
		// These saved values stand for a returning player on the dearest vehicle, with too little
		// cash to buy it.
		PlayerPrefs.SetInt("PREFS_CUR_VEHID", 3);
		PlayerPrefs.SetInt("PREFS_TOT_CASH", 700);
		SimGarageManager garage = Open();
		Assert.Equal(3, Preview().GetComponent<MyVehicleProp>().vehId);
		Assert.Equal("3000", garage.vehPrice.text);
		Assert.Equal("700", garage.labelTotCash.text);
		Assert.False(garage.NextButton.activeSelf);
		Assert.True(garage.VehUnlockButton.activeSelf);
	}

	[Fact]
	public void NextAndPreviousWrapAndReplaceThePreview()
	{
		SimGarageManager garage = Open();
		GameObject first = Preview();
		// From vehicle 1, Previous wraps round to the last vehicle, 3. The frame that Tap runs
		// ends the old preview, which then compares equal to null.
		Tap(garage.LoadPrevVeh);
		Assert.True(first == null);
		Assert.Equal(3, Preview().GetComponent<MyVehicleProp>().vehId);
		Assert.True(garage.VehUnlockButton.activeSelf);
		// Next from vehicle 3 wraps back to vehicle 1, which is unlocked, so Next shows again.
		Tap(garage.LoadNextVeh);
		Assert.Equal(1, Preview().GetComponent<MyVehicleProp>().vehId);
		Assert.True(garage.NextButton.activeSelf);
		Assert.False(garage.VehUnlockButton.activeSelf);
	}

	[Fact]
	public void UnlockPopupNeedsEnoughCash()
	{
		// 1499 is one short of vehicle 2's price, so the not-enough popup opens instead of the
		// unlock popup.
		PlayerPrefs.SetInt("PREFS_TOT_CASH", 1499);
		SimGarageManager garage = Open();
		Tap(garage.LoadNextVeh);
		Tap(garage.ShowUnlockVehiclePopup);
		Assert.True(garage.PanelNotEnoughPopup.activeSelf);
		Assert.False(garage.PanelUnlockPopup.activeSelf);
		// Calling UnlockVehicle with too little cash changes neither the cash nor the saved
		// unlock.
		Tap(garage.UnlockVehicle);
		Assert.Equal(1499, PlayerPrefs.GetInt("PREFS_TOT_CASH", 0));
		Assert.False(PlayerPrefsX.GetBoolArray(GameData.PREFS_VEH_UNLOCKEDSTATUS)[1]);
		Tap(garage.CloseNotEnoughPopPanel);
		Assert.False(garage.PanelNotEnoughPopup.activeSelf);

		// Cash exactly equal to the 1500 price is enough to open the unlock popup.
		PlayerPrefs.SetInt("PREFS_TOT_CASH", 1500);
		Tap(garage.ShowUnlockVehiclePopup);
		Assert.True(garage.PanelUnlockPopup.activeSelf);
		Assert.EndsWith("1500 cash ?", garage.labelUnlockAmt.text);
		Tap(garage.CloseUnlockPopPanel);
		Assert.False(garage.PanelUnlockPopup.activeSelf);
	}

	[Fact]
	public void UnlockTakesThePriceAndSavesTheUnlock()
	{
		PlayerPrefs.SetInt("PREFS_TOT_CASH", 2000);
		SimGarageManager garage = Open();
		Tap(garage.LoadNextVeh);
		Tap(garage.ShowUnlockVehiclePopup);
		Tap(garage.UnlockVehicle);
		// 2000 - 1500 leaves 500, which is both saved and shown, and vehicle 2 joins the unlocked
		// list.
		Assert.Equal(500, PlayerPrefs.GetInt("PREFS_TOT_CASH", 0));
		Assert.Equal("500", garage.labelTotCash.text);
		Assert.Equal(new[] { true, true, false }, PlayerPrefsX.GetBoolArray(GameData.PREFS_VEH_UNLOCKEDSTATUS));
		Assert.True(garage.NextButton.activeSelf);
		Assert.False(garage.VehUnlockButton.activeSelf);
		Assert.False(garage.PanelUnlockPopup.activeSelf);
	}

	[Fact]
	public void NextSavesTheVehicleAndOpensTheChosenModeAndBackGoesHome()
	{
		SimGarageManager garage = Open();
		// Next saves the previewed vehicle id and loads the level list for the default mode. The
		// garage then compares equal to null because its scene is gone.
		garage.OnNextButtonClicked();
		Assert.Equal("SceneLevels", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("PREFS_CUR_VEHID", 0));
		Assert.True(garage == null);

		// Saved game mode 2 sends Next to the infinite levels screen instead.
		PlayerPrefs.SetInt("PREFS_SELECTED_GAMEMODE", 2);
		garage = Scenes.Garage();
		Engine.Frame();
		garage.OnNextButtonClicked();
		Assert.Equal("SceneInfLevels", Application.loadedLevelName);

		garage = Scenes.Garage();
		Engine.Frame();
		garage.OnBackButtonClicked();
		Assert.Equal("SceneHome", Application.loadedLevelName);
	}
}
