using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen wheel. Dragging the pointer clockwise around its centre turns it right
/// (positive angle); released, it turns back to 0. Its input goes to MAIN each frame.
/// </summary>
public class SteeringWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {

	public float maximumSteeringAngle = 200f;
	public float wheelReleasedSpeed = 350f;

	private float wheelAngle;
	private float wheelPrevAngle;
	private bool wheelBeingHeld;
	private GameObject goMain;

	void Start () {
		goMain = GameObject.FindGameObjectWithTag("MAIN");
	}

	void Update () {
		if(!wheelBeingHeld) {
			wheelAngle = Mathf.MoveTowards(wheelAngle, 0f, Time.deltaTime * wheelReleasedSpeed);
		}
		transform.localEulerAngles = new Vector3(0, 0, -wheelAngle);
		goMain.SendMessage("SetWheelInput", GetInput());
	}

	public void OnPointerDown(PointerEventData eventData) {
		wheelBeingHeld = true;
		wheelPrevAngle = PointerAngle(eventData.position);
	}

	public void OnDrag(PointerEventData eventData) {
		float angle = PointerAngle(eventData.position);
		// Screen angles grow counter-clockwise, so a clockwise drag gives a positive turn.
		wheelAngle = Mathf.Clamp(wheelAngle + Mathf.DeltaAngle(angle, wheelPrevAngle), -maximumSteeringAngle, maximumSteeringAngle);
		wheelPrevAngle = angle;
	}

	public void OnPointerUp(PointerEventData eventData) {
		OnDrag(eventData);
		wheelBeingHeld = false;
	}

	private float PointerAngle(Vector2 point) {
		Vector3 centre = transform.position;
		return Mathf.Atan2(point.y - centre.y, point.x - centre.x) * Mathf.Rad2Deg;
	}

	public float GetInput() {
		return wheelAngle / maximumSteeringAngle;
	}

	public float GetAngle() {
		return wheelAngle;
	}

	public bool isPressed() {
		return wheelBeingHeld;
	}
}
