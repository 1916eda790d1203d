/*
 * Pauses this object and turns off its first child when the Player is at least maxRange away, and
 * resumes and reactivates them when the Player comes back within range.
 */
using UnityEngine;

public class TrafficMove : MonoBehaviour {
	
	public float maxRange;
	
	private float distance;
	private Transform player;
	private Transform myTrans;
	private bool isInRange=true;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		myTrans = transform;
	}
	
	void Update () {
		// Comparing squared distances avoids a square root, and isInRange sends each message only
		// when the state changes.
		if ((player.position - myTrans.position).sqrMagnitude < maxRange*maxRange) {
			if(!isInRange){
				SendMessage("Resume");
				myTrans.GetChild(0).gameObject.SetActive(true);
				isInRange=true;
			}
		} else {
			if(isInRange){
				SendMessage("Pause",600.0f);
				myTrans.GetChild(0).gameObject.SetActive(false);
				isInRange=false;
			}
		}
	}
}
