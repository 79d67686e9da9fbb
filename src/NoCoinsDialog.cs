/*
 * Offers Get More Coins and Later choices on a full-screen backdrop and reports each choice
 * through its own event. The owner toggles isShown with Show and Hide and calls OnGUI from its GUI
 * pass. The dialog never hides itself, so the event handlers decide what happens next.
 */
using UnityEngine;

public class NoCoinsDialog
{
		
	public delegate void OnClickEvent ();
		
    public event OnClickEvent NoCoins_Button_Morecoins_OnClick;
    public event OnClickEvent NoCoins_Button_Later_OnClick;
		
	private GUISkin button_morecoins;
	private GUISkin button_later;
		
		
	private Texture2D dialog;
	private Texture2D bg_transparent;
		
    public bool isShown;
	
	private Rect rect;

	//----------------------------
	
	public NoCoinsDialog ()
	{
		this.dialog = (Texture2D)Resources.Load ("Dialogs/Dialog_NoCoins");
		this.bg_transparent = (Texture2D)Resources.Load ("bg_transparent");
			
		this.button_morecoins = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_GetMoreCoins");
		this.button_later = (GUISkin)Resources.Load ("GUISkins/Selection Screens/Button_Later");
			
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
            // Forces the GUI enabled so these buttons stay clickable even if the caller disabled
            // the GUI before this call. The setting remains in effect after OnGUI returns.
            GUI.enabled = true;
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.bg_transparent);
			GUI.DrawTexture (rect, this.dialog);
				
			//Get More Coins
			GUI.skin = this.button_morecoins;
			if (GUI.Button (new Rect (Utils.getX(440), Utils.getY(305), Utils.getX(this.button_morecoins.button.active.background.width), Utils.getY(this.button_morecoins.button.active.background.height)), string.Empty))
			{
                // Unlike NotEnoughCashDialog, neither button here calls Hide, so the subscriber
                // must dismiss the dialog.
                NoCoins_Button_Morecoins_OnClick();
			}
				
			//Later
			GUI.skin = this.button_later;
            // Later sits on the left at 210 and Get More Coins on the right at 440, both on the
            // row at 305.
            if (GUI.Button(new Rect(Utils.getX(210), Utils.getY(305), Utils.getX(this.button_later.button.active.background.width), Utils.getY(this.button_later.button.active.background.height)), string.Empty))
			{
                NoCoins_Button_Later_OnClick();
			}
				
				
				
		}
	}
}
