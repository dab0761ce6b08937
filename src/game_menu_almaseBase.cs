/*
 * Checks whether all eighteen collectibles of each episode are marked collected in PlayerPrefs and
 * raises one static flag per episode for other menu code, such as game_menu_bonusLvlSet, to read.
 * The check runs on start and again every frame, so a collection made while the menu is open is
 * seen on the next Update.
 */
using System;
using UnityEngine;

[Serializable]
public class game_menu_almaseBase : MonoBehaviour
{
	/// <summary>
	/// These flags only ever go from false to true in this class, so once set they stay set for the
	/// rest of the process.
	/// </summary>
	[NonSerialized]
	public static bool ep1EndOn;

	[NonSerialized]
	public static bool ep2EndOn;

	static game_menu_almaseBase()
	{
	}

	public virtual void Start()
	{
		if (CheckAlmazeEp1())
		{
			ep1EndOn = true;
		}
		if (CheckAlmazeEp2())
		{
			ep2EndOn = true;
		}
	}

	public virtual void Update()
	{
		if (CheckAlmazeEp1())
		{
			ep1EndOn = true;
		}
		if (CheckAlmazeEp2())
		{
			ep2EndOn = true;
		}
	}

	public virtual bool CheckAlmazeEp1()
	{
		// True only when every red, green and blue key numbered 1 through 6 equals 1; a missing
		// key reads as 0 and fails the check.
		if (PlayerPrefs.GetInt("red_1") == 1 && PlayerPrefs.GetInt("red_2") == 1 && PlayerPrefs.GetInt("red_3") == 1 && PlayerPrefs.GetInt("red_4") == 1 && PlayerPrefs.GetInt("red_5") == 1 && PlayerPrefs.GetInt("red_6") == 1 && PlayerPrefs.GetInt("green_1") == 1 && PlayerPrefs.GetInt("green_2") == 1 && PlayerPrefs.GetInt("green_3") == 1 && PlayerPrefs.GetInt("green_4") == 1 && PlayerPrefs.GetInt("green_5") == 1 && PlayerPrefs.GetInt("green_6") == 1 && PlayerPrefs.GetInt("blue_1") == 1 && PlayerPrefs.GetInt("blue_2") == 1 && PlayerPrefs.GetInt("blue_3") == 1 && PlayerPrefs.GetInt("blue_4") == 1 && PlayerPrefs.GetInt("blue_5") == 1 && PlayerPrefs.GetInt("blue_6") == 1)
		{
			return true;
		}
		return false;
	}

	public virtual bool CheckAlmazeEp2()
	{
		// Same rule for episode two, using numbers 11 through 16 for each colour.
		if (PlayerPrefs.GetInt("red_11") == 1 && PlayerPrefs.GetInt("red_12") == 1 && PlayerPrefs.GetInt("red_13") == 1 && PlayerPrefs.GetInt("red_14") == 1 && PlayerPrefs.GetInt("red_15") == 1 && PlayerPrefs.GetInt("red_16") == 1 && PlayerPrefs.GetInt("green_11") == 1 && PlayerPrefs.GetInt("green_12") == 1 && PlayerPrefs.GetInt("green_13") == 1 && PlayerPrefs.GetInt("green_14") == 1 && PlayerPrefs.GetInt("green_15") == 1 && PlayerPrefs.GetInt("green_16") == 1 && PlayerPrefs.GetInt("blue_11") == 1 && PlayerPrefs.GetInt("blue_12") == 1 && PlayerPrefs.GetInt("blue_13") == 1 && PlayerPrefs.GetInt("blue_14") == 1 && PlayerPrefs.GetInt("blue_15") == 1 && PlayerPrefs.GetInt("blue_16") == 1)
		{
			return true;
		}
		return false;
	}

	public virtual void Main()
	{
	}
}
