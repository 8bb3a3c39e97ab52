/*
 * Runs the main menu scene: Start rebuilds the UI from PlayerPrefs (coins, lives, chosen bike,
 * control mode, music, unlocked levels and their stars), and every button routes through
 * MainMenuButtons by a string name. Static fields carry choices to the next scene: CurrentLevel,
 * CurrentBike, Currentlives and isAcceleormeter are set here before LevelSelection starts loading
 * the next build index. bikeIndex is the garage cursor shared by Start, Update and the bike
 * buttons, and becomes CurrentBike only on "select". BackPressOPerations serves both the Escape
 * key and the back buttons, closing the first open panel it finds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using System.Collections.Generic;
public class MainMenu : MonoBehaviour
{
public GameObject NewGamePanel;
public GameObject LevelSelctionPanel;
public GameObject garagePanel;
public GameObject []LevelChildSelctionPanel;
public GameObject StoreUpgradePanel;
public GameObject QuitPanel;
public GameObject MCamera;
public GameObject BikePaltform;
public GameObject settingPanel;
public GameObject LoadingPanel;
public Text hintsText;
public GameObject LockedText;
public Text loading_text ;
public static bool isrewardCoins = false;
bool isMusic;
public Sprite[] MusicOnOffSprite ;
public Button musicButton ;
bool isGarage;
public Sprite[] LevelStarSprite;
/// <summary>
/// Static so it outlives the scene load; LevelSelection writes the chosen level here, and the
/// loading script writes it as well.
/// </summary>
public static int CurrentLevel = 1;
public static int CurrentBike = 0;
/// <summary>
/// Lives for the next run: a base of 2, 4 or 8 for bike index 0, 1 or any other, plus
/// ReusableLives. Bike 1 with 3 saved lives gives 7.
/// </summary>
public static int Currentlives = 0;
public static int ReusableLives = 0;
public string[] temp;
public Button Handle;
public Button Gravity;
public GameObject[]ControlImage;
public GameObject ControlObj;
bool isControl;
/// <summary>
/// Static and never set back to true in this class, so on the path where
/// GamePlayDesign.isAdmobinMenu is false only the first level pick in a run shows an interstitial.
/// </summary>
public static bool MenuBool = true;
public GameObject LockBtn;
public Text backText;
public Text coinsText;
public Text LivesText;
/// <summary>
/// Garage cursor into Bikes; it starts at the saved bike and is saved and copied to CurrentBike
/// only by the "select" button.
/// </summary>
int bikeIndex;
public GameObject[]Bikes;


/// <summary>
/// True when the Handle button is interactable, which is the case when the saved "control" string
/// is "true".
/// </summary>
public static bool isAcceleormeter;

public static MainMenu instance1;
private static MainMenu instance;
public static GamePlayDesign instance2;

/// <summary>
/// Lazy lookup: the first read searches the scene and caches the result; later reads return the
/// cached object.
/// </summary>
public static MainMenu Instance
{
	get
	{
		if (instance == null)
		{
			instance = FindObjectOfType<MainMenu> ();
		}
		return instance;
	}
}

void Start ()
{
	Time.timeScale = 1;

	// Matches the open and close buttons to whether the drop-down starts visible, so exactly one
	// of them shows.
	if (DropDownMenu.activeInHierarchy) 
	{
		CloseMenuBtn.SetActive (true);
		OpenMenuBtn.SetActive (false);
	}
	else if (!DropDownMenu.activeInHierarchy) 
	{
		CloseMenuBtn.SetActive (false);
		OpenMenuBtn.SetActive (true);
	}
	AdsManager.Instance.hideBanner ();
	// Either flag set by gameplay opens the menu straight on level selection instead of the main
	// panel.
	if (GamePlayDesign.LevelPanel) 
	{
		NewGamePanel.SetActive (false);
		LevelSelctionPanel.SetActive (true);
		backText.text = "LEVELS";
		AdsManager.Instance.hideBanner2 ();
		if (PlayerPrefs.GetInt ("removeAds") != 1) 
		{
			AdsManager.Instance.showBanner ();  
		}
	}
	if (GamePlayDesign.isLevelComplete) 
	{
		NewGamePanel.SetActive (false);
		LevelSelctionPanel.SetActive (true);
		backText.text = "LEVELS";
		AdsManager.Instance.hideBanner2 ();
		if (PlayerPrefs.GetInt ("removeAds") != 1) 
		{
			AdsManager.Instance.showBanner ();
		}
	}
	ReusableLives = PlayerPrefs.GetInt ("lives",0);
	LivesText.text = ReusableLives + "";
	// Clears per-run state left from a previous level: star flags, reward flag, collected stars
	// and checkpoint.
	GamePlayDesign.isStar [0] = false;
	GamePlayDesign.isStar [1] = false;
	GamePlayDesign.isStar [2] = false;
	isrewardCoins = false;
	coinsText.text = PlayerPrefs.GetInt ("coins").ToString();
	// Bike 0 is always marked owned; its price, 0 × 3000, is zero anyway.
	PlayerPrefs.SetInt ("bike0", 1);
	BodyTrigger.Star = 0;
	isGarage = false;
	GamePlayDesign.isCheckPointCollected = false;
	foreach (GameObject b in Bikes)
		b.SetActive (false);
	// The saved "bikes" index picks both the model and its store card, so it must be a valid index
	// into Bikes and into the store's first child.
	bikeIndex = CurrentBike = PlayerPrefs.GetInt ("bikes");
	Bikes [PlayerPrefs.GetInt ("bikes")].SetActive (true); 
	StoreUpgradePanel.transform.GetChild (0).GetChild (PlayerPrefs.GetInt ("bikes")).gameObject.SetActive (true);
	// A missing "control" key reads as empty, so by default Gravity is interactable, Handle is
	// not, and isAcceleormeter is false.
	Handle.interactable = PlayerPrefs.GetString ("control") == "true" ? true : false;
	Gravity.interactable = PlayerPrefs.GetString ("control") == "true" ? false : true;
	isControl = Handle.interactable;
	if (!Handle.interactable)
	{
		ControlImage[0].SetActive (true);
		ControlImage[1].SetActive (false);
		isAcceleormeter = false;
	}
	else
	{
		ControlImage [0].SetActive (false);
		ControlImage [1].SetActive (true);
		isAcceleormeter = true;
	}
	// Music pref 0, which is also the value for a missing key, means sound on; 1 means all audio
	// is paused.
	if (PlayerPrefs.GetInt ("music") == 0)
	{
		isMusic = true;
		musicButton.image.sprite = MusicOnOffSprite [0];
		AudioListener.pause = false;
	} 
	else 
	{
		isMusic = false;
		musicButton.image.sprite = MusicOnOffSprite [1];
		AudioListener.pause = true;
	}
	// Unlocks buttons 0 through the saved "levels" index inclusive; a missing key gives 0, which
	// still opens the first button. Indexes 0 to 29 sit on page 0 and the rest on page 1 at i −
	// 30, e.g. level 34 is child 4 of page 1. Stored stars of at least 1, 2 and 3 switch the
	// first, second and third star images to the earned sprite.
	for (int i = 0; i <= PlayerPrefs.GetInt ("levels"); i++) 
	{
		if (i < 30) 
		{
			LevelChildSelctionPanel [0].transform.GetChild (i).GetComponent<Button> ().interactable = true;
			print (i + " : " + PlayerPrefs.GetInt ("star" + i));
			if (PlayerPrefs.GetInt ("star" + i) >= 1) 
			{
				LevelChildSelctionPanel [0].transform.GetChild (i).GetChild (0).GetComponent<Image> ().sprite = LevelStarSprite [1];
			}
			if (PlayerPrefs.GetInt ("star" + i) >= 2) 
			{
				LevelChildSelctionPanel [0].transform.GetChild (i).GetChild (1).GetComponent<Image> ().sprite = LevelStarSprite [1];
			}
			if (PlayerPrefs.GetInt ("star" + i) >= 3) 
			{
				LevelChildSelctionPanel [0].transform.GetChild (i).GetChild (2).GetComponent<Image> ().sprite = LevelStarSprite [1];
			}
		} 
		else 
		{
			LevelChildSelctionPanel [1].transform.GetChild (i - 30).GetComponent<Button> ().interactable = true;
			print (i + " : " + PlayerPrefs.GetInt ("star" + i));
			if (PlayerPrefs.GetInt ("star" + i) >= 1) 
			{
				LevelChildSelctionPanel [1].transform.GetChild (i - 30).GetChild (0).GetComponent<Image> ().sprite = LevelStarSprite [1];
			}
			if (PlayerPrefs.GetInt ("star" + i) >= 2) 
			{
				LevelChildSelctionPanel [1].transform.GetChild (i - 30).GetChild (1).GetComponent<Image> ().sprite = LevelStarSprite [1];
			}
			if (PlayerPrefs.GetInt ("star" + i) >= 3) 
			{
				LevelChildSelctionPanel [1].transform.GetChild (i - 30).GetChild (2).GetComponent<Image> ().sprite = LevelStarSprite [1];
			}
		}
	}
	// These loops assume each page has at least 30 buttons; on every button still locked, the
	// three star images are hidden.
	for (int i = 0; i < 30; i++)
	{
		if (!LevelChildSelctionPanel [0].transform.GetChild (i).GetComponent<Button> ().interactable)
		{
			LevelChildSelctionPanel [0].transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
			LevelChildSelctionPanel [0].transform.GetChild (i).GetChild (1).gameObject.SetActive (false);
			LevelChildSelctionPanel [0].transform.GetChild (i).GetChild (2).gameObject.SetActive (false);
		}
	}
	for (int i = 0; i < 30; i++) 
	{
		if (!LevelChildSelctionPanel [1].transform.GetChild (i).GetComponent<Button> ().interactable) 
		{
			LevelChildSelctionPanel [1].transform.GetChild (i).GetChild (0).gameObject.SetActive (false);
			LevelChildSelctionPanel [1].transform.GetChild (i).GetChild (1).gameObject.SetActive (false);
			LevelChildSelctionPanel [1].transform.GetChild (i).GetChild (2).gameObject.SetActive (false);
		}
	}
	// Keeps running for as long as this menu object lives.
	StartCoroutine (hints ());
}

public GameObject PriceBar;
public GameObject DropDownMenu;

public GameObject OpenMenuBtn;
public GameObject CloseMenuBtn;

/// <summary>
/// Acts only when the menu is hidden, keeping the two toggle buttons mirrored.
/// </summary>
public void OpenDropDown()
{
	if (!DropDownMenu.activeInHierarchy)
	{
		DropDownMenu.SetActive (true);
		OpenMenuBtn.SetActive (false);
		CloseMenuBtn.SetActive (true);
	}
}

/// <summary>
/// Reverse of OpenDropDown; a call with the menu already hidden does nothing.
/// </summary>
public void CloseDropDown()
{
	if (DropDownMenu.activeInHierarchy) 
	{
		DropDownMenu.SetActive (false);
		OpenMenuBtn.SetActive (true);
		CloseMenuBtn.SetActive (false);
	}
}

/// <summary>
/// Polled every frame: Escape behaves like the back button, and ownership flags are reapplied to
/// the store panel.
/// </summary>
void Update ()
{
	if (Input.GetKeyDown (KeyCode.Escape))
	{
		BackPressOPerations ();


	}
	// With "UnlockBikes" at 1, whatever bike the cursor is on is written as owned each frame, so
	// every bike visited in the garage becomes owned.
	if (PlayerPrefs.GetInt ("UnlockBikes") == 1)
	{
		LockBtn.SetActive (false);
		StoreUpgradePanel.transform.GetChild (4).gameObject.SetActive (false);
		StoreUpgradePanel.transform.GetChild (3).GetComponent<Button> ().interactable = true;
		PlayerPrefs.SetInt ("bike" + bikeIndex, 1);
	}
	// For an owned bike, store child 3 becomes usable and child 4, the one that carries the price
	// text, is hidden.
	if (PlayerPrefs.GetInt ("bike" + bikeIndex) == 1) 
	{
		StoreUpgradePanel.transform.GetChild (3).GetComponent<Button> ().interactable = true;
		StoreUpgradePanel.transform.GetChild (4).GetComponent<Button> ().gameObject.SetActive (false);
	}
	// The price bar is shown exactly while the store panel is active.
	if (StoreUpgradePanel.activeInHierarchy)
	{
		PriceBar.SetActive (true);
	} 
	else if (!StoreUpgradePanel.activeInHierarchy)
	{
		PriceBar.SetActive (false);
	}
}

/// <summary>
/// Called through Invoke 0.2 s after BackPressOPerations opens the quit panel.
/// </summary>
void showQuitAds()
{
	AdsManager.Instance.LevelQuit ();
}

public void shareBtnClicked()
{
	SocialNetworks.ShareURL ("Superhero Bike Stunt Tricks Master","https://play.google.com/store/apps/details?id=com.example.bikestunt");
}

public void moreBtnClicked()
{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
}

/// <summary>
/// Dispatches UI buttons by name; isGarage is cleared first and set again only by the garage,
/// nextB, prevB and purchase branches. "adclose" and any name not listed change nothing else.
/// </summary>
public void MainMenuButtons(string ButtonName)
{
	isGarage = false;
	if (ButtonName == "career")
	{
		NewGamePanel.SetActive (false);
		LevelSelctionPanel.SetActive (true);
		backText.text = "LEVELS";
		AdsManager.Instance.hideBanner2 ();
		if (PlayerPrefs.GetInt ("removeAds") != 1)
		{
			AdsManager.Instance.showBanner ();
		}
	}
	else if (ButtonName == "garage")
	{
		isGarage = true;
		NewGamePanel.SetActive (false);
		garagePanel.SetActive (true);
		backText.text = "GARAGE";
		AdsManager.Instance.hideBanner ();
		AdsManager.Instance.hideBanner2 ();
	}
	else if (ButtonName == "setting")
	{
		NewGamePanel.SetActive (false);
		settingPanel.SetActive (true);
		backText.text = "Setting";
		AdsManager.Instance.hideBanner2 ();
		if (PlayerPrefs.GetInt ("removeAds") != 1)
		{
			AdsManager.Instance.showBanner ();
		}	
	}
	else if (ButtonName == "music") 
	{
		// Saves by the same rule Start reads: 0 plays, 1 pauses all audio through AudioListener.
		isMusic = !isMusic;
		if (isMusic) 
		{
			PlayerPrefs.SetInt ("music", 0);
			musicButton.image.sprite = MusicOnOffSprite [0];
			AudioListener.pause = false;
		} 
		else 
		{
			PlayerPrefs.SetInt ("music", 1);
			musicButton.image.sprite = MusicOnOffSprite [1];
			AudioListener.pause = true;
		}
	}
	else if (ButtonName == "Lback")
	{
		// Swaps the two level pages; if neither page is active nothing changes.
		if (LevelChildSelctionPanel [0].activeSelf) 
		{
			LevelChildSelctionPanel [0].SetActive (false);
			LevelChildSelctionPanel [1].SetActive (true);
		}	
		else if (LevelChildSelctionPanel [1].activeSelf)
		{
			LevelChildSelctionPanel [0].SetActive (true);
			LevelChildSelctionPanel [1].SetActive (false);
		}	
	}
	else if (ButtonName == "back")
	{
		BackPressOPerations ();
	}
	else if (ButtonName == "control")
	{
		// Flips the mode and saves it as the "true" or "false" string that Start compares, then
		// sets the images and isAcceleormeter the same way Start does.
		isControl = !isControl;
		Handle.interactable = isControl;
		Gravity.interactable = !isControl;
		PlayerPrefs.SetString ("control", isControl ? "true" : "false");
		if (!Handle.interactable)
		{
			ControlImage[0].SetActive (true);
			ControlImage[1].SetActive (false);
			isAcceleormeter = false;
		}
		else
		{
			ControlImage [0].SetActive (false);
			ControlImage [1].SetActive (true);
			isAcceleormeter = true;
		}
	}
	else if (ButtonName == "adclose")
	{

	}
	else if (ButtonName == "nextB")
	{
		// Hides every bike and store card, advances the cursor with wrap-around, then shows the
		// one picked; with 3 bikes, index 2 goes to 0. An unowned bike shows its price, index ×
		// 3000, so bike 2 reads 6000.
		foreach(GameObject b in Bikes)
			b.SetActive(false);
		foreach (Transform t in StoreUpgradePanel.transform.GetChild (0))
			t.gameObject.SetActive (false);
		isGarage = true;
		bikeIndex++;
		if (bikeIndex > Bikes.Length - 1)
			bikeIndex = 0;
		Bikes [bikeIndex].SetActive (true); 
		StoreUpgradePanel.transform.GetChild (0).GetChild (bikeIndex).gameObject.SetActive (true);
		if (PlayerPrefs.GetInt ("bike" + bikeIndex) != 1)
		{
			StoreUpgradePanel.transform.GetChild (3).GetComponent<Button> ().interactable = false;
			StoreUpgradePanel.transform.GetChild (4).GetComponent<Button> ().gameObject.SetActive (true);
			StoreUpgradePanel.transform.GetChild (4).GetChild (0).GetComponent<Text> ().text = bikeIndex * 3000 + "";
		} 
		else if (PlayerPrefs.GetInt ("bike" + bikeIndex) == 1) 
		{
			StoreUpgradePanel.transform.GetChild (3).GetComponent<Button> ().interactable = true;
			StoreUpgradePanel.transform.GetChild (4).GetComponent<Button> ().gameObject.SetActive (false);
		}
	}
	else if (ButtonName == "prevB")
	{
		foreach(GameObject b in Bikes)
			b.SetActive(false);
		foreach (Transform t in StoreUpgradePanel.transform.GetChild (0))
			t.gameObject.SetActive (false);
		isGarage = true;
		// Same as nextB but backwards: index 0 wraps to Bikes.Length − 1.
		bikeIndex--;
		if (bikeIndex < 0)
			bikeIndex = Bikes.Length - 1;
		Bikes [bikeIndex].SetActive (true); 
		StoreUpgradePanel.transform.GetChild (0).GetChild (bikeIndex).gameObject.SetActive (true);
		if (PlayerPrefs.GetInt ("bike" + bikeIndex) != 1)
		{
			StoreUpgradePanel.transform.GetChild (3).GetComponent<Button> ().interactable = false;
			StoreUpgradePanel.transform.GetChild (4).GetComponent<Button> ().gameObject.SetActive (true);
			StoreUpgradePanel.transform.GetChild (4).GetChild (0).GetComponent<Text> ().text = bikeIndex * 3000 + "";
		} 
		else 
		{
			StoreUpgradePanel.transform.GetChild (3).GetComponent<Button> ().interactable = true;
			StoreUpgradePanel.transform.GetChild (4).GetComponent<Button> ().gameObject.SetActive (false);
		}
	}
	else if (ButtonName == "select")
	{
		// Commits the cursor: saves it as the default bike and sets CurrentBike and Currentlives,
		// e.g. bike 2 with 1 saved life gives 8 + 1 = 9.
		StoreUpgradePanel.SetActive (false);
		garagePanel.SetActive (false);
		NewGamePanel.SetActive (true);
		PlayerPrefs.SetInt("bikes",bikeIndex);
		CurrentBike = bikeIndex;
		Currentlives = bikeIndex == 0 ? 2 : bikeIndex == 1 ? 4 : 8;
		Currentlives += ReusableLives;
		if (PlayerPrefs.GetInt ("removeAds") != 1)
		{
			AdsManager.Instance.hideBanner2 ();
			AdsManager.Instance.showBanner ();
		}
	}
	else if (ButtonName == "sound")
	{
		BackPressOPerations ();
	}
	else if (ButtonName == "purchase")
	{
		isGarage = true;
		// The price is bikeIndex × 3000 coins. With 5000 coins, bike 1 (3000) is bought and 2000
		// remain, while bike 2 (6000) instead shows LockedText and store child 5 for 1 s each.
		if (PlayerPrefs.GetInt ("coins") >= (bikeIndex * 3000))
		{
			StoreUpgradePanel.transform.GetChild (4).gameObject.SetActive (false);
			StoreUpgradePanel.transform.GetChild (3).GetComponent<Button> ().interactable = true;
			PlayerPrefs.SetInt ("bike" + bikeIndex, 1);
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - (bikeIndex * 3000));
			coinsText.text = PlayerPrefs.GetInt ("coins").ToString ();
		}
		else
		{
			StartCoroutine ("show");
			StoreUpgradePanel.transform.GetChild (5).gameObject.SetActive (true);
			Invoke ("HideCoins",1f);
		}
	}
	else if (ButtonName == "quit")
	{
		NewGamePanel.SetActive (false);
		QuitPanel.SetActive (true);

	}
	else if (ButtonName == "quitYes")
	{
		Application.Quit ();
	}
	else if (ButtonName == "close")
	{
		// Child 10 of the main panel is the one rewardFail shows; this hides it again.
		NewGamePanel.transform.GetChild (10).gameObject.SetActive (false);
	}
	else if (ButtonName == "reward")
	{
		// Starts the loading text animation, then asks AdsManager for a rewarded ad.
		StartCoroutine ("loadingVideo_text");
		AdsManager.Instance.ShowRewardedUnityADS ();
	}
	else if (ButtonName == "rateUs")
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.trailracing");
	}
}


IEnumerator show()
{
	LockedText.SetActive (true);
	yield return new WaitForSeconds (1f);
	LockedText.SetActive (false);
}

/// <summary>
/// Counts i from 1 to 51, one step per frame since WaitForSeconds(0) waits about a frame. Every
/// third step from 1 to 34 cycles the dots, step 37 shows the failure message and step 50 clears
/// the label, so the whole run lasts about 51 frames.
/// </summary>
IEnumerator loadingVideo_text ()
{
		
	float i = 0;

	while (i<=50) 
	{
		i++;
		if(i==1)
		{
				set_loading_text (loading_text , "Loading");
				}
			
			else if(i==4)
			{
				set_loading_text (loading_text , "Loading.");
				}
			
			else if(i==7)
			{
			set_loading_text (loading_text , "Loading..");
				}
				
				else if(i==10)
				{
				set_loading_text (loading_text , "Loading...");
				}
			
				else if(i==13)
				{
				set_loading_text (loading_text , "Loading");
				}
				
				
				else if(i==16)
				{
				set_loading_text (loading_text , "Loading.");
				}
				
				else if(i==19)
				{
				set_loading_text (loading_text , "Loading..");
				}
				
				else if(i==22)
				{
				set_loading_text (loading_text , "Loading...");
				}
				else if(i==25)
				{
				set_loading_text (loading_text , "Loading");
				}
				
				else if(i==28)
				{
				set_loading_text (loading_text , "Loading.");
				}
				else if(i==31)
				{
				set_loading_text (loading_text , "Loading..");
				}
				else if(i==34)
				{
				set_loading_text (loading_text , "Loading...");
				}
				else if(i==37)
				{
				set_loading_text (loading_text , "Video Not Found!");
				}
				else if(i==50)
				{
				set_loading_text (loading_text , string.Empty);
				}
				
				yield return new WaitForSeconds(0f);
		}
			// Stops only the coroutines of this name, so the hints loop goes on.
			StopCoroutine ("loadingVideo_text");
				
	}
	
	
	/// <summary>
	/// Writes only when the label is active in the hierarchy, so a hidden label keeps its old text.
	/// </summary>
	void set_loading_text(Text tex,string st)
	{
	if(tex.gameObject.activeInHierarchy)
	{
		tex.text=st;
		}
	}

/// <summary>
/// Adds 100 coins to the saved total and refreshes the label from the stored value.
/// </summary>
public void rewardCoins ()
{
	PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 100);
	coinsText.text = PlayerPrefs.GetInt ("coins").ToString ();
}

public void rewardFail ()
{
	NewGamePanel.transform.GetChild (10).gameObject.SetActive (true);
}

	/// <summary>
	/// Unlike Start, this label gets a " Lives" suffix; ReusableLives is refreshed so the next
	/// lives total includes the new count.
	/// </summary>
	public void SetLives () 
	{
		LivesText.text = PlayerPrefs.GetInt("lives") +" Lives";
		ReusableLives = PlayerPrefs.GetInt ("lives", 0);
	}

void HideCoins () 
{
	StoreUpgradePanel.transform.GetChild (5).gameObject.SetActive (false);
}

/// <summary>
/// Both branches set CurrentLevel, start loading the next build index, show the loading panel and
/// compute Currentlives the same way. They differ only in ads: with isAdmobinMenu false the
/// interstitial shows on the first pick of a run through MenuBool, otherwise on every pick;
/// removeAds at 1 blocks both.
/// </summary>
public void LevelSelection(int levelNum)
{
	if (!GamePlayDesign.isAdmobinMenu) 
	{
		CurrentLevel = levelNum;
		Application.LoadLevelAsync (Application.loadedLevel + 1);
		LoadingPanel.SetActive (true);
		Currentlives = bikeIndex == 0 ? 2 : bikeIndex == 1 ? 4 : 8;
		Currentlives += ReusableLives;
		if(MenuBool)
		{
			MenuBool = false;
			if (PlayerPrefs.GetInt ("removeAds") != 1)
			{
				AdsManager.Instance.ShowInterstitail ();
			}
		}
	}
	else 
	{
		CurrentLevel = levelNum;
		Application.LoadLevelAsync (Application.loadedLevel + 1);
		LoadingPanel.SetActive (true);
		Currentlives = bikeIndex == 0 ? 2 : bikeIndex == 1 ? 4 : 8;
		Currentlives += ReusableLives;
		if (PlayerPrefs.GetInt ("removeAds") != 1)
		{
			AdsManager.Instance.ShowInterstitail ();
		}
	}
	AdsManager.Instance.hideBanner ();
	AdsManager.Instance.hideBanner2 ();
}

/// <summary>
/// Checks panels in a fixed order and closes only the first active one, so the order decides where
/// Back leads when several are open. From the main panel it opens the quit panel and, without
/// removeAds, shows the second banner and the quit ad 0.2 s later.
/// </summary>
void BackPressOPerations ()
{
	if (NewGamePanel.activeSelf)
	{
		NewGamePanel.SetActive (false);
		QuitPanel.SetActive (true);
		if (PlayerPrefs.GetInt ("removeAds") != 1)
		{
			Invoke ("showQuitAds", .2f);
			AdsManager.Instance.showBanner2 ();
		}
	}
	else if (garagePanel.activeSelf)
	{
		garagePanel.SetActive (false);
		StoreUpgradePanel.SetActive (false);
		NewGamePanel.SetActive (true);
		backText.text = string.Empty;
		AdsManager.Instance.hideBanner2 ();
	}
	else if (LevelSelctionPanel.activeSelf)
	{
		LevelSelctionPanel.SetActive (false);
		NewGamePanel.SetActive (true);
		backText.text = string.Empty;
		AdsManager.Instance.hideBanner ();
	}
	else if (StoreUpgradePanel.activeSelf)
	{
		StoreUpgradePanel.SetActive (false);
		LevelSelctionPanel.SetActive (true);
		backText.text = "LEVELS";
		if (PlayerPrefs.GetInt ("removeAds") != 1)
		{
			AdsManager.Instance.showBanner ();
		}
	}
	else if (QuitPanel.activeSelf)
	{
		QuitPanel.SetActive (false);
		NewGamePanel.SetActive (true);
		AdsManager.Instance.hideBanner2 ();
	}
	else if (settingPanel.activeSelf)
	{
		settingPanel.SetActive (false);
		backText.text = string.Empty;
		NewGamePanel.SetActive (true);
		AdsManager.Instance.hideBanner ();
	}
}
	
 /// <summary>
 /// Loops for as long as the menu object lives, taking hint strings from temp.
 /// </summary>
 IEnumerator hints ()
{
	while (true) 
	{
		// The first pick excludes the last hint; the second pick has all of them. Each shows for 3 s.
		int h = Random.Range (0, temp.Length - 1);
		hintsText.text = temp [h];
		yield return new WaitForSeconds (3f);
		h = Random.Range (0, temp.Length);
		hintsText.text = temp [h];
		yield return new WaitForSeconds (3f);
	}
}

public void RateUS ()
{
	Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.bikestunt");
}
}
