/*
 * Slides the scene objects Object001 and Object002 apart while the static openDoorOn is set, and
 * eases them back to their start positions when it is cleared. anotheMove chooses the axis: when
 * false, the left leaf moves toward lower x and the right toward higher x; when true, the left
 * moves toward higher z and the right toward lower z. dorStat makes the door sound play once per
 * opening and once per closing.
 */
using UnityEngine;

public class game_level_door : MonoBehaviour {
	public GameObject lDoor;
	public GameObject rDoor;
	
	public static bool openDoorOn;
	public Vector3 lDoorStartC;
	public Vector3 rDoorStartC;
	
	private bool dorStat;
	
	public bool anotheMove;

	public void Start () {
	lDoor = GameObject.Find("Object001");
	rDoor = GameObject.Find("Object002");
	lDoorStartC = lDoor.transform.position;
	rDoorStartC = rDoor.transform.position;
	}

	public void Update () {
	
	if (anotheMove == false)
	{
	
	if (openDoorOn)
	{
	// Each leaf moves 0.5 units per second until it is 1 unit from its start; at 60 fps that takes
	// about 120 frames.
	if (lDoorStartC.x - lDoor.transform.position.x < 1)
	{
	Vector3 lPos = lDoor.transform.position;
	lPos.x = lDoor.transform.position.x - (0.5f * Time.deltaTime);
	lDoor.transform.position = lPos;
	if (openDoorOn && dorStat == false)
	{
	audio.volume = 0.2f;
	audio.Play();
	dorStat = true;
	}
	}
	if (rDoorStartC.x - rDoor.transform.position.x > -1)
	{
	Vector3 rPos = rDoor.transform.position;
	rPos.x = rDoor.transform.position.x + (0.5f * Time.deltaTime);
	rDoor.transform.position = rPos;
	}
	
	// The opening sound is cut off after 1.8 s of playback.
	if (audio.time > 1.8f)
	{
	audio.Stop();
	}
	
	}
	else
	{
	lDoor.transform.position = Vector3.Lerp(lDoor.transform.position, lDoorStartC, 2 * Time.deltaTime);
	rDoor.transform.position = Vector3.Lerp(rDoor.transform.position, rDoorStartC, 2 * Time.deltaTime);
	if (!openDoorOn && dorStat == true)
	{
	audio.volume = 0.2f;
	audio.Play();
	dorStat = false;
	}
	
	}
	
	}
	else
	{
	if (openDoorOn)
	{
	if (lDoorStartC.z - lDoor.transform.position.z > -1)
	{
	Vector3 lPos = lDoor.transform.position;
	lPos.z = lDoor.transform.position.z + (0.5f * Time.deltaTime);
	lDoor.transform.position = lPos;
	if (openDoorOn && dorStat == false)
	{
	audio.volume = 0.2f;
	audio.Play();
	dorStat = true;
	}
	}
	if (rDoorStartC.z - rDoor.transform.position.z < 1)
	{
	Vector3 rPos = rDoor.transform.position;
	rPos.z = rDoor.transform.position.z - (0.5f * Time.deltaTime);
	rDoor.transform.position = rPos;
	}
	
	if (audio.time > 1.8f)
	{
	audio.Stop();
	}
	
	}
	else
	{
	lDoor.transform.position = Vector3.Lerp(lDoor.transform.position, lDoorStartC, 2 * Time.deltaTime);
	rDoor.transform.position = Vector3.Lerp(rDoor.transform.position, rDoorStartC, 2 * Time.deltaTime);
	if (!openDoorOn && dorStat == true)
	{
	audio.volume = 0.2f;
	audio.Play();
	dorStat = false;
	}
	
	}
	
	}
	
	
	}
}
