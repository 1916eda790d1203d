/*
 * Gives a tree a random scale from 4 to 5 on each axis and turns it every frame to face the
 * player, but only while a camera renders it.
 */
using UnityEngine;

public class Trees : MonoBehaviour {

	private Transform player;
	private Transform myTransform;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		myTransform = transform;
		
		myTransform.localScale = new Vector3(Random.Range(4f,5f),Random.Range(4f,5f),Random.Range(4f,5f));
	}
	
	// Update is called once per frame
	void Update () {
		// Using the tree's own height keeps it upright instead of tilting it toward the player.
		Vector3 lookTarget = new Vector3(player.position.x, myTransform.position.y, player.position.z);
		myTransform.LookAt(lookTarget);
	}

	
	void OnBecameVisible() {
		enabled = true;
	}
	
	void OnBecameInvisible() {
		enabled = false;
	}
}
