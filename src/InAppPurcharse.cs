/*
 * Runs the in-game coin store and its pop-up dialogs with IMGUI, driven by the saved integer
 * "ShowShop" as the screen selector and the private MenuID as the dialog within that screen.
 * Screen 0 draws nothing. Screen 1 holds the pay-coins-for-next-level, exit-game and back-to-menu
 * prompts. Screen 2 is the store: its buttons start IABAndroid purchases or a restore, and the
 * IABAndroidManager event handlers later set MenuID to a result dialog. Screen 3 is the
 * not-enough-coins notice, and it leads into the store. CloseShop resets the shared state and
 * stops billing, so the next opening initialises billing again.
 */
using UnityEngine;
using System.Collections;

public class InAppPurcharse : MonoBehaviour {
	
	/// <summary>
	/// Styles are created empty here and get their fonts and textures in Start, so OnGUI must not
	/// run before Start.
	/// </summary>
	private GUIStyle ShopBackGround= new GUIStyle();
	private GUIStyle ShopTitleStyle = new GUIStyle();
	private GUIStyle MenuBackGround = new GUIStyle();
	private GUIStyle EmptyStyle = new GUIStyle();
	
	private GUIStyle ButtonOK = new GUIStyle();
	private GUIStyle ButtonYes = new GUIStyle();
	private GUIStyle ButtonNo = new GUIStyle();
	
	private GUIStyle CoinsTab = new GUIStyle();
	private GUIStyle Button_buy_coins_600 = new GUIStyle();
	private GUIStyle Button_buy_coins_1500 = new GUIStyle();
	private GUIStyle Button_buy_coins_2500 = new GUIStyle();
	private GUIStyle ButtonOpenLevel = new GUIStyle();
	private GUIStyle ButtonOpenShop = new GUIStyle();
	
	/// <summary>
	/// Ratio of the real screen to the 960x640 layout, computed in Start before sWidth and sHeight
	/// may be overwritten.
	/// </summary>
	private Vector2 scale;
    private Vector2 pivotPoint;
    private float sWidth;
    private float sHeight;

	/// <summary>
	/// Four frames of the waiting animation, drawn by GUIProgressBar.
	/// </summary>
	private Texture2D[] WaitingArr; 
	private Texture2D NailaSad;
	
	private AudioClip Click;
	private AudioClip AddCoinsSound;

	/// <summary>
	/// Dialog selector whose meaning depends on "ShowShop". For example 1 is the exit prompt on
	/// screen 1 but the waiting-for-purchase view on screen 2. 100 is used on screen 1 to draw
	/// nothing while the next level loads.
	/// </summary>
	private int MenuID;
	/// <summary>
	/// Set only by billingSupportedEvent and cleared by CloseShop. Purchase buttons show the
	/// billing-unavailable dialog (MenuID 2) while it is false.
	/// </summary>
	private bool Connect2Billing;
	/// <summary>
	/// True until billing is initialised on the first store frame. CloseShop sets it back so every
	/// new opening initialises again.
	/// </summary>
	private bool ShopOpenedFirstTime;
	
	/// <summary>
	/// Row of Messages. It is 1 only when the saved "GameLang" is "rus", otherwise 0.
	/// </summary>
	private int LangID;	
	
	/// <summary>
	/// Animation frame state for GUIProgressBar. Purchase buttons reset it to -1 and 1 so each wait
	/// starts from an empty bar.
	/// </summary>
	private int KadrNumber; 
	private int KadrDirection;
	private float KadrLastTime; 	
	
	/// <summary>
	/// Result of the last CheckInternet run. Buttons set it to true before starting a check, so a
	/// stale false cannot end the new wait at once.
	/// </summary>
	private bool InetStatus = true;

    /// <summary>
    /// Rows are languages (0 English, 1 Russian) and columns are message numbers. Both rows must
    /// keep the same column order, because code picks text only by column index.
    /// </summary>
    private string[,] Messages = {	{"Coins Store",
  									"Checking previous purchases.\nPlease wait...",
									"Exit game?",
									"Purchase\n\"Open All Levels\"\nsuccessfully restored!",
									"Paid ",
									"Waiting for purchasing ...",
									"Sorry, can't connect\nto Google Play.\nTry again.",
									"No Internet Access",
									"Purchase completed\nSUCCESSFULLY",
									"Sorry,\npurchase FAILED",
									"Sorry,\npurchase CANCELED",
									"To open the next level\nneed to pay ",
									" coins.",
									"You have:",
									"Collect more coins or visit\nthe Coins Store.",
									"Need:",
									"The purchase was\nreturned to the seller!",
									"Back to the main menu?"},

									{"Покупка монет",
  									"Проверка прошлых покупок.\nПожалуйста подождите...",
									"Выйти из игры?",
									"Покупка\n\"Открыть все уровни\"\nуспешно восстановлена!",
									"Оплачено ",
									"Ожидание покупки ...",
									"Извините, но Google Play\nне отвечает на запрос!\nПопробуйте еще раз!",
									"Отсутствует доступ\n к сети Интернет!",
									"Покупка УСПЕШНО\nзавершена.",
									"Извините, но покупка\nНЕ УДАЛАСЬ!",
									"Извините, но покупка\nОТМЕНЕНА!",
									"Чтобы открыть следующий\nуровень нужно отдать",
									" монет.",
									"Есть:",
									"Соберите еще монет или\nпосетите Монетный Магазин.",
									"Надо:",
									"Покупка была\nвозвращена продавцу!",
									"Выйти в главное меню?"}								
  									};

