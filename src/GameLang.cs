/*
 * Static settings shared by RateIt and WWWzapros when they build their form posts. They hold game
 * and platform codes, report endpoints, the device identifier and the system language name, each
 * read once when the type is first used.
 */
using System;
using UnityEngine;

public static class GameLang
{
	[NonSerialized]
	public static string GameID = "com.examplestudio.nia";

	[NonSerialized]
	public static string GameIntID = "1";

	[NonSerialized]
	public static int Platform = 3;

	[NonSerialized]
	public static string statsURL = "http://lvs.studio.example/app/stat.php";

	[NonSerialized]
	public static string abuseURL = "http://lvs.studio.example/app/abuse.php";

	[NonSerialized]
	public static string tellID = SystemInfo.deviceUniqueIdentifier;

	/// <summary>
	/// Holds the SystemLanguage enum name, such as Russian, which WWWzapros.Awake compares to pick
	/// the stored language.
	/// </summary>
	[NonSerialized]
	public static string SysLang = Application.systemLanguage.ToString();

	[NonSerialized]
	public static string OurGamesLink = "http://games.studio.example/store/android.php";
}
