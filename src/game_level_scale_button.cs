using System;
using UnityEngine;

[Serializable]
public class game_level_scale_button : MonoBehaviour
{
	public virtual void Start()
	{
		// Only screens narrower than 800 get scaled. Position uses 800x480 and size uses 960x640;
		// width 200 at 400 wide becomes about 83.
		if (Screen.width < 800)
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
			float num3 = (float)((double)base.guiTexture.pixelInset.width / 960.0) * (float)Screen.width;
			Rect pixelInset3 = base.guiTexture.pixelInset;
			float width;
			pixelInset3.width = width = num3;
			base.guiTexture.pixelInset = pixelInset3;
			float num4 = (float)((double)base.guiTexture.pixelInset.height / 640.0) * (float)Screen.height;
			Rect pixelInset4 = base.guiTexture.pixelInset;
			float height;
			pixelInset4.height = height = num4;
			base.guiTexture.pixelInset = pixelInset4;
		}
	}

	public virtual void Main()
	{
	}
}
