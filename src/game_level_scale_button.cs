/*
 * Shrinks the GUITexture's inset on start, but only when the screen is narrower than 800 pixels;
 * wider screens keep the authored layout.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_scale_button : MonoBehaviour
{
	public virtual void Start()
	{
		if (Screen.width < 800)
		{
			Rect pixelInset = guiTexture.pixelInset;
			pixelInset.x = pixelInset.x / 800f * Screen.width;
			pixelInset.y = pixelInset.y / 480f * Screen.height;
			// Position scales from an 800x480 base but size from 960x640, so on a 480-wide screen
			// a 96-wide button becomes 48.
			pixelInset.width = pixelInset.width / 960f * Screen.width;
			pixelInset.height = pixelInset.height / 640f * Screen.height;
			guiTexture.pixelInset = pixelInset;
		}
	}

	public virtual void Main()
	{
	}
}
