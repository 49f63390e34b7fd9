/*
 * The menu screens: level selection, loading, flight selection, store, level complete, ads and
 * settings, each loaded as the start program builds it and tapped as a player would.
 */
using System.Collections.Generic;
using System.Reflection;
using AppodealAds.Unity.Api;
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads one menu scene, taps its objects by name and checks textures, stored prefs, ad
/// requests and the scenes that load next.
/// </summary>
public class ScreensTests : Play
{
	/// <summary>
	/// Scene names in load order, filled by the hook set in the constructor.
	/// </summary>
	List<string> loaded = new List<string>();

	public ScreensTests() { Engine.onSceneLoaded = loaded.Add; }

	/// <summary>
	/// Name of the texture on the object's renderer material.
	/// </summary>
	static string Shown(string name) { return Engine.Named(name).renderer.material.mainTexture.name; }
	/// <summary>
	/// Name of the texture on the object's GUITexture.
	/// </summary>
	static string Texture(string name) { return Engine.Named(name).guiTexture.texture.name; }

	[Fact]
	public void OpenLevelLoadsThroughLoadingAndLockedOnesShowLock()
	{
		// With 3 levels unlocked, Level1 to Level3 show the open texture and Level4 onward show
		// the lock.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 3);
		Engine.LoadScene("LEVELSELECTION");
		Engine.Frames(1);
		Assert.Equal("unlock", Shown("Level1"));
		Assert.Equal("unlock", Shown("Level3"));
		Assert.Equal("lock", Shown("Level4"));
		Assert.Equal("lock", Shown("Level10"));
		// Called directly; afterwards the share button is hidden.
		Levelselection.unlockShareBike();
		Assert.False(Engine.Named("fbshare").active);
		Tap("Level3");
		Engine.Frames(1);
		// The chosen level is passed through Loading.levelName and loads by way of the Loading
		// scene.
		Assert.Equal("LEVEL3", Loading.levelName);
		Assert.Equal(new[] { "LEVELSELECTION", "Loading", "LEVEL3" }, loaded);
	}

	[Fact]
	public void LockedLevelIgnoresTapWhileLevelOneIsAlwaysOpen()
	{
		// With nothing unlocked, the tap on Level2 is ignored for two frames, while Level1 opens
		// within one frame.
		Engine.LoadScene("LEVELSELECTION");
		Engine.Frames(1);
		Tap("Level2");
		Engine.Frames(2);
		Assert.Equal("LEVELSELECTION", Application.loadedLevelName);
		Tap("Level1");
		Engine.Frames(1);
		Assert.Equal("LEVEL1", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingTurnsTheWheelAndLoadsTheLevel()
	{
		// Set before Loading loads, since that scene goes on to this level.
		Loading.levelName = "LEVELSELECTION";
		Engine.LoadScene("Loading");
		Engine.Frames(1);
		// The wheel starts at 10° and turns 100° a second: one 0.02 s frame adds 2°.
		Assert.Equal(12f, Engine.drawn[0].angle, 3);
		// Loading loads its level on its first frame.
		Assert.Equal(new[] { "Loading", "LEVELSELECTION" }, loaded);
	}

	[Fact]
	public void FlightSelectionBrowsesTypesAndStoresTheTappedFlight()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 4);
		Engine.LoadScene("Truckselection");
		Engine.Frames(1);
		Assert.Equal(85f, Engine.Named("lock2").guiTexture.pixelInset.width);
		// next moves to the second type: texture names switch from f1x to f2x and clickCount
		// becomes 1.
		Tap("next");
		Assert.Equal(1, SelectCar.clickCount);
		Assert.Equal("f21", Texture("f11"));
		Assert.Equal("f23", Texture("f13"));
		Assert.Equal("f21name", Texture("flightname"));
		// Colour button f12 shows the second flight of type 2 and hides the others.
		Tap("f12");
		Assert.True(Engine.Named("flight2.2").active);
		Assert.False(Engine.Named("flight2.1").active);
		Assert.False(Engine.Named("flight3.2").active);
		Tap("flight22");
		Engine.Frames(1);
		// The tapped flight's name is stored and the scene moves on through Loading to level
		// selection.
		Assert.Equal("flight22", selectedBikeData.selectedbike);
		Assert.Equal(new[] { "Truckselection", "Loading", "LEVELSELECTION" }, loaded);
	}

