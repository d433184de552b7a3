/*
 * Draws a modal rate-us prompt with Unity's immediate-mode GUI. The constructor loads the textures
 * and button skins from Resources and works out the dialog rect once, centred from the values
 * Utils.getX and Utils.getY return. For example, width 1280 and getX(dialog.width) 600 give x =
 * 640 - 300 = 340. Show and Hide only flip isShown. The class is not a MonoBehaviour, so its OnGUI
 * runs only when an owning script calls it on each GUI pass. Clicks are reported through the two
 * events.
 */
using UnityEngine;
public class RateUsDialog
{
    public delegate void OnClickEvent();
    public event OnClickEvent RateUs_Button_Sure_OnClick;
    public event OnClickEvent RateUs_Button_Later_OnClick;

    private GUISkin button_sure;
    private GUISkin button_notNow;
    private Texture2D dialog;
    private Texture2D bg_transparent;
    public bool isShown;
    private Rect rect;

    public RateUsDialog()
    {
        // Textures
        dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Rateus", typeof(Texture2D));
        bg_transparent = (Texture2D)Resources.Load("bg_transparent", typeof(Texture2D));

        // Skins
        button_sure = (GUISkin)Resources.Load("GUISkins/RateUs/Button_Sure", typeof(GUISkin));
        button_notNow = (GUISkin)Resources.Load("GUISkins/RateUs/Button_NotNow", typeof(GUISkin));

        // Rect
        rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2f, Screen.height / 2 - Utils.getY(dialog.height) / 2f, Utils.getX(dialog.width), Utils.getY(dialog.height));
    }

    public void Show()
    {
        isShown = true;
    }

    public void Hide()
    {
        isShown = false;
    }

    public void OnGUI()
    {
        if (isShown)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
            GUI.DrawTexture(rect, dialog);

            // GUI.skin is switched before each button so each one draws with its own skin.
            GUI.skin = button_sure;
            // The button size comes from the active background texture of that skin, passed
            // through Utils.
            if (GUI.Button(new Rect(Utils.getX(210), Utils.getY(305), Utils.getX(button_sure.button.active.background.width), Utils.getY(button_sure.button.active.background.height)), ""))
            {
                RateUs_Button_Sure_OnClick();
            }

            GUI.skin = button_notNow;
            if (GUI.Button(new Rect(Utils.getX(450), Utils.getY(305), Utils.getX(button_notNow.button.active.background.width), Utils.getY(button_notNow.button.active.background.height)), ""))
            {
                RateUs_Button_Later_OnClick();
            }
        }
    }
}
