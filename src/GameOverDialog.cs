/*
 * Draws the end-of-level dialog in one of three forms, chosen by the crash code passed to Show: 0
 * for game over, 1 for level complete and 2 for time up. Show picks the dialog image, resets the
 * star animation and fills the star textures. Update, which the owner calls each frame, reveals
 * one star every half second and raises Audio_Star for each earned star. OnGUI draws the image,
 * the stars, the level number, the score labels and the buttons that raise the click events.
 * Button placement depends on both the crash code and the loaded scene index.
 */
using UnityEngine;

public class GameOverDialog
{
	public delegate void OnClickEvent ();
		
    public event OnClickEvent Button_Restart_OnClick;
    public event OnClickEvent Button_MainMenu_OnClick;
    public event OnClickEvent Button_Next_OnClick;
    public event OnClickEvent Audio_Star;
		
	private GUISkin button_restart;
	private GUISkin button_mainmenu;
	private GUISkin button_next;
    private GUISkin Button_Restart_onpause;
		
		
	private Texture2D dialog;
	private Texture2D caption;
	private Texture2D[] stars;
	private Texture2D star;
		
	public bool isShown;
		
	/// <summary>
	/// True for codes 0 and 2. It suppresses the stars, the level number and the Next button, and
	/// it places Restart further right.
	/// </summary>
	private bool isGameOverWithCrash = false;
		
	private Rect rect;

    private Texture2D animation;

    private float starTimer = 0;
    /// <summary>
    /// Index of the last revealed star slot. It runs from -1, meaning none is revealed, up to 2.
    /// </summary>
    private float starsCounter = 0;
    private float starGained=0;
    private float starGainedCounter = 0;

    int crash=0;
    /// <summary>
    /// Only Show with code 1 changes this, and it sets it to true.
    /// </summary>
    bool isLevelCompleted = false;
	//----------------------------
	
	public GameOverDialog ()
	{
        this.dialog = (Texture2D)Resources.Load("Game Over/gameover dialog");

        this.star = (Texture2D)Resources.Load("Game Over/texture_star2");
			
		this.button_restart = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Restart_ontimeup");
		this.button_mainmenu = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Menu_comp");
		this.button_next = (GUISkin)Resources.Load ("GUISkins/Game Play/Button_Next");
        Button_Restart_onpause = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart_onpause");
			
		// Centred like the other dialogs, but lifted 20 pixels and made 50 pixels taller than the
		// scaled image.
		this.rect = new Rect (Screen.width / 2 - Utils.getX(this.dialog.width) / 2, Screen.height / 2 - Utils.getY(this.dialog.height) / 2-20, Utils.getX(this.dialog.width), Utils.getY(dialog.height)+50);
			
		this.button_next.label.fontSize = (int)Utils.getX (38);
		this.button_restart.label.fontSize = (int)Utils.getX (22);

        // Three slots, one texture per star, filled by ShowStars on each Show.
        stars = new Texture2D[3];
	}
		
	//------------------------------------------------------
		
	
	public void Show (int crash, int stars)
	{
		
		this.isShown = true;
		
        if(crash==0 || crash==2)
        {
            this.isGameOverWithCrash = true;
        }
        else
        {
            this.isGameOverWithCrash = false;
        }

        this.starGained = stars;
        // Counts the reveal ticks so the star sound plays only for stars actually earned.
        this.starGainedCounter = 0;

        if(crash==0)
        {
            dialog = (Texture2D)Resources.Load("Game Over/gameover dialog");
        }
        else if(crash ==1)
        {
            dialog = (Texture2D)Resources.Load("Game Over/gamecomplete dialog");
            isLevelCompleted = true;
        }
        else if (crash == 2)
        {
            dialog = (Texture2D)Resources.Load("Game Over/timeup dialog");
        }

        // Start time for the reveal timer. The first star appears once Update sees 0.5 s elapsed
        // since this moment.
        starTimer =  Time.time;

        // Starts at -1 so that no star is drawn until the first Update tick.
        starsCounter = -1;
        this.ShowStars(stars);
		
	}
	
	//------------------------------------------------------
	
	public void Hide ()
	{
		this.isShown = false;
	}
	
	/// <summary>
	/// Puts texture_star1 in the first st slots and texture_star2 in the rest. For example, st = 2
	/// gives [star1, star1, star2].
	/// </summary>
	private void ShowStars (int st)
	{
		
		int count=0;
		for (; count < st; count++)
		{
            stars[count] = (Texture2D)Resources.Load("Game Over/texture_star1");
		}
		
		for (; count < 3; count++)
		{
            stars[count] = (Texture2D)Resources.Load("Game Over/texture_star2");
		}
		
	}

    public void Update()
    {
        if (isGameOverWithCrash == false)
        {

            // Advances at most three times as starsCounter goes -1, 0, 1, 2. The stars therefore
            // appear roughly 0.5, 1.0 and 1.5 s after Show.
            if ((Time.time - starTimer) >= 0.5f && starsCounter < 2)
            {
                starTimer = Time.time;
                starsCounter++;

                // With starGained = 2, the first two ticks play the sound and the third does not.
                if(starGainedCounter < starGained)
                {
                   Audio_Star();
                }
                starGainedCounter++;
            }
        }
    }
	
