using UnityEngine;
using System.Collections;

public class game_level_bonus_key : MonoBehaviour {
	public static GUIText gText;
	public static bool noKeyFlash;

	public void Start () {
	gText = GetComponent(typeof(GUIText)) as GUIText;
	guiText.font.material.color = Color.white;
	}

	public void Update () {
	gText.text = "" + PlayerPrefs.GetInt("allKey");
	
	// noKeyFlash is a static request flag set elsewhere, such as by the chest trigger. NotPlayerKey
	// clears it first, so each request starts one flash.
	if (noKeyFlash) StartCoroutine(NotPlayerKey());
	}
	
	/// <summary>
	/// Flashes red and white twice, 0.1 s each, 0.4 s in all.
	/// </summary>
	public IEnumerator NotPlayerKey()
	{
	noKeyFlash = false;
	gText.font.material.color = Color.red;
	yield return new WaitForSeconds(0.1f);
	gText.font.material.color = Color.white;
	yield return new WaitForSeconds(0.1f);
	gText.font.material.color = Color.red;
	yield return new WaitForSeconds(0.1f);
	gText.font.material.color = Color.white;
	yield return new WaitForSeconds(0.1f);
	}
}
