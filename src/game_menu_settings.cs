using System;
using UnityEngine;
using Random = UnityEngine.Random;
using System.Collections;
using Boo.Lang;

/// <summary>
/// Pull-down settings and stats panel. The layout is written for an 800x480 reference, and the
/// panel slides on Y between -431 (hidden) and -20 (shown).
/// </summary>
[Serializable]
public class game_menu_settings : UnityEngine.MonoBehaviour
{
    public game_menu_settings()
    {
        windowRect = new UnityEngine.Rect(0, 0, 800, 480);
        wP = 1;
        sP = 1;
        scale = new UnityEngine.Vector2((float)1, (float)1);
    }
    
    public virtual void Start()
    {
        // Seeds default PlayerPrefs keys so later GetInt reads and other scripts find them
        // present.
        if (!(UnityEngine.PlayerPrefs.HasKey("antiLag")))
            UnityEngine.PlayerPrefs.SetInt("antiLag", (int)(0));
        if (!(UnityEngine.PlayerPrefs.HasKey("epEnd")))
            UnityEngine.PlayerPrefs.SetInt("epEnd", (int)(0));
        if (!(UnityEngine.PlayerPrefs.HasKey("levelComplit")))
            UnityEngine.PlayerPrefs.SetInt("levelComplit", (int)(0));
        if (!(UnityEngine.PlayerPrefs.HasKey("allGold")))
            UnityEngine.PlayerPrefs.SetInt("allGold", (int)(0));
        if (!(UnityEngine.PlayerPrefs.HasKey("testKey")))
            UnityEngine.PlayerPrefs.SetInt("testKey", (int)(0));
        if (!(UnityEngine.PlayerPrefs.HasKey("allTime")))
            UnityEngine.PlayerPrefs.SetInt("allTime", (int)(0));
        if (!(UnityEngine.PlayerPrefs.HasKey("allKey")))
            UnityEngine.PlayerPrefs.SetInt("allKey", (int)(0));
        // Each colour's jewel count is the number of its gems found (<colour>_1.._6 and _11.._16).
        foreach (var jColor in new string[] { "red", "green", "blue" })
        {
            var jCount = 0;
            for (var jNum = 1; jNum <= 16; jNum++)
                if ((jNum <= 6 || jNum >= 11) && UnityEngine.PlayerPrefs.GetInt(jColor + "_" + jNum) == 1)
                    jCount++;
            UnityEngine.PlayerPrefs.SetInt(jColor + "_jewels", jCount);
        }
        // wP and sP store the state the next toggle will produce, not the current one. A saved 1
        // (on) feeds into MusicSet/VolumeSet below, which applies "on" and flips the flag to 0.
        if (!(UnityEngine.PlayerPrefs.HasKey("musicVolume")))
            UnityEngine.PlayerPrefs.SetInt("musicVolume", (int)(1));
        else
            wP = UnityEngine.PlayerPrefs.GetInt("musicVolume");
        if (!(UnityEngine.PlayerPrefs.HasKey("allVolume")))
            UnityEngine.PlayerPrefs.SetInt("allVolume", (int)(1));
        else
            sP = UnityEngine.PlayerPrefs.GetInt("allVolume");
        // These calls apply the saved state at startup rather than toggling a user choice.
        VolumeSet();
        MusicSet();
        var w1 = 0 + (float)UnityEngine.Screen.width;
        var h1 = 0 + (float)UnityEngine.Screen.height;
        // Scales from the 800x480 reference, e.g. a 400x240 screen gives (0.5, 0.5).
        wScale = 0 + w1 / 800;
        hScale = 0 + h1 / 480;
        scale = new UnityEngine.Vector2(wScale, hScale);
        slideOn = false;
        exitMenuOn = true;
        moveDown = false;
        noCLICK = false;
        // Centers the 800 px group on wide screens, e.g. width 1280 gives X = 240. Integer
        // division drops odd halves. Narrower screens are scaled in OnGUI instead.
        if (UnityEngine.Screen.width >= 800)
            gMenuPossX = UnityEngine.Screen.width / 2 - 400;
        GCTexture = ((UnityEngine.Texture)(UnityEngine.Resources.Load("GUI/gc_logo_png")));
        TNTexture = ((UnityEngine.Texture)(UnityEngine.Resources.Load("GUI/tn_logo_png")));
        ClickSound.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/click")));
        ClickSound.volume = (float)1;
        menuStyle.normal.background = ((UnityEngine.Texture2D)(UnityEngine.Resources.Load("GUI/pulldown_menu_pad")));
        StatsPad1Style.normal.background = ((UnityEngine.Texture2D)(UnityEngine.Resources.Load("GUI/stats_pad_1")));
        StatsPad2Style.normal.background = ((UnityEngine.Texture2D)(UnityEngine.Resources.Load("GUI/stats_pad_2")));
        JewelsPadStyle.normal.background = ((UnityEngine.Texture2D)(UnityEngine.Resources.Load("GUI/jewels_pad_4")));
        // Language-specific textures come from the GameLang pref appended to the file name. The
        // pref must match an existing resource.
        JewelsPadCloseStyle.normal.background = ((UnityEngine.Texture2D)(UnityEngine.Resources.Load("GUI/jewels_pad_close_" + UnityEngine.PlayerPrefs.GetString("GameLang"))));
        OpenShopStyle.normal.background = ((UnityEngine.Texture2D)(UnityEngine.Resources.Load("GUI/button_open_shop_" + UnityEngine.PlayerPrefs.GetString("GameLang"))));
        OpenShopStyle.hover.background = ((UnityEngine.Texture2D)(UnityEngine.Resources.Load("GUI/button_open_shop_" + UnityEngine.PlayerPrefs.GetString("GameLang"))));
        OpenShopStyle.active.background = ((UnityEngine.Texture2D)(UnityEngine.Resources.Load("GUI/button_open_shop_p_" + UnityEngine.PlayerPrefs.GetString("GameLang"))));
        OpenShopStyle.focused.background = ((UnityEngine.Texture2D)(UnityEngine.Resources.Load("GUI/button_open_shop_" + UnityEngine.PlayerPrefs.GetString("GameLang"))));
    }
    
