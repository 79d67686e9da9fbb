/*
 * Shows a not-enough-cash notice on a full-screen backdrop with one OK button. The OK button hides
 * the dialog first and then raises NoCash_Button_Ok_OnClick. The owner opens it with Show and must
 * call OnGUI from its GUI pass.
 */
using UnityEngine;

public class NotEnoughCashDialog
{
	public delegate void OnClickEvent ();
		
    public event OnClickEvent NoCash_Button_Ok_OnClick;
		
    private GUISkin button_ok;
		
    private Texture2D dialog;
    private Texture2D bg_transparent;
		
    public bool isShown;
	
	private Rect rect;

	//----------------------------
	
    public NotEnoughCashDialog()
	{
        this.dialog = (Texture2D)Resources.Load("Dialogs/Dialog_Not_Enough_Cash");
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
            // Centres the button horizontally, then shifts it getX(5) left. For example, on a
            // 1280-wide screen a 200-wide scaled button gets x = 640 - 100 - getX(5).
            if (GUI.Button(new Rect(Screen.width / 2 - Utils.getX(this.button_ok.button.active.background.width) / 2 - Utils.getX(5), Utils.getY(315), Utils.getX(this.button_ok.button.active.background.width), Utils.getY(this.button_ok.button.active.background.height)), string.Empty))
			{
				// Hiding happens before the event is raised, so a handler that calls Show again
				// keeps the dialog visible.
				Hide ();
                NoCash_Button_Ok_OnClick();
			}
				
				
				
				
		}
	}
}
