/*
 * Drives the splash and menu scenes through the typed commands in GameTest and checks their
 * panels, texts, stored progress, loading timing and logged ad, share and browser calls. Tests
 * first set PlayerPrefs or AdsManager.noFill, then open a scene. They read the menu's state
 * through its fields, the shown objects and the log. Several tests open the level scene from the
 * menu and check that it starts with the level, bike and lives the menu chose.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Looked up on every use, because each Open loads a new menu object.
	/// </summary>
	MainMenu menu { get { return Object.FindObjectOfType<MainMenu> (); } }

	[Fact]
	public void SplashShowsTheAdAt6AndLoadsTheLevelFrom9 ()
	{
		Open (Splash);
		Play ("wait 5.9");
		// The interstitial comes between 5.9 and 6.1 s after the splash opens.
		Assert.DoesNotContain ("[ads] interstitial", Log ());
		Play ("wait 0.2");
		Assert.Contains ("[ads] interstitial", Log ());
		Play ("wait 3");
		// At 9.1 s the splash is still up; its bar is between 0.3 and 0.7 at 11.1 s, and level 1
		// is loaded by 13.6 s.
		Assert.Equal ("Splash", StandInHost.SceneName);
		Play ("wait 2");
		Assert.InRange (Bar (), 0.3f, 0.7f);
		Play ("wait 2.5");
		Assert.Equal ("scene2", StandInHost.SceneName);
		Assert.True (Shown ("Level1"));
	}

	[Fact]
	public void LoadingBarsFillThenLoad ()
	{
		Open (Menu);
		Play ("click career", "click level1", "wait 1");
		// One second after level1 is chosen, the bar stands between 0.1 and 0.5.
		Assert.InRange (Bar (), 0.1f, 0.5f);
		Play ("wait 3.2");
		Assert.False (Shown ("Loading"));
		// At 4.2 s the loading object is gone but the scene has not changed yet; the level is
		// loaded by 4.7 s.
		Assert.Equal ("MainMenu", StandInHost.SceneName);
		Play ("wait 0.5");
		Assert.Equal ("scene2", StandInHost.SceneName);

		Play ("wait 3.5", "click pause", "click menu", "wait 1");
		// Going from the pause menu to the main menu has its own bar, between 0.3 and 0.7 after
		// one second, and reaches MainMenu by 2.2 s.
		Assert.InRange (Bar (), 0.3f, 0.7f);
		Play ("wait 1.2");
		Assert.Equal ("MainMenu", StandInHost.SceneName);
	}

	[Fact]
	public void MenuStartsFromTheSavedProgress ()
	{
		PlayerPrefs.SetInt ("coins", 500);
		PlayerPrefs.SetInt ("lives", 3);
		PlayerPrefs.SetInt ("bikes", 2);
		PlayerPrefs.SetString ("control", "true");
		PlayerPrefs.SetInt ("music", 1);
		PlayerPrefs.SetInt ("levels", 2);
		PlayerPrefs.SetInt ("star0", 3);
		PlayerPrefs.SetInt ("star1", 1);
		Open (Menu);
		Assert.Equal ("500", TextOf ("coins"));
		Assert.Equal ("3", TextOf ("lives"));
		Assert.True (Shown ("Bike2"));
		Assert.False (Shown ("Bike0"));
		// A saved control of "true" makes Handle tappable, leaves Gravity untappable and turns on
		// the accelerometer flag.
		Assert.True (menu.Handle.interactable);
		Assert.False (menu.Gravity.interactable);
		Assert.True (MainMenu.isAcceleormeter);
		// A saved music of 1 means muted: the listener is paused and the button shows musicOff.
		Assert.True (AudioListener.pause);
		Assert.Equal ("musicOff", menu.musicButton.image.sprite.name);
		Play ("click garage", "click select");
		// Selecting in the garage with no browsing keeps the saved bike 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("bikes"));

		Play ("click career");
		// Each level button's filled stars follow its saved record: star0 = 3 gives three for
		// level1, and star1 = 1 gives one for level2.
		Assert.Equal (new [] { "starFull", "starFull", "starFull" }, Stars ("level1"));
		Assert.Equal (new [] { "starFull", "starEmpty", "starEmpty" }, Stars ("level2"));
		Assert.True (Find ("level3").GetComponent<UnityEngine.UI.Button> ().interactable);
		// levels = 2 unlocks up to level3; a locked level4 is untappable and shows no stars.
		Assert.False (Find ("level4").GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.Empty (Stars ("level4"));

		// Eight reads of the hint, 3 s apart.
		string[] hints = Enumerable.Range (0, 8).Select (i => { Play ("wait 3"); return menu.hintsText.text; }).ToArray ();
		Assert.Subset (menu.temp.ToHashSet (), hints.ToHashSet ());
		// Every hint comes from the menu's temp list, and the hint changes at least once across
		// the eight reads.
		Assert.True (hints.Distinct ().Count () > 1);
	}

	/// <summary>
	/// Collects the sprite names of the active children of a level button, which are its stars.
	/// </summary>
	string[] Stars (string level)
	{
		return StandInHost.ActiveObjects ().Where (g => g.transform.parent == Find (level).transform)
			.Select (g => g.GetComponent<UnityEngine.UI.Image> ().sprite.name).ToArray ();
	}

	[Fact]
	public void MenuNavigation ()
	{
		Open (Menu);
		Play ("click career");
		Assert.True (Shown ("LevelSelectionPanel"));
		Assert.Equal ("LEVELS", TextOf ("backText"));
		Play ("click Lback");
		// Lback moves the level list to its second page, and back returns to the start panel.
		Assert.True (Shown ("LevelPage2"));
		Assert.False (Shown ("LevelPage1"));
		Play ("click back");
		Assert.True (Shown ("NewGamePanel"));
		Assert.False (Shown ("LevelSelectionPanel"));

		Play ("click setting");
		Assert.Equal ("Setting", TextOf ("backText"));
		Play ("click sound");
		// Choosing sound closes the settings panel.
		Assert.False (Shown ("SettingPanel"));

		Play ("click dropdownOpen");
		Assert.True (Shown ("DropDownMenu") && Shown ("dropdownClose"));
		Assert.False (Shown ("dropdownOpen"));
		Play ("click dropdownClose");
		Assert.False (Shown ("DropDownMenu"));

		Play ("click quit");
		Assert.True (Shown ("QuitPanel"));
		Play ("click back");
		Assert.True (Shown ("NewGamePanel"));
		Play ("key Escape", "wait 0.3");
		// Escape opens the quit panel after a short delay, together with the quit ad.
		Assert.True (Shown ("QuitPanel"));
		Assert.Contains ("[ads] quit ad", Log ());
		Play ("click back");

		Play ("click garage");
		Assert.True (Shown ("GaragePanel") && Shown ("StoreUpgradePanel") && Shown ("PriceBar"));
		Assert.Equal ("GARAGE", TextOf ("backText"));
		Play ("key Escape");
		Assert.True (Shown ("NewGamePanel"));
		Assert.False (Shown ("GaragePanel") || Shown ("StoreUpgradePanel"));
		Play ("click setting", "click back");
		Assert.False (Shown ("SettingPanel") || Shown ("LevelSelectionPanel"));
		Play ("click quit", "click quitYes");
		// Escape and back both return from the garage and settings, and quitYes asks the host to
		// quit.
		Assert.True (StandInHost.QuitRequested);
	}

	[Fact]
	public void GarageBuysAndSelectsBikes ()
	{
		PlayerPrefs.SetInt ("coins", 5000);
		Open (Menu);
		Play ("click garage", "click nextB");
		Assert.True (Shown ("preview1"));
		Assert.Equal ("3000", TextOf ("price"));
		// An unbought bike shows its price, and select stays untappable until the bike is bought.
		Assert.False (Find ("select").GetComponent<UnityEngine.UI.Button> ().interactable);
		Play ("click purchase");
		// Buying takes the price from the coins, 5000 - 3000 = 2000, and saves bike1 as owned.
		Assert.Equal ("2000", TextOf ("coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("bike1"));
		Assert.False (Shown ("purchase"));

		// Too few coins: the notice shows for a second and nothing is bought.
		Play ("click nextB");
		Assert.Equal ("6000", TextOf ("price"));
		Play ("click purchase");
		// The 6000 bike costs more than the 2000 left, so the notices show and the coins stay.
		Assert.True (Shown ("notEnoughCoins") && Shown ("locked"));
		Assert.Equal ("2000", TextOf ("coins"));
		Play ("wait 1.1");
		Assert.False (Shown ("notEnoughCoins") || Shown ("locked"));
		Assert.Equal (0, PlayerPrefs.GetInt ("bike2"));

		Play ("click prevB", "click select");
		// Selecting bike 1 saves it and gives it 4 lives, then closes the garage.
		Assert.Equal (1, PlayerPrefs.GetInt ("bikes"));
		Assert.Equal (1, MainMenu.CurrentBike);
		Assert.Equal (4, MainMenu.Currentlives);
		Assert.False (Shown ("StoreUpgradePanel") || Shown ("GaragePanel"));
	}

	[Fact]
	public void SavedUnlockBikesOwnsEveryBikeViewed ()
	{
		PlayerPrefs.SetInt ("UnlockBikes", 1);
		Open (Menu);
		Play ("click garage", "click prevB");
		Assert.False (Shown ("purchase") || Shown ("lock"));
		// With UnlockBikes saved, prevB from the first bike goes to bike 3, which shows no
		// purchase or lock and is saved as owned.
		Assert.Equal (1, PlayerPrefs.GetInt ("bike3"));
	}

	[Fact]
	public void SettingsSaveMusicAndControl ()
	{
		Open (Menu);
		Assert.False (menu.Handle.interactable);
		Play ("click setting", "click music");
		// Music toggles between 1 (listener paused, musicOff shown) and 0 (listener playing).
		Assert.Equal (1, PlayerPrefs.GetInt ("music"));
		Assert.True (AudioListener.pause);
		Assert.Equal ("musicOff", menu.musicButton.image.sprite.name);
		Play ("click music");
		Assert.Equal (0, PlayerPrefs.GetInt ("music"));
		Assert.False (AudioListener.pause);

		Play ("click control");
		// Control is saved as the string "true" or "false", and the chosen mark swaps between
		// gravity and handle.
		Assert.Equal ("true", PlayerPrefs.GetString ("control"));
		Assert.True (menu.Handle.interactable && Shown ("gravityChosen") && !Shown ("handleChosen"));
		Play ("click control");
		Assert.Equal ("false", PlayerPrefs.GetString ("control"));
		Assert.True (menu.Gravity.interactable && Shown ("handleChosen"));
	}

	[Fact]
	public void UnlockedLevelLoadsWithTheBikesLivesAndALockedOneCannotBeTapped ()
	{
		PlayerPrefs.SetInt ("levels", 30);
		PlayerPrefs.SetInt ("bikes", 1);
		Open (Menu);
		Play ("click career", "click Lback", "click level32");
		// Level 32 lies past levels = 30 + 1, so its button cannot be tapped and no loading panel
		// opens.
		Assert.Contains ("no active, interactable button level32", Log ());
		Assert.False (Shown ("LoadingPanel"));
		Play ("click level31", "wait 4.6");
		Assert.Equal ("scene2", StandInHost.SceneName);
		Assert.True (Shown ("Level31") && Shown ("Bike1"));
		// Level 31 loads within 4.6 s with the saved bike 1 and its 4 lives, and the lives are
		// logged as they are set.
		Assert.Equal ("x 4", Object.FindObjectOfType<GamePlayDesign> ().lives [1].text);
		Assert.Contains ("Currentlives = 4", Log ());
	}

	[Fact]
	public void RewardVideoPaysCoinsOrShowsTheNotice ()
	{
		Open (Menu);
		Play ("click reward");
		// A watched reward adds 100 coins to the default of none and shows the loading text, which
		// turns to the not-found notice within 0.74 s.
		Assert.Equal ("100", TextOf ("coins"));
		Assert.StartsWith ("Loading", TextOf ("loadingText"));
		Play ("wait 0.74");
		Assert.Equal ("Video Not Found!", TextOf ("loadingText"));

		AdsManager.noFill = true;
		Play ("click reward");
		// With no fill, no coins are added and a notice is shown instead.
		Assert.Equal ("100", TextOf ("coins"));
		Assert.True (Shown ("rewardNotice"));
		Play ("click close");
		Assert.False (Shown ("rewardNotice"));
	}

	[Fact]
	public void ShareMoreGamesAndRateUs ()
	{
		Open (Menu);
		Play ("click dropdownOpen", "click share", "click more", "click rateUs");
		Assert.Contains ("[share] ", Log ());
		// Share logs one call, and the more games and rate us buttons each open a store page in
		// the browser.
		Assert.Contains ("[browser] opens https://play.google.com/store/apps/developer?id=", Log ());
		Assert.Contains ("[browser] opens https://play.google.com/store/apps/details?id=", Log ());
	}

	[Fact]
	public void SoundSettingsLoadOrSaveAndToggle ()
	{
		PlayerPrefs.SetInt ("BackgroundSound", 0);
		Open (Menu);
		// A missing SFX setting is saved as 1 when the menu opens, and a saved BackgroundSound of
		// 0 keeps the music off.
		Assert.Equal (1, PlayerPrefs.GetInt ("SFX"));
		Assert.DoesNotContain ("[audio] Music plays", Log ());
		// Each toggle flips the setting, saves it and returns the new value; the next menu load
		// plays music and reads the effects as off.
		Assert.Equal (1, MyAudioSettings.ToggleSaveBackgroundSoundSettings ());
		Assert.Equal (1, PlayerPrefs.GetInt ("BackgroundSound"));
		Assert.Equal (0, MyAudioSettings.ToggleSaveSoundEffectsSettings ());
		Assert.Equal (0, PlayerPrefs.GetInt ("SFX"));
		Open (Menu);
		Assert.Contains ("[audio] Music plays music", Log ());
		Assert.Equal (0, MyAudioSettings.soundEffects);
	}

	[Fact]
	public void StoreSetLivesShowsTheSavedLives ()
	{
		Open (Menu);
		PlayerPrefs.SetInt ("lives", 7);
		menu.SetLives ();
		// SetLives reads the saved lives, shows them with the word Lives, and keeps them in
		// ReusableLives.
		Assert.Equal ("7 Lives", TextOf ("lives"));
		Assert.Equal (7, MainMenu.ReusableLives);
	}
}
