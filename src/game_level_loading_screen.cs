/*
 * Shows a full-screen loading image that fades out shortly after the level starts and can be
 * forced back to full opacity to cover a return to the menu. The static flags are shared by every
 * instance and can be set from elsewhere: goMenu stops the fade and shows the image, setImg pins
 * the l1 image, loadLvl picks the image when chMenu is set, and loadingOn reports whether the
 * image is still showing.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_loading_screen : MonoBehaviour
{
    [NonSerialized]
    public static bool loadingOn = true;
    public float startTime;
    [NonSerialized]
    public static bool goMenu;
    public bool startNoView;
    public bool chMenu;
    [NonSerialized]
    public static int loadLvl;
    [NonSerialized]
    public static bool setImg;
    
    public game_level_loading_screen()
    {
    }
    
    public virtual void Start()
    {
        loadLvl = 0;
        startTime = Time.time;
        loadingOn = true;
        goMenu = false;
        int insetX = 0;
        // Sizes the image to a 4:3 box as wide as the screen, centred vertically and never smaller
        // than the screen; e.g. 1280x720 gives height 960 and y -120, while 600x1000 gives 450 and
        // 275, clamped to height 1000 and y 0.
        int insetY = (Screen.height - Screen.width * 3 / 4) / 2;
        int insetHeight = Screen.width * 3 / 4;
        int insetWidth = Screen.width;
        if (insetY > 0) insetY = 0;
        if (insetHeight < Screen.height) insetHeight = Screen.height;
        Rect inset = guiTexture.pixelInset;
        inset.x = insetX;
        inset.y = insetY;
        inset.height = insetHeight;
        inset.width = insetWidth;
        guiTexture.pixelInset = inset;
        if (!chMenu) {
            transform.guiTexture.texture = (Texture) Resources.Load("GUI/l0");
            if (Application.loadedLevel > 10) transform.guiTexture.texture = (Texture) Resources.Load("GUI/l1");
        }
        Color startColor = guiTexture.color;
        if (startNoView) {
            guiTexture.enabled = false;
            startColor.a = 0f;
        } else {
            startColor.a = 0.5f;
        }
        guiTexture.color = startColor;
    }
    
    public virtual void Update()
    {
        if (chMenu) {
            transform.guiTexture.texture = (Texture) Resources.Load("GUI/l0");
            if (loadLvl > 10) transform.guiTexture.texture = (Texture) Resources.Load("GUI/l1");
        }
        // After a 0.5 s hold the alpha drops from 0.5 to zero in one second on level 1 and in 2.5
        // s elsewhere, then the image is hidden.
        if (Time.time - startTime > 0.5f) if (!goMenu) {
            Color fadeColor = guiTexture.color;
            if (Application.loadedLevel == 1) {
                fadeColor.a = guiTexture.color.a - 0.5f * Time.deltaTime;
            } else {
                fadeColor.a = guiTexture.color.a - 0.2f * Time.deltaTime;
            }
            guiTexture.color = fadeColor;
            if (!(guiTexture.color.a > 0)) {
                guiTexture.enabled = false;
                loadingOn = false;
            }
        }
        if (goMenu) {
            guiTexture.enabled = true;
            Color fullColor = guiTexture.color;
            fullColor.a = 1f;
            guiTexture.color = fullColor;
        }
        if (setImg) transform.guiTexture.texture = (Texture) Resources.Load("GUI/l1");
    }
}
