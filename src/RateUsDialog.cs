/*
 * Shows a modal rate-us prompt: a full-screen translucent backdrop, the dialog image centred on
 * screen and two skinned buttons. Visibility is only the isShown flag, which Show and Hide set.
 * OnGUI draws nothing while the flag is false and never clears it itself, so the dialog stays up
 * until Hide is called. Each button raises its own event, and both need a subscriber before the
 * dialog is shown.
 */
using UnityEngine;

public class RateUsDialog {

	//textures
	GUISkin button_sure;
	GUISkin button_notNow;
	Texture2D dialog;
	Texture2D bg_transparent;

    //visual status attributes
    public bool isShown;

	//positioning
	Rect rect;

	// Use this for initialization
	public RateUsDialog () {
		//load texture
		dialog = (Texture2D) Resources.Load ( "Dialogs/Dialog_Rateus", typeof(Texture2D) );
		bg_transparent = (Texture2D) Resources.Load ( "bg_transparent", typeof(Texture2D) );

		//load skins
		button_sure = (GUISkin) Resources.Load ( "GUISkins/RateUs/Button_Sure", typeof(GUISkin) );
		button_notNow = (GUISkin) Resources.Load ( "GUISkins/RateUs/Button_NotNow", typeof(GUISkin) );

		//calculate positioning for show dialog at center of screen
        rect = new Rect(Screen.width/2 - Utils.getX(dialog.width)/2, Screen.height/2 - Utils.getY(dialog.height)/2, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}

    #region events
    public delegate void OnClickEvent();
    public event OnClickEvent RateUs_Button_Sure_OnClick;
    public event OnClickEvent RateUs_Button_Later_OnClick;
    #endregion

	#region hide and show function
	public void Show()
	{
		isShown = true;
	}

	public void Hide()
	{
		isShown = false;
	}
	#endregion
	
	
	public void OnGUI () {
		if(isShown)
		{
			//draw dialog
			GUI.DrawTexture( new Rect(0, 0, Screen.width, Screen.height), bg_transparent);
			GUI.DrawTexture( rect, dialog);
			
			//show buttons
			GUI.skin = button_sure;
			// The button size comes from the skin's active-state background, while the position is
			// a fixed value passed through Utils.getX and Utils.getY rather than derived from the
			// centred rect.
			if(GUI.Button( new Rect(Utils.getX(  225 ), Utils.getY(   313  ), Utils.getX( button_sure.button.active.background.width ), Utils.getY( button_sure.button.active.background.height )),  "")){
				RateUs_Button_Sure_OnClick();
			}
			
			GUI.skin = button_notNow;
			if(GUI.Button( new Rect(Utils.getX(  395 ), Utils.getY(   313  ), Utils.getX( button_notNow.button.active.background.width ), Utils.getY( button_notNow.button.active.background.height )),  "")){
				RateUs_Button_Later_OnClick();
			}
		}
	}
}