	//------------------------------------------------------
	
	public void OnGUI ()
	{
		if (this.isShown)
        {
			GUI.DrawTexture (rect, this.dialog);

            float x = Utils.getX(250);

            if (isGameOverWithCrash == false)
            {
                int count;
                for (count = 0; count < 3; count++)
                {
                    // The first pass fills all three slots with the empty-star texture. Before
                    // scaling, slot x runs 250, 350, 450.
                    GUI.DrawTexture(new Rect(x, Utils.getY(250), Utils.getX(stars[count].width), Utils.getY(stars[count].height)), star);
                    x += Utils.getX(100);
                }

                x = Utils.getX(250);
                for (count = 0; count < 3; count++)
                {
                    // Overlays a slot's own texture only after Update has revealed that slot.
                    if (count <= starsCounter)
                    {
                        GUI.DrawTexture(new Rect(x, Utils.getY(250), Utils.getX(stars[count].width), Utils.getY(stars[count].height)), stars[count]);
                    }
                    x += Utils.getX(100);
                }
                GUI.skin = button_next;
                

                // Shows the scene index minus 3. For example, loaded level 5 displays "2".
                GUI.Label(new Rect(Utils.getX(320), rect.y + Utils.getY(35), Utils.getX(button_next.button.active.background.width), Utils.getY(200)), Application.loadedLevel - 3 + "");

            }

            // The Main Menu button sits at 215 for game over and time up, and at 132 when the
            // level is completed.
            if (isLevelCompleted == false)
            {
                GUI.skin = button_mainmenu;
                if (GUI.Button(new Rect(Utils.getX(215), Utils.getY(389), Utils.getX(button_mainmenu.button.active.background.width), Utils.getY(button_mainmenu.button.active.background.height)), string.Empty))
                {
                    Button_MainMenu_OnClick();
                }
            }
            if (isLevelCompleted == true)
            {
                GUI.skin = button_mainmenu;
                if (GUI.Button(new Rect(Utils.getX(132), Utils.getY(389), Utils.getX(button_mainmenu.button.active.background.width), Utils.getY(button_mainmenu.button.active.background.height)), string.Empty))
                {
                    Button_MainMenu_OnClick();
                }
            }
            // x1 anchors the Restart button. Both branches below replace the starting value of
            // 490.
            float x1 = 490;
            if (isGameOverWithCrash == true)
            { x1 = Utils.getX(490); }

            else
            {
                x1 = Utils.getX(335);
                // Next appears only for scene indexes below 23. Otherwise Restart is anchored at
                // 485 instead of 335.
                if (Application.loadedLevel < 23)
                {
                    GUI.skin = this.button_next;
                    if (GUI.Button(new Rect(Utils.getX(468), Utils.getY(389), Utils.getX(button_next.button.active.background.width), Utils.getY(button_next.button.active.background.height)), string.Empty))
                    {
                        Button_Next_OnClick();
                    }
                }
                else
                {
                    x1 = Utils.getX(485);
                }
                
            }
            
            if (isLevelCompleted == true)
            {
                GUI.skin = Button_Restart_onpause;
                // The completed layout uses the onpause skin and places the button getX(15.7) left
                // of x1.
                if (GUI.Button(new Rect(x1 - Utils.getX(15.7f), Utils.getY(389), Utils.getX(Button_Restart_onpause.button.active.background.width), Utils.getY(Button_Restart_onpause.button.active.background.height)), string.Empty))
                {
                    Button_Restart_OnClick();
                }

            }


            if (isLevelCompleted == false)
            {
                GUI.skin = button_restart;
                // Otherwise Restart sits getX(90) left of x1, which is getX(490) for codes 0 and
                // 2.
                if (GUI.Button(new Rect(x1 - Utils.getX(90), Utils.getY(389), Utils.getX(button_restart.button.active.background.width), Utils.getY(button_restart.button.active.background.height)), string.Empty))
                {
                    Button_Restart_OnClick();
                }
            }

            // Keys use the scene index minus 4, so level 5 reads "cash_level1". These labels draw
            // with whichever restart skin was set last, and PlayerPrefs.GetInt returns 0 for a
            // missing key.
            GUI.Label(new Rect(Utils.getX(180), Utils.getY(165), 200, 100), PlayerPrefs.GetInt("cash_level" + (Application.loadedLevel-4)) + "");
            GUI.Label(new Rect(Utils.getX(350), Utils.getY(165), 200, 100), PlayerPrefs.GetInt("coins_level" + (Application.loadedLevel-4)) + "");
            GUI.Label(new Rect(Utils.getX(540), Utils.getY(165), 200, 100), PlayerPrefs.GetString("time"));
			
			
		}
	}
}
