/*
 * At start, shows otheTexture[otheTextureInt] on the material, so the index must be inside the
 * array, and applies colorSet only when colorSetOn is set.
 */
using UnityEngine;

[System.Serializable]
public class game_othe_otheTexture_set : MonoBehaviour
{
	public int otheTextureInt;
	public Texture[] otheTexture;
	public bool colorSetOn;
	public Color colorSet;

	public void Start () {
		renderer.material.mainTexture = otheTexture[otheTextureInt];
		if (colorSetOn == true)
			renderer.material.color = colorSet;
	}

	public void Update () {
	}
}
