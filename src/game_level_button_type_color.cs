/*
 * Sets the button's texture at start from Resources: bType picks the door_type folder and file
 * prefix, and bColor picks the colour file.
 */
using UnityEngine;

public class game_level_button_type_color : MonoBehaviour
{

public int bType; // 1 or 2
public string bColor;

public void Start () {

// bColor letters b, g, r, w and y map to blue, green, red, white and yellow; any other letter, or
// a bType other than 1 or 2, leaves the material's texture unchanged.
if (bType == 1)
{
 if (bColor == "b") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_1/button_1_blue") as Texture; else
 if (bColor == "g") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_1/button_1_green") as Texture; else
 if (bColor == "r") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_1/button_1_red") as Texture; else
 if (bColor == "w") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_1/button_1_white") as Texture; else
 if (bColor == "y") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_1/button_1_yellow") as Texture;
 
}

// Type 2 mirrors type 1 but uses the door_type_2 folder and the button_2 file names.
if (bType == 2)
{
 if (bColor == "b") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_2/button_2_blue") as Texture; else
 if (bColor == "g") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_2/button_2_green") as Texture; else
 if (bColor == "r") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_2/button_2_red") as Texture; else
 if (bColor == "w") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_2/button_2_white") as Texture; else
 if (bColor == "y") renderer.material.mainTexture = Resources.Load("Models/Othe/door_type_2/button_2_yellow") as Texture;
}
}

public void Update () {

}

}
