/*
 * Builds the game's three scenes in code: Register gives StandInHost the build list, and LoadScene
 * runs Menu, Level or Splash with waking held off, so every public field and button handler is set
 * before any Awake or OnEnable. Every helper goes through Obj, and each new child is appended to
 * its parent's children, so child indices follow creation order, which the fixed indices the
 * scripts read depend on. Objects made inactive here stay unwoken until something turns them on.
 * Level refills holds, which Program reads for down and up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes of the build list, built as the editor would save them: every field the scripts
/// read, every child index they read, and each button bound as its OnClick list would be. Art is a
/// blank placeholder: a named sprite or material.
/// </summary>
public static class Scenes
{
	/// <summary>The press-and-hold controls (acc, brake, left, right) and what they send.</summary>
	public static Dictionary<Button, Action<bool>> holds = new Dictionary<Button, Action<bool>> ();

	/// <summary>
	/// The order fixes the indices: MainMenu is 0, scene2 is 1 and Splash is 2, as LoadScene,
	/// Application.LoadLevel and Program's start use them.
	/// </summary>
	public static void Register ()
	{
		StandInHost.SetBuildList (
			new KeyValuePair<string, Action> ("MainMenu", Menu),
			new KeyValuePair<string, Action> ("scene2", Level),
			new KeyValuePair<string, Action> ("Splash", Splash));
	}

	/// <summary>
	/// The GameObject constructor adds it as a root; setting parent moves it to the end of the
	/// parent's children list.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive (active);
		g.tag = tag;
		return g;
	}

	static Text Label (string name, GameObject parent, string text = "", bool active = true)
	{
		Text t = Obj (name, parent, active).AddComponent<Text> ();
		t.text = text;
		return t;
	}

	static Image Picture (string name, GameObject parent, string sprite, bool active = true)
	{
		Image i = Obj (name, parent, active).AddComponent<Image> ();
		i.sprite = new Sprite { name = sprite };
		return i;
	}

	static Button Btn (string name, GameObject parent, params Action[] onClick)
	{
		Button b = Obj (name, parent).AddComponent<Button> ();
		foreach (Action a in onClick)
			b.onClick.AddListener (a);
		return b;
	}

	static Slider Bar (GameObject parent)
	{
		return Obj ("bar", parent).AddComponent<Slider> ();
	}

	/// <summary>
	/// The Collider is what Touch hands to OnTriggerEnter, so BodyTrigger reads the tag and parent
	/// through it; only x is set.
	/// </summary>
	static GameObject Touchable (string name, GameObject parent, string tag, float x, bool active = true)
	{
		GameObject g = Obj (name, parent, active, tag);
		g.AddComponent<Collider> ();
		g.transform.position = new Vector3 (x, 0, 0);
		return g;
	}

	/// <summary>
	/// Each scene gets its own Sound object; PlaySound is added before MyAudioSettings, so when the
	/// scene wakes, PlaySound's Awake runs first and finds effects already set.
	/// </summary>
	static void Sound ()
	{
		GameObject s = Obj ("Sound");
		PlaySound p = s.AddComponent<PlaySound> ();
		p.backgroundMusic = Obj ("Music", s).AddComponent<AudioSource> ();
		p.backgroundMusic.clip = new AudioClip { name = "music" };
		p.effects = Obj ("Effects", s).AddComponent<AudioSource> ();
		p.crowdSound = new AudioClip { name = "crowd" };
		s.AddComponent<MyAudioSettings> ();
	}

	static LoadLevel_splashScript Loading (string name, GameObject parent, bool active, bool splash)
	{
		GameObject g = Obj (name, parent, active);
		LoadLevel_splashScript l = g.AddComponent<LoadLevel_splashScript> ();
		l.is_splash = splash;
		l.slider = Bar (g);
		return l;
	}

	static void Splash ()
	{
		Sound ();
		Loading ("Splash", null, true, true);
	}

	static void Menu ()
	{
		Sound ();
		GameObject canvas = Obj ("Canvas");
		MainMenu m = Obj ("Menu").AddComponent<MainMenu> ();
		// send wraps MainMenuButtons, so most buttons below just pass their own command word to
		// it.
		Action<string> send = m.MainMenuButtons;
		m.MCamera = Obj ("MainCamera");
		m.BikePaltform = Obj ("BikePlatform");
		m.Bikes = Enumerable.Range (0, 4).Select (i => Obj ("Bike" + i, m.BikePaltform)).ToArray ();

		GameObject top = Obj ("TopBar", canvas);
		m.backText = Label ("backText", Btn ("back", top, () => send ("back")).gameObject);
		m.coinsText = Label ("coins", top);
		m.LivesText = Label ("lives", top);
		m.PriceBar = Obj ("PriceBar", top, false);

		// Child 10 is the reward notice that rewardFail shows.
		GameObject ng = m.NewGamePanel = Obj ("NewGamePanel", canvas);
		Btn ("career", ng, () => send ("career"));
		// Handlers run in the order given: the garage command first, then the store panel opens.
		Btn ("garage", ng, () => send ("garage"), () => m.StoreUpgradePanel.SetActive (true));
		Btn ("setting", ng, () => send ("setting"));
		Btn ("quit", ng, () => send ("quit"));
		Btn ("reward", ng, () => send ("reward"));
		m.loading_text = Label ("loadingText", ng);
		m.hintsText = Label ("hint", ng);
		m.OpenMenuBtn = Btn ("dropdownOpen", ng, m.OpenDropDown).gameObject;
		m.CloseMenuBtn = Btn ("dropdownClose", ng, m.CloseDropDown).gameObject;
		m.DropDownMenu = Obj ("DropDownMenu", ng, false);
		Btn ("rateUs", m.DropDownMenu, () => send ("rateUs"));
		Btn ("share", m.DropDownMenu, m.shareBtnClicked);
		Btn ("more", m.DropDownMenu, m.moreBtnClicked);
		GameObject notice = Obj ("rewardNotice", ng, false);
		Label ("text", notice, "Video not available");
		Btn ("close", notice, () => send ("close"));
		m.temp = new [] { "Lean back to land a flip", "Collect all three stars", "NOS gives a burst of speed", "Checkpoints keep your place" };

		m.LevelSelctionPanel = Obj ("LevelSelectionPanel", canvas, false);
		m.LoadingPanel = Obj ("LoadingPanel", canvas, false);
		// The loader sits active under the inactive LoadingPanel, so it does not wake until that
		// panel turns on.
		LoadLevel_splashScript loading = Loading ("Loading", m.LoadingPanel, true, false);
		m.LevelStarSprite = new [] { new Sprite { name = "starEmpty" }, new Sprite { name = "starFull" } };
		m.LevelChildSelctionPanel = new GameObject[2];
		for (int page = 0; page < 2; page++) {
			GameObject p = m.LevelChildSelctionPanel [page] = Obj ("LevelPage" + (page + 1), m.LevelSelctionPanel, page == 0);
			for (int i = 1; i <= 30; i++) {
				// n is a new local on each pass, so each button keeps its own number: page 2 with
				// i 15 gives level45 with n 45.
				int n = page * 30 + i;
				Button b = Btn ("level" + n, p, () => m.LevelSelection (n), () => loading.pass_loading_level (n));
				// Every level starts locked, so Program's Control skips it until something sets
				// interactable.
				b.interactable = false;
				for (int s = 1; s <= 3; s++)
					Picture ("star" + s, b.gameObject, "starEmpty");
			}
		}
		Btn ("Lback", m.LevelSelctionPanel, () => send ("Lback"));

		m.garagePanel = Obj ("GaragePanel", canvas, false);
		Label ("title", m.garagePanel, "GARAGE");
		GameObject store = m.StoreUpgradePanel = Obj ("StoreUpgradePanel", canvas, false);
		GameObject previews = Obj ("Previews", store);
		for (int i = 0; i < 4; i++)
			Obj ("preview" + i, previews, false);
		Btn ("nextB", store, () => send ("nextB"));
		Btn ("prevB", store, () => send ("prevB"));
		Btn ("select", store, () => send ("select"));
		Label ("price", Btn ("purchase", store, () => send ("purchase")).gameObject);
		Label ("notEnoughCoins", store, "Not enough coins", false);
		m.LockBtn = Picture ("lock", store, "lock").gameObject;
		m.LockedText = Label ("locked", store, "Locked", false).gameObject;

		m.settingPanel = Obj ("SettingPanel", canvas, false);
		m.MusicOnOffSprite = new [] { new Sprite { name = "musicOn" }, new Sprite { name = "musicOff" } };
		m.musicButton = Btn ("music", m.settingPanel, () => send ("music"));
		// The music button gets an Image with no sprite, so Button.image finds one and show prints
		// an empty sprite name until a sprite is set.
		m.musicButton.gameObject.AddComponent<Image> ();
		m.ControlObj = Obj ("Controls", m.settingPanel);
		m.Handle = Btn ("control", m.ControlObj, () => send ("control"));
		// Both buttons are named control; clicking control reaches Handle, the first of the two in
		// ActiveObjects order.
		m.Gravity = Btn ("control", m.ControlObj, () => send ("control"));
		m.ControlImage = new [] { Picture ("handleChosen", m.ControlObj, "handle").gameObject, Picture ("gravityChosen", m.ControlObj, "gravity").gameObject };
		Btn ("sound", m.settingPanel, () => send ("sound"));

		m.QuitPanel = Obj ("QuitPanel", canvas, false);
		Label ("text", m.QuitPanel, "Quit?");
		Btn ("quitYes", m.QuitPanel, () => send ("quitYes"));
	}

	static void Level ()
	{
		Sound ();
		GamePlayDesign g = Obj ("GamePlay").AddComponent<GamePlayDesign> ();
		g.LevelsToEnable = Obj ("Levels");
		for (int n = 1; n <= 60; n++) {
			GameObject level = Obj ("Level" + n, g.LevelsToEnable, false);
			for (int s = 1; s <= 3; s++)
				Touchable ("Star" + s, level, "Star", 100 * s - 50);
			Touchable ("Finish", level, "Finish", 400);
		}
		// Index pairs as LevelFail reads them: 0 Hulk, 1 Wonder, 2 super, 3 batman.
		g.BikesToEnable = Obj ("Bikes");
		string[] riders = { "Hulk", "Wonder", "Super", "Batman" };
		GameObject[] originals = new GameObject[4], wrecks = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			// All four bikes start inactive and tagged OurPlayer, so Program's touch finds no body
			// until one is turned on.
			GameObject bike = Obj ("Bike" + i, g.BikesToEnable, false, "OurPlayer");
			bike.AddComponent<Motorcycle_Controller> ();
			bike.AddComponent<BodyTrigger> ();
			originals [i] = Obj (riders [i], bike);
			wrecks [i] = Obj (riders [i] + "Wreck", bike, false);
		}
		g.HulkOrignal = originals [0];
		g.HulkFake = wrecks [0];
		g.WonderOriginal = originals [1];
		g.WonderFake = wrecks [1];
		g.superOriginal = originals [2];
		g.superFake = wrecks [2];
		g.batmanOrignal = originals [3];
		g.batmanFake = wrecks [3];

		// The 23 checkpoint arrays, three markers each.
		GameObject checkpoints = Obj ("CheckPoints");
		// Each public field whose name starts with Lvl must take a GameObject array, or SetValue
		// throws.
		FieldInfo[] sets = typeof(GamePlayDesign).GetFields ().Where (f => f.Name.StartsWith ("Lvl")).ToArray ();
		for (int k = 0; k < sets.Length; k++) {
			GameObject set = Obj (sets [k].Name, checkpoints);
			// ToArray runs the Select at once, while k still holds this pass's value; markers sit
			// at x 100, 200 and 300 plus k, so set 5 gives 105, 205 and 305.
			sets [k].SetValue (g, Enumerable.Range (0, 3).Select (j => Touchable (sets [k].Name + "_" + j, set, "CheckPoint", 100 * (j + 1) + k)).ToArray ());
		}
		// Three Ground floors sit at the root; touching any one of them makes BodyTrigger fail the
		// run.
		g.floors = Enumerable.Range (1, 3).Select (i => Touchable ("Floor" + i, null, "Ground", 0)).ToArray ();

		g.FSignal = Obj ("Signal");
		g.FSignal.AddComponent<Renderer> ().material = new Material { name = "signalRed" };
		g.SignalLightGreen = new Material { name = "signalGreen" };
		g.LevelCompleteCam = Obj ("LevelCompleteCam");

		GameObject canvas = Obj ("Canvas");
		g.TimerText = Label ("countdown", canvas);
		g.HUD = Obj ("HUD", canvas, false);
		g.GameTimerText = Label ("clock", g.HUD, "00:00");
		// lives holds two labels filled out of order: index 1 on the HUD here, and index 0 on the
		// fail panel below.
		g.lives = new Text[2];
		g.lives [1] = Label ("livesHUD", g.HUD);
		Btn ("pause", g.HUD, g.LevelPause);
		holds.Clear ();
		// The hold buttons get no click handler; only down and up reach them, through holds.
		holds [Btn ("acc", g.HUD)] = g.AccButton;
		holds [Btn ("brake", g.HUD)] = g.BrakeingButton;
		holds [Btn ("left", g.HUD)] = g.LeftButton;
		holds [Btn ("right", g.HUD)] = g.RightButton;
		Btn ("jump", g.HUD, g.JumpButton);
		Btn ("nos", g.HUD, g.NosButton);

		// The overlay starts inactive, so its loader is not woken until the menu button turns it
		// on.
		LoadLevel_splashScript overlay = Loading ("LoadingOverlay", canvas, false, false);
		g.LevelPausePanel = Obj ("PausePanel", canvas, false);
		Btn ("resume", g.LevelPausePanel, g.LevelResume);
		Btn ("home", g.LevelPausePanel, () => g.GameButtonDesign ("home"));
		Btn ("restart", g.LevelPausePanel, () => g.GameButtonDesign ("restart"));
		Btn ("menu", g.LevelPausePanel, () => overlay.gameObject.SetActive (true), overlay.loading_menu_corotine);

		// Child 7 is the popup that rewardFail shows.
		GameObject fail = g.LevelFailPanel = Obj ("FailPanel", canvas, false);
		Label ("title", fail, "CRASHED");
		Btn ("home", fail, () => g.GameButtonDesign ("home"));
		Btn ("restart", fail, () => g.GameButtonDesign ("restart"));
		// Index 0 is continue and index 1 is the video button, which are children 3 and 4 of the
		// fail panel.
		g.ContAndrewardVideoButton = new [] {
			Btn ("continue", fail, () => g.GameButtonDesign ("continue")).gameObject,
			Btn ("video", fail, g.RewardedVideo).gameObject
		};
		g.loading_text = Label ("loadingText", fail);
		g.lives [0] = Label ("lives", fail);
		GameObject popup = Obj ("videoPopup", fail, false);
		Label ("text", popup, "Video not available");
		Btn ("close", popup, () => g.GameButtonDesign ("close"));

		GameObject complete = g.LevelCompletePanel = Obj ("CompletePanel", canvas, false);
		Label ("title", complete, "LEVEL COMPLETE");
		Btn ("home", complete, () => g.GameButtonDesign ("home"));
		Btn ("restart", complete, () => g.GameButtonDesign ("restart"));
		Btn ("next", complete, () => g.GameButtonDesign ("next"));
		Btn ("rate", complete, g.RateUS);
	}
}
