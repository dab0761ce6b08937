using UnityEngine;

// this script to a lift: game_level_lift_triger sets liftMoveOn and the platform goes to its other stop.
[System.Serializable]
public class game_level_lift_system : MonoBehaviour
{
	public bool liftMoveOn;
	public GameObject platform;
	public Transform pointA;
	public Transform pointB;
	public float speed = 2;

	public SidescrollControl playerStatuse;
	private Transform targetPoint;
	private bool arrived;

	public void Start () {
		playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		// The platform goes first to the stop it is farther from.
		if (Vector3.Distance(platform.transform.position, pointA.position) < Vector3.Distance(platform.transform.position, pointB.position))
			targetPoint = pointB; else
			targetPoint = pointA;
	}

	/// <summary>
	/// The player is parented to the platform by the trigger, so she rides along. At the stop her
	/// pushButtonOn is cleared; liftMoveOn clears once the pad is let go, so one press is one ride.
	/// </summary>
	public void Update () {
		if (!liftMoveOn) return;
		if (!arrived) {
			platform.transform.position = Vector3.MoveTowards(platform.transform.position, targetPoint.position, speed * Time.deltaTime);
			if (Vector3.Distance(platform.transform.position, targetPoint.position) < 0.001f) {
				arrived = true;
				targetPoint = (targetPoint == pointA) ? pointB : pointA;
				playerStatuse.pushButtonOn = false;
			}
		}
		if (arrived && !playerStatuse.jumpTouchPad.IsFingerDown()) {
			arrived = false;
			liftMoveOn = false;
		}
	}
}
