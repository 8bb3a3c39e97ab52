/*
 * Plays the level scene through the typed commands in GameTest and checks what it shows, stores
 * and logs. Each test first sets the MainMenu statics or PlayerPrefs that the scene reads, and
 * then opens the scene directly or through Race. Race also waits out the countdown, so the bike
 * can move from the first command that follows. Times are checked in pairs of waits on either side
 * of a limit, which pins down when a panel, a freeze or an ad appears.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Looked up on every use, so after a restart or reload it returns the new scene's object and
	/// not the one the test began with.
	/// </summary>
	GamePlayDesign level { get { return Object.FindObjectOfType<GamePlayDesign> (); } }

	/// <summary>
	/// The bike is found by its tag, not its name, because its name changes with the chosen bike.
	/// </summary>
	static Motorcycle_Controller Bike ()
	{
		return GameObject.FindGameObjectWithTag ("OurPlayer").GetComponent<Motorcycle_Controller> ();
	}

	[Fact]
	public void LevelStartsWithItsLevelBikeFloorMarkersAndLives ()
	{
		MainMenu.CurrentLevel = 12;
		MainMenu.CurrentBike = 1;
		Open (Level);
		// Level 12 brings its own level object, the Floor2 and Lvl2Chks_0 groups and bike 1, and
		// none of the other level's or bike's objects.
		Assert.True (Shown ("Level12") && Shown ("Floor2") && Shown ("Lvl2Chks_0") && Shown ("Bike1"));
		Assert.False (Shown ("Level1") || Shown ("Floor1") || Shown ("Floor3") || Shown ("Lvl1Chks_0") || Shown ("Bike0"));
		// The chosen bike ends up at the scene root and starts at x = -47, the same start that a
		// restart or a continue without a checkpoint returns to.
		Assert.Null (Find ("Bike1").transform.parent);
		Assert.Equal (-47, Find ("Bike1").transform.position.x);
		// Bike 1 starts with 4 lives, the same count the garage gives it in MenuTests.
		Assert.Equal ("4", level.lives [0].text);
		Assert.False (Shown ("LevelCompleteCam"));
		Assert.True (level.ContAndrewardVideoButton [0].activeSelf);
		Assert.False (level.ContAndrewardVideoButton [1].activeSelf);
		// The two banner lines must be the last ones logged while the scene opens.
		Assert.EndsWith ("[ads] banner 2 hidden\n[ads] banner shown\n", Log ().Replace ("\r", ""));
	}

	[Fact]
	public void CountdownThenTheClockThatStopsAtTheFinish ()
	{
		Open (Level);
		Assert.Equal ("3", TextOf ("countdown"));
		Play ("wait 1.2");
		Assert.Equal ("2", TextOf ("countdown"));
		Play ("wait 1.5");
		// After 1.2 + 1.5 = 2.7 s the countdown reads GO!, and the HUD stays hidden until the
		// countdown object goes at 3.2 s.
		Assert.Equal ("GO!", TextOf ("countdown"));
		Assert.False (Shown ("HUD"));
		Play ("wait 0.5");
		Assert.False (Shown ("countdown"));
		Assert.True (Shown ("HUD"));
		Assert.Equal ("signalGreen", Find ("Signal").GetComponent<Renderer> ().material.name);
		Play ("wait 62.5");
		// 62.5 s of race time shows as minutes:seconds.
		Assert.Equal ("01:02", TextOf ("clock"));
		Play ("touch Finish", "wait 3");
		// Three more seconds after the finish leave the stored time at 62, so the clock stops when
		// the bike touches Finish.
		Assert.Equal (62, GamePlayDesign.timeS);
	}

	[Fact]
	public void PauseFreezesTimeAfterAFifthOfASecondAndResumeRestoresIt ()
	{
		Race ();
		Play ("click pause");
		Assert.True (Shown ("PausePanel"));
		Assert.False (Shown ("HUD"));
		// Time is not frozen at once: the pause panel shows first, and the freeze and the pause ad
		// come 0.2 s later.
		Assert.Equal (1, Time.timeScale);
		Play ("wait 0.2");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("[ads] pause ad", Log ());
		string clock = level.GameTimerText.text;
		Play ("wait 2");
		Assert.Equal (clock, level.GameTimerText.text);
		Play ("click resume");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("HUD"));
		Assert.False (Shown ("PausePanel"));

		Play ("key Escape");
		Assert.True (Shown ("PausePanel"));
		Play ("key Escape");
		Assert.False (Shown ("PausePanel"));
		// Resumed within 0.2 s: neither the freeze nor the pause ad comes after.
		Play ("wait 0.3");
		Assert.Equal (1, Time.timeScale);
		// One pause ad in the whole log means the second pause, ended within 0.2 s, never reached
		// its ad.
		Assert.Equal (Log ().IndexOf ("[ads] pause ad"), Log ().LastIndexOf ("[ads] pause ad"));
	}

	[Fact]
	public void ControlsReachTheBike ()
	{
		Race ();
		Play ("down acc", "wait 1");
		Assert.True (Bike ().isAccBtn);
		// One second with the throttle held moves the bike more than 7 units past its start at
		// -47.
		Assert.True (Bike ().transform.position.x > -40);
		Play ("up acc", "down brake", "down left", "down right");
		Assert.False (Bike ().isAccBtn);
		Assert.True (Bike ().isBrakeBtn && Bike ().isLeftBtn && Bike ().isRightBtn);
		Play ("up brake", "up left", "up right");
		Assert.False (Bike ().isBrakeBtn || Bike ().isLeftBtn || Bike ().isRightBtn);
		float x = Bike ().transform.position.x;
		Play ("click jump", "click nos");
		Assert.True (Bike ().transform.position.y > 0);
		Assert.True (Bike ().transform.position.x >= x + 5);
		// Jump and nos are one-shot clicks: each lifts or pushes the bike at least 5 units ahead,
		// and its flag is clear again afterwards.
		Assert.False (Bike ().isJump || Bike ().isNos);
	}

	[Fact]
	public void ContinueStartsAtTheCheckpointWithItsStars ()
	{
		Race ();
		Play ("touch Star1", "touch Lvl13Chks_1");
		Assert.False (Shown ("Star1"));
		Assert.Equal (1, BodyTrigger.Star);
		float x = Find ("Lvl13Chks_1").transform.position.x;
		// The checkpoint is stored as its x position, and a continue puts the bike back there.
		Assert.Equal (x, GamePlayDesign.CheckPoints);
		Play ("touch Floor1", "wait 0.5", "click continue", "wait 0.1");
		Assert.Equal (x, Find ("Bike0").transform.position.x);
		// The star count kept from before the checkpoint goes on, and touching both stars again
		// only brings it to 2, not 3.
		Play ("wait 3.5", "touch Star1", "touch Star2");
		Assert.Equal (2, BodyTrigger.Star);
	}

	[Fact]
	public void ContinueWithoutACheckpointStartsOverWithNoStars ()
	{
		Race ();
		Play ("touch Star1", "touch Floor1", "wait 0.5", "click continue", "wait 0.1");
		// With no checkpoint, a continue resets the stars as well as the position, so Star1 can be
		// taken again.
		Assert.Equal (0, BodyTrigger.Star);
		Assert.Equal (-47, Find ("Bike0").transform.position.x);
		Play ("wait 3.5", "touch Star1");
		Assert.Equal (1, BodyTrigger.Star);
	}

	[Fact]
	public void CrashShowsTheWreckThenTheFailPanelAndTheAdEverySecondTime ()
	{
		Race ();
		Play ("touch Floor1");
		Assert.True (Shown ("HulkWreck"));
		// A crash swaps the bike for its wreck and hides the HUD, and a Finish touched afterwards
		// does not complete the level.
		Assert.False (Shown ("Hulk") || Shown ("HUD"));
		Play ("touch Finish", "wait 0.4");
		// The fail panel appears between 0.4 and 0.7 s after the crash.
		Assert.False (Shown ("FailPanel") || Shown ("CompletePanel"));
		Play ("wait 0.3");
		Assert.True (Shown ("FailPanel"));
		Assert.DoesNotContain ("[ads] level failed ad", Log ());

		Play ("click restart", "wait 3.5", "touch Floor1", "wait 0.8");
		// No ad on the first failure but one on the second, after which the stored counter is back
		// at 0.
		Assert.Contains ("[ads] level failed ad", Log ());
		Assert.Equal (0, PlayerPrefs.GetInt ("counter"));
	}

	[Fact]
	public void FinishSavesStarsUnlocksTheNextLevelAndShowsTheCompletePanel ()
	{
		Race (3);
		Play ("touch Star1", "touch Star3", "touch Finish");
		Assert.Contains ("[audio] Effects plays crowd", Log ());
		// Finishing level 3 with two stars stores 2 under star2 (level minus one) and 3 under
		// levels, which MenuTests shows unlocks level 4.
		Assert.Equal (2, PlayerPrefs.GetInt ("star2"));
		Assert.Equal (3, PlayerPrefs.GetInt ("levels"));
		Play ("touch Floor1", "wait 1.9");
		// A crash after the finish brings no fail panel, and the complete panel appears between
		// 1.9 and 2.1 s after the finish.
		Assert.False (Shown ("CompletePanel") || Shown ("FailPanel"));
		Play ("wait 0.2");
		Assert.True (Shown ("CompletePanel"));
	}

	[Fact]
	public void StarRecordAndUnlockedLevelsOnlyRise ()
	{
		PlayerPrefs.SetInt ("star0", 3);
		PlayerPrefs.SetInt ("levels", 5);
		PlayerPrefs.SetInt ("SFX", 0);
		Race ();
		Play ("touch Star1", "touch Finish");
		// A weaker run never lowers a saved star record or the unlocked level count, and with SFX
		// at 0 the crowd sound is not played.
		Assert.Equal (3, PlayerPrefs.GetInt ("star0"));
		Assert.Equal (5, PlayerPrefs.GetInt ("levels"));
		Assert.DoesNotContain ("plays crowd", Log ());
	}

	[Fact]
	public void HomeAndNextOpenTheMenuOnItsLevels ()
	{
		Race ();
		Play ("click pause", "wait 0.3", "click home", "wait 0.1");
		Assert.Equal ("MainMenu", StandInHost.SceneName);
		// Home from a frozen pause sets the time scale back to 1 and opens the menu on its level
		// list.
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("LevelSelectionPanel"));
		Assert.False (Shown ("NewGamePanel"));

		Race ();
		Play ("touch Finish", "wait 2.1", "click next", "wait 0.1");
		Assert.True (Shown ("LevelSelectionPanel"));
		Assert.True (Find ("level2").GetComponent<UnityEngine.UI.Button> ().interactable);
	}

	[Fact]
	public void RestartRefillsLivesAndClearsTheRun ()
	{
		Race (1, 3);
		Play ("touch Star1", "touch Lvl11Chks_0", "touch Floor1", "wait 0.5", "click continue", "wait 0.1");
		// Bike 3 starts with 8 lives; a continue takes one and a restart refills all 8.
		Assert.Equal ("7", level.lives [0].text);
		Play ("wait 3.5", "touch Floor1", "wait 0.5", "click restart", "wait 0.1");
		Assert.Equal ("8", level.lives [0].text);
		Assert.Equal (0, BodyTrigger.Star);
		Assert.Equal (-47, Find ("Bike3").transform.position.x);
	}

	[Fact]
	public void ContinueTakesALifeUntilTheVideoButtonReplacesIt ()
	{
		Race ();
		Play ("touch Floor1", "wait 0.5", "click continue", "wait 0.1");
		// Bike 0 has 1 life left after its first continue.
		Assert.Equal ("1", level.lives [0].text);
		Play ("wait 3.5", "touch Floor1", "wait 0.5", "click continue", "wait 3.5", "touch Floor1", "wait 0.5");
		Assert.Equal ("0", TextOf ("lives"));
		// At 0 lives the counter shows 0, and the continue button gives way to the video button.
		Assert.Equal ("x 1", level.lives [1].text);
		Assert.False (Shown ("continue"));
		Assert.True (Shown ("video"));

		// With no ad fill, the video button shows a popup instead of granting the continue.
		AdsManager.noFill = true;
		Play ("click video");
		Assert.True (Shown ("videoPopup"));
		Play ("click close");
		Assert.False (Shown ("videoPopup"));

		AdsManager.noFill = false;
		Play ("click video");
		Assert.True (Shown ("continue"));
		Assert.False (Shown ("video"));
		// A filled video brings back the continue button and shows the loading text.
		Assert.StartsWith ("Loading", TextOf ("loadingText"));
		// The video's continue goes below zero lives; the next crash asks for a video again.
		Play ("click continue", "wait 3.6", "touch Floor1", "wait 0.5");
		Assert.False (Shown ("continue"));
		Assert.True (Shown ("video"));
	}

	[Fact]
	public void StoreLivesRewardSavesTenAndReloads ()
	{
		Race ();
		level.InappReward ();
		// The store reward saves 10 lives, shows them, and restarts the scene, so the countdown
		// reads 3 again.
		Assert.Equal (10, PlayerPrefs.GetInt ("lives"));
		Assert.Equal ("X 10", level.lives [1].text);
		Play ("wait 0.1");
		Assert.Equal ("3", TextOf ("countdown"));
	}

	[Fact]
	public void HoldingBHidesTheHud ()
	{
		Race ();
		Play ("key B");
		// Pressing B hides the HUD while the race goes on.
		Assert.False (Shown ("HUD"));
	}
}
