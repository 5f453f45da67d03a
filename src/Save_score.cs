/*
 * Keeps the highest unlocked level in PlayerPrefs under "level": save_progress on level 2 raises
 * it to 3, and a lower level leaves it as is.
 */
using UnityEngine;

public class Save_score : MonoBehaviour {
	public bool level_failed;
	public bool people_on;

	public void save_progress () {
		int next = Application.loadedLevel + 1;
		if (PlayerPrefs.GetInt ("level") < next) {
			PlayerPrefs.SetInt ("level", next);
		}
	}
}
