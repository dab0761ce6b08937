/*
 * Rescales the GUITexture's pixel inset once on start, from authored pixels to the current screen
 * size.
 */
using System;
using UnityEngine;

[Serializable]
public class bonusLevel_key : MonoBehaviour
{
	public virtual void Start()
	{
		Rect pixelInset = guiTexture.pixelInset;
		pixelInset.x = pixelInset.x / 800f * Screen.width;
		pixelInset.y = pixelInset.y / 480f * Screen.height;
		pixelInset.width = pixelInset.width / 800f * Screen.width;
		// Height is scaled from a 600 base, so a 60-pixel height on a 480-high screen becomes 60 /
		// 600 * 480 = 48.
		pixelInset.height = pixelInset.height / 600f * Screen.height;
		guiTexture.pixelInset = pixelInset;
	}

	public virtual void Main()
	{
	}
}
