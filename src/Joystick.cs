using UnityEngine;

// this script to the touch pads (LeftTouchPad, RightTouchPad...), each an object with a GUITexture.
[System.Serializable]
public class Joystick : MonoBehaviour
{
	// The finger held on the pad, -1 when none.
	private int lastFingerId = -1;
	// Whether the pad was shown in the frame last drawn.
	private bool visible = true;

	/// <summary>
	/// Takes a finger only when it goes down on the pad while the pad was shown, and keeps it
	/// until it lifts or is gone. Then the pad shows again unless a LateUpdate hides it.
	/// </summary>
	public void Update () {
		if (visible) {
			bool held = false;
			foreach (Touch touch in Input.touches) {
				if (touch.fingerId == lastFingerId && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
					held = true;
			}
			if (!held)
				lastFingerId = -1;
			if (lastFingerId == -1) {
				foreach (Touch touch in Input.touches) {
					if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
						lastFingerId = touch.fingerId;
						break;
					}
				}
			}
		}
		else {
			lastFingerId = -1;
		}
		visible = true;
		guiTexture.enabled = true;
	}

	public bool IsFingerDown () {
		return lastFingerId != -1;
	}

	public void ResetJoystick () {
		lastFingerId = -1;
	}

	/// <summary>
	/// "off" hides the pad for the frame being drawn and lets its finger go; "on" shows it.
	/// </summary>
	public void ViewChenge (string view) {
		if (view == "off") {
			visible = false;
			guiTexture.enabled = false;
			lastFingerId = -1;
		}
		if (view == "on") {
			visible = true;
			guiTexture.enabled = true;
		}
	}
}
