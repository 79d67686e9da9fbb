/*
 * Shows a not-enough-coins notice on a full-screen backdrop with one horizontally centred OK
 * button. It is laid out like NotEnoughCashDialog but raises no event. OK only clears isShown, so
 * callers learn of the dismissal by reading that flag.
 */
using UnityEngine;

public class NotEnoughCoinsDialog
{

	private GUISkin button_ok;
	
	private Texture2D dialog;
	private Texture2D bg_transparent;
	
	public bool isShown;
	
	private Rect rect;
	

	//----------------------------
	
	public NotEnoughCoinsDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Not_Enough_Coins");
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
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.bg_transparent);
			GUI.DrawTexture (rect, this.dialog);
			
			//OK
			GUI.skin = this.button_ok;
            // The button is centred on the screen width minus a getX(5) nudge, placed
            // independently of the dialog image's own rect.
            if (GUI.Button(new Rect(Screen.width / 2 - Utils.getX(this.button_ok.button.active.background.width) / 2 - Utils.getX(5), Utils.getY(315), Utils.getX(this.button_ok.button.active.background.width), Utils.getY(this.button_ok.button.active.background.height)), string.Empty))
			{
				// Hiding is the only effect, and drawing stops on the next pass.
				Hide ();
				
			}
			
			
			
			

		}
	}
}
