using UnityEngine;

public class game_level_key : MonoBehaviour {
	
	/// <summary>
	/// Each level's key is found once: where level<N>Key is already 1 the key is gone from the start.
	/// </summary>
	public void Start () {
	if (PlayerPrefs.GetInt("level" + Application.loadedLevel + "Key") == 1)
	{
	Destroy(gameObject);
	}
	}
	
	public void OnTriggerEnter (Collider coll) {
	if (coll.tag == "Player")
	{
	PlayerPrefs.SetInt("allKey", PlayerPrefs.GetInt("allKey") + 1);
	PlayerPrefs.SetInt("level" + Application.loadedLevel + "Key", 1);
	game_menu_sound_system.PlaySound(1);
	Destroy(gameObject);
	}
	}
}
