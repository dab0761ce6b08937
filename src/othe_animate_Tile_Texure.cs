/*
 * Animates a sprite sheet of uvAnimationTileX by uvAnimationTileY frames by moving the main
 * texture's offset and scale. Looping sheets pick the frame from Time.time. ifEndOf sheets move
 * one frame per rendered frame and destroy the object on the last one.
 */
using System;
using UnityEngine;

[Serializable]
public class othe_animate_Tile_Texure : MonoBehaviour
{
	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10f;
	public bool ifEndOf;
	public int index = 1;
	[NonSerialized]
	public static bool onAnimation;
	public string isCollor = String.Empty;
	public bool isCollorDo;
	public void Start()
	{
		index = 0;
		index %= uvAnimationTileX * uvAnimationTileY;
		Vector2 size = new Vector2(1f / uvAnimationTileX,1f / uvAnimationTileY);
		int column = index % uvAnimationTileX;
		int row = index / uvAnimationTileX;
		// V counts from the bottom, so row 0 is the top strip: on a 24×1 sheet frame 5 gives
		// offset (5/24, 0).
		Vector2 offset = new Vector2(column * size.x,1f - size.y - row * size.y);
		renderer.material.SetTextureOffset("_MainTex",offset);
		renderer.material.SetTextureScale("_MainTex",size);
		// Any tint, matched or not, gets alpha 0.4 while keeping its colour.
		if(isCollorDo)
		{
			if(isCollor == "red")
			{
				renderer.material.color = Color.red;
			}
			if(isCollor == "blue")
			{
				renderer.material.color = Color.blue;
			}
			if(isCollor == "green")
			{
				renderer.material.color = Color.green;
			}
			Color color = renderer.material.color;
			color.a = 0.4f;
			renderer.material.color = color;
		}
	}
	public void Update()
	{
		if(!ifEndOf)
		{
			// At 10 fps and Time.time 3.7 the index is 37, which wraps to 13 on a 24-frame sheet.
			index = (int)(Time.time * framesPerSecond);
		}
		if(ifEndOf)
		{
			index++;
		}
		index %= uvAnimationTileX * uvAnimationTileY;
		Vector2 size = new Vector2(1f / uvAnimationTileX,1f / uvAnimationTileY);
		int column = index % uvAnimationTileX;
		int row = index / uvAnimationTileX;
		Vector2 offset = new Vector2(column * size.x,1f - size.y - row * size.y);
		renderer.material.SetTextureOffset("_MainTex",offset);
		renderer.material.SetTextureScale("_MainTex",size);
		// On a 24×1 sheet frame 23 is drawn once and then the object is destroyed.
		if(ifEndOf && index == uvAnimationTileX * uvAnimationTileY - 1)
		{
			Destroy(gameObject);
		}
	}
}
