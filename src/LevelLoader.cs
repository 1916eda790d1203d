/*
 * Loads a scene five seconds after Start: either the fixed levelName, or the saved "playerLevel"
 * string with "menu" as the fallback.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

	public bool readLevelFromPrefs;
	public string levelName;

	private void Start() {
		Invoke("LoadLevel", 5f);
	}

	private void LoadLevel() {
		if(!readLevelFromPrefs) {
			Application.LoadLevel(levelName);
		} else {
			levelName = "menu";
			if(PlayerPrefs.HasKey("playerLevel")) {
				levelName = PlayerPrefs.GetString("playerLevel");
			}
			Application.LoadLevel(levelName);
		}
	}

	/// <summary>
	/// True cancels the pending timed load; false loads at once.
	/// </summary>
	public void WaitAds(bool wait) {
		if(wait) {
			CancelInvoke("LoadLevel");
		} else {
			LoadLevel();
		}
	}
}
