/*
 * Gives a traffic car a random opaque colour each time it is enabled. On contact with the
 * Player-tagged object it sends Pause to its parent, and sends Resume one second after contact
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrafficAuto : MonoBehaviour {

	private bool wrecked;

	void OnEnable() {
		Color newColor = new Vector4(Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f),Random.Range(0.0f,1.0f),1.0f);
		renderer.material.SetColor("_CarColor",newColor);
	}
	
	void OnCollisionEnter (Collision other) {
		if(other.gameObject.tag=="Player"){
			wrecked = true;
			transform.parent.SendMessage("Pause",600.0f);
		}
	}

	void OnCollisionExit (Collision other) {
		if(other.gameObject.tag=="Player"){
			wrecked = false;
			StartCoroutine("Move");
		}
	}

	void OnCollisionStay (Collision other) {
		if(other.gameObject.tag=="Player"){
			wrecked = true;
		}
	}

	IEnumerator Move () {
		yield return new WaitForSeconds (1.0f);
		// A new contact during the one-second wait sets wrecked again, which blocks the Resume.
		if(!wrecked){
			transform.parent.SendMessage("Resume");
		}
	}
}
