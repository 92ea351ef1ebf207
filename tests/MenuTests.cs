/*
 * Drives the menu scenes through text commands and checks what each screen shows, what PlayerPrefs
 * holds and which scene is active. Play gives each test a fresh engine, empty PlayerPrefs and a
 * captured console, and each constructor then loads its start scene. The level tests start at
 * build index 1 so that the ad requests logged at startup can be checked. A "wait" command is
 * needed before a scheduled scene change or ad takes effect.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class VehicleSelectionTests : Play
{
	public VehicleSelectionTests()
	{
		// The wait lets the scene finish starting, so its buttons and texts exist before a test
		// looks them up.
		Run("load 2", "wait 0.04");
	}

	[Fact]
	public void Browsing_ShowsOneCarAtATimeAndWrapsBothWays()
	{
		PlayerPrefs.SetInt("TotalScore", 30);
		Run("wait 0.02");
		Assert.True(Shown("Cruiser") && Shown("SelectBtn"));
		Assert.False(Shown("Muscle") || Shown("UnlockBtn"));
		Assert.Equal("30", Text("TotalEarning"));
		// Back from the first car wraps to the last one, Truck, which 30 points cannot unlock at
		// 200 xp.
		Run("click VehicleSelection Back", "wait 0.04");
		Assert.True(Shown("Truck") && Shown("UnlockBtn") && Shown("LockIcon"));
		Assert.False(Shown("Cruiser") || Shown("SelectBtn"));
		Assert.Equal("Unlock At", Text("Price2"));
		Assert.Equal("200 xp", Text("Price"));
		Run("click VehicleSelection Next", "wait 0.04");
		Assert.True(Shown("Cruiser"));
	}

	[Fact]
	public void Unlock_AboveThePriceTakesItOffAndTheCarStaysOwned()
	{
		PlayerPrefs.SetInt("TotalScore", 60);
		Run("click VehicleSelection Next", "wait 0.04", "click VehicleSelection Unlock", "click VehicleSelection Next", "click VehicleSelection Back", "wait 0.04");
		// 60 minus a price of 50 leaves 10, and the Next and Back that follow return to Muscle,
		// which now shows Select.
		Assert.Equal(10, PlayerPrefs.GetInt("TotalScore"));
		Assert.True(Shown("Muscle") && Shown("SelectBtn"));
		Assert.False(Shown("CashDialog"));
	}

	[Fact]
	public void Unlock_AtThePriceOpensTheCashDialogUntilOk()
	{
		// A score equal to the price is not enough, so the dialog opens and the score stays 50.
		PlayerPrefs.SetInt("TotalScore", 50);
		Run("click VehicleSelection Next", "wait 0.04", "click VehicleSelection Unlock");
		Assert.True(Shown("CashDialog"));
		Assert.Equal(50, PlayerPrefs.GetInt("TotalScore"));
		Run("click VehicleSelection Ok");
		Assert.False(Shown("CashDialog"));
	}

	[Fact]
	public void Select_StoresTheCarBeforeLevelSelectionStarts()
	{
		Run("click VehicleSelection Next", "wait 0.04", "click VehicleSelection Select");
		Assert.True(Shown("Loading"));
		// Loading shows at once but the scene stays 2 until the wait, and by then SelectedCar
		// already holds 1.
		Assert.Equal(2, Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		Run("wait 0.02");
		Assert.Equal(3, Scene);
	}

	[Fact]
	public void PreviousLevel_OpensTheOpeningScene()
	{
		Run("click VehicleSelection PreviousLevel", "wait 0.02");
		Assert.Equal(1, Scene);
	}
}

public class LevelSelectionTests : Play
{
	/// <summary>
	/// Shared tail of the request line logged after each ad unit name.
	/// </summary>
	const string Request = " loaded for test device SIMULATOR, test device 0123456789ABCDEF0123456789ABCDEF, keyword game, gender Male, birthday 1985-01-01, child-directed False, color_bg 9B30FF";

	public LevelSelectionTests()
	{
		Run("load 1", "wait 0.02");
	}

	static bool Interactable(string button)
	{
		return GameObject.Find(button).GetComponent<Button>().interactable;
	}

	[Fact]
	public void Buttons_UpToLockLevelsAreInteractable_ClampedToTheLast()
	{
		Run("load 3");
		Assert.True(Interactable("Level1Btn"));
		Assert.False(Interactable("Level2Btn"));
		// Reloading scene 3 lets its buttons take up the new LockLevels value.
		PlayerPrefs.SetInt("LockLevels", 7);
		Run("load 3");
		Assert.True(Interactable("Level2Btn"));
	}

	[Fact]
	public void LoadLevel_ShowsTheLoadingScreenAndOpensTheLevel()
	{
		Run("load 3", "wait 0.02", "click LevelSelection LoadLevel 5");
		Assert.True(Shown("Loading"));
		Run("wait 0.02");
		Assert.Equal(5, Scene);
	}

	[Fact]
	public void BckBtn_ShowsAReadyAdAndOpensVehicleSelection()
	{
		Run("load 3", "wait 0.02");
		// Clearing the log keeps the assertion from matching the ad shown when the scene first
		// opened.
		log.GetStringBuilder().Clear();
		Run("click LevelSelection BckBtn");
		Assert.Contains("AdMob: showing InterstitialAd", log.ToString());
		Assert.True(Shown("Loading"));
		Run("wait 0.02");
		Assert.Equal(2, Scene);
	}

	[Fact]
	public void Visits_TakeTheThreeAdPathsInTurn()
	{
		// With adsCounter reset to 0, the first two visits show an AdMob interstitial and the
		// third shows a Chartboost one.
		Run("load 3", "wait 0.02", "load 3", "wait 0.02", "load 3", "wait 0.02");
		Assert.Matches("(?s)showing InterstitialAd.*showing InterstitialAd.*Chartboost: showing an interstitial at LevelSelection", log.ToString());
		Assert.Equal(2, Regex.Matches(log.ToString(), "AdMob: showing").Count);
	}

	[Fact]
	public void FirstVisit_ShowsUnityAdsWhenReady()
	{
		Advertisement.ready = true;
		Run("load 3", "wait 0.02");
		Assert.Contains("Unity Ads: showing an ad", log.ToString());
		Assert.DoesNotContain("AdMob: showing", log.ToString());
	}

	[Fact]
	public void AdMob_RequestsItsAdsAtStartAndIsKeptAcrossLoads()
	{
		Assert.Contains("BannerView android-banner-unit" + Request + "\nHandleAdLoaded event received.", log.ToString());
		Assert.Contains("InterstitialAd android-interstitial-unit" + Request + "\nHandleInterstitialLoaded event received.", log.ToString());
		log.GetStringBuilder().Clear();
		// AdmobAds is still found after scene 2 loads, and its interstitial stays available after
		// it has been shown.
		Run("load 2", "click AdmobAds ShowBanner", "click AdmobAds ShowInterstitial");
		Assert.Contains("showing BannerView android-banner-unit\nHandleAdOpened event received\nHandleAdClosed event received", log.ToString());
		Assert.Contains("showing InterstitialAd android-interstitial-unit\nHandleInterstitialOpened event received\nHandleInterstitialClosed event received", log.ToString());
		Assert.True(GameObject.Find("AdmobAds").GetComponent<AdmobAds>().IsInterstitialAvailable());
	}
}
