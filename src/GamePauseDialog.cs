/*
 * Draws the pause dialog with Main Menu, Restart and Resume buttons, each raising its own event.
 * The owner toggles isShown with Show or Hide and calls OnGUI every GUI pass. Nothing is drawn
 * while isShown is false, and no button hides the dialog, so the subscribers are responsible for
 * calling Hide or switching scenes.
 */
using UnityEngine;

public class GamePauseDialog
{
		
	public delegate void OnClickEvent ();
		
    public event OnClickEvent Button_Restart_OnClick;
    public event OnClickEvent Button_MainMenu_OnClick;
    public event OnClickEvent Button_Resume_OnClick;
		
	private GUISkin button_restart;
	private GUISkin button_mainmenu;
	private GUISkin button_resume;
		
		
	private Texture2D dialog;
		
	public bool isShown;
	
	private Rect rect;
		
	//----------------------------
	
	public GamePauseDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_Pause");
			
		this.button_restart = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Restart");
		this.button_mainmenu = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Menu");
		this.button_resume = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Resume");
			
		// Centres the scaled dialog image on screen. For example, a 1280x720 screen and a 600x400
		// scaled image give a rect at (340, 160).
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
				
			GUI.DrawTexture (rect, this.dialog);
				
			//Main Menu
			GUI.skin = this.button_mainmenu;
			// Main Menu and Restart share the row at 292, at x 230 and 401. Resume sits above
			// them, centred at 315, 228.
			if (GUI.Button (new Rect (Utils.getX(230), Utils.getY(292), Utils.getX(this.button_mainmenu.button.active.background.width), Utils.getY(this.button_mainmenu.button.active.background.height)), string.Empty))
			{
                Button_MainMenu_OnClick();
			}
				
			//Restart
			GUI.skin = this.button_restart;
            if (GUI.Button(new Rect(Utils.getX(401), Utils.getY(292), Utils.getX(this.button_restart.button.active.background.width), Utils.getY(this.button_restart.button.active.background.height)), string.Empty))
			{
                // The buttons are processed in this order each pass, so if more than one reported
                // a click, the handlers would run Main Menu, Restart, Resume.
                Button_Restart_OnClick();
			}
				
			//Resume
			GUI.skin = this.button_resume;
            if (GUI.Button(new Rect(Utils.getX(315), Utils.getY(228), Utils.getX(this.button_resume.button.active.background.width), Utils.getY(this.button_resume.button.active.background.height)), string.Empty))
			{
                // The dialog stays shown after this call, so the handler must call Hide to dismiss
                // it.
                Button_Resume_OnClick ();
			}
				
				
		}
	}
}
