/*
 * Each frame, shows the steering wheel's input, angle and pressed state in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugInfo : MonoBehaviour {

	public Text debugText;
	public SteeringWheel steeringWheelController;

	// Update is called once per frame
	void Update () {
		// Both debugText and steeringWheelController must be assigned.
		debugText.text = "Input value: " + steeringWheelController.GetInput () + " Angle value: " + steeringWheelController.GetAngle () + " Pressed: " + steeringWheelController.isPressed();
	}
}
