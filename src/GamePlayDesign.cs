/*
 * Runs one gameplay scene of a level-based bike game. Awake activates the chosen level and bike
 * under their parent objects and picks the floor for the level's band, and Start switches
 * checkpoint groups per level, restores lives and the player's start position, and sets up
 * banners. Update drives a 3-2-1 countdown, then turns on the HUD and starts the run clock, and
 * toggles pause on Escape. UI buttons call GameButtonDesign, the control methods and the ad hooks,
 * while LevelFail and LevelComplete open their panels after a delay through Invoke. Static fields
 * carry lives context, checkpoints and stars across scene reloads, because reloading builds a new
 * instance but keeps statics.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// One instance per gameplay scene is expected: Awake overwrites the static instance each time the
/// scene loads, and Instance only searches the scene when that field is still null.
/// </summary>
public class GamePlayDesign : MonoBehaviour
{
    public GameObject Firewoks;
    /// <summary>
    /// isRewardShown is cleared in Start. isLevelComplete is cleared in Awake and set only by the
    /// "next" button, so it is true between that click and the next gameplay scene's Awake.
    /// </summary>
    public static bool isRewardShown, isLevelComplete, isReward2;
    /// <summary>
    /// Iscontinue is set only by the "continue" button and read by Start to skip the per-bike lives
    /// reset. LevelPanel is set by "home" and cleared in Start. isAdmobinMenu is set by
    /// LevelComplete and cleared in Start.
    /// </summary>
    static public bool isAdmobinMenu = false, Iscontinue = false, LevelPanel = false;


    Texture _texture;
    /// <summary>
    /// Countdown in seconds. Start sets it to 3.499, and Update moves it through a display stage
    /// above 0.5, a short switch-on stage from 0.5 to 0, and then the running stage below 0.
    /// </summary>
    float StartTimer;
    /// <summary>
    /// Seconds of play since the countdown ended, summed from Time.deltaTime, so it stops while
    /// timeScale is 0. A reload builds a new component, so it starts again at 0.
    /// </summary>
    float GameStartTimer;

   /// <summary>
   /// X coordinate at which Start places the player. It is static, so it survives
   /// Application.LoadLevel, and Start writes the default -47 whenever no checkpoint is flagged.
   /// </summary>
   public static float CheckPoints;
    /// <summary>
    /// Cleared by the restart and next buttons but kept by continue, so a continue after a
    /// checkpoint respawns the player at CheckPoints instead of -47.
    /// </summary>
    public static bool isCheckPointCollected = false;
    public Text loading_text;

    /// <summary>
    /// Both hold whole values taken from GameStartTimer in Update, and they are formatted as a
    /// mm:ss label.
    /// </summary>
    private int minutes;
    private int seconds;
    private string niceTime;

    /// <summary>
    /// One pair per bike index: LevelFail hides the first object of the pair and shows the second.
    /// Bike 0 uses the Hulk pair, 1 Wonder, 2 super and 3 batman.
    /// </summary>
    public GameObject WonderOriginal, WonderFake;
    public GameObject superOriginal, superFake;
    public GameObject batmanOrignal, batmanFake;
    public GameObject HulkOrignal, HulkFake;

    /// <summary>
    /// TimerText shows the countdown and is hidden once it ends. GameTimerText shows the running
    /// mm:ss clock.
    /// </summary>
    public Text TimerText, GameTimerText;
    /// <summary>
    /// Two labels for the same count: index 0 shows the bare number and index 1 shows it with an "x
    /// " or "X " prefix.
    /// </summary>
    public Text[] lives;

    static bool HUD_Active = false;
    
    /// <summary>
    /// Put on FSignal's renderer every frame of the switch-on stage of the countdown.
    /// </summary>
    public Material SignalLightGreen;
    public GameObject FSignal;

    /// <summary>
    /// Shown when the countdown ends and on resume. Hidden on pause, on fail, on complete and while
    /// B is held.
    /// </summary>
    public GameObject HUD;

    /// <summary>
    /// Children are matched by index: child i of LevelsToEnable is level i+1, and child i of
    /// BikesToEnable is bike index i.
    /// </summary>
    public GameObject LevelsToEnable, BikesToEnable;
    GameObject Player;

    /// <summary>
    /// Escape reads the activeSelf of these three panels to decide between pausing and resuming.
    /// </summary>
    public GameObject LevelFailPanel, LevelCompletePanel, LevelPausePanel;
    public Text LevelCompleteScore, BFScore, FFScore, coinsScore, timeScore, totalScore;

    public GameObject Snow, Fog;

    /// <summary>
    /// Checkpoint groups that Start switches on or off for the current level. Start indexes
    /// elements 0 to 2 of each array, so every array must hold at least three objects.
    /// </summary>
    public GameObject[] Lvl1Chks, Lvl2Chks, Lvl3Chks, Lvl4Chks, Lvl5Chks, Lvl6Chks, Lvl7Chks, Lvl8Chks, Lvl9Chks, Lvl10Chks, Lvl11Chks, Lvl12Chks, Lvl13Chks, Lvl14Chks,
    Lvl21chks, Lvl22chks, Lvl23chks, Lvl24chks, Lvl25chks, Lvl26chks, Lvl27chks, Lvl28chks, Lvl29_30chks;

    /// <summary>
    /// Turned off in Start and turned on only in Complete, when the level-complete panel appears.
    /// </summary>
    public GameObject LevelCompleteCam;
    /// <summary>
    /// Whole elapsed seconds of the run, minutes * 60 + seconds, updated each frame while the clock
    /// runs.
    /// </summary>
    public static float timeS;

    [HideInInspector]
    public static bool[] isStar = new bool[3];

    /// <summary>
    /// Needs three elements: index 0 is used for levels 1 to 10, index 1 for levels 11 to 20 and
    /// index 2 for levels 21 to 30.
    /// </summary>
    public GameObject[] floors;

    /// <summary>
    /// Set directly in Awake. The Instance getter fills it from the scene only if it is still null,
    /// for example when it is read before this object's Awake.
    /// </summary>
    public static GamePlayDesign instance;
    public static GamePlayDesign Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<GamePlayDesign>();
            }
            return instance;
        }
    }


    /// <summary>
    /// Runs before Start. Start reads nothing set here except instance, but it depends on the bike
    /// chosen here being active so that FindGameObjectWithTag can find the player.
    /// </summary>
    void Awake()
    {
        instance = this;
        isLevelComplete = false;
        // MainMenu.CurrentLevel counts from 1, so level 1 activates child 0. The level must be
        // between 1 and the number of children, or GetChild fails.
        LevelsToEnable.transform.GetChild(MainMenu.CurrentLevel - 1).gameObject.SetActive(true);
        BikesToEnable.transform.GetChild(MainMenu.CurrentBike).gameObject.SetActive(true);
        // Detaching makes the bike a root object of the scene, so it no longer moves or toggles
        // with BikesToEnable. After this line, child indexes under BikesToEnable refer to the
        // remaining children.
        BikesToEnable.transform.GetChild(MainMenu.CurrentBike).parent = null;

        // Picks one floor per band of ten levels. For example, level 15 falls in the second
        // branch, so floors[1] is the only floor left active. For a level outside 1 to 30, the
        // floors stay as they are in the scene.
        if (MainMenu.CurrentLevel <= 10)
        {
            floors[0].SetActive(true);
            floors[1].SetActive(false);
            floors[2].SetActive(false);
        }
        else if (MainMenu.CurrentLevel > 10 && MainMenu.CurrentLevel <= 20)
        {
            floors[0].SetActive(false);
            floors[1].SetActive(true);
            floors[2].SetActive(false);
        }
        else if (MainMenu.CurrentLevel > 20 && MainMenu.CurrentLevel <= 30)
        {
            floors[0].SetActive(false);
            floors[1].SetActive(false);
            floors[2].SetActive(true);
        }
    }
    /// <summary>
    /// Opens a fixed store page through Application.OpenURL. It is meant for a UI button and
    /// touches no game state.
    /// </summary>
    public void RateUS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.superhero.bike.stunt.tricks.master");
    }
    /// <summary>
    /// Runs once per scene load. Awake has already activated the level and the bike, so the
    /// checkpoint groups, lives, player position and banners set here apply to that level and that
    /// bike.
    /// </summary>
    void Start()
    {
       
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a first run this stores the
        // "counter" key with 0, which LevelFailedAdCheck then counts up.
        if (PlayerPrefs.GetInt("counter") == 0)
            PlayerPrefs.SetInt("counter", 0);

      
           // Both menu flags are cleared on every gameplay load, so a value set by LevelComplete
           // or by "home" only matters between that call and the next gameplay Start.
           isAdmobinMenu = false;
        LevelPanel = false;

        LevelCompleteCam.SetActive(false);
        // Switches checkpoint groups 0 to 2 on or off for the current level. Levels 1 to 10 use
        // combinations of groups 11 to 14, levels 11 to 20 use group (level - 10), levels 21 to 28
        // use their own group, and levels 29 and 30 share one. Any other level value changes
        // nothing.
        switch (MainMenu.CurrentLevel)
        {
            // Levels 1 to 4 leave only Lvl11Chks and Lvl13Chks on.
            case 1:
            case 2:
            case 3:
            case 4:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(true);
                    Lvl11Chks[i].SetActive(true);
                }
                break;
            // Levels 6 and 8 leave Lvl12Chks and Lvl13Chks on.
            case 6:
            case 8:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(true);
                    Lvl12Chks[i].SetActive(true);
                }
                break;
            // Level 5 leaves three groups on: Lvl12Chks, Lvl13Chks and Lvl14Chks.
            case 5:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(true);
                    Lvl14Chks[i].SetActive(true);
                    Lvl12Chks[i].SetActive(true);
                }
                break;
            // Level 7 leaves Lvl12Chks and Lvl14Chks on.
            case 7:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(true);
                    Lvl12Chks[i].SetActive(true);
                }
                break;
            // Level 9 leaves Lvl11Chks and Lvl13Chks on, the same pair as levels 1 to 4.
            case 9:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(true);
                    Lvl13Chks[i].SetActive(true);
                }
                break;
            // Level 10 leaves Lvl12Chks and Lvl14Chks on, the same pair as level 7.
            case 10:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(true);
                    Lvl14Chks[i].SetActive(true);
                }
                break;
            // From here to level 20 the group number is the level minus 10. For example, level 11
            // turns on Lvl1Chks and level 15 turns on Lvl5Chks.
            case 11:
                for (int i = 0; i < 3; i++)
                {
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl1Chks[i].SetActive(true);
                }
                break;
            case 12:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(true);
                }
                break;
            case 13:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(true);
                }
                break;
            case 14:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(true);
                }
                break;
            case 15:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(true);
                }
                break;
            case 16:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(true);
                }
                break;
            case 17:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(true);
                }
                break;
            case 18:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(true);
                }
                break;
            case 19:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(true);
                }
                break;
            case 20:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(true);
                }
                break;
            // Levels 21 to 28 each turn on the group with the same number, for example level 23
            // turns on Lvl23chks.
            case 21:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(true);
                }
                break;
            case 22:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(true);
                }
                break;
            case 23:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(true);
                }
                break;
            case 24:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(true);
                }
                break;
            case 25:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(true);
                }
                break;
            case 26:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(true);
                }
                break;
            case 27:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(true);
                }
                break;
            case 28:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(true);
                }
                break;
            // Levels 29 and 30 share Lvl29_30chks.
            case 29:
            case 30:
                for (int i = 0; i < 3; i++)
                {
                    Lvl1Chks[i].SetActive(false);
                    Lvl2Chks[i].SetActive(false);
                    Lvl3Chks[i].SetActive(false);
                    Lvl4Chks[i].SetActive(false);
                    Lvl5Chks[i].SetActive(false);
                    Lvl6Chks[i].SetActive(false);
                    Lvl7Chks[i].SetActive(false);
                    Lvl8Chks[i].SetActive(false);
                    Lvl9Chks[i].SetActive(false);
                    Lvl11Chks[i].SetActive(false);
                    Lvl12Chks[i].SetActive(false);
                    Lvl13Chks[i].SetActive(false);
                    Lvl14Chks[i].SetActive(false);
                    Lvl10Chks[i].SetActive(false);
                    Lvl21chks[i].SetActive(false);
                    Lvl22chks[i].SetActive(false);
                    Lvl23chks[i].SetActive(false);
                    Lvl24chks[i].SetActive(false);
                    Lvl25chks[i].SetActive(false);
                    Lvl28chks[i].SetActive(false);
                    Lvl26chks[i].SetActive(false);
                    Lvl27chks[i].SetActive(false);
                    Lvl29_30chks[i].SetActive(true);
                }
                break;
        }

        // Time.timeScale is global and is not reset by loading a scene. A reload or menu trip from
        // the pause panel would otherwise start this scene frozen at 0, with the countdown unable
        // to move.
        Time.timeScale = 1;
        isRewardShown = false;
        // Starting just under 3.5 makes the first countdown label round to "3" (see Update).
        StartTimer = 3.499f;

        print("Currentlives = " + MainMenu.Currentlives);
        print("currentBike" + MainMenu.CurrentBike);
        // A fresh start resets lives from the bike: bike 0 gets 2, 1 gets 4, 2 gets 6 and 3 gets
        // 8. After "continue", Iscontinue is true and the already decremented count is kept. Any
        // other bike index leaves the count unchanged.
        if (!Iscontinue)
        {
            if (MainMenu.CurrentBike == 0)
            { MainMenu.Currentlives = 2; }
            else if (MainMenu.CurrentBike == 1)
                MainMenu.Currentlives = 4;
            else if (MainMenu.CurrentBike == 2)
                MainMenu.Currentlives = 6;
            else if (MainMenu.CurrentBike == 3)
                MainMenu.Currentlives = 8;
        }

        // Clamping only raises values below the minimum. With Currentlives at 0, label 0 shows "0"
        // and label 1 shows "x 1". With Currentlives at -1, label 0 shows "0".
        lives[0].text = Mathf.Clamp(MainMenu.Currentlives, 0, MainMenu.Currentlives).ToString();
        lives[1].text = "x " + Mathf.Clamp(MainMenu.Currentlives, 1, MainMenu.Currentlives);

        // The stored value only ever goes down here. For example, with 6 stored, a current 4
        // replaces it, while a current 8 leaves 6. A missing key reads as 0, so only a current 0
        // would be written then.
        if (MainMenu.Currentlives >= 0 && MainMenu.Currentlives <= PlayerPrefs.GetInt("lives"))
        {
            PlayerPrefs.SetInt("lives", MainMenu.Currentlives);
        }

        // Needs exactly the active bike to carry the "OurPlayer" tag, so this depends on Awake
        // having activated the bike first.
        Player = GameObject.FindGameObjectWithTag("OurPlayer");
        if (isCheckPointCollected)
        {
            Debug.Log("Collected");
            // Y and Z are forced to 0 on both paths, so only the X position comes from the
            // checkpoint.
            Player.transform.position = new Vector3(CheckPoints, 0, 0);
            print(Player.name);
        }
        else
        {
            // The default start X, which is also stored so that later reads of CheckPoints agree
            // with where the player was placed.
            CheckPoints = -47f;
            Player.transform.position = new Vector3(CheckPoints, 0, 0);
        }
        print(CheckPoints);


        


        // Element 0 is shown while lives remain and element 1 when none remain. reward() switches
        // them back to element 0.
        if (MainMenu.Currentlives <= 0)
        {
            ContAndrewardVideoButton[0].SetActive(false);
            ContAndrewardVideoButton[1].SetActive(true);
        }
        else
        {
            ContAndrewardVideoButton[0].SetActive(true);
            ContAndrewardVideoButton[1].SetActive(false);
        }

        // During play the first banner is shown and the second hidden. The pause, fail and
        // complete paths swap the two, and the "removeAds" pref set to 1 suppresses showing either
        // banner.
        AdsManager.Instance.hideBanner2();
           
        if (PlayerPrefs.GetInt("removeAds") != 1)
        {
            AdsManager.Instance.showBanner();
        }
    }

    /// <summary>
    /// Counts level failures in PlayerPrefs and returns true on every second one. For example, a
    /// stored 0 becomes 1 and returns false, then 1 becomes 2, is reset to 0 and returns true. The
    /// count survives app restarts.
    /// </summary>
    private bool LevelFailedAdCheck()
    {
        PlayerPrefs.SetInt("counter", PlayerPrefs.GetInt("counter") + 1);
        if (PlayerPrefs.GetInt("counter") == 2)
        {
            PlayerPrefs.SetInt("counter", 0);
            return true;
        }
        return false;
    }


    /// <summary>
    /// Two buttons on the fail screen whose visibility is set by Start from the lives count and by
    /// reward(). Start reads this array, so it must be assigned in the inspector.
    /// </summary>
    public GameObject[] ContAndrewardVideoButton;
    static public int livesTemp = new int();
    /// <summary>
    /// Runs every frame. The countdown and the clock advance with Time.deltaTime, so both stop
    /// while LevelPause has timeScale at 0.
    /// </summary>
    void Update()
    {
        // Uses GetKey, so the HUD is forced off on every frame while B is held. The countdown's
        // switch-on stage and LevelResume turn it back on.
        if(Input.GetKey (KeyCode.B))
        {
            HUD.SetActive(false);
            Debug.Log("_False");
        }

        // Pauses only when no panel is open. Otherwise it calls LevelResume, which also runs while
        // the fail or complete panel is showing: it hides the pause panel, shows the HUD and sets
        // timeScale to 1.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!LevelPausePanel.activeSelf && !LevelFailPanel.activeSelf && !LevelCompletePanel.activeSelf)
            {

                LevelPause();
            }
            else
            {
                LevelResume();
            }
        }
        // Display stage of the countdown. The timer is decremented before its label is chosen, and
        // once the value is 1 or less, "GO!" is shown until it falls to 0.5.
        if (StartTimer > 0.5f)
        {
            StartTimer -= Time.deltaTime;

            if (StartTimer > 1)
            {
                // F0 rounds to a whole number, so 3.2 shows "3", 1.8 shows "2" and 1.2 shows "1",
                // which gives a 3-2-1 sequence from a start of 3.499.
                TimerText.text = StartTimer.ToString("F0");

            }
            else
            {
                TimerText.text = "GO!";
            }
        }

        else if (StartTimer >= 0)
        {
            // Switch-on stage, which runs on every frame while the timer is between 0 and 0.5: it
            // hides the countdown label, sets the green signal material and shows the HUD. Once
            // the timer drops below 0, this branch stops and the clock branch takes over.
            StartTimer -= Time.deltaTime;
            TimerText.gameObject.SetActive(false);
            FSignal.GetComponent<Renderer>().material = SignalLightGreen;
            HUD.SetActive(true);
        }
        else if(!BodyTrigger.finish)
        {
            // The clock stops for good once BodyTrigger.finish is true, so timeS keeps the time of
            // the finished run.
            GameStartTimer += Time.deltaTime;

            // Example: GameStartTimer 75.4 gives minutes 1 and seconds 15, so the label shows
            // "01:15" and timeS becomes 75.
            minutes = Mathf.FloorToInt(GameStartTimer / 60);
            seconds = Mathf.FloorToInt(GameStartTimer - minutes * 60);
            GameTimerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

            timeS = minutes * 60 + seconds;
        }



    }



    /// <summary>
    /// These three wrappers exist so that Invoke can call the ad methods after a delay by name. The
    /// strings passed to Invoke and CancelInvoke must match these method names exactly.
    /// </summary>
    void showPauseAds()
    {
        AdsManager.Instance.LevelPause();
    }
    void LevelCompleteAds()
    {
        AdsManager.Instance.LevelComplete();
    }

    void LevelFailedAds()
    {
        AdsManager.Instance.LevelFailed();
    }
    /// <summary>
    /// Dispatches on the string set on each UI button. Five names are handled: home, restart, next,
    /// continue and close. Any other string does nothing.
    /// </summary>
    public void GameButtonDesign(string ButtonName)
    {

       
        if (ButtonName == "home")
        {
            // Going home clears Iscontinue, so the next gameplay Start resets lives from the bike.
            // Scene 0 is the first scene in the build list.
            Iscontinue = false;
            LevelPanel = true;
            Application.LoadLevel(0);
        }
        else if (ButtonName == "restart")
        {
            Iscontinue = false;
            // Restart resets lives from the bike with the same table as Start, and clears the
            // stars and the checkpoint, so the level replays from X -47.
            if (MainMenu.CurrentBike == 0)
                MainMenu.Currentlives = 2;
            else if (MainMenu.CurrentBike == 1)
                MainMenu.Currentlives = 4;
            else if (MainMenu.CurrentBike == 2)
                MainMenu.Currentlives = 6;
            else if (MainMenu.CurrentBike == 3)
                MainMenu.Currentlives = 8;
            BodyTrigger.Star = 0;
            isStar[0] = false;
            isStar[1] = false;
            isStar[2] = false;
            isCheckPointCollected = false;
            // C# finishes this method after the LoadLevel call, so the camera and banner lines
            // below still run on the old scene's objects before the new scene replaces them.
            Application.LoadLevel(Application.loadedLevel);
            LevelCompleteCam.SetActive(false);
            AdsManager.Instance.hideBanner2();

        }
        else if (ButtonName == "next")
        {
            Iscontinue = false;
            // Marks the level as completed for whatever runs next, and clears the per-run
            // checkpoint and stars. Awake in the next gameplay scene sets isLevelComplete back to
            // false.
            isLevelComplete = true;
            isCheckPointCollected = false;
            GamePlayDesign.isStar[0] = false;
            GamePlayDesign.isStar[1] = false;
            GamePlayDesign.isStar[2] = false;

            Application.LoadLevel(0);
        }

        else if (ButtonName == "continue")
        {
            // Iscontinue stops Start from resetting lives. If no checkpoint was reached, the stars
            // are cleared because the run restarts from the default start. With a checkpoint, the
            // stars and the spawn X are kept.
            Iscontinue = true;
            if (!isCheckPointCollected)
            {
                BodyTrigger.Star = 0;
                isStar[0] = false;
                isStar[1] = false;
                isStar[2] = false;
            }

            // No lower bound is checked here. Start swaps in the reward button when the count
            // reaches 0 or less, which takes continue out of reach.
            MainMenu.Currentlives--;

            Application.LoadLevel(Application.loadedLevel);

        }
        else if (ButtonName == "close")
        {
            // Child 7 of the fail panel is hidden here and shown by rewardFail, so these two calls
            // depend on that child order in the panel.
            LevelFailPanel.transform.GetChild(7).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the loading text before asking AdsManager for the rewarded ad. The coroutine is
    /// started by name, so it can also be stopped by name.
    /// </summary>
    public void RewardedVideo()
    {

        StartCoroutine("loadingVideo_text");
        AdsManager.Instance.ShowRewardedUnityADS();
    }
    /// <summary>
    /// Shows button 0 and hides button 1, reversing what Start does when no lives remain.
    /// </summary>
    public void reward()
    {
        ContAndrewardVideoButton[0].SetActive(true);
        ContAndrewardVideoButton[1].SetActive(false);
    }
    /// <summary>
    /// Animates a loading label without a clock. j counts loop passes from 1 to 51, the dots change
    /// every third pass, "Video Not Found!" appears at pass 37 and the text is cleared at pass 50.
    /// Each pass yields WaitForSeconds(0f), so the steps follow frames rather than seconds.
    /// </summary>
    IEnumerator loadingVideo_text()
    {
        float j = 0;

        while (j <= 50f)
        {
            j++;
            if (j == 1f)
            {
                set_loading_text(loading_text, "Loading");
            }
            else if (j == 4f)
            {
                set_loading_text(loading_text, "Loading.");
            }
            else if (j == 7f)
            {
                set_loading_text(loading_text, "Loading..");
            }
            else if (j == 10f)
            {
                set_loading_text(loading_text, "Loading...");
            }
            else if (j == 13f)
            {
                set_loading_text(loading_text, "Loading");
            }
            else if (j == 16f)
            {
                set_loading_text(loading_text, "Loading.");
            }
            else if (j == 19f)
            {
                set_loading_text(loading_text, "Loading..");
            }
            else if (j == 22f)
            {
                set_loading_text(loading_text, "Loading...");
            }
            else if (j == 25f)
            {
                set_loading_text(loading_text, "Loading");
            }
            else if (j == 28f)
            {
                set_loading_text(loading_text, "Loading.");
            }
            else if (j == 31f)
            {
                set_loading_text(loading_text, "Loading..");
            }
            else if (j == 34f)
            {
                set_loading_text(loading_text, "Loading...");
            }
            else if (j == 37f)
            {
                // Passes 38 to 49 match no branch, so this message stays on screen until pass 50
                // clears it.
                set_loading_text(loading_text, "Video Not Found!");
            }
            else if (j == 50f)
            {
                set_loading_text(loading_text, string.Empty);
            }

            yield return new WaitForSeconds(0f);
        }

        // Stops every coroutine running on this component, not only this one.
        StopAllCoroutines();
    }
    /// <summary>
    /// Writes the text only while the label is active in the hierarchy. Writes made while it is
    /// hidden are dropped, not queued.
    /// </summary>
    void set_loading_text(Text tex, string st)
    {
        if (tex.gameObject.activeInHierarchy)
        {
            tex.text = st;
        }
    }

    /// <summary>
    /// Invoked by name from LevelPause after a delay and cancelled by LevelResume.
    /// </summary>
    void TimeScaleZero()
    {
        Time.timeScale = 0;
    }



    /// <summary>
    /// Shows the same child 7 that the "close" button hides.
    /// </summary>
    public void rewardFail()
    {

        LevelFailPanel.transform.GetChild(7).gameObject.SetActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
    }


    /// <summary>
    /// Sets lives to 10, stores that value and updates both labels, then reloads the scene. Start
    /// keeps the 10 only if Iscontinue is true. Otherwise it resets lives from the bike table.
    /// </summary>
    public void InappReward()
    {
        MainMenu.Currentlives = 10;
        PlayerPrefs.SetInt("lives", MainMenu.Currentlives);
        lives[0].text = MainMenu.Currentlives.ToString();
        lives[1].text = "X " + MainMenu.Currentlives;
        Application.LoadLevel(Application.loadedLevel);
    }



    /// <summary>
    /// Hides the HUD, shows the pause panel and swaps banners, then schedules the pause ad at 0.1 s
    /// and the freeze at 0.2 s. Invoke runs on scaled time, which is still 1 at this point, so both
    /// calls fire.
    /// </summary>
    public void LevelPause()
    {
        HUD.SetActive(false);
        LevelPausePanel.SetActive(true);

        AdsManager.Instance.hideBanner();
        if (PlayerPrefs.GetInt("removeAds") != 1)
        {
            Invoke("showPauseAds", 0.1f);
            AdsManager.Instance.showBanner2();
        }
        Invoke("TimeScaleZero", 0.2f);
    }

    /// <summary>
    /// Undoes LevelPause in full: the HUD and pause panel are restored, the banners swap back, and
    /// any pending calls are cancelled, since a pause ad or freeze that fired after resuming would
    /// undo the resume.
    /// </summary>
    public void LevelResume()
    {
        HUD.SetActive(true);
        LevelPausePanel.SetActive(false);
        AdsManager.Instance.hideBanner2();
        if (PlayerPrefs.GetInt("removeAds") != 1)
        {
            AdsManager.Instance.showBanner();
        }
        // Cancels what LevelPause scheduled and undoes the freeze.
        CancelInvoke("showPauseAds");
        CancelInvoke("TimeScaleZero");
        Time.timeScale = 1;
    }

    /// <summary>
    /// Swaps the active bike's rider object for its replacement, hides the HUD and opens the fail
    /// panel 0.5 s later through Fail. A bike index outside 0 to 3 skips the swap but still fails
    /// the level.
    /// </summary>
    public void LevelFail()
    {
        if (MainMenu.CurrentBike == 0)
        {
            HulkOrignal.SetActive(false);
            HulkFake.SetActive(true);
        }
        else if (MainMenu.CurrentBike == 1)
        {
            WonderOriginal.SetActive(false);
            WonderFake.SetActive(true);
        }
        else if (MainMenu.CurrentBike == 2)
        {
            superOriginal.SetActive(false);
            superFake.SetActive(true);
        }
        else if (MainMenu.CurrentBike == 3)
        {
            batmanOrignal.SetActive(false);
            batmanFake.SetActive(true);
        }

        Invoke("Fail", 0.5f);
        HUD.SetActive(false);
    }

    /// <summary>
    /// Records progress right away and opens the complete panel 2 s later through Complete. The
    /// crowd sound plays through PlaySound.instance, so that object must exist in the scene.
    /// </summary>
    public void LevelComplete()
    {
        isAdmobinMenu = true;
        HUD.SetActive(false);
        PlaySound.instance.PlayCrowdSound();
        // Star keys start at 0, so level 3 is stored under "star2". The comparison is <=, so an
        // equal count rewrites the same value and a lower count never replaces a better one.
        if (PlayerPrefs.GetInt("star" + (MainMenu.CurrentLevel - 1)) <= BodyTrigger.Star)
        {
            PlayerPrefs.SetInt("star" + (MainMenu.CurrentLevel - 1), BodyTrigger.Star);
        }
        // "levels" holds the highest level completed, which MainMenu unlocks up to (and one past).
        if (PlayerPrefs.GetInt("levels") < MainMenu.CurrentLevel)
            PlayerPrefs.SetInt("levels", MainMenu.CurrentLevel);
        Invoke("Complete", 2f);

    }


    /// <summary>
    /// Opens the fail panel and hides the first banner. The second banner and the delayed fail ad
    /// are shown only when ads are not removed and LevelFailedAdCheck returns true, which happens
    /// on every second failure.
    /// </summary>
    void Fail()
    {
        LevelFailPanel.SetActive(true);
        AdsManager.Instance.hideBanner();
        if (PlayerPrefs.GetInt("removeAds") != 1)
        {
            if (LevelFailedAdCheck())
            {
                Invoke("LevelFailedAds", 0.1f);
                AdsManager.Instance.showBanner2();
            }
        }
    }
    /// <summary>
    /// Opens the complete panel and turns on its camera. Unlike the fail path, the ad and second
    /// banner follow every completion unless ads are removed.
    /// </summary>
    void Complete()
    {
        LevelCompletePanel.SetActive(true);
        LevelCompleteCam.SetActive(true);

        AdsManager.Instance.hideBanner();
        if (PlayerPrefs.GetInt("removeAds") != 1)
        {
            Invoke("LevelCompleteAds", 0.1f);
            AdsManager.Instance.showBanner2();
        }
    }
    /// <summary>
    /// Shows the second banner, not the first, and only when ads are not removed.
    /// </summary>
    void showBanner1()
    {
        if (PlayerPrefs.GetInt("removeAds") != 1)
        {
            AdsManager.Instance.showBanner2();
        }
    }
   
  

    /// <summary>
    /// Maps a press or release of the UI button to the isAccBtn flag on the player's
    /// Motorcycle_Controller. The player is looked up by tag on each call, so a player without that
    /// tag or component makes the call fail.
    /// </summary>
    public void AccButton(bool use)
    {
        if (use)
        {
            GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isAccBtn = true;
            
        }
        else
        {
            
            GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isAccBtn = false;
        }
    }
    /// <summary>
    /// Same pattern as AccButton, for the isBrakeBtn flag: true while pressed, false on release.
    /// </summary>
    public void BrakeingButton(bool use)
    {
        if (use)
        {
            GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isBrakeBtn = true;
           
        }
        else
        {
            GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isBrakeBtn = false;
        }
    }
    /// <summary>
    /// Same pattern for the isLeftBtn flag.
    /// </summary>
    public void LeftButton(bool use)
    {
        if (use)
        {
            GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isLeftBtn = true;
        }
        else
        {
            GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isLeftBtn = false;
        }
    }

    /// <summary>
    /// Same pattern for the isRightBtn flag.
    /// </summary>
    public void RightButton(bool use)
    {
        if (use)
        {
            GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isRightBtn = true;
            
        }
        else
        {
            GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isRightBtn = false;
        }
    }

    /// <summary>
    /// Only ever sets isJump to true. Nothing in this class sets it back to false.
    /// </summary>
    public void JumpButton()
    {

        print("jump");
        GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isJump = true;
       
    }
    /// <summary>
    /// Only ever sets isNos to true. As with jump, nothing here clears the flag.
    /// </summary>
    public void NosButton()
    {

        GameObject.FindGameObjectWithTag("OurPlayer").GetComponent<Motorcycle_Controller>().isNos = true;
        
    }
}
