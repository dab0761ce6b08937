/*
 * Scales the GUI texture's inset to the current screen: x by width/800, y by height/480, width by
 * width/960 and height by height/640. On a 960-wide screen an x of 400 becomes 480.
 */
using System;
using UnityEngine;

[Serializable]
public class othe_scale_texture : MonoBehaviour
{
	public void Start()
	{
		Rect pixelInset = guiTexture.pixelInset;
		pixelInset.x = (pixelInset.x / 800) * Screen.width;
		guiTexture.pixelInset = pixelInset;
		pixelInset = guiTexture.pixelInset;
		pixelInset.y = (pixelInset.y / 480) * Screen.height;
		guiTexture.pixelInset = pixelInset;
		pixelInset = guiTexture.pixelInset;
		pixelInset.width = (pixelInset.width / 960) * Screen.width;
		guiTexture.pixelInset = pixelInset;
		pixelInset = guiTexture.pixelInset;
		pixelInset.height = (pixelInset.height / 640) * Screen.height;
		guiTexture.pixelInset = pixelInset;
	}
}