	[Fact]
	public void FlightTypesOpenWithLevelsUnlockedAndLockedFlightsIgnoreTaps()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 7);
		Engine.LoadScene("Truckselection");
		Engine.Frames(1);
		foreach (string colour in new[] { "f12", "f13" })
		{
			Tap(colour);
			// colour[2] is the third character of the button name, so "f12" checks flight3.2 and
			// flight4.2.
			Assert.True(Engine.Named("flight3." + colour[2]).active);
			Assert.False(Engine.Named("flight4." + colour[2]).active);
		}
		Tap("flight41");
		Engine.Frames(2);
		// With 7 levels unlocked, type 3 is open and type 4 locked, so the tap on flight41 is
		// ignored and lock4 stays shown.
		Assert.Equal("Truckselection", Application.loadedLevelName);
		Assert.False(Engine.Named("lock3").active);
		Assert.True(Engine.Named("lock4").active);
		Tap("store");
		Engine.Frames(1);
		Assert.Equal("Store", Application.loadedLevelName);
	}

	[Fact]
	public void AfterNextOnLevelCompleteATapLoadsTheNextLevelAtOnce()
	{
		JControlledCar.currentlevel = 2;
		Engine.LoadScene("levelcomplete");
		Engine.Wait(2.5f);
		Tap("nextlevel");
		Engine.Frames(2);
		// Next level goes to flight selection first; after a flight is picked, level currentlevel
		// + 1, here LEVEL3, loads.
		Assert.Equal("Truckselection", Application.loadedLevelName);
		Tap("flight11");
		Engine.Frames(1);
		Assert.Equal("LEVEL3", Application.loadedLevelName);
	}

	/// <summary>
	/// Reads Store's private static sku list by reflection, so the events below use the store's own
	/// product ids.
	/// </summary>
	static string[] Skus() { return (string[])typeof(Store).GetField("skus", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }

	[Fact]
	public void StoreStaysLockedWhenBillingRefusesAndUnlocksOnACompletedPurchase()
	{
		Engine.LoadScene("Store");
		Engine.Frames(1);
		foreach (string button in new[] { "BuyBtn1", "BuyBtn2", "BuyBtn3" }) Tap(button);
		// The buy taps alone unlock nothing.
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.NoAds));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.flight21unlocked));
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		// The billing events are raised by hand: sku 0 sets NoAds, sku 2 unlocks 10 levels and
		// flight53, and sku 1 found in the inventory sets gplusclicked.
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = Skus()[0] });
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.NoAds));
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = Skus()[2] });
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.flight53unlocked));
		GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase> { new GooglePurchase { productId = Skus()[1] } }, new List<GoogleSkuInfo>());
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.gplusclicked));
		Tap("BackBtn");
		Engine.Frames(1);
		Assert.Equal(new[] { "Store", "Loading", "Menu" }, loaded);
		// Leaving the store leaves purchaseSucceededEvent null.
		Assert.Null(GoogleIABManager.purchaseSucceededEvent);
	}

	[Fact]
	public void LevelCompleteScoresTheTimeUnlocksTheNextLevelAndShowsAnAd()
	{
		// Ad requests are counted across tests, so the test compares against the count at its
		// start.
		int ads = Appodeal.requests;
		PlayerPrefs.SetInt(gameEnum.Score, 1000);
		JControlledCar.currentlevel = 4;
		JControlledCar.timeseconds = -35;
		Engine.LoadScene("levelcomplete");
		Engine.Wait(2.5f);
		// The level score of 500 is added to the stored 1000, giving 1500; currentlevel 4 sets
		// LevelsUnlocked to 5.
		Assert.Equal(1500, PlayerPrefs.GetInt(gameEnum.Score));
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		// Drawn in order: the total score, then the level score.
		Assert.Equal(new[] { "1500", "500" }, Engine.drawn.ConvertAll(d => d.text));
		Assert.Equal(0.61f, Engine.Named("3star").transform.position.y, 3);
		// This scene makes two ad requests by 2.5 s.
		Assert.Equal(ads + 2, Appodeal.requests);
		Tap("retry");
		Engine.Frames(1);
		Assert.Equal(new[] { "levelcomplete", "Loading", "LEVEL4" }, loaded);
	}

	[Fact]
	public void StarsAndScoreFollowTheFortyAndHundredThirtySecondThresholds()
	{
		// Each row pairs timeseconds with the expected level score: 40 gives 500, 41 and 130 give
		// 200, 131 gives 100.
		foreach (int[] row in new[] { new[] { 40, 500 }, new[] { 41, 200 }, new[] { 130, 200 }, new[] { 131, 100 } })
		{
			JControlledCar.timeseconds = row[0];
			Engine.LoadScene("levelcomplete");
			Engine.Frames(1);
			Assert.Equal(row[1].ToString(), Engine.drawn[1].text);
		}
		Tap("home");
		Engine.Frames(1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void NoAdsPurchaseStopsTheInterstitials()
	{
		int ads = Appodeal.requests;
		Engine.LoadScene("levelfail");
		Engine.Frames(1);
		Assert.Equal(ads + 1, Appodeal.requests);
		// Once NoAds is "true", neither levelfail nor levelcomplete makes a request.
		PlayerPrefs.SetString(gameEnum.NoAds, "true");
		Engine.LoadScene("levelfail");
		Engine.Frames(1);
		Engine.LoadScene("levelcomplete");
		Engine.Wait(2);
		Assert.Equal(ads + 1, Appodeal.requests);
	}

	[Fact]
	public void SettingsSlideInAndTheirButtonsWork()
	{
		Engine.LoadScene("settings");
		Engine.Wait(4.5f);
		// After 4.5 s the title, home button and background have slid and faded into place.
		Assert.Equal(0.68f, Engine.Named("settingsTitle").transform.position.y, 3);
		Assert.Equal(0.13f, Engine.Named("home").transform.position.y, 3);
		Assert.Equal(1f, Engine.Named("settingsBG").guiTexture.color.a, 3);
		bool muted = mute.mute1;
		Tap("mute");
		Assert.Equal(!muted, mute.mute1);
		// Mute toggles mute1 and sets the volume to 0 when muted, 1 when not.
		Assert.Equal(muted ? 1 : 0, AudioListener.volume);
		Tap("HomeBtn_Setting");
		Engine.Frames(1);
		Assert.Equal(new[] { "settings", "Loading", "Menu" }, loaded);
		Engine.LoadScene("settings");
		Engine.Wait(4.5f);
		// Tapping home reaches Menu before any further frame.
		Tap("home");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
