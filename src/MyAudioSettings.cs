/*
 * Keeps sound-effect and background-music switches as 0/1 ints in static fields mirrored to
 * PlayerPrefs "SFX" and "BackgroundSound". Start loads saved values or writes the default 1, then
 * has PlaySound apply them. Each toggle writes 1 − x, saves, updates the field and returns the
 * stored value: 1 becomes 0, and 0 becomes 1.
 */
using UnityEngine;

public class MyAudioSettings: MonoBehaviour {
    public static int background = 1;
    public static int soundEffects = 1;

    // Use this for initialization
    void Start () {
        if (PlayerPrefs.HasKey("SFX")){
            soundEffects = PlayerPrefs.GetInt("SFX");
        }else{
            PlayerPrefs.SetInt("SFX", soundEffects);
        }
        if(PlayerPrefs.HasKey("BackgroundSound")){
            background = PlayerPrefs.GetInt("BackgroundSound");
        }else{
            PlayerPrefs.SetInt("BackgroundSound", background);
        }


		PlaySound.BgMusicCheck();
		PlaySound.audioEffect.mute=false;
	}
	
	public static int ToggleSaveSoundEffectsSettings () {
		PlayerPrefs.SetInt("SFX", 1 - soundEffects);
		PlayerPrefs.Save();
		soundEffects = 1 - soundEffects;
		return PlayerPrefs.GetInt("SFX");
    }

    public static int ToggleSaveBackgroundSoundSettings () {
		PlayerPrefs.SetInt("BackgroundSound", 1 - background);
		PlayerPrefs.Save();
		background = 1 - background;

		return PlayerPrefs.GetInt("BackgroundSound");
    }

    
}
