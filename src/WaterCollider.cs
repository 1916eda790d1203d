/*
 * Calls GameOver on the MAIN-tagged object's GameController the first time the Player enters this
 * trigger. Later entries do nothing.
 */
using UnityEngine;

public class WaterCollider : MonoBehaviour {

	private bool isTriggered = false;

	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag=="Player" && !isTriggered) {
			GameObject.FindGameObjectWithTag ("MAIN").GetComponent<GameController>().GameOver();
			isTriggered=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
