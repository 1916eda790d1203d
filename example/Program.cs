// The engine's part: builds one run of the game screen as a scene would hold it, with the game's
// own scripts, steps frames and prints what the scripts show after each step.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program {
	static InputManager input;
	static GameObject gameOverPanel;
	static Text coinText;
	static Text debugText;
	static Transform trafficCar;

	/// <summary>
	/// Tag and parent are set after construction; with a parent, the object's position is an offset
	/// from the parent's.
	/// </summary>
	static GameObject NewObject(string name, string tag = "Untagged", Transform parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent;
		return go;
	}

	static PointerEventData Pointer(float x, float y) {
		return new PointerEventData { position = new Vector2(x, y) };
	}

	static void Step(string what) {
		// One 0.1 s frame per call, so each printed block shows the state after that frame's
		// Updates and due coroutines.
		Engine.Step(0.1f);
		Console.WriteLine("t=" + Time.time.ToString("F1") + " " + what);
		Console.WriteLine("  debug: " + debugText.text);
		Console.WriteLine("  steer: wheel " + input.GetWheelSteerInput() + ", arrows " + input.GetButtonSteerInput() + " | coins: " + coinText.text
			+ " | traffic car at " + trafficCar.position + " | game over panel: " + (gameOverPanel.activeSelf ? "on" : "off"));
	}

	public static void Main() {
		GameObject main = NewObject("Main", "MAIN");
		input = main.AddComponent<InputManager>();
		gameOverPanel = NewObject("GameOverPanel");
		// Hidden at the start so the last step can show the water switching it on.
		gameOverPanel.SetActive(false);
		main.AddComponent<GameController>().gameOverPanel = gameOverPanel;
		coinText = NewObject("CoinText").AddComponent<Text>();
		main.AddComponent<GUIController>().moneyTxt = coinText;
		PlayerMoney money = main.AddComponent<PlayerMoney>();
		money.preface = "Coins: ";
		money.withSound = true;

		GameObject player = NewObject("Player", "Player");
		Collider playerCollider = player.AddComponent<Collider>();

		SteeringWheel wheel = NewObject("SteeringWheel").AddComponent<SteeringWheel>();
		DebugInfo debug = NewObject("DebugInfo").AddComponent<DebugInfo>();
		debugText = NewObject("DebugText").AddComponent<Text>();
		debug.debugText = debugText;
		debug.steeringWheelController = wheel;

		trafficCar = NewObject("TrafficCar").transform;
		PathMover mover = trafficCar.gameObject.AddComponent<PathMover>();
		mover.waypoints = new Transform[] { NewObject("Waypoint1").transform, NewObject("Waypoint2").transform };
		// The car starts on Waypoint1 at the origin, so it heads straight for Waypoint2, 50 units
		// up z, at the mover's default 10 units a second, which is 1 unit a frame.
		mover.waypoints[1].localPosition = new Vector3(0, 0, 50);
		trafficCar.gameObject.AddComponent<TrafficMove>().maxRange = 100;
		GameObject model = NewObject("Model", "Untagged", trafficCar);
		model.AddComponent<MeshRenderer>();
		model.AddComponent<TrafficAuto>();

		WaterCollider water = NewObject("Water").AddComponent<WaterCollider>();

		Step("scene started");
		// With the wheel at the origin, (0, 100) lies at 90 degrees and (70.7, 70.7) at 45, a
		// 45-degree clockwise turn; (100, 0) at 0 degrees then makes it 90.
		wheel.OnPointerDown(Pointer(0, 100));
		wheel.OnDrag(Pointer(70.7f, 70.7f));
		Step("wheel dragged 45 degrees clockwise");
		wheel.OnDrag(Pointer(100, 0));
		Step("wheel dragged on to 90 degrees");
		// Releasing where the drag ended adds nothing; each later step turns back 350 × 0.1 = 35
		// degrees, so 90 becomes 55 and then 20.
		wheel.OnPointerUp(Pointer(100, 0));
		Step("wheel released");
		Step("wheel returning");
		// Reaches every component of Main that has a method of that name, passing 1 when the
		// method takes an argument.
		main.SendMessage("SetControlType", 1);
		main.SendMessage("SetRightSteer", true);
		Step("arrows control type, right arrow held");
		Step("right arrow held");
		main.SendMessage("SetRightSteer", false);
		Step("right arrow released");
		money.AddMoney(100, true);
		// The sound state is read while this label is built, before Step runs, so it shows the
		// moment right after AddMoney.
		Step("100 coins added (red flash, coin sound " + (main.GetComponent<AudioSource>().isPlaying ? "playing" : "silent") + ")");
		model.SendMessage("OnCollisionEnter", new Collision { gameObject = player });
		Step("player hits the traffic car");
		model.SendMessage("OnCollisionExit", new Collision { gameObject = player });
		// Ten unprinted frames put one second between the end of contact and the next printed
		// line.
		for(int i = 0; i < 10; i++) Engine.Step(0.1f);
		Step("contact ended 1 s ago, the traffic car drives on");
		water.SendMessage("OnTriggerEnter", playerCollider);
		Step("player drives into the water");
	}
}
