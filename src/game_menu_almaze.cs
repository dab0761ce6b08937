/*
 * Shows or hides the renderer according to the PlayerPrefs integer named by almazeName, checking
 * again each frame so the object appears as soon as that value becomes 1.
 */
using System;
using UnityEngine;

[Serializable]
public class game_menu_almaze : MonoBehaviour
{
	public string almazeName;

	private bool noView;

	public game_menu_almaze()
	{
		noView = true;
	}

	public virtual void Start()
	{
		// Seeds a missing key with 0, so the object starts hidden.
		if (!PlayerPrefs.HasKey(almazeName))
		{
			PlayerPrefs.SetInt(almazeName, 0);
		}
		if (PlayerPrefs.GetInt(almazeName) == 0)
		{
			transform.renderer.enabled = false;
		}
		if (PlayerPrefs.GetInt(almazeName) == 1)
		{
			transform.renderer.enabled = true;
		}
	}

	public virtual void Update()
	{
		// Values other than 0 or 1 leave the renderer's visibility as it is.
		if (PlayerPrefs.GetInt(almazeName) == 0)
		{
			transform.renderer.enabled = false;
		}
		if (PlayerPrefs.GetInt(almazeName) == 1)
		{
			transform.renderer.enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
