using UnityEngine;

[System.Serializable]
public class game_othe_set3DTextColor : MonoBehaviour
{
	public Color textColor;

	/// <summary>
	/// Only the RGB of textColor survives; alpha is forced to 1.
	/// </summary>
	public void Start () {
		renderer.material.color = textColor;
		int iniAlpha = 1;
		Color alphaColor = renderer.material.color;
		alphaColor.a = iniAlpha;
		renderer.material.color = alphaColor;
	}

	public void Update () {
	}
}
