using UnityEngine;

[System.Serializable]
public class game_title : MonoBehaviour
{
	/// <summary>
	/// The image is scaled to full screen width with a 4:3 height and centred vertically; e.g.
	/// 800x600 on a 1024x768 screen gives y 84.
	/// </summary>
	public void Start () {
		Rect inset0 = guiTexture.pixelInset;
		inset0.x = 0;
		guiTexture.pixelInset = inset0;
		int pos;
		pos = (Screen.height-Screen.width*3/4)/2;
		Rect inset = guiTexture.pixelInset;
		inset.y = pos;
		guiTexture.pixelInset = inset;
		int ikon;
		ikon = Screen.width*3/4;
		Rect inset2 = guiTexture.pixelInset;
		inset2.height = ikon;
		guiTexture.pixelInset = inset2;
		int ikon2;
		ikon2 = Screen.width;
		Rect inset3 = guiTexture.pixelInset;
		inset3.width = ikon2;
		guiTexture.pixelInset = inset3;
	}

	public void Update () {
		// Any single touch loads scene 0.
		if (Input.touchCount == 1)
			Application.LoadLevel(0);
	}
}
