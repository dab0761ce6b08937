/*
 * Sets a door wall's side texture when the scene starts. wType selects the door model's texture
 * folder and which material slot changes, and the one-letter wColor code selects the colour.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_wall_color : MonoBehaviour
{
	public int wType;
	public string wColor;
	public void Start()
	{
		// Type 1 changes the second material, so the renderer needs at least two; an unmatched
		// letter leaves the texture as it is.
		if(wType == 1)
		{
			switch(wColor)
			{
			case "b":
				renderer.materials[1].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_1/side_1_blue");
				break;
			case "g":
				renderer.materials[1].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_1/side_1_green");
				break;
			case "r":
				renderer.materials[1].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_1/side_1_red");
				break;
			case "w":
				renderer.materials[1].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_1/side_1_white");
				break;
			case "y":
				renderer.materials[1].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_1/side_1_yellow");
				break;
			}
		}
		// Type 2 changes the first material; any wType other than 1 or 2 changes nothing.
		if(wType == 2)
		{
			switch(wColor)
			{
			case "b":
				renderer.materials[0].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_2/side_2_blue");
				break;
			case "g":
				renderer.materials[0].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_2/side_2_green");
				break;
			case "r":
				renderer.materials[0].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_2/side_2_red");
				break;
			case "w":
				renderer.materials[0].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_2/side_2_white");
				break;
			case "y":
				renderer.materials[0].mainTexture = (Texture)Resources.Load("Models/Othe/door_type_2/side_2_yellow");
				break;
			}
		}
	}
	public void Update()
	{
	}
}
