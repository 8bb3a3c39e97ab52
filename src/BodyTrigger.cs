using UnityEngine;

/// <summary>
/// On the bike's body. Reacts to what it touches by tag; once the run has ended (finish or crash)
/// nothing more happens until the level starts again.
/// </summary>
public class BodyTrigger : MonoBehaviour
{
	public static int Star = 0;
	public static bool finish = false;

	void Start ()
	{
		finish = false;
	}

	void OnTriggerEnter (Collider other)
	{
		if (finish) {
			return;
		}
		if (other.tag == "Finish") {
			finish = true;
			GamePlayDesign.Instance.LevelComplete ();
		} else if (other.tag == "Star") {
			// The star's index among its level's children picks its flag, so a star taken before a
			// checkpoint does not count again after continue.
			Transform level = other.transform.parent;
			for (int i = 0; i < 3; i++) {
				if (level.GetChild (i) == other.transform && !GamePlayDesign.isStar [i]) {
					GamePlayDesign.isStar [i] = true;
					Star++;
				}
			}
			other.gameObject.SetActive (false);
		} else if (other.tag == "CheckPoint") {
			GamePlayDesign.CheckPoints = other.transform.position.x;
			GamePlayDesign.isCheckPointCollected = true;
		} else if (other.tag == "Ground") {
			finish = true;
			GamePlayDesign.Instance.LevelFail ();
		}
	}
}
