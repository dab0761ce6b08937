/*
 * Rocks the object's local X angle between 0 and 5 degrees, rising over five seconds and then
 * falling over five.
 */
using UnityEngine;

[System.Serializable]
public class game_othe_move_plane_ving : MonoBehaviour
{
	public float startPosPlanX;
	public float endPosPlanX;

	public void Start () {
	}

	public void Update () {
		float pinpinPV = Mathf.PingPong (Time.time, 5);
		Vector3 angles = transform.localEulerAngles;
		angles.x = pinpinPV;
		transform.localEulerAngles = angles;
	}
}
