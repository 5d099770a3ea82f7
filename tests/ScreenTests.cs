/*
 * Checks the scrolling credits and the prefs-wiping component, each added to a bare game object
 * and run on the engine's clock.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void CreditsScrollUpAndStartAgainAboveTheEnd()
	{
		GameObject credits = new GameObject("Credits", typeof(RectTransform));
		credits.AddComponent<CreditsLoop>();
		Engine.Run(1f);
		// After one second the credits sit at y = -50. After nine seconds they have looped back
		// into the -200 to -100 range.
		Assert.Equal(-50f, credits.GetComponent<RectTransform>().localPosition.y, 2);
		Engine.Run(8f);
		Assert.InRange(credits.GetComponent<RectTransform>().localPosition.y, -200f, -100f);
	}

	[Fact]
	public void DeleteAllWipesEverySavedKey()
	{
		PlayerPrefs.SetInt("PREFS_TOT_CASH", 5000);
		PlayerPrefs.SetFloat("PREFS_BGM_VOL", 0.5f);
		new GameObject("DeleteAll").AddComponent<DeleteAll>();
		// A single frame is enough to wipe both int and float keys.
		Engine.Frame();
		Assert.False(PlayerPrefs.HasKey("PREFS_TOT_CASH"));
		Assert.False(PlayerPrefs.HasKey("PREFS_BGM_VOL"));
	}
}
