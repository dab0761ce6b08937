/*
 * Collectible numbered by almazeInt (checked for 1 and 2) destroys itself at start when the
 * PlayerPrefs key named by the camera's game_level_varible is already 1. On player contact it sets
 * the matching static flag and plays sound 4. From then on, each frame it spins faster and
 * shrinks, and once its x scale goes negative it spawns almazDestroyFx and destroys itself.
 */
using UnityEngine;

public class game_level_almaze : MonoBehaviour {
	public int almazeInt;
	public bool destroyOn;
	public float rotTime = 1;
	public GameObject almazDestroyFx;
	public game_level_varible gVar;
	
	public void Start () {
	destroyOn = false;
	rotTime = 1;
	gVar = Camera.mainCamera.GetComponent("game_level_varible") as game_level_varible;
	
	if (almazeInt == 1 && PlayerPrefs.GetInt(gVar.almaze1name) == 1)
	{
	Destroy(this.gameObject);
	}
	if (almazeInt == 2 && PlayerPrefs.GetInt(gVar.almaze2name) == 1)
	{
	Destroy(this.gameObject);
	}
	
	}
	
	public void OnTriggerEnter (Collider coll) {
	// destroyOn blocks repeat pickups while the shrink runs.
	if (coll.tag == "Player" && !destroyOn)
	{
	if (almazeInt == 1) game_level_varible.levelAlmaze1 = true;
	if (almazeInt == 2) game_level_varible.levelAlmaze2 = true;
	game_menu_sound_system.PlaySound(4);
	destroyOn = true;
	}
	}
	
	
	
	public void Update () {
		if (destroyOn)
		{
		// rotTime grows by 100 each frame, so the spin speeds up; after 10 frames it turns at 1001
		// degrees per second.
		rotTime+=100;
		if (transform.localScale.x > 0) transform.localScale -= new Vector3(1 * Time.deltaTime, 1 * Time.deltaTime, 1 * Time.deltaTime);
		transform.Rotate(0, rotTime * Time.deltaTime, 0);
		
		if (transform.localScale.x < 0)
		{
		game_menu_sound_system.tAudio.time = 1.1f;
		Instantiate(almazDestroyFx, transform.position, transform.rotation);
		Destroy(this.gameObject);
		}
		}
	}
}
