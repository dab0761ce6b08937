using UnityEngine;

public class game_level_gold : MonoBehaviour {
	
	/// <summary>
	/// A gold coin: the Player entering its trigger counts it in goldColl, plays the coin sound and
	/// removes it. Coins count again on each run; SaveProgres adds the count to allGold.
	/// </summary>
	public void OnTriggerEnter (Collider coll) {
	if (coll.tag == "Player")
	{
	game_level_varible.goldColl++;
	game_menu_sound_system.PlaySound(5);
	Destroy(gameObject);
	}
	}
}
