/*
 * Applies textColor to the material at start, with its alpha forced to 1.
 */
using UnityEngine;

[System.Serializable]
public class game_othe_set3DTextColor : MonoBehaviour
{
	public Color textColor;

	public void Start () {
		renderer.material.color = textColor;
		Color alphaColor = renderer.material.color;
		alphaColor.a = 1;
		renderer.material.color = alphaColor;
	}

	public void Update () {
	}
}
