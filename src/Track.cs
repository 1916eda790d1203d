/*
 * Reads saved PlayerPrefs flags when the track starts. It hides the checkpoints object, shows the
 * completed icon only if this track's flag is 1, and may hide the start point.
 */
using UnityEngine;

public class Track : MonoBehaviour {

	public int trackNum;
	public Sprite image;
	public Transform startPoint;
	public float timeToWin;
	public int rewardForCheckpoint;
	public int rewardForWin;
	public Transform checkpoints;
	public SpriteRenderer completedCheckIcon;
	public bool hideAfterComplete;

	bool gameCompleted;

	// Use this for initialization
	void Start () {

		if(PlayerPrefs.HasKey("AllTrack") && PlayerPrefs.GetInt("AllTrack")==1) {
			gameCompleted = true;
		}

		if(checkpoints){
			checkpoints.gameObject.SetActive(false);
		}

		if(completedCheckIcon){
			if(PlayerPrefs.HasKey("Track"+trackNum) && PlayerPrefs.GetInt("Track"+trackNum)==1){
				completedCheckIcon.enabled = true;
				// Once the all-tracks flag is set, the start point stays visible even with
				// hideAfterComplete on.
				if(hideAfterComplete && !gameCompleted){
					startPoint.gameObject.SetActive(false);
				}
			} else {
				completedCheckIcon.enabled = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
