/*
 * Shows a centred restart-confirmation image with two image-only buttons and reports the player's
 * choice through two events. The owner toggles isShown with Show or Hide and calls OnGUI from its
 * own GUI pass.
 */
using UnityEngine;

public class ConfirmationRestartDialog
{
		
	public delegate void OnClickEvent ();
		
    public event OnClickEvent Restart_Button_Yes_OnClick;
	public event OnClickEvent Restart_Button_No_OnClick;
		
	private GUISkin button_yes;
	private GUISkin button_no;
		
		
	private Texture2D dialog;
		
	public bool isShown;
	
	private Rect rect;
		
	//----------------------------
	
	public ConfirmationRestartDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Restart");
			
		this.button_yes = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Yes");
		this.button_no = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_No");
			
		// Centres the scaled image. For example, on a 1280-wide screen a 600-wide scaled image
		// gets x = 640 - 300 = 340, and y is worked out the same way from the heights.
		this.rect = new Rect (Screen.width / 2 - Utils.getX(this.dialog.width) / 2, Screen.height / 2 - Utils.getY(this.dialog.height) / 2, Utils.getX(this.dialog.width), Utils.getY(this.dialog.height));
			
           
	}
		
    //------------------------------------------------------
		
	public void Show ()
	{
		this.isShown = true;
	}
		
	//------------------------------------------------------
		
	public void Hide ()
	{
		this.isShown = false;
	}
		
	//------------------------------------------------------
		
	public void OnGUI ()
	{
		// Set before the isShown check, so it applies on every call. In Unity's immediate-mode
		// GUI, lower depth values draw over higher ones.
		GUI.depth = 1;
		if (this.isShown)
		{
				
			GUI.DrawTexture (rect, this.dialog);
				
			//Restart YES
			GUI.skin = this.button_yes;
			if (GUI.Button (new Rect (Utils.getX(222), Utils.getY(314), Utils.getX(this.button_yes.button.active.background.width), Utils.getY(this.button_yes.button.active.background.height)), string.Empty))
			{
                // The handler runs during the GUI pass. Neither button hides the dialog, so the
                // subscriber decides whether to call Hide.
                Restart_Button_Yes_OnClick ();
			}
				
			//Restart NO
            GUI.skin = this.button_no;
            if (GUI.Button(new Rect(Utils.getX(395), Utils.getY(314), Utils.getX(this.button_yes.button.active.background.width), Utils.getY(this.button_yes.button.active.background.height)), string.Empty))
			{
                Restart_Button_No_OnClick ();
			}
				
				
		}
	}
}
