/*
 * Draws and drives the in-level pull-down pause menu, which also serves as the end-of-level
 * screen, plus the corner pause/play button. It tracks the level timer, sound and music toggles,
 * and the gold, jewels and keys collected. Start loads styles and textures from Resources and
 * reads saved settings from PlayerPrefs. Update moves the menu's vertical position gMenuPossY from
 * the Menu key, touch drags and the static moveDown flag, and OnGUI draws the menu at that
 * position. State is shared with other scripts through static flags on this class,
 * game_level_loading_screen, game_level_start_camera and game_level_varible, and through
 * PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class game_gui_pauseMenu : MonoBehaviour
{
    /// <summary>
    /// Static gate read by OnGUI; the menu group is drawn only while this is true. Start sets it to
    /// true.
    /// </summary>
    public static bool exitMenuOn;
    public Rect windowRect = new Rect(0,0,800,480);
    public Texture menuImg;
    public GUIStyle menuStyle;
    public GUIStyle textStyle;
    public GUIStyle textStyle2;
    public GUIStyle buttonExitStyle;
    public GUIStyle buttonMenuStyle;
    public GUIStyle buttonRestStyle;
    public GUIStyle buttonContStyle;
    public GUIStyle JewelsPadStyle;
    public GUIStyle StatsPadStyle;
    public GUIStyle CoinsRightPadStyle;
    public GUIStyle PauseButtonStyle;
    public GUIStyle PlayButtonStyle;
    public Texture musicTexture;
    public Texture sounTexture;
    public Texture TNTexture;
    public GUIStyle gem1Style;
    public Rect gem1Rect;
    public GUIStyle gem2Style;
    public Rect gem2Rect;
    public float gMenuPossX;
    public float gMenuPossY;
    /// <summary>
    /// True while the menu should be open or opening; Update animates gMenuPossY toward -20 when
    /// true and toward -431 when false. It is shared statically, so the pause button, the Menu key
    /// and touch release all set it.
    /// </summary>
    public static bool moveDown;
    public SidescrollControl playerStatuse;
    public GameObject playerObject;
    public int jevelsInt;
    /// <summary>
    /// True while a touch drag owns the menu. OnGUI sets it when the pointer is over the menu box
    /// tooltip, and Update clears it on release or when there are no touches.
    /// </summary>
    public static bool slideOn;
    /// <summary>
    /// startPosY is the last y used for incremental drag steps, and startPosYb is the y where the
    /// touch began, used for the release threshold.
    /// </summary>
    float startPosY;
    float startPosYb;
    public string helpVar;
    private Vector2 scale = Vector2.one;
    private Vector2 pivotPoint;
    public float wScale;
    public float hScale;
    /// <summary>
    /// Seconds spent in this level, loaded from PlayerPrefs in Start and raised once per second by
    /// LevelTimeSet.
    /// </summary>
    public int thisLevelTime;
    public float startTime;
    int fps; float fpsSum; int fpsCount;
    public float zoomButtomX;
    public float jampButtonX;
    public float leftSideButtonX ;
    public float rightSideButton;
    public GameObject load1st;
    public GameObject zoomButtonObj;
    public bool onSave = false;
    public AudioClip Click;
    public int KeyInLevel;
    /// <summary>
    /// Toggle flags for music (wP) and sound (sP). They hold the state the next toggle switches to,
    /// not the current one, as traced in VolumeSet.
    /// </summary>
    float wP = 1;
    float sP = 1;
    
    public int BannerWidth = 320;
    public int BannerHeight = 50;
    int PauseButtonW = 120;
    int PauseButtonH = 120;
    int PauseOffset = 20;

    public IEnumerator Start () {
        // On the first visit to a level its time key is created as 0 and thisLevelTime keeps its
        // inspector value. Otherwise the saved seconds carry over into this run.
        if (!PlayerPrefs.HasKey("level" + Application.loadedLevel + "Time")) {
            PlayerPrefs.SetInt("level" + Application.loadedLevel + "Time", 0);
        }else {
            thisLevelTime = PlayerPrefs.GetInt("level" + Application.loadedLevel + "Time");
        }
        startTime = Time.time;
        textStyle.alignment = TextAnchor.MiddleLeft;
        textStyle2.alignment = TextAnchor.MiddleCenter;

        gMenuPossY = -500;
        // On screens under 800 px wide, which OnGUI scales, gMenuPossX stays at its serialized
        // value. Example: a width of 1280 gives 240.
        if( Screen.width >= 800) {
            gMenuPossX = (Screen.width/2)-400;
        }
        float sW = Screen.width;
        float sH = Screen.height;
        // Scale factors against an 800x480 layout. Example: a 480x320 screen gives 0.6 and about
        // 0.667, and OnGUI applies them only below 800 px width.
        wScale = sW/800;
        hScale = sH/480;
        scale = new Vector2(wScale, hScale);

        // The player object named "Player" must exist, or GetComponent is called on null.
        slideOn = false;
        playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
        playerObject = GameObject.Find("Player");
        exitMenuOn = true;
        moveDown = false;
        // Jewel-pad variant per scene index. Scenes 10 and 20 get 0, so no jewel pad is drawn and
        // OnGUI shows the key count there instead. Scene 0 gets 4, for which no gem rects are
        // assigned below.
        if (Application.loadedLevel == 0) jevelsInt = 4;
        if (Application.loadedLevel == 1) jevelsInt = 1;
        if (Application.loadedLevel == 2) jevelsInt = 2;
        if (Application.loadedLevel == 3) jevelsInt = 3;
        if (Application.loadedLevel == 4) jevelsInt = 1;
        if (Application.loadedLevel == 5) jevelsInt = 2;
        if (Application.loadedLevel == 6) jevelsInt = 3;
        if (Application.loadedLevel == 7) jevelsInt = 1;
        if (Application.loadedLevel == 8) jevelsInt = 2;
        if (Application.loadedLevel == 9) jevelsInt = 3;
        if (Application.loadedLevel == 10) jevelsInt = 0;
        if (Application.loadedLevel == 11) jevelsInt = 1;
        if (Application.loadedLevel == 12) jevelsInt = 2;
        if (Application.loadedLevel == 13) jevelsInt = 3;
        if (Application.loadedLevel == 14) jevelsInt = 1;
        if (Application.loadedLevel == 15) jevelsInt = 2;
        if (Application.loadedLevel == 16) jevelsInt = 3;
        if (Application.loadedLevel == 17) jevelsInt = 1;
        if (Application.loadedLevel == 18) jevelsInt = 2;
        if (Application.loadedLevel == 19) jevelsInt = 3;
        if (Application.loadedLevel == 20) jevelsInt = 0;
        menuStyle.normal.background = Resources.Load("GUI/pulldown_menu_pad_2") as Texture2D;
        // The background texture name is built from the variant, so jevelsInt 2 loads
        // "GUI/jewels_pad_2".
        if (jevelsInt > 0 ) {
            JewelsPadStyle.normal.background = Resources.Load("GUI/jewels_pad_"+jevelsInt) as Texture2D;
        }else {
            JewelsPadStyle.normal.background = null;
        }
        // Each variant picks two gem textures and their positions inside the menu group. These are
        // drawn in OnGUI only when the matching levelAlmaze flag is set.
        if (jevelsInt == 1) {
            gem1Style.normal.background = Resources.Load("GUI/jewel_green_png") as Texture2D;
            gem2Style.normal.background = Resources.Load("GUI/jewel_red_png") as Texture2D;
            gem1Rect = new Rect(68,436,36,31);
            gem2Rect = new Rect(115,436,27,29);
        }
        if (jevelsInt == 2) {
            gem1Style.normal.background = Resources.Load("GUI/jewel_blue_png") as Texture2D;
            gem2Style.normal.background = Resources.Load("GUI/jewel_green_png") as Texture2D;
            gem1Rect = new Rect(65,436,35,27);
            gem2Rect = new Rect(111,436,38,31);
        }
        if (jevelsInt == 3) {
            gem1Style.normal.background = Resources.Load("GUI/jewel_red_png") as Texture2D;
            gem2Style.normal.background = Resources.Load("GUI/jewel_blue_png") as Texture2D;
            gem1Rect = new Rect(70,436,27,29);
            gem2Rect = new Rect(112,436,35,29);
        }
        
        CoinsRightPadStyle.font = Resources.Load("font/Philosopher", typeof(Font)) as Font;
        CoinsRightPadStyle.alignment = TextAnchor.MiddleCenter;
        CoinsRightPadStyle.normal.textColor = new Color(0.22745098039215686274509803921569f,
                                                        0.1215686274509803921568627450980f,
                                                        0.078431372549019607843137254901961f, 1);
        CoinsRightPadStyle.normal.background = null;
        
        StatsPadStyle.normal.background = Resources.Load("GUI/stats_pad_1") as Texture2D;
        // Adds a component whose type name is taken from a loaded resource's name, so the resource
        // must exist and share its name with a script class.
        gameObject.AddComponent(Resources.Load("Scripts/game_menu_almaseBase").name);
        load1st = GameObject.Find("LoadingScreen");
        zoomButtonObj = GameObject.Find("b_zoom");
        onSave = false;
        
        // A saved language of "rus" switches the exit, restart and continue button textures to the
        // "_rus" variants. Any other value keeps the default names.
        string suffix = "";        
        if (PlayerPrefs.GetString("GameLang") == "rus") {
            suffix = "_rus";
        }
        buttonMenuStyle.normal.background = Resources.Load("GUI/button_exit_png" + suffix) as Texture2D;
        buttonMenuStyle.hover.background = Resources.Load("GUI/button_exit_png" + suffix) as Texture2D;
        buttonMenuStyle.active.background = Resources.Load("GUI/button_exit_p_png" + suffix) as Texture2D;
        buttonMenuStyle.focused.background = Resources.Load("GUI/button_exit_png" + suffix) as Texture2D;
        buttonRestStyle.normal.background = Resources.Load("GUI/button_restart_png" + suffix) as Texture2D;
        buttonRestStyle.hover.background = Resources.Load("GUI/button_restart_png" + suffix) as Texture2D;
        buttonRestStyle.active.background = Resources.Load("GUI/button_restart_p_png" + suffix) as Texture2D;
        buttonRestStyle.focused.background = Resources.Load("GUI/button_restart_png" + suffix ) as Texture2D;
        buttonContStyle.normal.background = Resources.Load("GUI/button_continue_png" + suffix ) as Texture2D;
        buttonContStyle.hover.background = Resources.Load("GUI/button_continue_png" + suffix ) as Texture2D;
        buttonContStyle.active.background = Resources.Load("GUI/button_continue_p_png" + suffix ) as Texture2D;
        buttonContStyle.focused.background = Resources.Load("GUI/button_continue_png" + suffix ) as Texture2D;
        
        PauseButtonStyle.normal.background = Resources.Load("GUI/button_pause_png") as Texture2D;
        PauseButtonStyle.hover.background = Resources.Load("GUI/button_pause_png") as Texture2D;
        PauseButtonStyle.active.background = Resources.Load("GUI/button_pause_png") as Texture2D;
        PauseButtonStyle.focused.background = Resources.Load("GUI/button_pause_png") as Texture2D;
        PlayButtonStyle.normal.background = Resources.Load("GUI/button_play_png") as Texture2D;
        PlayButtonStyle.hover.background = Resources.Load("GUI/button_play_png") as Texture2D;
        PlayButtonStyle.active.background = Resources.Load("GUI/button_play_png") as Texture2D;
        PlayButtonStyle.focused.background = Resources.Load("GUI/button_play_png") as Texture2D;
        TNTexture = Resources.Load("GUI/tn_logo_png") as Texture;
        Click = Resources.Load("Audio/click") as AudioClip;
        // With no saved music setting, 1 is stored and wP stays at its initial 1. Either way
        // MusicSet below runs once to apply the setting, which also flips wP.
        if (!PlayerPrefs.HasKey("musicVolume")) {
            PlayerPrefs.SetInt("musicVolume", 1 );
        }else {
            wP = PlayerPrefs.GetInt("musicVolume");
        }
        
        if (!PlayerPrefs.HasKey("allVolume")) {
            PlayerPrefs.SetInt("allVolume", 1 );
        }else {
            sP = PlayerPrefs.GetInt("allVolume");
        }
        
        // Each call toggles, so calling it once with the loaded flag applies the saved state. A
        // stored 1 turns sound on and leaves sP at 0.
        VolumeSet();
        MusicSet();
        // Everything after this runs one second after Start. Until then the key total, banner size
        // and pause button layout keep their defaults.
        yield return new WaitForSeconds(1);
        // The key counter's denominator is 1 when an object named "KeySpawnSystem" exists,
        // otherwise 0.
        if (GameObject.Find("KeySpawnSystem")) {
            KeyInLevel = 1;
        }else {
            KeyInLevel = 0;
        }
        
        if(Screen.width == 800) {
            BannerWidth= 480;
            BannerHeight = 75;
        }
        
        // Narrower screens push the pause button further down: 50 px under 1000 width, 20
        // otherwise. Under 800 width it also shrinks to 100x88.
        if(Screen.width < 1000) {
            PauseOffset = 50;
        }else {
            PauseOffset = 20;
        }
        if(Screen.width < 800) {
            PauseButtonW = 100;
            PauseButtonH = 88;
        }else {
            PauseButtonW = 120;
            PauseButtonH = 120;
        }
    }
    /// <summary>
    /// Called by Unity possibly several times per frame. Positions are in 800x480 layout units
    /// inside a group moved by gMenuPossX and gMenuPossY, so Update's changes to gMenuPossY slide
    /// the whole menu.
    /// </summary>
    public virtual void OnGUI () {
        pivotPoint = Vector2.zero;
        if(Screen.width < 800) GUIUtility.ScaleAroundPivot ( scale, pivotPoint );

        // The menu is hidden during loading, while returning to the menu, and while the shop is
        // requested through the ShowShop key, which the continue button sets for locked levels.
        if (exitMenuOn && !game_level_loading_screen.loadingOn && !game_level_loading_screen.goMenu && PlayerPrefs.GetInt("ShowShop") == 0) {
            GUI.BeginGroup(new Rect(gMenuPossX,gMenuPossY,800,560));
                // The tooltip "canSlide" is reported through GUI.tooltip when the pointer is over
                // this box, and that is what lets a touch drag the menu.
                GUI.Box(new Rect(0,-76,800,560), new GUIContent("", "canSlide"), menuStyle);
                GUI.Box(new Rect(52,432,108,37), "", JewelsPadStyle);
                int tempColl;
                // Before saving, the shown total adds this run's gold to the saved total. After
                // SaveProgres has already added it into allGold, only the saved value is shown so
                // the run is not counted twice.
                if (!onSave) {
                    tempColl = PlayerPrefs.GetInt("allGold") + game_level_varible.goldColl ;
                }else {
                    tempColl = PlayerPrefs.GetInt("allGold");
                }
                GUI.Box(new Rect(670,434,73,37), "" + tempColl, CoinsRightPadStyle);
                
                if (Application.loadedLevel == 10 || Application.loadedLevel == 20) {
                    GUI.Box(new Rect(105,434,54,37), "" + PlayerPrefs.GetInt("allKey"), CoinsRightPadStyle);
                }
                
                if (game_level_varible.levelAlmaze1) {
                        GUI.Box(gem1Rect, "",gem1Style);
                }
                if (game_level_varible.levelAlmaze2) {
                        GUI.Box(gem2Rect, "",gem2Style);
                }
                
                // Stats and most buttons appear only once the menu is pulled below -400. At the
                // resting position of -431 only the bottom strip with gold and jewels shows.
                if (gMenuPossY > -400 ) {
                        GUI.Box(new Rect(45,240,703,66), "", StatsPadStyle);
                        if (GUI.Button (new Rect(70, 350,210,60), "", buttonMenuStyle )) {
                            PlayClickSound();
                            // Replaces this level's previous contribution in the overall time with
                            // the current one. Example: allTime 500, stored level time 120 and
                            // thisLevelTime 90 give 470.
                            PlayerPrefs.SetInt("allTime", PlayerPrefs.GetInt("allTime") - PlayerPrefs.GetInt("level" + Application.loadedLevel + "Time") + thisLevelTime) ;
                            PlayerPrefs.SetInt("level" + Application.loadedLevel + "Time",  thisLevelTime);
                            StartCoroutine(GoMenu());
                        }
                        
                        if (GUI.Button (new Rect(290, 350,210,60), "", buttonRestStyle )) {
                            PlayClickSound();
                            // Setting goMenu before reloading also makes GoMenu's guard skip if
                            // the exit is pressed during the same load.
                            game_level_loading_screen.goMenu = true;
                            game_level_loading_screen.loadingOn = false;
                            PlayerPrefs.SetInt("allTime", PlayerPrefs.GetInt("allTime") - PlayerPrefs.GetInt("level" + Application.loadedLevel + "Time") + thisLevelTime) ;
                            PlayerPrefs.SetInt("level" + Application.loadedLevel + "Time",  thisLevelTime );
                            Application.LoadLevel(Application.loadedLevel);
                        }
                        if (GUI.Button(new Rect(112,115,107,100), sounTexture,  buttonExitStyle )) {
                            VolumeSet();
                        }

                        if (GUI.Button(new Rect(352,115,107,100), musicTexture, buttonExitStyle)) {
                            MusicSet();
                        }
                        
                        if (GUI.Button(new Rect(590,115,107,100), TNTexture, buttonExitStyle)) {
                            StartCoroutine(OpenExternalLink());
                        }
                        // Splits seconds into a clock string, with hours wrapping at 24. Example:
                        // 3725 gives "01:02:05".
                        int span = thisLevelTime;
                        int hours = span / 3600 % 24 ;
                        int minutes = span / 60 % 60;
                        int seconds = span % 60;
                        string elapsedTime = string.Format ("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
                        GUI.Box(new Rect(610,248,130,50), "" + elapsedTime, textStyle);

                        GUI.Box(new Rect(100,248,150,50), "" + game_level_varible.goldColl + "/" + game_level_varible.goldLevelColl.Length, textStyle2);
                        GUI.Box(new Rect(340,248,150,50), "" + PlayerPrefs.GetInt("level" + Application.loadedLevel + "Key") + "/" + KeyInLevel, textStyle2);
                    }
                // During play the continue button only closes the menu. After the level ends, the
                // block below replaces it with save-and-advance.
                if (!game_level_start_camera.gameEnd) {
                        if (gMenuPossY > -400) {
                                if (GUI.Button(new Rect(510,335,235,90), "",  buttonContStyle)) {
                                    PlayClickSound();
                                    moveDown = false;
                                }
                        }
                }
                
                if (game_level_start_camera.gameEnd ) {
                    // Saves once per level end. onSave blocks repeats, since OnGUI runs every
                    // frame while gameEnd holds.
                    if (!onSave) {
                        SaveProgres();
                    }
                    
                    if (GUI.Button(new Rect(510,335,235,90), "",  buttonContStyle)) {
                        PlayClickSound();
                        // If the next level is unpaid and has a nonzero cost, the shop is
                        // requested with its number and cost instead of loading it. Here LevelCost
                        // must have an entry at nextLvl.
                        int nextLvl = Application.loadedLevel + 1;
                            if (PlayerPrefs.GetInt("PaydLevel_" + (nextLvl)) == 0 &&
                                game_level_varible.LevelCost[nextLvl] != 0 &&
                                game_level_varible.LevelCost[nextLvl] != 0) {
                                PlayerPrefs.SetInt("NextLevelNumber",nextLvl);
                                PlayerPrefs.SetInt("NextLevelCost", game_level_varible.LevelCost[nextLvl]);
                                PlayerPrefs.SetInt("ShowShop",1);
                            }else {
                                if (game_level_varible.bonusLvl) {
                                    game_level_loading_screen.setImg = true;
                                }
                                game_level_loading_screen.goMenu = true;
                                game_level_loading_screen.loadingOn = false;
                                
                                // After the first or second episode end, scene 0 is loaded with a
                                // camera position id. Otherwise scenes 9 and 19 return to scene 0
                                // and every other level loads the next scene index.
                                if (game_menu_almaseBase.ep1EndOn && PlayerPrefs.GetInt("epEnd") == 0) {
                                    PlayerPrefs.SetInt("camPosId", 1);
                                    Application.LoadLevel(0);
                                }else if (game_menu_almaseBase.ep2EndOn && PlayerPrefs.GetInt("epEnd") == 1) {
                                    PlayerPrefs.SetInt("camPosId", 2);
                                    Application.LoadLevel(0);
                                }
                                else {
                                    if (Application.loadedLevel == 9 || Application.loadedLevel == 19) {
                                        Application.LoadLevel(0);
                                    }else {
                                        Application.LoadLevel(Application.loadedLevel + 1);
                                    }
                            }
                        }
                    }
                }
                
                // This is checked after all controls in the group so the tooltip reflects the last
                // hover. Update consumes slideOn.
                if (GUI.tooltip == "canSlide") {
                    slideOn = true;
                }
            GUI.EndGroup();
        }
        // The corner button exists only during play. Under 1000 px width it shows only as a pause
        // button while the menu is closed; wider screens swap in a play button that closes the
        // menu.
        if (!game_level_start_camera.gameEnd && game_level_start_camera.gameStart) {                                                                                 
            if (Screen.width < 1000) {
                if (!moveDown) {
                    if (GUI.Button(new Rect(20,PauseOffset,PauseButtonW,PauseButtonH), "", PauseButtonStyle)) {
                        moveDown = true;
                    }
                }
            }else {
                if (moveDown) {
                    if (GUI.Button(new Rect(20,PauseOffset,PauseButtonW,PauseButtonH), "", PlayButtonStyle)) {
                        moveDown = false;
                    }
                }else {
                    if (GUI.Button(new Rect(20,PauseOffset,PauseButtonW,PauseButtonH), "", PauseButtonStyle)) {
                        moveDown = true;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// The Menu key flips moveDown, so the same key opens and closes the menu.
    /// </summary>
    public virtual void Update () {
        if (Input.GetKeyDown(KeyCode.Menu)) {
            if (!moveDown) { 
                moveDown = true;
            }else if (moveDown) {
                moveDown = false;
            }
        }

        // With no touches, a stale tooltip-triggered slide is dropped.
        if (Input.touchCount == 0) slideOn = false;

        if (Input.touchCount > 0 && !game_level_start_camera.gameEnd ) {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began) {startPosYb = touch.position.y;}

            if (slideOn ) {
                if (touch.phase == TouchPhase.Moved) { 
                    // Screen y grows upward, so a finger moving down lowers y and pulls the menu
                    // down by 15 units per moved event, up to -20. Moving up pushes it back, down
                    // to -431.
                    if (!(touch.position.y >= startPosY)) {
                        if (!(gMenuPossY >= -20)) { gMenuPossY += 15; }
                        startPosY = touch.position.y;
                    }
                    
                    if (!(touch.position.y <= startPosY)) {
                        if (!(gMenuPossY <= -431)) { gMenuPossY -= 15; }
                        startPosY = touch.position.y;
                    }
                }
                if (touch.phase == TouchPhase.Ended) {
                    slideOn = false;
                    // A release more than 10 px from the touch start snaps open or closed by
                    // position. Above -200 opens, at -200 or below closes, and the animation below
                    // finishes the motion.
                    if (startPosYb - touch.position.y > 10 || startPosYb - touch.position.y < -10)  {
                        if (!(gMenuPossY <= -200) && !moveDown) {moveDown = true;}
                        if (!(gMenuPossY > -200) && moveDown) {moveDown = false;}
                        slideOn= false;
                    }
                    slideOn= false;
                }
            }
        }

        // Opening moves at 600 units per second and stops at -20. Example: from -431 it takes
        // about 0.69 s, with sound 2 requested on each frame of motion.
        if (moveDown && !slideOn) {
            if (!(gMenuPossY >= -20) ) {
                gMenuPossY += 600 * Time.deltaTime;
                game_menu_sound_system.PlaySound(2);
            }else if (!(gMenuPossY <= -20)) {
                gMenuPossY = -20;
            }
        }
        else if (!moveDown && !slideOn && !game_level_start_camera.gameEnd) {
            if (!(gMenuPossY <= -431) ) {
                gMenuPossY -= 600 * Time.deltaTime;
                game_menu_sound_system.PlaySound(3);
            }else if (!(gMenuPossY >= -431))
            {
                if (  !(load1st.guiTexture.color.a >= 0.01f) && game_level_start_camera.endComics) {
                    gMenuPossY = Mathf.Lerp(gMenuPossY , -431, 5 * Time.deltaTime);
                }
            }
        }
    }
    /// <summary>
    /// While the menu is open, the three touch pads are switched "off" each frame, after Update has
    /// run.
    /// </summary>
    public virtual void LateUpdate () {
        if (moveDown) {
            playerStatuse.moveTouchPadR.ViewChenge("off");
            playerStatuse.moveTouchPadL.ViewChenge("off");
            playerStatuse.jumpTouchPad.ViewChenge("off");
        }
    }
    
    /// <summary>
    /// The goMenu guard makes repeated presses start only one load. When the level has ended and an
    /// episode-end flag matches the saved epEnd, camPosId is stored before scene 0 loads one second
    /// later.
    /// </summary>
    public virtual IEnumerator GoMenu() {
        if (!game_level_loading_screen.goMenu) {
            game_level_loading_screen.goMenu = true;
            game_level_loading_screen.loadingOn = false;
            if (game_level_start_camera.gameEnd) {
                if (game_menu_almaseBase.ep1EndOn && PlayerPrefs.GetInt("epEnd") == 0) {
                    PlayerPrefs.SetInt("camPosId", 1);
                }
                
                if (game_menu_almaseBase.ep2EndOn && PlayerPrefs.GetInt("epEnd") == 1) {
                    PlayerPrefs.SetInt("camPosId", 2);
                }
            }
            yield return new WaitForSeconds(1);
            Application.LoadLevel(0);
        }
    }
    
    /// <summary>
    /// Adds one second per call but stops counting after the level ends, so the saved time excludes
    /// the end screen.
    /// </summary>
    public virtual void LevelTimeSet() {
        if (!game_level_start_camera.gameEnd) {
            thisLevelTime ++;
        }
    }

    /// <summary>
    /// Averages instantaneous frame rates over 21 calls, because the reset happens once fpsCount
    /// exceeds 20, then starts a new sample.
    /// </summary>
    public virtual void fpsShow() {
        fpsSum += 1 / Time.deltaTime;
            fpsCount++;
            if (fpsCount > 20) { 
                fps = (int)(fpsSum / fpsCount);
                fpsCount = 0;
                fpsSum = 0;
            }
    }
    
    /// <summary>
    /// Marks the level as saved, which also switches OnGUI's gold display to the saved total.
    /// </summary>
    public virtual void SaveProgres () {
        onSave = true;
        // levelComplit only rises, and only if at least one jewel was collected. Example: a saved
        // value of 5 and scene 3 leave it at 5.
        if (game_level_varible.almazeColl > 0) {
            if (PlayerPrefs.GetInt("levelComplit") <= Application.loadedLevel ) {
                 PlayerPrefs.SetInt("levelComplit", Application.loadedLevel);
            }
        }
        // This run's gold is added to allGold only when it does not exceed the value stored under
        // goldLevelColltemp.
        if (game_level_varible.goldColl <= PlayerPrefs.GetInt("goldLevelColltemp")) {
            PlayerPrefs.SetInt("allGold", PlayerPrefs.GetInt("allGold") + game_level_varible.goldColl );
        }
        PlayerPrefs.SetInt("allTime", PlayerPrefs.GetInt("allTime") - PlayerPrefs.GetInt("level" + Application.loadedLevel + "Time") + thisLevelTime) ;
        PlayerPrefs.SetInt("level" + Application.loadedLevel + "Time",  thisLevelTime );
    }
    
    /// <summary>
    /// Needs an AudioSource on this object. Replacing the clip cuts off any sound already playing
    /// from it.
    /// </summary>
    public virtual void PlayClickSound () {
        audio.clip = Click;
        audio.Play();
    }

    /// <summary>
    /// Each call flips sound. sP equal to 1 turns the listener on and stores 1, then sets sP to 0
    /// so the next call turns it off. Any value other than 0 or 1 leaves both unchanged.
    /// </summary>
    public virtual void VolumeSet() {
        if (sP == 1){
            sP = 0;
            sounTexture = Resources.Load("GUI/volume_on") as Texture;
            PlayerPrefs.SetInt("allVolume", 1) ;
            AudioListener.volume = 1 ;
        }else if (sP == 0){
            sP = 1;
            sounTexture = Resources.Load("GUI/volume_off") as Texture;
            PlayerPrefs.SetInt("allVolume", 0) ;
            AudioListener.volume = 0 ;
        }
    }
    /// <summary>
    /// Works like VolumeSet for the object named "music", using volume 0.4 when on. That object
    /// must exist with an AudioSource.
    /// </summary>
    public virtual void MusicSet() {
        if (wP == 1){
            wP = 0;
            musicTexture = Resources.Load("GUI/music_on") as Texture;
            PlayerPrefs.SetInt("musicVolume", 1) ;
            GameObject.Find("music").audio.volume = 0.4f ;
        }else if (wP == 0){
            wP = 1;
            musicTexture = Resources.Load("GUI/music_off") as Texture;
            PlayerPrefs.SetInt("musicVolume", 0) ;
            GameObject.Find("music").audio.volume = 0 ;
        }
    }
    
    /// <summary>
    /// Waits 0.8 s after the click sound, then opens the link held in GameLang.OurGamesLink.
    /// </summary>
    public virtual IEnumerator OpenExternalLink () {
        PlayClickSound();
        yield return new WaitForSeconds(0.8f);
        Application.OpenURL(GameLang.OurGamesLink);
    }

    /// <summary>
    /// Schedules LevelTimeSet to run immediately and then every second, which is what drives
    /// thisLevelTime.
    /// </summary>
    public virtual void Main () {
        InvokeRepeating("LevelTimeSet", 0, 1f);
    }
}
