/*
 * Sets a level button's lock icon and clickability at Start, and forwards clicks to the object
 * tagged MAIN.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public string levelName;
	public bool isLocked;
	public string openingLevelName; 

	void Start () {
		if(isLocked) {
			int tmp = 0;
			// A locked level opens only when the int saved under openingLevelName plus "Complete"
			// is 1; a missing key counts as 0.
			if(PlayerPrefs.HasKey(openingLevelName + "Complete")) {
				tmp = PlayerPrefs.GetInt(openingLevelName + "Complete");
			}
			if(tmp==1) {
				isLocked = false;
			} else {
				isLocked = true;
			}
		}
		foreach(Transform child in transform) {
			if(child.gameObject.name == "Lock")
				child.gameObject.SetActive(isLocked);
		}
		GetComponent<UnityEngine.UI.Button>().interactable = !isLocked;
	}
	
	public void OnBtnLevel() {
		GameObject.FindGameObjectWithTag("MAIN").SendMessage("OnBtnLevelPressed", this.gameObject);
	}
}
