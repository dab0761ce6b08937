/*
 * Makes the icon blink. It starts fully transparent, the first blink comes after about one second,
 * and each later blink comes after a random 5 to 9 seconds.
 */
using System.Collections;
using UnityEngine;

// this script to menu_gui button icon efect.
[System.Serializable]
public class game_menu_spark_blik : MonoBehaviour
{
	public float spawnTime;
	public int spawnLimit;

	public void Start () {
		Color iniColor = renderer.material.color;
		iniColor.a = 0;
		renderer.material.color = iniColor;

		spawnTime = Time.time;
		spawnLimit = Random.Range(1,1);
	}

	public void Update () {
		if (Time.time - spawnTime > spawnLimit)
		{
			StartCoroutine (Blik ());
			spawnTime = Time.time;
			spawnLimit = Random.Range(5,10);
		}
	}

	/// <summary>
	/// Alpha rises by 0.3 every 0.1 s, taking four steps from 0 to pass 1, then falls by the same
	/// steps until it is no longer above 0.
	/// </summary>
	public IEnumerator Blik() {
		int i = 0;

		while (renderer.material.color.a < 1) {
			Color upColor = renderer.material.color;
			upColor.a += 0.3f;
			renderer.material.color = upColor;
			yield return new WaitForSeconds (0.1f);
			i++;
		}

		i = 0;
		while (renderer.material.color.a > 0) {
			Color downColor = renderer.material.color;
			downColor.a -= 0.3f;
			renderer.material.color = downColor;
			yield return new WaitForSeconds (0.1f);
			i++;
		}
	}
}
