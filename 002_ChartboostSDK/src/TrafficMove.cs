using UnityEngine;

public class TrafficMove : MonoBehaviour {
	
	public float maxRange;
	
	private float distance;
	private Transform player;
	private Transform myTrans;
	private bool mrIsEnabled=true;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		myTrans = transform;
	}
	
	void Update () {
		// Squared distances avoid a square root. Messages go out only when the car crosses the
		// range edge, not every frame.
		if ((player.position - myTrans.position).sqrMagnitude < maxRange*maxRange) {
			if(!mrIsEnabled){
				SendMessage("Resume");
				// The first child is shown only while the player is in range.
				myTrans.GetChild(0).gameObject.SetActive(true);
				mrIsEnabled=true;
			}
		} else {
			if(mrIsEnabled){
				SendMessage("Pause",600.0f);
				myTrans.GetChild(0).gameObject.SetActive(false);
				mrIsEnabled=false;
			}
		}
	}
}
