using System;
using UnityEngine;

[Serializable]
public class bonusLevel_key : MonoBehaviour
{
	/// <summary>
	/// Scales the inset from design units to the screen. x and width use 800, y uses 480 but height
	/// uses 600; for example a height of 60 on a 480-high screen becomes 48.
	/// </summary>
	public virtual void Start()
	{
		float num = base.guiTexture.pixelInset.x / 800f * (float)Screen.width;
		Rect pixelInset = base.guiTexture.pixelInset;
		float x;
		pixelInset.x = x = num;
		base.guiTexture.pixelInset = pixelInset;
		float num2 = base.guiTexture.pixelInset.y / 480f * (float)Screen.height;
		Rect pixelInset2 = base.guiTexture.pixelInset;
		float y;
		pixelInset2.y = y = num2;
		base.guiTexture.pixelInset = pixelInset2;
		float num3 = (float)((double)base.guiTexture.pixelInset.width / 800.0) * (float)Screen.width;
		Rect pixelInset3 = base.guiTexture.pixelInset;
		float width;
		pixelInset3.width = width = num3;
		base.guiTexture.pixelInset = pixelInset3;
		float num4 = (float)((double)base.guiTexture.pixelInset.height / 600.0) * (float)Screen.height;
		Rect pixelInset4 = base.guiTexture.pixelInset;
		float height;
		pixelInset4.height = height = num4;
		base.guiTexture.pixelInset = pixelInset4;
	}

	public virtual void Main()
	{
	}
}