    public virtual void OnGUI()
    {
            pivotPoint = new UnityEngine.Vector2((float)0, (float)0);
        // GUI scaling is applied only below 800 px wide. Wider screens draw at native size and
        // rely on the X centering instead.
        if (UnityEngine.Screen.width < 800)
            UnityEngine.GUIUtility.ScaleAroundPivot(scale, pivotPoint);
        if (exitMenuOn && !game_level_loading_screen.goMenu)
        {
            UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(gMenuPossX, gMenuPossY, 800, 560));
            // The background is drawn at -76, so its top sits above the group; together with
            // gMenuPossY this hides the panel off screen.
            UnityEngine.GUI.Box(new UnityEngine.Rect(0f, -76, 800, 560), string.Empty, menuStyle);
            if (!(moveDown))
                UnityEngine.GUI.Box(new UnityEngine.Rect(340f, 431, 108, 39), string.Empty, JewelsPadStyle);
            else
                UnityEngine.GUI.Box(new UnityEngine.Rect(340f, 431, 108, 39), string.Empty, JewelsPadCloseStyle);
            UnityEngine.GUI.Box(new UnityEngine.Rect(47f, 270f, 703, 66), string.Empty, StatsPad1Style);
            UnityEngine.GUI.Box(new UnityEngine.Rect(117f, 285f, 120, 50), string.Empty + UnityEngine.PlayerPrefs.GetInt("allGold"), textStyle);
            UnityEngine.GUI.Box(new UnityEngine.Rect(370f, 285f, 100, 50), string.Empty + UnityEngine.PlayerPrefs.GetInt("allKey"), textStyle);
            UnityEngine.GUI.Box(new UnityEngine.Rect(47f, 350, 703, 66), string.Empty, StatsPad2Style);
            // There are 12 jewels per colour and integer math floors the result, e.g. 5 jewels
            // shows 41%.
            UnityEngine.GUI.Box(new UnityEngine.Rect(130f, 365, 100, 50), UnityEngine.PlayerPrefs.GetInt("red_jewels") * 100 / 12 + "%", textStyle);
            UnityEngine.GUI.Box(new UnityEngine.Rect(380f, 365, 100, 50), UnityEngine.PlayerPrefs.GetInt("blue_jewels") * 100 / 12 + "%", textStyle);
            UnityEngine.GUI.Box(new UnityEngine.Rect(620f, 365, 100, 50), UnityEngine.PlayerPrefs.GetInt("green_jewels") * 100 / 12 + "%", textStyle);
            var aTime = UnityEngine.PlayerPrefs.GetInt("allTime");
            // allTime is in seconds, e.g. 3725 shows 01:02:05. Hours wrap at 24.
            var bTime = aTime / (3600) % 24;
            var cTime = aTime / 60 % 60;
            var dTime = aTime % 60;
            var twoTime = String.Format("{0:00}:{1:00}:{2:00}", bTime, cTime, dTime);
            UnityEngine.GUI.Box(new UnityEngine.Rect(570f, 285f, 200, 50), string.Empty + twoTime, textStyle);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(105f, 153f, 107, 100), sounTexture, buttonExitStyle))
                VolumeSet();
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(345f, 153f, 107, 100), musicTexture, buttonExitStyle))
                MusicSet();
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(590f, 153f, 107, 100), TNTexture, buttonExitStyle))
                StartCoroutine_Auto(OpenExternalLink());
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(240f, 40, 350, 100), string.Empty, OpenShopStyle))
            {
                ClickSound.Play();
                moveDown = false;
                // Closes the panel and signals the shop through PlayerPrefs value 2.
                UnityEngine.PlayerPrefs.SetInt("ShowShop", (int)(2));
            }
            // The tooltip tag lets the check below detect that the handle is under the pointer,
            // which enables drag sliding.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(315f, 420f, 165f, 60), new UnityEngine.GUIContent(string.Empty, "canSlide"), buttonExitStyle))
                    if (!(moveDown))
                moveDown = true;
                else
                    if (moveDown)
                moveDown = false;
            if ((UnityEngine.GUI.tooltip == "canSlide"))
                slideOn = true;
            UnityEngine.GUI.EndGroup();
        }
    }
    
    public virtual void Update()
    {
        // The hardware Menu key toggles the panel.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Menu))
            if (!(moveDown))
            moveDown = true;
            else
                if (moveDown)
            moveDown = false;
        if (UnityEngine.Input.touchCount == 0)
            slideOn = false;
        if (UnityEngine.Input.touchCount > 0)
        {
            UnityEngine.Touch touch = UnityEngine.Input.touches[0];
            // The touch start Y is kept apart from the per-move anchor. It is used on release to
            // tell a swipe from a tap.
            if (touch.phase == UnityEngine.TouchPhase.Began)
                startPosYb = touch.position.y;
            if (slideOn)
            {
                if (touch.phase == UnityEngine.TouchPhase.Moved)
                {
                        // Dragging steps the panel 15 px per move event, clamped near the -20 and
                        // -431 limits.
                        if ((!(touch.position.y >= startPosY)))
                    {
                            if (!(gMenuPossY >= -20f))
                            gMenuPossY += 15f;
                            startPosY = touch.position.y;
                    }
                        if ((!(touch.position.y <= startPosY)))
                    {
                            if (!(gMenuPossY <= -431f))
                            gMenuPossY -= 15f;
                            startPosY = touch.position.y;
                    }
                }
                if (touch.phase == UnityEngine.TouchPhase.Ended)
                {
                    slideOn = false;
                    // Only a release more than 10 px away from the start counts as a swipe. The
                    // panel then snaps open or closed depending on which side of -200 it stopped.
                    if (((startPosYb - touch.position.y > 10f) || (!(startPosYb - touch.position.y >= -10f))))
                    {
                            if (((!(gMenuPossY <= -200f)) && (!(moveDown))))
                            moveDown = true;
                            if (((!(gMenuPossY > -200f)) && (moveDown)))
                            moveDown = false;
                            slideOn = false;
                    }
                        slideOn = false;
                }
            }
        }
        // While not being dragged, the panel glides at 600 px per second toward its target.
        // PlaySound ignores repeats of the same id, so the slide sound does not restart every
        // frame.
        if ((moveDown && !(slideOn)))
        {
            if ((!(gMenuPossY >= -20f)))
            {
                gMenuPossY += 600 * UnityEngine.Time.deltaTime;
                game_menu_sound_system.PlaySound(2);
            }
            else
                if (!(gMenuPossY <= -20f))
                gMenuPossY = -20f;
        }
        else
            if (((!(moveDown)) && (!(slideOn))))
        {
                if ((!(gMenuPossY <= -431f)))
            {
                gMenuPossY -= 600 * UnityEngine.Time.deltaTime;
                game_menu_sound_system.PlaySound(3);
            }
            else
                if (!(gMenuPossY >= -431f))
                    gMenuPossY = UnityEngine.Mathf.Lerp(gMenuPossY, -431f, 3 * UnityEngine.Time.deltaTime);
        }
    }
    
    /// <summary>
    /// Toggle that also writes the pref. With sP 1 it turns sound on and leaves sP 0, so the next
    /// call turns it off.
    /// </summary>
    public virtual void VolumeSet()
    {
        if (sP == 1)
        {
            sP = 0;
            sounTexture = ((UnityEngine.Texture)(UnityEngine.Resources.Load("GUI/volume_on")));
            UnityEngine.PlayerPrefs.SetInt("allVolume", (int)(1));
            UnityEngine.AudioListener.volume = (float)1;
        }
        else
            if (sP == 0)
        {
            sP = 1;
            sounTexture = ((UnityEngine.Texture)(UnityEngine.Resources.Load("GUI/volume_off")));
            UnityEngine.PlayerPrefs.SetInt("allVolume", (int)(0));
            UnityEngine.AudioListener.volume = (float)0;
        }
    }
    
    /// <summary>
    /// Same toggle pattern as VolumeSet. It needs a scene object named "musik" that has an
    /// AudioSource.
    /// </summary>
    public virtual void MusicSet()
    {
        if (wP == 1)
        {
            wP = 0;
            musicTexture = ((UnityEngine.Texture)(UnityEngine.Resources.Load("GUI/music_on")));
            UnityEngine.PlayerPrefs.SetInt("musicVolume", (int)(1));
            UnityEngine.GameObject.Find("musik").audio.volume = (float)0.4;
        }
        else
            if (wP == 0)
        {
            wP = 1;
            musicTexture = ((UnityEngine.Texture)(UnityEngine.Resources.Load("GUI/music_off")));
            UnityEngine.PlayerPrefs.SetInt("musicVolume", (int)(0));
            UnityEngine.GameObject.Find("musik").audio.volume = (float)0;
        }
    }
    
    /// <summary>
    /// The delay lets the click sound play before the app leaves for the browser.
    /// </summary>
    public virtual System.Collections.IEnumerator OpenExternalLink()
    {
        ClickSound.Play();
        yield return new UnityEngine.WaitForSeconds(0.8f);
                UnityEngine.Application.OpenURL(GameLang.OurGamesLink);
    }
    
    public virtual void Main()
    {
    }

    public UnityEngine.Rect windowRect;
    
    public UnityEngine.Texture menuImg;
    
    public UnityEngine.GUIStyle menuStyle;
    
    public UnityEngine.GUIStyle textStyle;
    
    public UnityEngine.GUIStyle textStyle2;
    
    public UnityEngine.GUIStyle StatsPad1Style;
    
    public UnityEngine.GUIStyle StatsPad2Style;
    
    public UnityEngine.GUIStyle JewelsPadStyle;
    
    public UnityEngine.GUIStyle JewelsPadCloseStyle;
    
    public UnityEngine.GUIStyle buttonExitStyle;
    
    private float wP;
    
    private float sP;
    
    public float musicVolume;
    
    public UnityEngine.Texture musicTexture;
    
    public UnityEngine.Texture sounTexture;
    
    public UnityEngine.Texture GCTexture;
    
    public UnityEngine.Texture TNTexture;
    
    public float soundVolume;
    
    public float gMenuPossX;
    
    public float gMenuPossY;
    
    public static bool exitMenuOn;
    
    public static bool moveDown;
    
    public int jevelsInt;
    
    public static bool slideOn;
    
    private float startPosY;
    
    private float startPosYb;
    
    public string helpVar;
    
    private UnityEngine.Vector2 scale;
    
    private UnityEngine.Vector2 pivotPoint;
    
    public float wScale;
    
    public float hScale;
    
    public UnityEngine.GameObject load1st;
    
    public UnityEngine.AudioSource ClickSound;
    
    public UnityEngine.Texture FenrenorLogo;
    
    public UnityEngine.GUIStyle OpenShopStyle;
    
    public static bool noCLICK;
}
