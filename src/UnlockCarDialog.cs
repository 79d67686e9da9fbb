/*
 * Shows a modal unlock prompt with yes and no buttons over a full-screen translucent backdrop,
 * with the dialog image centred on screen. Show and Hide only set isShown, and OnGUI draws only
 * while it is true. Each click raises UnlockCar_Yes_OnClick or UnlockCar_No_OnClick, both of which
 * need a handler before the dialog appears.
 */
using UnityEngine;

public class UnlockCarDialog {

	//textures
	GUISkin button_yes;
	GUISkin button_no;
	Texture2D dialog;
	Texture2D bg_transparent;
	
	//visual status attributes
	public bool isShown;
	
	//positioning
	Rect rect;
	
	// Use this for initialization
	public UnlockCarDialog () {
		//load texture
		dialog = (Texture2D) Resources.Load ( "Dialogs/Dialog_Unlock", typeof(Texture2D) );
		bg_transparent = (Texture2D) Resources.Load ( "bg_transparent", typeof(Texture2D) );
		
		//load skins
		button_yes = (GUISkin) Resources.Load ( "GUISkins/Game Play/Button_Yes", typeof(GUISkin) );
		button_no = (GUISkin) Resources.Load ( "GUISkins/Game Play/Button_No", typeof(GUISkin) );
		
		//calculate positioning for show dialog at center of screen
		rect = new Rect(Screen.width/2 - Utils.getX(dialog.width)/2, Screen.height/2 - Utils.getY(dialog.height)/2, Utils.getX(dialog.width), Utils.getY(dialog.height));
	}

    #region events
    public delegate void OnClickEvent();
    public event OnClickEvent UnlockCar_Yes_OnClick;
    public event OnClickEvent UnlockCar_No_OnClick;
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
			GUI.skin = button_yes;
			// The yes button sits at 223 and the no button at 395 on the same row, each sized from
			// its skin's active background.
			if(GUI.Button( new Rect(Utils.getX(  223 ), Utils.getY(   313  ), Utils.getX( button_yes.button.active.background.width ), Utils.getY( button_yes.button.active.background.height )),  "")){
				UnlockCar_Yes_OnClick();
			}
			
			GUI.skin = button_no;
			if(GUI.Button( new Rect(Utils.getX(  395 ), Utils.getY(   313  ), Utils.getX( button_no.button.active.background.width ), Utils.getY( button_no.button.active.background.height )),  "")){
				UnlockCar_No_OnClick();
			}
		}
	}
}
