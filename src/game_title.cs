using UnityEngine;

[System.Serializable]
public class game_title : MonoBehaviour
{
	/// <summary>
	/// The image is scaled to full screen width with a 4:3 height and centred vertically; e.g.
	/// a 1024x600 screen gives a 1024x768 image at y -84.
	/// </summary>
	public void Start () {
		Rect inset0 = guiTexture.pixelInset;
		inset0.x = 0;
		guiTexture.pixelInset = inset0;
		Rect inset = guiTexture.pixelInset;
		inset.y = (Screen.height-Screen.width*3/4)/2;
		guiTexture.pixelInset = inset;
		Rect inset2 = guiTexture.pixelInset;
		inset2.height = Screen.width*3/4;
		guiTexture.pixelInset = inset2;
		Rect inset3 = guiTexture.pixelInset;
		inset3.width = Screen.width;
		guiTexture.pixelInset = inset3;
	}

	public void Update () {
		// Any single touch loads scene 0.
		if (Input.touchCount == 1)
			Application.LoadLevel(0);
	}
}
