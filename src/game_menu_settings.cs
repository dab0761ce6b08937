/*
 * Draws and drives the main menu's pull-down stats panel with IMGUI: totals and jewel percentages
 * from PlayerPrefs, sound and music toggles, a shop button and a link button. Start seeds missing
 * keys, recounts jewels, applies the saved volumes and loads textures. OnGUI draws the panel at
 * gMenuPossY, and Update moves that value from touch drags, the Menu key or the moveDown state.
 * The static flags moveDown and slideOn tie the GUI button, dragging and the automatic slide
 * together.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using System.Collections;

[Serializable]
public class game_menu_settings : MonoBehaviour
{
    public game_menu_settings()
    {
        windowRect = new Rect(0, 0, 800, 480);
        wP = 1;
        sP = 1;
        scale = Vector2.one;
    }
    
    public virtual void Start()
    {
        // Each missing key is seeded with 0 so a fresh install reads defined values; existing
        // progress is left untouched.
        if (!PlayerPrefs.HasKey("antiLag"))
            PlayerPrefs.SetInt("antiLag", 0);
        if (!PlayerPrefs.HasKey("epEnd"))
            PlayerPrefs.SetInt("epEnd", 0);
        if (!PlayerPrefs.HasKey("levelComplit"))
            PlayerPrefs.SetInt("levelComplit", 0);
        if (!PlayerPrefs.HasKey("allGold"))
            PlayerPrefs.SetInt("allGold", 0);
        if (!PlayerPrefs.HasKey("testKey"))
            PlayerPrefs.SetInt("testKey", 0);
        if (!PlayerPrefs.HasKey("allTime"))
            PlayerPrefs.SetInt("allTime", 0);
        if (!PlayerPrefs.HasKey("allKey"))
            PlayerPrefs.SetInt("allKey", 0);
        // Each colour's jewel count is the number of its gems found (<colour>_1.._6 and _11.._16).
        foreach (var jColor in new string[] { "red", "green", "blue" })
        {
            var jCount = 0;
            for (var jNum = 1; jNum <= 16; jNum++)
                if ((jNum <= 6 || jNum >= 11) && PlayerPrefs.GetInt(jColor + "_" + jNum) == 1)
                    jCount++;
            PlayerPrefs.SetInt(jColor + "_jewels", jCount);
        }
        // The saved flags go into wP and sP before the toggles run, because each toggle applies
        // the state held in its field and then flips it.
        if (!PlayerPrefs.HasKey("musicVolume"))
            PlayerPrefs.SetInt("musicVolume", 1);
        else
            wP = PlayerPrefs.GetInt("musicVolume");
        if (!PlayerPrefs.HasKey("allVolume"))
            PlayerPrefs.SetInt("allVolume", 1);
        else
            sP = PlayerPrefs.GetInt("allVolume");
        // One call to each toggle applies the saved state: a saved 1 makes VolumeSet turn sound on
        // and leave sP at 0, so the next press turns it off. MusicSet and wP work the same way.
        VolumeSet();
        MusicSet();
        // These are ratios against the 800x480 design size, used by OnGUI on screens narrower than
        // 800 px; for example, 640x360 gives 0.8 by 0.75.
        wScale = Screen.width / 800f;
        hScale = Screen.height / 480f;
        scale = new Vector2(wScale, hScale);
        slideOn = false;
        exitMenuOn = true;
        moveDown = false;
        noCLICK = false;
        // Centers the 800 px group on wide screens, e.g. width 1280 gives X = 240. Integer
        // division drops odd halves. Narrower screens are scaled in OnGUI instead.
        if (Screen.width >= 800)
            gMenuPossX = Screen.width / 2 - 400;
        GCTexture = (Texture)Resources.Load("GUI/gc_logo_png");
        TNTexture = (Texture)Resources.Load("GUI/tn_logo_png");
        ClickSound.clip = (AudioClip)Resources.Load("Audio/click");
        ClickSound.volume = 1f;
        menuStyle.normal.background = (Texture2D)Resources.Load("GUI/pulldown_menu_pad");
        StatsPad1Style.normal.background = (Texture2D)Resources.Load("GUI/stats_pad_1");
        StatsPad2Style.normal.background = (Texture2D)Resources.Load("GUI/stats_pad_2");
        JewelsPadStyle.normal.background = (Texture2D)Resources.Load("GUI/jewels_pad_4");
        // Language-specific textures are chosen by appending the GameLang string saved in
        // PlayerPrefs to the resource name.
        JewelsPadCloseStyle.normal.background = (Texture2D)Resources.Load("GUI/jewels_pad_close_" + PlayerPrefs.GetString("GameLang"));
        OpenShopStyle.normal.background = (Texture2D)Resources.Load("GUI/button_open_shop_" + PlayerPrefs.GetString("GameLang"));
        OpenShopStyle.hover.background = (Texture2D)Resources.Load("GUI/button_open_shop_" + PlayerPrefs.GetString("GameLang"));
        OpenShopStyle.active.background = (Texture2D)Resources.Load("GUI/button_open_shop_p_" + PlayerPrefs.GetString("GameLang"));
        OpenShopStyle.focused.background = (Texture2D)Resources.Load("GUI/button_open_shop_" + PlayerPrefs.GetString("GameLang"));
    }
    
    public virtual void OnGUI()
    {
            pivotPoint = Vector2.zero;
        // The scale applies to the GUI matrix for the rest of this call, so on narrow screens
        // every rect below is in 800x480 design units.
        if (Screen.width < 800)
            GUIUtility.ScaleAroundPivot(scale, pivotPoint);
        if (exitMenuOn && !game_level_loading_screen.goMenu)
        {
            // The 560 px tall group starts at gMenuPossY, which Update keeps near -431 when the
            // panel is up and -20 when it is down, so only its lower part shows when raised.
            GUI.BeginGroup(new Rect(gMenuPossX, gMenuPossY, 800, 560));
            GUI.Box(new Rect(0f, -76, 800, 560), string.Empty, menuStyle);
            if (!moveDown)
                GUI.Box(new Rect(340f, 431, 108, 39), string.Empty, JewelsPadStyle);
            else
                GUI.Box(new Rect(340f, 431, 108, 39), string.Empty, JewelsPadCloseStyle);
            GUI.Box(new Rect(47f, 270f, 703, 66), string.Empty, StatsPad1Style);
            GUI.Box(new Rect(117f, 285f, 120, 50), string.Empty + PlayerPrefs.GetInt("allGold"), textStyle);
            GUI.Box(new Rect(370f, 285f, 100, 50), string.Empty + PlayerPrefs.GetInt("allKey"), textStyle);
            GUI.Box(new Rect(47f, 350, 703, 66), string.Empty, StatsPad2Style);
            // Each colour counts at most 12 gems, so count*100/12 in integer maths gives the
            // percentage; for example, 5 gems show 41%.
            GUI.Box(new Rect(130f, 365, 100, 50), PlayerPrefs.GetInt("red_jewels") * 100 / 12 + "%", textStyle);
            GUI.Box(new Rect(380f, 365, 100, 50), PlayerPrefs.GetInt("blue_jewels") * 100 / 12 + "%", textStyle);
            GUI.Box(new Rect(620f, 365, 100, 50), PlayerPrefs.GetInt("green_jewels") * 100 / 12 + "%", textStyle);
            // allTime is in seconds and hours wrap at 24, so 90061 s shows 01:01:01.
            var aTime = PlayerPrefs.GetInt("allTime");
            var bTime = aTime / 3600 % 24;
            var cTime = aTime / 60 % 60;
            var dTime = aTime % 60;
            var twoTime = String.Format("{0:00}:{1:00}:{2:00}", bTime, cTime, dTime);
            GUI.Box(new Rect(570f, 285f, 200, 50), twoTime, textStyle);
            if (GUI.Button(new Rect(105f, 153f, 107, 100), sounTexture, buttonExitStyle))
                VolumeSet();
            if (GUI.Button(new Rect(345f, 153f, 107, 100), musicTexture, buttonExitStyle))
                MusicSet();
            if (GUI.Button(new Rect(590f, 153f, 107, 100), TNTexture, buttonExitStyle))
                StartCoroutine_Auto(OpenExternalLink());
            // Pressing the shop button raises the panel and records ShowShop = 2 in PlayerPrefs.
            if (GUI.Button(new Rect(240f, 40, 350, 100), string.Empty, OpenShopStyle))
            {
                ClickSound.Play();
                moveDown = false;
                PlayerPrefs.SetInt("ShowShop", 2);
            }
            // The button toggles the panel and carries the tooltip canSlide. While a pointer is
            // over it, GUI.tooltip reads canSlide, which sets slideOn and lets Update drag the
            // panel with the finger.
            if (GUI.Button(new Rect(315f, 420f, 165f, 60), new GUIContent(string.Empty, "canSlide"), buttonExitStyle))
                    if (!moveDown)
                moveDown = true;
                else
                    if (moveDown)
                moveDown = false;
            if (GUI.tooltip == "canSlide")
                slideOn = true;
            GUI.EndGroup();
        }
    }
    
    public virtual void Update()
    {
        // The device Menu key toggles the panel the same way.
        if (Input.GetKeyDown(KeyCode.Menu))
            if (!moveDown)
            moveDown = true;
            else
                if (moveDown)
            moveDown = false;
        // Dragging ends whenever no finger is down, so the automatic slide below takes over.
        if (Input.touchCount == 0)
            slideOn = false;
        if (Input.touchCount > 0)
        {
            // Only the first touch is used; startPosYb keeps its starting height so the whole
            // swipe can be measured on release.
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began)
                startPosYb = touch.position.y;
            if (slideOn)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                        // Screen y grows upward while GUI y grows downward. A finger moving down
                        // therefore adds 15 to gMenuPossY and lowers the panel, and a finger
                        // moving up raises it, each step stopping at -20 or -431.
                        if (!(touch.position.y >= startPosY))
                    {
                            if (!(gMenuPossY >= -20f))
                            gMenuPossY += 15f;
                            startPosY = touch.position.y;
                    }
                        if (!(touch.position.y <= startPosY))
                    {
                            if (!(gMenuPossY <= -431f))
                            gMenuPossY -= 15f;
                            startPosY = touch.position.y;
                    }
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    slideOn = false;
                    // A release more than 10 px from the start in either direction counts as a
                    // swipe. moveDown is then set from where the panel was left: true above -200,
                    // false at or below it. The automatic slide finishes the move.
                    if (startPosYb - touch.position.y > 10f || !(startPosYb - touch.position.y >= -10f))
                    {
                            if (!(gMenuPossY <= -200f) && !moveDown)
                            moveDown = true;
                            if (!(gMenuPossY > -200f) && moveDown)
                            moveDown = false;
                            slideOn = false;
                    }
                        slideOn = false;
                }
            }
        }
        // Lowering runs at 600 px per second, covering the 411 px from -431 to -20 in about 0.7 s,
        // then snaps to -20. PlaySound(2) is called every frame, but the sound system plays it
        // only when the previous id differs.
        if (moveDown && !slideOn)
        {
            if (!(gMenuPossY >= -20f))
            {
                gMenuPossY += 600 * Time.deltaTime;
                game_menu_sound_system.PlaySound(2);
            }
            else
                if (!(gMenuPossY <= -20f))
                gMenuPossY = -20f;
        }
        else
            if (!moveDown && !slideOn)
        {
                // Raising mirrors this with sound 3; once the value is at or past -431, Lerp eases
                // it back toward -431.
                if (!(gMenuPossY <= -431f))
            {
                gMenuPossY -= 600 * Time.deltaTime;
                game_menu_sound_system.PlaySound(3);
            }
            else
                if (!(gMenuPossY >= -431f))
                    gMenuPossY = Mathf.Lerp(gMenuPossY, -431f, 3 * Time.deltaTime);
        }
    }
    
    public virtual void VolumeSet()
    {
        // sP holds the state the next call will apply, not the current one: 1 means turn sound on
        // (allVolume = 1, AudioListener.volume 1) and flip to 0.
        if (sP == 1)
        {
            sP = 0;
            sounTexture = (Texture)Resources.Load("GUI/volume_on");
            PlayerPrefs.SetInt("allVolume", 1);
            AudioListener.volume = 1f;
        }
        else
            if (sP == 0)
        {
            sP = 1;
            sounTexture = (Texture)Resources.Load("GUI/volume_off");
            PlayerPrefs.SetInt("allVolume", 0);
            AudioListener.volume = 0f;
        }
    }
    
    /// <summary>
    /// Works like VolumeSet, using wP, the musicVolume key and the AudioSource of the object named
    /// musik (0.4 or 0); that object must be in the scene.
    /// </summary>
    public virtual void MusicSet()
    {
        if (wP == 1)
        {
            wP = 0;
            musicTexture = (Texture)Resources.Load("GUI/music_on");
            PlayerPrefs.SetInt("musicVolume", 1);
            GameObject.Find("musik").audio.volume = 0.4f;
        }
        else
            if (wP == 0)
        {
            wP = 1;
            musicTexture = (Texture)Resources.Load("GUI/music_off");
            PlayerPrefs.SetInt("musicVolume", 0);
            GameObject.Find("musik").audio.volume = 0f;
        }
    }
    
    public virtual IEnumerator OpenExternalLink()
    {
        // The click plays 0.8 s before the link in GameLang.OurGamesLink opens, so it can be heard
        // first.
        ClickSound.Play();
        yield return new WaitForSeconds(0.8f);
                Application.OpenURL(GameLang.OurGamesLink);
    }
    
    public virtual void Main()
    {
    }

    public Rect windowRect;
    
    public Texture menuImg;
    
    public GUIStyle menuStyle;
    
    public GUIStyle textStyle;
    
    public GUIStyle textStyle2;
    
    public GUIStyle StatsPad1Style;
    
    public GUIStyle StatsPad2Style;
    
    public GUIStyle JewelsPadStyle;
    
    public GUIStyle JewelsPadCloseStyle;
    
    public GUIStyle buttonExitStyle;
    
    private float wP;
    
    private float sP;
    
    public float musicVolume;
    
    public Texture musicTexture;
    
    public Texture sounTexture;
    
    public Texture GCTexture;
    
    public Texture TNTexture;
    
    public float soundVolume;
    
    public float gMenuPossX;
    
    public float gMenuPossY;
    
    public static bool exitMenuOn;
    
    /// <summary>
    /// True when the panel should rest down at -20, false when it should rest up at -431.
    /// </summary>
    public static bool moveDown;
    
    public int jevelsInt;
    
    public static bool slideOn;
    
    private float startPosY;
    
    private float startPosYb;
    
    public string helpVar;
    
    private Vector2 scale;
    
    private Vector2 pivotPoint;
    
    public float wScale;
    
    public float hScale;
    
    public GameObject load1st;
    
    public AudioSource ClickSound;
    
    public Texture FenrenorLogo;
    
    public GUIStyle OpenShopStyle;
    
    public static bool noCLICK;
}
