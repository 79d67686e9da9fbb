/*
 * Shows a level-locked notice over a full-screen translucent backdrop with a single OK button that
 * simply hides the notice. Unlike most of the other dialogs it raises no event, so its owner can
 * only learn of the dismissal by reading isShown.
 */
using UnityEngine;

public class LevelLockedDialog
{
		
	private GUISkin button_ok;
		
	private Texture2D dialog;
	private Texture2D bg_transparent;
		
	public bool isShown;
	
	private Rect rect;
		
	//----------------------------
	
	public LevelLockedDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Level_Locked");
		this.bg_transparent = (Texture2D)Resources.Load ("bg_transparent");
			
		this.button_ok = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_Ok");
			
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
		if (this.isShown)
		{
			// Drawn first, so the dialog image and the button layer on top of it across the whole
			// screen.
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.bg_transparent);
			GUI.DrawTexture (rect, this.dialog);
				
			//OK
			GUI.skin = this.button_ok;
            if (GUI.Button(new Rect(Utils.getX(274), Utils.getY(315), Utils.getX(this.button_ok.button.active.background.width), Utils.getY(this.button_ok.button.active.background.height)), string.Empty))
			{
				// After this, the next OnGUI pass draws nothing.
				Hide ();
				Debug.Log ("HIDE");
				
			}
				
				
				
				
		}
	}
}
