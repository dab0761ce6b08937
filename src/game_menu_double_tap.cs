/*
 * Sizes a GUITexture hint against the right edge of the screen. It fades the hint in while
 * game_menu_touch.inTriggerOn is set and out otherwise. Once the hint is nearly opaque, a
 * coroutine plays a five-frame texture animation. game_menu_level_trg sets and clears the static
 * flag, and timeOn lets only one animation run go at a time.
 */
using System;
using System.Collections;

[Serializable]
public class game_menu_double_tap : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        // Each Rect is read, changed and written back because pixelInset is a struct property and
        // returns a copy. For example, on 1280x720 the inset is 204.8 by 261 px with x = 1280 -
        // 204.8 - 20 = 1055.2, which leaves a 20 px right margin.
        UnityEngine.Rect inset = transform.guiTexture.pixelInset;
        inset.width = 0.16f * UnityEngine.Screen.width;
        transform.guiTexture.pixelInset = inset;
        UnityEngine.Rect inset2 = transform.guiTexture.pixelInset;
        inset2.height = 0.3625f * UnityEngine.Screen.height;
        transform.guiTexture.pixelInset = inset2;
        UnityEngine.Rect inset3 = transform.guiTexture.pixelInset;
        inset3.x = UnityEngine.Screen.width - inset3.width - 20;
        transform.guiTexture.pixelInset = inset3;
    }
    
    public virtual void Update()
    {
        if (game_menu_touch.inTriggerOn)
            if (!(transform.guiTexture.color.a >= 0.5f))
            {
                    UnityEngine.Color currentPanelColor = transform.guiTexture.color;
                    // Alpha moves 0.02 per frame, so going from 0 to the 0.48 start threshold
                    // takes about 24 frames; the speed depends on frame rate, not time.
                    currentPanelColor.a += 0.02f;
                    transform.guiTexture.color = currentPanelColor;
            }
        if (!game_menu_touch.inTriggerOn)
            if (!(transform.guiTexture.color.a <= 0))
            {
                    UnityEngine.Color currentPanelColor2 = transform.guiTexture.color;
                    currentPanelColor2.a -= 0.02f;
                    transform.guiTexture.color = currentPanelColor2;
            }
        // This starts a coroutine on every frame above the threshold; the extra ones return at
        // once because timeOn is already true.
        if (game_menu_touch.inTriggerOn)
            if (!(transform.guiTexture.color.a < 0.48f))
                StartCoroutine_Auto(WTimeNow());
    }
    
    public virtual IEnumerator WTimeNow()
    {
        // The trigger flag is checked again so that no run starts after the player has left the
        // trigger.
        if (!timeOn && game_menu_touch.inTriggerOn)
        {
            timeOn = true;
            transform.guiTexture.texture = (UnityEngine.Texture)UnityEngine.Resources.Load("menu/GUI/doubleTapAnim/1");
            yield return new UnityEngine.WaitForSeconds(1f);
            transform.guiTexture.texture = (UnityEngine.Texture)UnityEngine.Resources.Load("menu/GUI/doubleTapAnim/2");
            yield return new UnityEngine.WaitForSeconds(0.3f);
            transform.guiTexture.texture = (UnityEngine.Texture)UnityEngine.Resources.Load("menu/GUI/doubleTapAnim/3");
            yield return new UnityEngine.WaitForSeconds(0.3f);
            transform.guiTexture.texture = (UnityEngine.Texture)UnityEngine.Resources.Load("menu/GUI/doubleTapAnim/4");
            yield return new UnityEngine.WaitForSeconds(0.3f);
            transform.guiTexture.texture = (UnityEngine.Texture)UnityEngine.Resources.Load("menu/GUI/doubleTapAnim/5");
            // One run lasts 3.9 s in all and ends back on frame 1; after that, the next frame may
            // start another run.
            yield return new UnityEngine.WaitForSeconds(2f);
            transform.guiTexture.texture = (UnityEngine.Texture)UnityEngine.Resources.Load("menu/GUI/doubleTapAnim/1");
            timeOn = false;
        }
    }
    
    public virtual void Main()
    {
    }

    /// <summary>
    /// True while a WTimeNow run is in progress.
    /// </summary>
    public bool timeOn;
}
