/*
 * Drives a loading screen with three paths that share the slider. With is_splash set, Start
 * schedules a one-time interstitial at 6 s and, at 9 s, an asynchronous load of "scene2" whose
 * progress feeds the slider until the object destroys itself. pass_loading_level instead fills the
 * slider in fixed steps, then sets MainMenu.CurrentLevel, hides banners and deactivates the
 * object. loading_menu_corotine fills it once per frame and then loads "MainMenu".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadLevel_splashScript : MonoBehaviour
{
		public Slider slider;
		public AsyncOperation asyncOpr;
		public bool is_splash;
		float load_val=0;
		public static LoadLevel_splashScript instance;
		private float load_started_value = 0.01f;
	
		/// <summary>
		/// Static, so the splash interstitial is tried at most once per run of the app, even if a
		/// splash object is created again.
		/// </summary>
		static bool is_showad=true;
		void OnEnable ()
		{
		
				// Resets progress each time the object is enabled, so a reused loading panel
				// starts again from zero.
				load_val = 0;
				if (slider) {
						slider.value = load_val;
				}
		
		}

		void Start ()
		{
		instance = this;
				if (is_splash) {
						Invoke ("show_ad", 6f);
						Invoke ("start_loading", 9);
				}
		
		}

		void show_ad ()
		{
				if (is_showad && PlayerPrefs.GetInt ("removeAds") != 1) {
						is_showad = false;
						AdsManager.Instance.ShowInterstitail ();
				}
		}

		void hide_ads ()
		{
				AdsManager.Instance.hideBanner ();
				AdsManager.Instance.hideBanner2 ();
		}
	
		public void pass_loading_level (int level_number)
		{
				load_started_value = 0.01f;
					StartCoroutine (load_level_number (level_number));
		
		}
	
		/// <summary>
		/// With a step of 0.01 and a 0.03 s wait, the bar needs about 100 steps, roughly 3 s of
		/// scaled time, before the level switch runs. Levels 1 to 10 are copied into
		/// MainMenu.CurrentLevel; 0 and any other value leave it unchanged.
		/// </summary>
		IEnumerator load_level_number (int level_num)
		{
				while (load_val < 1f) {
			
						load_val += load_started_value;
						if (slider) {
								slider.value = load_val;
				
						}
						yield return new WaitForSeconds (0.03f);
			
				}
		
		
				switch (level_num) {
				case 0:
						break;
				case 1:
						MainMenu.CurrentLevel = 1;
						break;
				case 2:
						MainMenu.CurrentLevel = 2;
						break;
				case 3:
						MainMenu.CurrentLevel = 3;
						
						break;
				case 4:
						MainMenu.CurrentLevel = 4;
						break;
				case 5:
						MainMenu.CurrentLevel = 5;
						break;
				case 6:
						MainMenu.CurrentLevel = 6;
						break;
				case 7:
						MainMenu.CurrentLevel = 7;
						break;
				case 8:
						MainMenu.CurrentLevel = 8;
						break;
				case 9:
						MainMenu.CurrentLevel = 9;
						break;
				case 10:
						MainMenu.CurrentLevel = 10;
						break;
			
				}

		Time.timeScale = 1;
				hide_ads ();
		
				gameObject.SetActive (false);
		
		}
	
		public void loading_menu_corotine ()
		{
				StartCoroutine ("load_menu_level");
		
		}
		
		IEnumerator load_menu_level ()
		{
				float i = 0f;
				// Adds 0.01 per one-frame wait, so the bar fills over about 100 frames before the
				// menu scene loads synchronously.
				while (i <= 1) {
			
						i += 0.01f;
						slider.value = i;
						yield return new WaitForSeconds (0f);
			
				}
				Application.LoadLevel ("MainMenu");
				gameObject.SetActive (false);
		
		}





		void start_loading ()
		{
				StartCoroutine ("load_level");
		}

		IEnumerator load_level ()
		{
				asyncOpr = Application.LoadLevelAsync ("scene2");
				// Copies progress to the slider each frame until the operation reports done, then
				// restores timeScale to 1.
				while (!asyncOpr.isDone) {
					
						if (slider) {
								slider.value = asyncOpr.progress;
					
						}
						yield return new WaitForSeconds (0f);
			
				}	
				Time.timeScale = 1;
				DestroyImmediate (gameObject);
		}
}
