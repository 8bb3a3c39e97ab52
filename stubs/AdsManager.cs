// Stand-in for the ad service: each call says what would show. There is no video network here, so a
// rewarded video counts as watched and pays out to the screen that asked, unless noFill is set.
using UnityEngine;

public class AdsManager
{
	public static AdsManager Instance = new AdsManager ();

	/// <summary>"No fill": no video to show. Only a test's own call sets it.</summary>
	public static bool noFill;

	void Show (string what)
	{
		Debug.Log ("[ads] " + what);
	}

	public void showBanner () { Show ("banner shown"); }

	public void hideBanner () { Show ("banner hidden"); }

	public void showBanner2 () { Show ("banner 2 shown"); }

	public void hideBanner2 () { Show ("banner 2 hidden"); }

	public void ShowInterstitail () { Show ("interstitial"); }

	public void LevelQuit () { Show ("quit ad"); }

	public void LevelPause () { Show ("pause ad"); }

	public void LevelComplete () { Show ("level complete ad"); }

	public void LevelFailed () { Show ("level failed ad"); }

	public void ShowRewardedUnityADS ()
	{
		Show (noFill ? "rewarded video: no fill" : "rewarded video watched");
		MainMenu menu = Object.FindObjectOfType<MainMenu> ();
		GamePlayDesign level = Object.FindObjectOfType<GamePlayDesign> ();
		if (menu != null) {
			if (noFill)
				menu.rewardFail ();
			else
				menu.rewardCoins ();
		} else if (level != null) {
			if (noFill)
				level.rewardFail ();
			else
				level.reward ();
		}
	}
}
