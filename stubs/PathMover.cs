// Stand-in for the traffic path mover: moves its object along its waypoints, round and round, at
// speed units a second. Pause(seconds) stops it for that long; Resume() starts it again at once.
using UnityEngine;

public class PathMover : MonoBehaviour {
	public Transform[] waypoints;
	public float speed = 10f;

	private int next;
	private bool paused;

	void Update() {
		if(paused || waypoints == null || waypoints.Length == 0) return;
		Vector3 to = waypoints[next].position - transform.position;
		float step = speed * Time.deltaTime;
		if(to.sqrMagnitude <= step * step) {
			next = (next + 1) % waypoints.Length;
		} else {
			to.Normalize();
			to = to * step;
		}
		transform.localPosition = transform.localPosition + to;
	}

	public void Pause(float seconds) {
		paused = true;
		CancelInvoke("Resume");
		Invoke("Resume", seconds);
	}

	public void Resume() {
		CancelInvoke("Resume");
		paused = false;
	}
}
