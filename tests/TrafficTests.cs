/*
 * Checks that a traffic car following a two-waypoint path pauses on player contact or when the
 * player leaves its range, and later resumes. The constructor builds the player, a car moving from
 * the origin toward z 100 with a 50-unit range, and a child model with a renderer and TrafficAuto.
 * Collide sends collision messages to that model with the player as the other object. The expected
 * positions fit one unit per 0.1 s step after the first step.
 */
using UnityEngine;
using Xunit;

// Job 15: a traffic car on the path mover stand-in.
public class TrafficTests : SceneTest {
	GameObject player;
	Transform car;
	GameObject model;

	public TrafficTests() {
		player = NewObject("Player", "Player");
		car = NewObject("Traffic").transform;
		PathMover mover = car.gameObject.AddComponent<PathMover>();
		mover.waypoints = new Transform[] { NewObject("A").transform, NewObject("B").transform };
		mover.waypoints[1].localPosition = new Vector3(0, 0, 100);
		car.gameObject.AddComponent<TrafficMove>().maxRange = 50;
		model = NewObject("Model", "Untagged", car);
		model.AddComponent<MeshRenderer>();
		model.AddComponent<TrafficAuto>();
	}

	void Collide(string message) {
		model.SendMessage(message, new Collision { gameObject = player });
	}

	[Fact]
	public void TrafficCarDrivesPausesOnPlayerAndResumesAfterContactEnds() {
		Assert.Equal(1f, model.GetComponent<Renderer>().material.GetColor("_CarColor").a);
		Steps(11, 0.1f);
		Assert.Equal(10f, car.position.z, 3);
		Collide("OnCollisionEnter");
		Steps(5, 0.1f);
		// After contact ends, the car stays at z 10 for 0.9 s and is moving again by 1.1 s.
		Collide("OnCollisionExit");
		Steps(9, 0.1f);
		Assert.Equal(10f, car.position.z, 3);
		Steps(2, 0.1f);
		Assert.True(car.position.z > 10f);
	}

	[Fact]
	public void TrafficCarStaysPausedWhenContactComesBack() {
		Steps(2, 0.1f);
		Collide("OnCollisionEnter");
		Collide("OnCollisionExit");
		Engine.Step(0.5f);
		// Contact returning after an exit keeps the car paused at z 1 for a further 1.5 s.
		Collide("OnCollisionStay");
		Steps(3, 0.5f);
		Assert.Equal(1f, car.position.z, 3);
	}

	[Fact]
	public void TrafficCarOutOfRangePausesAndHidesThenComesBack() {
		Steps(2, 0.1f);
		player.transform.localPosition = new Vector3(500, 0, 0);
		// The car advances to z 2 before pausing, and its model is hidden.
		Steps(3, 0.1f);
		Assert.False(model.activeSelf);
		Assert.Equal(2f, car.position.z, 3);
		// Alpha is set to 0 while the model is hidden, so the later check shows that coming back
		// into range restores it to 1.
		model.GetComponent<Renderer>().material.SetColor("_CarColor", new Color(0, 0, 0, 0));
		player.transform.localPosition = Vector3.zero;
		Steps(2, 0.1f);
		Assert.True(model.activeSelf);
		Assert.Equal(1f, model.GetComponent<Renderer>().material.GetColor("_CarColor").a);
		Assert.True(car.position.z > 2f);
	}
}
