using UnityEngine;

// this script to reset stile and color in game_level_ending.
[System.Serializable]
public class game_othe_setColor : MonoBehaviour
{
	public Color mColor;
	public int matInt;

	/// <summary>
	/// matInt must not exceed the renderer's material count.
	/// </summary>
	public void Start () {
		int i = 0;
		for (i=0; i < matInt; i++) {
			renderer.materials[i].color = mColor; }
	}

	public void Update () {
	}
}
