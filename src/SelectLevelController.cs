/*
 * Slides the chosen level button to the local origin and then loads its level. OnBtnLevelPressed,
 * reached by message, hides every other LevelButton-tagged object and records the starting point.
 * Update then moves the button at speed units per second and, on arrival, swaps the labels and
 * loads the level.
 */
using UnityEngine;

public class SelectLevelController : MonoBehaviour {

	public GameObject loadingLbl;
	public GameObject selectLevelLbl;

	public float speed = 100f;

	private GameObject[] buttons;
	private Vector3 start;
	private Vector3 end = Vector3.zero;
	private bool isMoving;
	private float startTime;
	private float journeyLength;
	private GameObject pressedButton;

	void Start() {
		buttons = GameObject.FindGameObjectsWithTag("LevelButton");
	}

	void Update() {
		if(isMoving) {
			// For example, from (300,0,0) at speed 100 the journey is 300 units long and takes 3
			// seconds. Lerp clamps factors past 1, so the button lands exactly on end and the
			// equality check fires.
			float distCovered = (Time.time - startTime) * speed;
			float fractionOfJourney = distCovered / journeyLength;
			pressedButton.transform.localPosition = Vector3.Lerp(start, end, fractionOfJourney);
			if(pressedButton.transform.localPosition == end) {
				isMoving = false;
				loadingLbl.SetActive(true);
				selectLevelLbl.SetActive(false);
				Application.LoadLevel(pressedButton.GetComponent<Level>().levelName);
			}
		}
	}

	private void OnBtnLevelPressed(GameObject _pressedButton) {
		pressedButton = _pressedButton;
		foreach(GameObject go in buttons) {
			if(pressedButton != go) {
				go.SetActive(false);
			}
		}
		start = pressedButton.transform.localPosition;
		startTime = Time.time;
		journeyLength = Vector3.Distance(start, end);
		isMoving = true;
	}
} 
