/*
 * Shows a one-time feedback dialog in the player's language until the RateIt preference is 1.
 * MenuID steps through four screens: 0 asks whether the player likes the game, 1 asks for a store
 * rating, 2 collects written feedback, and 3 reports the send result. Each button that closes the
 * dialog writes RateIt = 1, so it does not show again. Feedback goes out through the SendAbuse
 * coroutine, which sets SendError for screen 3.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RateIt : MonoBehaviour
{
	public GUISkin mySkin1;

	private Vector2 scale;

	private Vector2 pivotPoint;

	private float wScale;

	private float hScale;

	private int MenuID;

	private int Lid;

	public AudioClip Click;

	/// <summary>
	/// The outer index is the language id Lid (0 English, 1 Russian). Inner indices are fixed slots
	/// shared by both rows; for example, slot 8 is the rating request.
	/// </summary>
	private string[][] RateItStr;

	private string stringToEdit;

	private bool SendError;

	public RateIt()
	{
		scale = new Vector2(1f, 1f);
		RateItStr = new string[][]
		{
			new string[]
			{
				"Like this game? ",
				"No",
				"YES",
				"Write what you do not like,\n we'll try to fix it.",
				"Cancel",
				"Submit",
				"Thank you.\nMessage sent.",
				"Error!\nCan not connect to the server.",
				"Give us a minute.\nPlease rate game.\nIt is important to us.",
				"I do not want",
				"5 stars",
				"Ok"
			},
			new string[]
			{
				"Вам нравится эта игра?",
				"Нет",
				"ДА",
				"Напишите, что Вам не нравится,\nмы постараемся это исправить.",
				"Отмена",
				"Отправить",
				"Спасибо.\nСообщение отправлено.",
				"Ошибка!\nНет связи с сервером.",
				"Уделите нам 1 минуту.\nПожалуйста оцените игру.\nЭто важно для нас.",
				"Не хочу",
				"5 звезд",
				"Ok"
			}
		};
		stringToEdit = string.Empty;
	}

	public virtual void Start()
	{
		// The layout is authored at 960x640 and scaled around the top-left corner, so on a
		// 1920x1080 screen every rect grows by 2 horizontally and 1.6875 vertically.
		wScale = Screen.width / 960f;
		hScale = Screen.height / 640f;
		scale = new Vector2(wScale, hScale);
		// Only the exact value "eng" selects English; any other stored value, or none, shows
		// Russian.
		if (PlayerPrefs.GetString("GameLang") == "eng")
		{
			Lid = 0;
		}
		else
		{
			Lid = 1;
		}
	}

	public virtual void OnGUI()
	{
		if (PlayerPrefs.GetInt("RateIt") == 0)
		{
			// Text colour is reset to white each frame because the grey set for secondary buttons
			// below stays on the shared skin.
			mySkin1.button.normal.textColor = Color.white;
			GUI.skin = mySkin1;
			pivotPoint = Vector2.zero;
			GUIUtility.ScaleAroundPivot(scale, pivotPoint);
			GUI.BeginGroup(new Rect(0f, 0f, 960f, 640f));
			if (MenuID == 0)
			{
				GUI.Box(new Rect(180f, 160f, 600f, 300f), RateItStr[Lid][0]);
				mySkin1.button.normal.textColor = Color.grey;
				if (GUI.Button(new Rect(230f, 348f, 200f, 60f), RateItStr[Lid][1]))
				{
					audio.clip = Click;
					audio.Play();
					MenuID = 2;
				}
				mySkin1.button.normal.textColor = Color.white;
				if (GUI.Button(new Rect(470f, 335f, 270f, 90f), RateItStr[Lid][2]))
				{
					audio.clip = Click;
					audio.Play();
					MenuID = 1;
				}
			}
			else if (MenuID == 1)
			{
				GUI.Box(new Rect(180f, 160f, 600f, 350f), RateItStr[Lid][8]);
				mySkin1.button.normal.textColor = Color.grey;
				if (GUI.Button(new Rect(230f, 370f, 250f, 80f), RateItStr[Lid][9]))
				{
					audio.clip = Click;
					audio.Play();
					PlayerPrefs.SetInt("RateIt", 1);
				}
				mySkin1.button.normal.textColor = Color.white;
				if (GUI.Button(new Rect(483f, 370f, 250f, 80f), RateItStr[Lid][10]))
				{
					audio.clip = Click;
					audio.Play();
					PlayerPrefs.SetInt("RateIt", 1);
					// Opens the platform store page for the package named by GameLang.GameID.
					Application.OpenURL("market://details?id=" + GameLang.GameID);
				}
			}
			else if (MenuID == 2)
			{
				GUI.Box(new Rect(165f, 100f, 650f, 430f), RateItStr[Lid][3]);
				// Input is capped at 500 characters.
				stringToEdit = GUI.TextArea(new Rect(240f, 250f, 500f, 160f), stringToEdit, 500);
				mySkin1.button.normal.textColor = Color.grey;
				if (GUI.Button(new Rect(247f, 420f, 250f, 60f), RateItStr[Lid][4]))
				{
					audio.clip = Click;
					audio.Play();
					PlayerPrefs.SetInt("RateIt", 1);
				}
				mySkin1.button.normal.textColor = Color.white;
				// Submit does nothing while the text area holds no text.
				if (GUI.Button(new Rect(500f, 420f, 250f, 60f), RateItStr[Lid][5]) && stringToEdit != string.Empty)
				{
					audio.clip = Click;
					audio.Play();
					StartCoroutine(SendAbuse());
					// Screen 3 appears at once, before the reply arrives, so it shows the sent
					// message until SendError changes.
					MenuID = 3;
				}
			}
			else if (MenuID == 3)
			{
				if (SendError)
				{
					GUI.Box(new Rect(180f, 160f, 600f, 300f), RateItStr[Lid][7]);
				}
				else
				{
					GUI.Box(new Rect(180f, 160f, 600f, 300f), RateItStr[Lid][6]);
				}
				if (GUI.Button(new Rect(430f, 340f, 120f, 60f), RateItStr[Lid][11]))
				{
					audio.clip = Click;
					audio.Play();
					PlayerPrefs.SetInt("RateIt", 1);
				}
			}
			GUI.EndGroup();
		}
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator SendAbuse()
	{
		WWWForm form = new WWWForm();
		form.AddField("g", GameLang.GameIntID);
		form.AddField("p", GameLang.Platform);
		form.AddField("d", GameLang.tellID);
		form.AddField("y", GameLang.SysLang);
		form.AddField("m", PlayerPrefs.GetString("googlebox"));
		form.AddField("txt", stringToEdit);
		WWW download = new WWW(GameLang.abuseURL, form);
		yield return download;
		// The reply-text check below always assigns SendError last, so the flag ends false only
		// when the body is exactly "ok".
		if (!string.IsNullOrEmpty(download.error))
		{
			SendError = true;
		}
		else
		{
			SendError = false;
		}
		if (download.text != "ok")
		{
			SendError = true;
		}
		else
		{
			SendError = false;
		}
	}

	public virtual void Main()
	{
	}
}
