/*
 * On start, tints the renderer's material light grey and picks its texture from the stored
 * language choice.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_lang_chang : MonoBehaviour
{
	public Texture texture_rus;

	public Texture texture_eng;

	public virtual void Start()
	{
		renderer.material.color = new Color(0.85f, 0.85f, 0.85f);
		// Any other stored value, including an unset key, falls back to the English texture.
		if (PlayerPrefs.GetString("GameLang") == "rus")
		{
			renderer.material.mainTexture = texture_rus;
		}
		else
		{
			renderer.material.mainTexture = texture_eng;
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
