/*
 * Sets the stored language from the system language on wake. On start it posts a usage report and,
 * under some conditions, fetches a banner image. The report's reply text becomes the banner's
 * link, and OnGUI draws the banner button at the bottom centre once that link is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class WWWzapros : MonoBehaviour
{
	private int GameIsEnd;

	private string SysLang;

	public GUIStyle BannerStyle;

	private int BannerWidth;

	private int BannerHeight;

	private string BannerURL;

	private string BannelLinkURL;

	public WWWzapros()
	{
		SysLang = string.Empty;
		BannerWidth = 400;
		BannerHeight = 80;
		BannerURL = "http://lvs.studio.example/banner.php?";
		BannelLinkURL = string.Empty;
	}

	public virtual void Awake()
	{
		// Runs in Awake so the GameLang preference is written before the Start methods of other
		// objects in the loaded scene read it; the choice is overwritten on every launch.
		if (GameLang.SysLang == "Russian" || GameLang.SysLang == "Ukrainian" || GameLang.SysLang == "Belarusian")
		{
			PlayerPrefs.SetString("GameLang", "rus");
		}
		else
		{
			PlayerPrefs.SetString("GameLang", "eng");
		}
	}

	public virtual IEnumerator Start()
	{
		// Progress of 19 or more marks the game as finished in the report.
		if (PlayerPrefs.GetInt("levelComplit") >= 19)
		{
			GameIsEnd = 1;
		}
		WWWForm form = new WWWForm();
		form.AddField("g", GameLang.GameIntID);
		form.AddField("p", GameLang.Platform);
		form.AddField("d", GameLang.tellID);
		form.AddField("l", PlayerPrefs.GetInt("levelComplit"));
		form.AddField("e", GameIsEnd);
		form.AddField("y", GameLang.SysLang);
		form.AddField("m", PlayerPrefs.GetString("googlebox"));
		WWW Rezult = new WWW(GameLang.statsURL, form);
		yield return Rezult;
		// The banner is fetched only on scene 0, only with a non-empty reply, and only over
		// local-area networking, not mobile data.
		if (Rezult.error == null && Application.loadedLevel == 0 && Rezult.text != string.Empty && Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			string URL2 = BannerURL + "act=dnl&app=" + GameLang.GameIntID;
			WWW Rezult2 = new WWW(URL2);
			yield return Rezult2;
			if (Rezult2.error == null)
			{
				BannerStyle.normal.background = Rezult2.texture;
				BannelLinkURL = Rezult.text;
			}
		}
	}

	public virtual void OnGUI()
	{
		// On an 800-wide screen, the 400x80 banner starts at x = 400 - 200 = 200, flush with the
		// bottom edge.
		if (BannelLinkURL != string.Empty && GUI.Button(new Rect(Screen.width / 2 - BannerWidth / 2, Screen.height - BannerHeight, BannerWidth, BannerHeight), string.Empty, BannerStyle))
		{
			Application.OpenURL(BannelLinkURL);
		}
	}

	public virtual void Main()
	{
	}
}
