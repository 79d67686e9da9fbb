/*
 * Shows a help panel with one OK button while isshow is true. The showed and notshow methods set
 * the flag, and the OK click is reported through Button_Ok_OnClick.
 */
using UnityEngine;

public class control_help {
	Texture2D help_dialog;
    GUISkin button_helpok;
	public bool isshow;
    public Rect rect;

	// Use this for initialization
	public control_help () {
		help_dialog = (Texture2D)Resources.Load ("Dialogs/help", typeof(Texture2D));
        button_helpok = (GUISkin)Resources.Load("GUISkins/Game Play/button_help_ok", typeof(GUISkin));
		// The panel rect is fixed at construction, unlike the dialogs, which centre on the screen.
		rect = new Rect (Utils.getX(100), Utils.getY(100), Utils.getX(561), Utils.getY(325));
	}

    #region events
    public delegate void OnClickEvent();
    public event OnClickEvent Button_Ok_OnClick;
    #endregion

    public void showed()
	{
		isshow = true;
	}

	public void notshow()
	{
		isshow = false;
	}
	#region OnGUI
	 public void OnGUI()
    {
        if (isshow)
        {
            GUI.depth = 1;
            // The panel is drawn before the button, so the button lies over it.
            GUI.DrawTexture(rect, help_dialog);
            GUI.skin = button_helpok;
            // The button's position is fixed and its size comes from the skin's active background.
            if (GUI.Button(new Rect(Utils.getX(275), Utils.getY(400), Utils.getX(button_helpok.button.active.background.width), Utils.getY(button_helpok.button.active.background.height)), ""))
            {
                // Throws if nothing subscribed to Button_Ok_OnClick.
                Button_Ok_OnClick();
            }
        }
    }
    #endregion
}
