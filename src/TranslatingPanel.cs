/*
 * Slides a panel along its local Y axis. Show(true) starts it moving down to zero at once, while
 * Show(false) waits delayBeforeHide seconds and then moves it up until y reaches threshold.
 */
using UnityEngine;
using System.Collections;

public class TranslatingPanel : MonoBehaviour {

	public float translateSpeed;
	public float threshold;
	public float delayBeforeHide;
	
	private bool isTranslateUp;
	private bool isTranslateDown;
	private Transform myTrans;
	
	// Use this for initialization
	void Start () {
		myTrans = transform;
	}

	
	// Update is called once per frame
	void Update () {
		if (isTranslateUp) {
			myTrans.Translate(0, Time.deltaTime*translateSpeed, 0);
			if(myTrans.localPosition.y >= threshold){				
				isTranslateUp = false;
			}			
		} 
		
		if (isTranslateDown) {
			myTrans.Translate(0, -Time.deltaTime*translateSpeed, 0);
			if(myTrans.localPosition.y <= 0){
				isTranslateDown = false;
				// Snapping to zero removes any overshoot left by the last frame's step.
				myTrans.localPosition = Vector3.zero;
			}			
		} 		
	}
	
	public void Show(bool show) {
		
		if (show) {
			// Stopping the pending hide keeps an earlier Show(false) from reversing this show
			// after its delay.
			StopCoroutine("HudRaceSetInactive");
			isTranslateUp = false;
			isTranslateDown = true;
		} else {
			StartCoroutine("HudRaceSetInactive");
		}
		
	}
	
	IEnumerator HudRaceSetInactive () {
		yield return new WaitForSeconds (delayBeforeHide);
		isTranslateDown = false;
		isTranslateUp = true;
	}
}
