/*
 * Awake publishes this sound object and its effects source through statics, so BgMusicCheck and
 * PlayCrowdSound play through the PlaySound that woke last, each gated by a MyAudioSettings value.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
	public static PlaySound instance;
	public static AudioSource audioEffect;
	public AudioSource backgroundMusic;
	public AudioSource effects;
	public AudioClip crowdSound;

	void Awake ()
	{
		instance = this;
		audioEffect = effects;
	}

	/// <summary>
	/// Plays the background music, muted while the background setting is 0.
	/// </summary>
	public static void BgMusicCheck ()
	{
		instance.backgroundMusic.mute = MyAudioSettings.background == 0;
		instance.backgroundMusic.Play ();
	}

	public void PlayCrowdSound ()
	{
		if (MyAudioSettings.soundEffects == 1) {
			audioEffect.PlayOneShot (crowdSound);
		}
	}
}
