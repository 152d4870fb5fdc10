/*
 * Turns this object around its vertical axis by dragging a finger, measuring each drag from where
 * the touch began, so a finger held away from that point keeps turning it. Joystick input on both
 * axes snaps the rotation back to zero.
 */
using UnityEngine;

public class swipecam : MonoBehaviour {
	private float rotationX;
	private float rotationY;
	public float RotationSpeed = 0.2f;
	public float direction = -1.0f;
	Vector3 OriginalRotation;
	Touch initialTouch = new Touch();
	MovingJoystick move = new MovingJoystick();

	void Start () {
		OriginalRotation = gameObject.transform.eulerAngles;
		rotationX = OriginalRotation.x;
		rotationY = OriginalRotation.y;
	}

	void Update () {
		foreach(Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				initialTouch = touch;
			}
			else if (touch.phase == TouchPhase.Moved) {
				if (move.joystickAxis.y == 0 || move.joystickAxis.x == 0) {
				float deltaX = initialTouch.position.x - touch.position.x;
				float deltaY = initialTouch.position.y - touch.position.y;
				// With direction -1, dragging right makes deltaX negative, so yaw increases.
				rotationY += deltaX * Time.deltaTime * RotationSpeed * direction;
				gameObject.transform.eulerAngles = new Vector3(0, rotationY, 0);
				} else {
					gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
				}
			}
			else if (touch.phase == TouchPhase.Ended) {
				initialTouch = new Touch(); 
			}
		}
	}
}
