// Stand-in for the AdMob plugin; no ad service is here. Banners and interstitials only log, and the
// interstitial's events come on the next frame.
using System;
using UnityEngine;

public enum GADBannerSize
{
	SMART_BANNER
}

public enum GoogleGender
{
	Male
}

public enum AndroidMonth
{
	MARCH
}

public class GoogleMobileAdBanner
{
	public int id;

	public void Show() => Debug.Log("AdMob: banner " + id + " shown");

	public void Hide() => Debug.Log("AdMob: banner " + id + " hidden");

	public void Refresh() => Debug.Log("AdMob: banner " + id + " refreshed");
}

public static class AndroidAdMob
{
	public static AndroidAdMobController Client => AndroidAdMobController.Instance;
}

public class AndroidAdMobController
{
	static AndroidAdMobController instance;
	int lastBannerId;

	static AndroidAdMobController()
	{
		Engine.Resetting += () => instance = null;
	}

	public static AndroidAdMobController Instance => instance ??= new AndroidAdMobController();

	public event Action OnInterstitialLoaded, OnInterstitialOpened, OnRewardedVideoLoaded, OnRewardedVideoAdClosed;

	public void Init(string bannersUnitId) => Debug.Log("AdMob: banners of " + bannersUnitId);

	public void SetInterstisialsUnitID(string unitId) => Debug.Log("AdMob: interstitials of " + unitId);

	public void SetGender(GoogleGender gender)
	{
	}

	public void AddKeyword(string keyword)
	{
	}

	public void SetBirthday(int year, AndroidMonth month, int day)
	{
	}

	public void TagForChildDirectedTreatment(bool isChildDirected)
	{
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner { id = ++lastBannerId };
		Debug.Log("AdMob: banner " + banner.id + " created at " + anchor);
		banner.Show();
		return banner;
	}

	public void DestroyBanner(int id) => Debug.Log("AdMob: banner " + id + " destroyed");

	/// <summary>
	/// The loaded event always fires on the next frame with no request made, whereas the real
	/// plugin waits on the ad service, which can also fail to load.
	/// </summary>
	public void LoadInterstitialAd()
	{
		Debug.Log("AdMob: interstitial loading");
		Engine.Later(() => OnInterstitialLoaded?.Invoke());
	}

	public void ShowInterstitialAd()
	{
		Debug.Log("AdMob: interstitial shown");
		Engine.Later(() => OnInterstitialOpened?.Invoke());
	}

	public void StartInterstitialAd()
	{
		LoadInterstitialAd();
		ShowInterstitialAd();
	}
}