    /// <summary>
    /// Passed to IABAndroid.init when the store first opens and when the billing-unavailable dialog
    /// is dismissed.
    /// </summary>
    private string AndroidKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	void Awake () {

	}
	
	/// <summary>
	/// Loads every texture, font and sound once and puts the shop in its hidden state.
	/// </summary>
	void Start () {
		
		sWidth = Screen.width;
		sHeight = Screen.height;
		// For a 480x320 screen this gives (0.5, 0.5), which OnGUI later uses to shrink the 960x640
		// layout.
		scale = new Vector2(sWidth/960, sHeight/640);
		pivotPoint = Vector2.zero;
		
		// On smaller screens the layout is centred in the virtual 960x640 space and then scaled.
		// On larger screens it is centred in real pixels with no scaling.
		if (Screen.width < 960 || Screen.height < 640) {
			sWidth = 960;
			sHeight = 640;	
		}
		
		if (PlayerPrefs.GetString("GameLang") == "rus") {LangID = 1;} else {LangID = 0;}
		
		Click = (AudioClip)Resources.Load("Audio/click");
		AddCoinsSound = (AudioClip)Resources.Load("Audio/moneydrop");
			
		ShopBackGround.normal.background = (Texture2D)Resources.Load("GUI/CoinsShop/menu_shop", typeof(Texture2D));
		CoinsTab.normal.background = (Texture2D)Resources.Load("GUI/CoinsShop/coins_pad", typeof(Texture2D));
		
		
		ShopTitleStyle.font = (Font)Resources.Load("font/PhilosopherBig", typeof(Font));
		ShopTitleStyle.alignment = TextAnchor.MiddleCenter;
		ShopTitleStyle.normal.textColor = new Color(0.9843137f, 0.70980394f, 0.14509805f, 1);	
		
		Button_buy_coins_600.normal.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_600", typeof(Texture2D));
		Button_buy_coins_600.hover.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_600", typeof(Texture2D));
		Button_buy_coins_600.active.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_600_p", typeof(Texture2D));
		Button_buy_coins_600.focused.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_600", typeof(Texture2D));

		Button_buy_coins_1500.normal.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_1500", typeof(Texture2D));
		Button_buy_coins_1500.hover.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_1500", typeof(Texture2D));
		Button_buy_coins_1500.active.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_1500_p", typeof(Texture2D));
		Button_buy_coins_1500.focused.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_1500", typeof(Texture2D));		
		
		Button_buy_coins_2500.normal.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_2500", typeof(Texture2D));
		Button_buy_coins_2500.hover.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_2500", typeof(Texture2D));
		Button_buy_coins_2500.active.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_2500_p", typeof(Texture2D));
		Button_buy_coins_2500.focused.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_buy_coins_2500", typeof(Texture2D));	

		ButtonOpenLevel.normal.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_open_all", typeof(Texture2D));
		ButtonOpenLevel.hover.background = 		(Texture2D)Resources.Load("GUI/CoinsShop/button_open_all", typeof(Texture2D));
		ButtonOpenLevel.active.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_open_all_p", typeof(Texture2D));
		ButtonOpenLevel.focused.background = 	(Texture2D)Resources.Load("GUI/CoinsShop/button_open_all", typeof(Texture2D));	

		MenuBackGround.normal.background = (Texture2D)Resources.Load("GUI/menu_buy_it_png", typeof(Texture2D));

		ButtonOK.normal.background = (Texture2D)Resources.Load("GUI/button_ok_png", typeof(Texture2D));
		ButtonOK.hover.background = (Texture2D)Resources.Load("GUI/button_ok_png", typeof(Texture2D));
		ButtonOK.active.background = (Texture2D)Resources.Load("GUI/button_ok_p_png", typeof(Texture2D));
		ButtonOK.focused.background = (Texture2D)Resources.Load("GUI/button_ok_png", typeof(Texture2D));
		
		// Yes, No and open-store button textures use the raw "GameLang" value as a path suffix,
		// while LangID treats every value but "rus" as English.
		ButtonYes.normal.background = (Texture2D)Resources.Load("GUI/button_yes_png_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		ButtonYes.hover.background = (Texture2D)Resources.Load("GUI/button_yes_png_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		ButtonYes.active.background = (Texture2D)Resources.Load("GUI/button_yes_p_png_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		ButtonYes.focused.background = (Texture2D)Resources.Load("GUI/button_yes_png_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		
		ButtonNo.normal.background = (Texture2D)Resources.Load("GUI/button_no_png_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		ButtonNo.hover.background = (Texture2D)Resources.Load("GUI/button_no_png_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		ButtonNo.active.background = (Texture2D)Resources.Load("GUI/button_no_p_png_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		ButtonNo.focused.background = (Texture2D)Resources.Load("GUI/button_no_png_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		
		ButtonOpenShop.normal.background = (Texture2D)Resources.Load("GUI/button_open_shop_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		ButtonOpenShop.hover.background = (Texture2D)Resources.Load("GUI/button_open_shop_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		ButtonOpenShop.active.background = (Texture2D)Resources.Load("GUI/button_open_shop_p_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		ButtonOpenShop.focused.background = (Texture2D)Resources.Load("GUI/button_open_shop_" + PlayerPrefs.GetString("GameLang"), typeof(Texture2D));
		
		EmptyStyle.font = (Font)Resources.Load("font/Philosopher", typeof(Font));
		EmptyStyle.alignment = TextAnchor.MiddleCenter;
		EmptyStyle.normal.textColor = Color.red;
		EmptyStyle.normal.background = null;

		NailaSad = (Texture2D)Resources.Load("GUI/CoinsShop/naila_sad", typeof(Texture2D));
		
		WaitingArr = new Texture2D[4];
		// Frames are loaded by the names 0 to 3 from the inProgress folder.
		for (int i=0; i<= 3; i++) {
			WaitingArr[i] = (Texture2D)Resources.Load("GUI/CoinsShop/inProgress/"+ i, typeof(Texture2D));
			}
		
		KadrNumber = -1;
		KadrDirection = 1;		
		
		// Hides the shop on every scene start, whatever "ShowShop" held before.
		PlayerPrefs.SetInt("ShowShop", 0);
		MenuID = 0;
		Connect2Billing = false;
		ShopOpenedFirstTime = true;
   }


    /// <summary>
    /// IMGUI can call this several times per frame. Because of that, each branch sets EmptyStyle's
    /// colour and alignment just before it uses the style.
    /// </summary>
    private void OnGUI()
    {
		// Scales around the top-left corner. With scale 0.5 the group's virtual origin (30, 20)
		// lands at (15, 10) on screen.
		if (Screen.width < 960 || Screen.height < 640) {GUIUtility.ScaleAroundPivot(scale, pivotPoint);}		
	
		// All later rectangles are relative to this 900x600 group.
		GUI.BeginGroup(new Rect(sWidth/2-450, sHeight/2-300, 900, 600));
        
		if (PlayerPrefs.GetInt("ShowShop") == 1)
			{
				// Screen 1 draws the shared dialog frame and close spot for every MenuID below 99.
				// The value 100 set on a paid unlock therefore leaves the screen blank while the
				// level loads.
				if (MenuID < 99) {
					GUI.Box(new Rect(207, 150, 487, 302), string.Empty, MenuBackGround);
					if(GUI.Button(new Rect(614,  150, 80, 80), string.Empty, EmptyStyle)) {StartCoroutine("CloseShop"); PlayClickSound();}					
				}
				// Next-level prompt, showing the cost text from columns 11 and 12 with
				// "NextLevelCost" between them.
				if (MenuID == 0) {
					EmptyStyle.normal.textColor = Color.white;
					GUI.Box(new Rect(207, 155, 487, 200), Messages[LangID, 11]+"\n"+PlayerPrefs.GetInt("NextLevelCost").ToString()+Messages[LangID, 12], EmptyStyle);
					if(GUI.Button(new Rect(360, 320, 190, 110), string.Empty, ButtonOK)) {
						// Equal amounts pass. For example, cost 300 with 300 gold leaves 0 and
						// unlocks the level, while 250 gold switches to screen 3 instead.
						if ( PlayerPrefs.GetInt("NextLevelCost") <= PlayerPrefs.GetInt("allGold")) {
							MenuID = 100;
							audio.clip = AddCoinsSound;
        					audio.Play();
							PlayerPrefs.SetInt("allGold", PlayerPrefs.GetInt("allGold") - PlayerPrefs.GetInt("NextLevelCost"));
							// Marks the level in "NextLevelNumber" as paid and saves before the
							// scene change starts 0.6 s later.
							PlayerPrefs.SetInt("PaydLevel_"+PlayerPrefs.GetInt("NextLevelNumber"), 1);
    						PlayerPrefs.Save();
							StartCoroutine("LoadNextLevel");
							
						} else {PlayClickSound(); PlayerPrefs.SetInt("ShowShop", 3);}
						}
					
					}
				
				else if (MenuID == 1) {
					EmptyStyle.normal.textColor = Color.red;
					GUI.Box(new Rect(207, 150, 487, 200), Messages[LangID, 2], EmptyStyle);
					if(GUI.Button(new Rect(250, 310, 190, 110), string.Empty, ButtonYes)) {PlayClickSound(); StartCoroutine("ExitGame");}					
					if(GUI.Button(new Rect(470, 310, 190, 110), string.Empty, ButtonNo)) {StartCoroutine("CloseShop"); PlayClickSound();}
				}
				else if (MenuID == 2) {
					EmptyStyle.normal.textColor = Color.red;
					GUI.Box(new Rect(207, 150, 487, 200), Messages[LangID, 17], EmptyStyle);
					if(GUI.Button(new Rect(250, 310, 190, 110), string.Empty, ButtonYes)) {
						PlayClickSound(); MenuID = 0; PlayerPrefs.SetInt("ShowShop", 0);
						GameObject.Find("LoadingScreen").GetComponent<GUITexture>().enabled= true;
    					GameObject.Find("LoadingScreen").GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
						Application.LoadLevel(0);
						}
					if(GUI.Button(new Rect(470, 310, 190, 110), string.Empty, ButtonNo)) {StartCoroutine("CloseShop");PlayClickSound();}
				}	
		}
		
		
		
		if (PlayerPrefs.GetInt("ShowShop") == 2) {
			// Runs on the first store frame after each CloseShop. The billing-availability answer
			// arrives later through billingSupportedEvent.
			if ( ShopOpenedFirstTime ) {IABAndroid.init(AndroidKey); IABAndroid.startCheckBillingAvailableRequest(); ShopOpenedFirstTime = false;}
			GUI.Box(new Rect(0, 0, 900, 600), string.Empty, ShopBackGround);
			ShopTitleStyle.normal.textColor = new Color(0.9843137f, 0.70980394f, 0.14509805f, 1);	
			GUI.Box(new Rect(0, 20, 900, 100), Messages[LangID, 0], ShopTitleStyle);
			
			// The store's own close spot responds only when no result dialog is open.
			if(GUI.Button(new Rect(820, 0, 80, 80), string.Empty, EmptyStyle) && MenuID == 0) {
				PlayClickSound();
				StartCoroutine("CloseShop");
			}
			
			GUI.Box(new Rect(318, 120, 264, 81), string.Empty, CoinsTab);
			ShopTitleStyle.normal.textColor = new Color(0.9843137f, 0.70980394f, 0.14509805f, 1);	
			GUI.Box(new Rect(390, 133, 180, 60), PlayerPrefs.GetInt("allGold").ToString(), ShopTitleStyle);
			// The buy buttons are only active with no dialog open. The internet check runs
			// alongside the purchase, and a false result arriving later moves the waiting view (1)
			// to the no-internet dialog (3).
			if (MenuID == 0) {
					if(GUI.Button(new Rect(60, 220, 385, 155), string.Empty, Button_buy_coins_600)) {
						PlayClickSound();
						InetStatus = true;
						StartCoroutine("CheckInternet");
						if ( Connect2Billing ) {IABAndroid.purchaseProduct( "smallpack" ); MenuID = 1; KadrNumber = -1; KadrDirection = 1;} else {MenuID = 2;}
						
						}
					if(GUI.Button(new Rect(470, 220, 385, 155), string.Empty, Button_buy_coins_1500)) {
						PlayClickSound();
						InetStatus = true;
						StartCoroutine("CheckInternet");
						if ( Connect2Billing ) {IABAndroid.purchaseProduct( "mediumpack" ); MenuID = 1; KadrNumber = -1; KadrDirection = 1;} else {MenuID = 2;}
						}
					if(GUI.Button(new Rect(60, 400, 385, 155), string.Empty, Button_buy_coins_2500)) {
						PlayClickSound();
						InetStatus = true;
						StartCoroutine("CheckInternet");
						if ( Connect2Billing ) {IABAndroid.purchaseProduct( "largepack" );  MenuID = 1; KadrNumber = -1; KadrDirection = 1;} else {MenuID = 2;}
						}
				
					// The unlock-all button is hidden once "levelComplit" reaches 19. The purchase
					// handler sets it to 100.
					if ( PlayerPrefs.GetInt("levelComplit") < 19 ) {
					if(GUI.Button(new Rect(470, 400, 385, 155), string.Empty, ButtonOpenLevel)) {
						PlayClickSound();
						InetStatus = true;
						StartCoroutine("CheckInternet");
							if ( Connect2Billing ) {
								// The first press asks for a restore and shows the checking view
								// (7). transactionsRestoredEvent then sets "TryToRestore" to 1 and
								// starts the "openall" purchase itself. Later presses buy
								// directly.
								if ( PlayerPrefs.GetInt("TryToRestore") == 0 ) {IABAndroid.restoreTransactions(); MenuID = 7;} else {IABAndroid.purchaseProduct( "openall" ); MenuID = 1;}
								KadrNumber = -1; KadrDirection = 1;} else {MenuID = 2;}
						
						}
					}
				
				}
			
			
			
			
				// Dialog overlay for any MenuID above 0. Its close spot returns to MenuID 0 even
				// while a purchase is still pending.
				if ( MenuID > 0 ) {
					GUI.Box(new Rect(207, 230, 487, 302), string.Empty, MenuBackGround);
				if(GUI.Button(new Rect(614,  230, 80, 80), string.Empty, EmptyStyle)) {
					PlayClickSound();
					MenuID = 0;
				}
				}			
			
				if (MenuID == 1) {
					// The waiting view leaves only through a purchase event, the overlay close
					// spot, or a failed internet check.
					if (!InetStatus) {MenuID = 3;}
					GUIProgressBar();
					EmptyStyle.normal.textColor = Color.white;
					GUI.Box(new Rect(207, 380, 487, 100), Messages[LangID, 5], EmptyStyle);
				}
				else if (MenuID == 2) {
					EmptyStyle.normal.textColor = Color.red;
					GUI.Box(new Rect(207, 230, 487, 200), Messages[LangID, 6], EmptyStyle);
					if(GUI.Button(new Rect(360, 400, 190, 110), string.Empty, ButtonOK)) {
						// Initialises billing again only while no availability answer has enabled
						// it.
						if ( !Connect2Billing ) {IABAndroid.init(AndroidKey);}
						PlayClickSound();
						MenuID = 0;
						}
					
					}
				else if (MenuID == 3) {
					EmptyStyle.normal.textColor = Color.red;
					GUI.Box(new Rect(207, 230, 487, 200), Messages[LangID, 7], EmptyStyle);
					if(GUI.Button(new Rect(360, 390, 190, 110), string.Empty, ButtonOK)) {
						PlayClickSound();
						MenuID = 0;
						}
					
					}
				else if (MenuID == 4) {
					EmptyStyle.normal.textColor = Color.green;
					GUI.Box(new Rect(207, 230, 487, 200), Messages[LangID, 8], EmptyStyle);
					if(GUI.Button(new Rect(360, 390, 190, 110), string.Empty, ButtonOK)) {
						PlayClickSound();
						MenuID = 0;
						// After an unlock-all purchase "levelComplit" is 100, and OK also loads
						// scene 0. Both paths close the shop.
						if (PlayerPrefs.GetInt("levelComplit") == 100) {
								StartCoroutine("CloseShop");
								GameObject.Find("LoadingScreen").GetComponent<GUITexture>().enabled= true;
    							GameObject.Find("LoadingScreen").GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
								Application.LoadLevel(0);
						} 
						StartCoroutine("CloseShop");
						
						}
					
					}
				else if (MenuID == 5) {
					if (!InetStatus) {MenuID = 3;}
					EmptyStyle.normal.textColor = Color.red;
					GUI.Box(new Rect(207, 230, 487, 200), Messages[LangID, 9], EmptyStyle);
					if(GUI.Button(new Rect(360, 390, 190, 110), string.Empty, ButtonOK)) {
						PlayClickSound();
						MenuID = 0;
						}
					}
				else if (MenuID == 6) {
					if (!InetStatus) {MenuID = 3;}
					EmptyStyle.normal.textColor = Color.red;
					GUI.Box(new Rect(207, 230, 487, 200), Messages[LangID, 10], EmptyStyle);
					if(GUI.Button(new Rect(360, 390, 190, 110), string.Empty, ButtonOK)) {
						PlayClickSound();
						MenuID = 0;
						}
					}
				else if (MenuID == 7) {
					if (!InetStatus) {MenuID = 3;}
					GUIProgressBar();
					EmptyStyle.normal.textColor = Color.white;
					GUI.Box(new Rect(207, 380, 487, 100), Messages[LangID, 1], EmptyStyle);
				}
						
				else if (MenuID == 8) {
					EmptyStyle.normal.textColor = Color.green;
					GUI.Box(new Rect(207, 230, 487, 200), Messages[LangID, 3], EmptyStyle);
					if(GUI.Button(new Rect(360, 390, 190, 110), string.Empty, ButtonOK)) {
						PlayClickSound();
						StartCoroutine("CloseShop");
						StartCoroutine("LoadMainMenu");
						
						}
					
					}

				else if (MenuID == 9) {
					EmptyStyle.normal.textColor = Color.red;
					GUI.Box(new Rect(207, 230, 487, 200), Messages[LangID, 16], EmptyStyle);
					if(GUI.Button(new Rect(360, 390, 190, 110), string.Empty, ButtonOK)) {
						PlayClickSound();
						if (PlayerPrefs.GetInt("levelComplit") == 0) {
							StartCoroutine("CloseShop");
							StartCoroutine("LoadMainMenu");
							} else {
							StartCoroutine("CloseShop");
						}
						}
					
					}
			}
			
			
		// Not-enough-coins screen showing "NextLevelCost" against "allGold". Its button switches
		// to the store and keeps the current MenuID.
		if (PlayerPrefs.GetInt("ShowShop") == 3) {
			GUI.Box(new Rect(150, 100, 600, 400), string.Empty, ShopBackGround);
			GUI.Box(new Rect(190, 250, 111, 233), NailaSad, EmptyStyle);
			if(GUI.Button(new Rect(670,  100, 80, 80), string.Empty, EmptyStyle)) {
				PlayClickSound();
				StartCoroutine("CloseShop");
			}
			EmptyStyle.normal.textColor = Color.white;
			// Alignment is changed for the two labels and put back to centred at the end, since
			// every other screen expects centred text.
			EmptyStyle.alignment = TextAnchor.MiddleRight;
			GUI.Box(new Rect(295, 130, 150, 150), Messages[LangID, 15].ToString()+"\n\n"+Messages[LangID, 13].ToString(), EmptyStyle);
			EmptyStyle.alignment = TextAnchor.MiddleLeft;
			GUI.Box(new Rect(550, 130, 150, 150), Messages[LangID, 12].ToString()+"\n\n"+Messages[LangID, 12].ToString(), EmptyStyle);
			ShopTitleStyle.normal.textColor = new Color(0.9843137f, 0.70980394f, 0.14509805f, 1);	
			GUI.Box(new Rect(450, 125, 100, 75), PlayerPrefs.GetInt("NextLevelCost").ToString(), ShopTitleStyle);
			GUI.Box(new Rect(450, 195, 100, 75), PlayerPrefs.GetInt("allGold").ToString(), ShopTitleStyle);
			EmptyStyle.alignment = TextAnchor.MiddleCenter;
			GUI.Box(new Rect(300, 270, 430, 110), Messages[LangID, 14].ToString(), EmptyStyle);
			if(GUI.Button(new Rect(340, 380, 350, 100), string.Empty, ButtonOpenShop)) {
				PlayClickSound();
				PlayerPrefs.SetInt("ShowShop", 2);
			}
		}
			GUI.EndGroup();
    }

    /// <summary>
    /// Subscribes in pairs with OnDisable, so the billing events reach only an enabled instance.
    /// </summary>
    private void OnEnable()
    {
        IABAndroidManager.billingSupportedEvent += billingSupportedEvent;
        IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
        IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
        IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
        IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
        IABAndroidManager.transactionsRestoredEvent += transactionsRestoredEvent;
        IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailedEvent;
    }
    private void OnDisable()
    {
        IABAndroidManager.billingSupportedEvent -= billingSupportedEvent;
        IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
        IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
        IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
        IABAndroidManager.transactionsRestoredEvent -= transactionsRestoredEvent;
        IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailedEvent;
    }	
	
	
	// Update is called once per frame
	void Update () {
	if ( Input.GetKeyDown( KeyCode.Home ) || Input.GetKeyDown( KeyCode.Escape ) ) {
		if (Application.loadedLevel == 0) {
			PlayClickSound();
			MenuID = 1;
			PlayerPrefs.SetInt("ShowShop", 1);							
		} else {
			PlayClickSound();
			MenuID = 2;
			PlayerPrefs.SetInt("ShowShop", 1);						
		}
	}
	}
	
	
	void OnApplicationPause(bool PauseStatus) {
	}
	
	
	
	/// <summary>
	/// Availability answer from billing. It gates every purchase and restore button.
	/// </summary>
	void billingSupportedEvent( bool isSupported )
	{
		Connect2Billing = isSupported;
	}
	

    /// <summary>
    /// Credits coins or unlocks levels by product id and saves. The result is posted through
    /// SendShopRezult even when the id is unknown, and an unknown id shows the failure dialog (5).
    /// </summary>
    void purchaseSucceededEvent(string productId)
    {
		if ( productId == "smallpack" ) 
							{ 
							audio.clip = AddCoinsSound;
       						audio.Play();
							PlayerPrefs.SetInt("allGold", PlayerPrefs.GetInt("allGold") + 500);
							MenuID = 4;
							PlayerPrefs.SetInt("ShowShop", 2);	
							}
		else if ( productId == "mediumpack") 
							{
							audio.clip = AddCoinsSound;
       						audio.Play();
							PlayerPrefs.SetInt("allGold", PlayerPrefs.GetInt("allGold") + 1500);
							MenuID = 4;
							PlayerPrefs.SetInt("ShowShop", 2);	
							}
		else if ( productId == "largepack") 
							{
							audio.clip = AddCoinsSound;
       						audio.Play();
							PlayerPrefs.SetInt("allGold", PlayerPrefs.GetInt("allGold") + 2500);
							MenuID = 4;
							PlayerPrefs.SetInt("ShowShop", 2);	
							}
		else if ( productId == "openall") 
							{
							audio.clip = AddCoinsSound;
       						audio.Play();
							// Unlocking all sets "levelComplit" to 100 and marks levels 0 through
							// 30 as paid.
							PlayerPrefs.SetInt("levelComplit", 100);
								for (int i=0; i<=30; i++) {
   									PlayerPrefs.SetInt("PaydLevel_"+i, 1);
								}
							// A success arriving while "TryToRestore" is still 0 shows the
							// restored message (8) instead of the ordinary success (4).
							if ( PlayerPrefs.GetInt("TryToRestore") == 0 ) {MenuID = 8;} else {MenuID = 4;}
							PlayerPrefs.SetInt("ShowShop", 2);	
							}
		else 		{
						MenuID = 5;
						PlayerPrefs.SetInt("ShowShop", 2);	
					}
					
		PlayerPrefs.SetInt("ShowAdMob", 1);
		PlayerPrefs.Save();
		StartCoroutine(SendShopRezult(productId, 1));
					
    }

    void purchaseCancelledEvent(string productId)
    {
        Debug.Log("DEBUG: purchaseCancelledEvent: " + productId);
		MenuID = 6;
		PlayerPrefs.SetInt("ShowShop", 2);
    }

    void purchaseFailedEvent(string productId)
    {
		MenuID = 5;
		PlayerPrefs.SetInt("ShowShop", 2);
    }

    /// <summary>
    /// Marks the restore as tried, so later unlock presses buy directly. The purchase is started
    /// only if the checking view is still open.
    /// </summary>
    void transactionsRestoredEvent()
    {
		PlayerPrefs.SetInt("TryToRestore", 1);
		if ( MenuID == 7 ) {MenuID = 1; PlayerPrefs.SetInt("ShowShop", 2); IABAndroid.purchaseProduct( "openall" );}
    }

    void transactionRestoreFailedEvent(string error)
    {
		}
		
	/// <summary>
	/// Reverses a refunded product and shows the refund notice (9). A refunded unlock also clears
	/// all level progress and deletes the red_, blue_ and green_ keys 1 to 6.
	/// </summary>
	void purchaseRefundedEvent( string productId )
    {
		if ( productId == "smallpack" ) 
							{ 
							PlayerPrefs.SetInt("allGold", PlayerPrefs.GetInt("allGold") - 500);
							MenuID = 9;
							PlayerPrefs.SetInt("ShowShop", 2);	
							}
		else if ( productId == "mediumpack") 
							{
							PlayerPrefs.SetInt("allGold", PlayerPrefs.GetInt("allGold") - 1500);
							MenuID = 9;
							PlayerPrefs.SetInt("ShowShop", 2);	
							}
		else if ( productId == "largepack") 
							{
							PlayerPrefs.SetInt("allGold", PlayerPrefs.GetInt("allGold") - 2500);
							MenuID = 9;
							PlayerPrefs.SetInt("ShowShop", 2);	
							}
		else if ( productId == "openall") 
							{
							 PlayerPrefs.SetInt("levelComplit", 0);
    							for (int i=0; i<=30; i++) {
   									PlayerPrefs.SetInt("PaydLevel_"+i, 0);
								}
								for (int i=1; i<=6; i++) {
									PlayerPrefs.DeleteKey("red_"+i);
									PlayerPrefs.DeleteKey("blue_"+i);
									PlayerPrefs.DeleteKey("green_"+i);
								}
							MenuID = 9;
							PlayerPrefs.SetInt("ShowShop", 2);	
							}
		// Clamps the balance at 0. For example, 300 gold minus a 1500 refund gives -1200, which is
		// stored as 0.
		if ( PlayerPrefs.GetInt("allGold") < 0 ) {PlayerPrefs.SetInt("allGold", 0);}
	}
	
	/// <summary>
	/// After 0.1 s, hides every screen and stops billing only if it was available. It clears the
	/// flags so the next store opening starts from init.
	/// </summary>
	IEnumerator CloseShop() {
		yield return new WaitForSeconds(0.1f);
  		PlayerPrefs.SetInt("ShowShop", 0);
		MenuID = 0;
		if ( Connect2Billing ) {IABAndroid.stopBillingService();}
		Connect2Billing = false;
		ShopOpenedFirstTime = true;
		}
		
	/// <summary>
	/// Shows the grey loading overlay and closes the shop, then loads the scene whose index is
	/// stored in "NextLevelNumber".
	/// </summary>
	IEnumerator LoadNextLevel() {
		yield return new WaitForSeconds(0.6f);
		GameObject.Find("LoadingScreen").GetComponent<GUITexture>().enabled= true;
    	GameObject.Find("LoadingScreen").GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		StartCoroutine("CloseShop");
		Application.LoadLevel(PlayerPrefs.GetInt("NextLevelNumber"));
	}
	
	IEnumerator LoadMainMenu() {
		yield return new WaitForSeconds(0.8f);
		GameObject.Find("LoadingScreen").GetComponent<GUITexture>().enabled= true;
    	GameObject.Find("LoadingScreen").GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
		Application.LoadLevel(0);
	}
   
	/// <summary>
	/// Polls a fixed web address once per frame. It sets InetStatus to false on an error or after 4
	/// s without completion, and to true otherwise.
	/// </summary>
	IEnumerator CheckInternet() {
		var url = "http://google.com";
    	float duration = 0.0f;
    	var connectionTimeOut = 4.0f; // Seconds.
    	var www = new WWW(url);
    	while(!www.isDone && duration < connectionTimeOut && www.error == null) {
        	duration += Time.deltaTime;
        	yield return 0;
   		 }
    	if(www.error != null || duration >= connectionTimeOut) {
        	InetStatus = false;
    	} else {
        	InetStatus = true; 
    	}
	}
	
	
	/// <summary>
	/// Posts the product id and quantity with the device identifier, "levelComplit", system
	/// language and the saved "googlebox" string. The response is not read.
	/// </summary>
	IEnumerator SendShopRezult(string productIdentifier, int quantity) {
		string url = "http://stats.example/app/stat.php";	
		WWWForm form = new WWWForm();
		form.AddField("g", 1);
		form.AddField("p", 3);
		form.AddField("d", SystemInfo.deviceUniqueIdentifier);
		form.AddField("l", PlayerPrefs.GetInt("levelComplit"));
		form.AddField("y", Application.systemLanguage.ToString());
		form.AddField("m", PlayerPrefs.GetString("googlebox"));
		form.AddField("prd", productIdentifier);
    	form.AddField("cnt", quantity);	
		WWW www = new WWW(url, form);
		
		yield return www;
	}
	
	
	/// <summary>
	/// Starts CloseShop, then quits 0.6 s later.
	/// </summary>
	IEnumerator ExitGame() {
		StartCoroutine("CloseShop");
		yield return new WaitForSeconds(0.6f);
		Application.Quit();	
			
	}
	
	/// <summary>
	/// Every 0.3 s it advances the frame. Going forward it draws frames 0 to KadrNumber, so the bar
	/// fills from 1 to 4 icons. At 4 it restarts at 0 going backward and draws frames KadrNumber to
	/// 3, so icons vanish from the left. At 4 again it resets to -1, an empty bar.
	/// </summary>
	void GUIProgressBar() {
		if  (Time.time - KadrLastTime > 0.3) {
			KadrLastTime = Time.time;
			KadrNumber = KadrNumber + 1;
			if ( KadrNumber > 3 && KadrDirection > 0 ) {KadrNumber = 0; KadrDirection = -1;}
			if ( KadrNumber > 3 && KadrDirection < 0 ) {KadrNumber = -1; KadrDirection = 1;}
			}
		
		if ( KadrDirection > 0 ) { 
		for (int i=0; i<= 3; i++) {
			if ( i <= KadrNumber) {GUI.DrawTexture(new Rect(290+i*85, 320, 69, 69), WaitingArr[i], ScaleMode.ScaleToFit, true, 1.0f);}
			}
		}
		
		if ( KadrDirection < 0 ) { 
		for (int i=0; i<= 3; i++) {
			if ( i >= KadrNumber) {GUI.DrawTexture(new Rect(290+i*85, 320, 69, 69), WaitingArr[i], ScaleMode.ScaleToFit, true, 1.0f);}
			}
		}		
		
		
		}

	/// <summary>
	/// Plays through the same AudioSource as the coin sound, so a click cuts off any coin sound
	/// still playing.
	/// </summary>
	private void PlayClickSound() {
		audio.clip = Click;
 	    audio.Play();
	}

}
