/*
 * Builds a scrolling level picker. Start reads unlock progress from PlayerPrefs, loads twenty
 * thumbnails and lays them out in a horizontal strip. OnGUI draws the strip, padlocks over locked
 * levels, the Back and Play buttons and a stats panel for the chosen level. Update turns mouse or
 * first-touch drags into a temporary horizontal offset that OnGUI adds when drawing, and on
 * release folds that offset into the stored positions. OnGUI rewrites the hit rectangles every
 * frame, so Update's tap test uses the positions last drawn; while the locked-level dialog is
 * open, Update ignores input and OnGUI disables every control but the dialog.
 */
using UnityEngine;

using System.Collections.Generic;

public class LevelSelectionSceneScript : MonoBehaviour {
	private Texture2D background1;
	private Texture2D background2;

	private Texture2D selected;
	private Texture2D texture2;
	private Texture2D selectedLevelbg;
	private Texture2D texture_star;

	public Texture2D previuos_button;
	public Texture2D next_button;
	
	private Rect starRect;
	private Rect selectedLevelbgRect;
	
	/// <summary>
	/// Left edge of each thumbnail in screen pixels; only a finished drag in Update changes it.
	/// </summary>
	private float[] px;
	private float nextX;
	private float x;
	/// <summary>
	/// Drag distance of the gesture in progress; it is zero outside a drag and is added on top of
	/// px when drawing.
	/// </summary>
	private float offset_x;
	private Vector3 difference;

	private Vector3 startPosition;

	private Rect rect1;
	private Rect rect2;
	private Rect rect3;
	private Rect lockRect;

	private int selectedIndex;
	/// <summary>
	/// Count of playable levels read from the "levels" key; thumbnail indices below it are
	/// playable, so with 3 the thumbnails 0 to 2 are unlocked.
	/// </summary>
	private int unlockedLevels;

	private List<Texture2D> level_array;
	/// <summary>
	/// One padlock texture per locked level, filled in order, so entry j belongs to thumbnail j +
	/// unlockedLevels.
	/// </summary>
	private List<Texture2D> lock_array;
	private int totalLevels = 20;

	/// <summary>
	/// Hit rectangles that match the thumbnails; OnGUI moves them each frame and Update tests taps
	/// against them.
	/// </summary>
	private List<Rect> rect_array;

	public GUISkin skin_button_back;
	public GUISkin skin_button_play;
	public GUISkin font_levelselection;

	private LevelLockedDialog dialog;

	public AudioClip sound_touch;


	private int totalCash = 0;
	private int totalCoins = 0;

	void Start () {

		if (Application.platform == RuntimePlatform.Android) {
			LeadBoltWrapper.LoadAlert ();
		}

		dialog = new LevelLockedDialog ();

		Screen.orientation = ScreenOrientation.Landscape;

		// A missing or zero "levels" key becomes 1, so a fresh install starts with the first level
		// playable.
		if (PlayerPrefs.GetInt ("levels",0) == 0) {
			PlayerPrefs.SetInt ("levels",1);
		}

		totalCash = PlayerPrefs.GetInt ("cash");
		totalCoins = PlayerPrefs.GetInt ("coins");

		unlockedLevels = PlayerPrefs.GetInt ("levels");
		
		level_array = new List<Texture2D> ();
		rect_array = new List<Rect> ();
		lock_array = new List<Texture2D> ();
		background1 = (Texture2D)Resources.Load("Level Selection/bg_levelselection_background1", typeof(Texture2D));
		background2 = (Texture2D)Resources.Load("Level Selection/bg_levelselection_background2", typeof(Texture2D));
		selected = (Texture2D)Resources.Load("Level Selection/Levels/01", typeof(Texture2D));
		selectedLevelbg = (Texture2D)Resources.Load("Level Selection/Screens/1", typeof(Texture2D));
		texture2 = (Texture2D)Resources.Load("Level Selection/stats", typeof(Texture2D));
		texture_star = (Texture2D)Resources.Load("Level Selection/smallstar", typeof(Texture2D));
		font_levelselection = (GUISkin)Resources.Load ("GUISkins/Level Selection/Font_LevelSelection",typeof(GUISkin));

		// Scales the font with screen width: 22 on an 800-pixel-wide screen, 44 on a 1600-pixel
		// one.
		font_levelselection.label.fontSize = (int)getX (22f);

		
		rect1 = new Rect (0,0,Screen.width,Screen.height);
		rect2 = new Rect (0,0,Utils.getX(background2.width),Utils.getY(background2.height));
		lockRect = new Rect (Utils.getX (200f),Utils.getY(392f) , Utils.getX(32) / 1.5f, Utils.getX(42) / 1.5f);

		selectedLevelbgRect = new Rect (0,0,Utils.getX(800f),Utils.getY(480f));
		
		starRect = new Rect (0,0,getX(texture_star.width) / 1.1f,getY(texture_star.height) / 1.1f);
		
		rect3 = new Rect (0, 0, getX(90f), getY(110f));
		
		/* Level selected screens */
		for (int i = 1; i <= totalLevels; i ++) {
			level_array.Add ((Texture2D)Resources.Load ("Level Selection/Levels/" + i, typeof(Texture2D)));
		}
		
		// With unlockedLevels 3 this adds 17 padlocks, for levels 4 to 20; with 20 or more it adds
		// none.
		for (int i = unlockedLevels + 1; i <= totalLevels; i ++) {
			lock_array.Add ((Texture2D)Resources.Load ("lock", typeof(Texture2D)));
		}
		
		px = new float[level_array.Count];
		
		
		nextX = getX (10);
		
		// px holds each thumbnail's horizontal position. In reference units they sit at 10, 105,
		// 200 and so on, 95 apart, so the 20th starts at 1815.
		for (int i = 0; i < level_array.Count; i ++) {
			px[i] = nextX;
			rect_array.Add (new Rect(0,px[i],rect3.width,rect3.height));
			nextX += getX(95f);
		}
		
		selectedIndex = 0;
		x = 0;

		PlayerPrefs.Save ();

		skin_button_play.label.fontSize = (int)Utils.getX (20f);
	}
	
	void Update () {



		if (!dialog.isShown) {
			if (Input.GetMouseButtonDown (0) || isTouchDown ()) {
				startPosition = Input.mousePosition;
			}
			if (Input.GetMouseButton (0) || isTouchMoved ()) {
				// After the negation, difference is current minus start, so dragging right gives a
				// positive x.
				difference = startPosition - Input.mousePosition;
				difference = -difference;
				Debug.Log (difference);
				// The offset follows the pointer only while the first thumbnail stays at or left
				// of the screen edge and the last one at or right of 600 reference units; past
				// either limit the offset keeps its last value and the strip stops moving.
				if (difference.x + px [0] <= getX (0) && difference.x + px [px.Length - 1] >= getX (600)) {
					offset_x = difference.x;
				}
			} else if (Input.GetMouseButtonUp (0) || isTouchEnded ()) {

				if (level_array.Count > 0) {
					for (int i = 0; i < level_array.Count; i ++) {
						// Folds the drag into the stored positions so the strip stays where it was
						// released.
						px [i] += offset_x;

						// GUI rects have y pointing down and mouse y points up, hence the flip. A
						// release counts as a tap only if the drag stayed under 2 reference units
						// each way.
						if (rect_array[i].Contains(new Vector3(Input.mousePosition.x,Screen.height - Input.mousePosition.y,Input.mousePosition.z)) &&
								Mathf.Abs (difference.y) < getY(2f) && Mathf.Abs (difference.x) < getX(2f)) {
							selected = (Texture2D)Resources.Load ("Level Selection/Levels/0" + (i + 1), typeof(Texture2D));
							selectedLevelbg = (Texture2D)Resources.Load ("Level Selection/Screens/" + (i + 1), typeof(Texture2D));
							selectedIndex = i;
							Play_ButtonClickSound();
						}
					}
				}
				// Clearing the offset here keeps the next frame from adding the same drag twice,
				// since it is now part of px.
				offset_x = 0;
				startPosition = Vector3.zero;
			}
		}
	}
	
	/* Level selection view on GUI callback */
	void OnGUI () {
		
		if (dialog.isShown) {
			// While the dialog is open, everything drawn before the dialog's own turn is inert.
			GUI.enabled = false;
		}

		GUI.DrawTexture (selectedLevelbgRect, selectedLevelbg);
		
		GUI.DrawTexture (rect2, background2);
		int i;

		for (i = 0; i < level_array.Count; i ++) {
			GUI.DrawTexture (new Rect (px[i] + offset_x,Utils.getY(353f), rect3.width, rect3.height), level_array [i]);
			// Keeps the hit rectangle in step with where the thumbnail was just drawn, including
			// any drag in progress.
			rect_array[i] = new Rect (px[i] + offset_x,Utils.getY(353f), rect_array[i].width,rect_array[i].height);
		}
		
		// The highlight texture is drawn over the chosen thumbnail at its current rectangle.
		GUI.DrawTexture (rect_array[selectedIndex], selected);


		int j;

		for (j = 0; j < lock_array.Count; j ++) {
			// Padlock j sits over thumbnail j + unlockedLevels, shifted 33 reference units into
			// it.
			lockRect.x = rect_array[j + unlockedLevels].x + Utils.getX(33f);
			GUI.DrawTexture(lockRect,lock_array[j]);
		}



		GUI.skin = skin_button_back;
		
		if (GUI.Button (new Rect(getX(0), Screen.height - getY(200), getX(skin_button_back.button.normal.background.width),getY(skin_button_back.button.normal.background.height)),string.Empty)) {

			Play_ButtonClickSound();
			Application.LoadLevel (0);
		}
		
		GUI.skin = skin_button_play;
		
		
		if (GUI.Button (new Rect(Screen.width - getX(128), Screen.height - getY(200),getX(skin_button_play.button.normal.background.width),getY(skin_button_play.button.normal.background.height)),string.Empty)) {

			Play_ButtonClickSound();

			// Only an unlocked choice starts a level; a locked one opens the dialog instead.
			if (selectedIndex < unlockedLevels) {
				// Stores the zero-based index plus 4, so the first thumbnail writes 4 and the
				// tenth writes 13, and saves before scene 2 loads.
				PlayerPrefs.SetInt ("level",selectedIndex + 4);

				PlayerPrefs.Save ();

				Application.LoadLevel (2);
			} else {
				dialog.Show();

			}
			
		}
		
		// Stats show only for unlocked levels; each key ends with the zero-based index, and a
		// missing time or score reads as 0.
		if (selectedIndex < unlockedLevels) {
			GUI.skin = font_levelselection;
			GUI.BeginGroup (new Rect(getX(20), getY(100),getX(texture2.width), getY(texture2.height)));
				GUI.DrawTexture (new Rect(getX(0), getY(0),getX(texture2.width), getY(texture2.height)), texture2);
				GUI.Label (new Rect(getX(10), getY(5), 200, 100), "Time");
				GUI.Label (new Rect(getX(10), getY(25), 200, 100), "Best Score");			
				
				GUI.Label (new Rect(getX(150), getY(5), 200, 100), "" + PlayerPrefs.GetInt("time_level" + selectedIndex, 0) + " Sec");
				GUI.Label (new Rect(getX(150), getY(25), 200, 100), "" + PlayerPrefs.GetInt("cash_level" + selectedIndex, 0));
				
				int star_count = PlayerPrefs.GetInt ("level_star" + selectedIndex);
				// Stars start 40 reference units into the panel and step 40 apart, one for each
				// star stored for the level.
				float x = getX (40f);
				for (int k = 0; k < star_count; k++) {
					starRect.x = x;
					starRect.y = getY(60);
					GUI.DrawTexture (starRect, texture_star);
					x += getX (40f);
				}
			GUI.EndGroup ();
		}

		GUI.skin = skin_button_play;


		if (dialog.isShown) {
			// Re-enabling just before the dialog draws leaves the dialog as the only control that
			// takes input.
			GUI.enabled = true;
			dialog.OnGUI();
		}
	}
	
	/// <summary>
	/// Maps a position on an 800-wide reference layout to screen pixels; the percent steps cancel,
	/// so on a 1600-pixel screen getX(95) is 190.
	/// </summary>
	private float getX (float valX) {
		float val = (valX / 800.0f) * 100f;
		return (val / 100.0f) * Screen.width;
	}
	
	/// <summary>
	/// Same mapping against a 480-high reference: on a 960-pixel screen getY(353) is 706.
	/// </summary>
	private float getY (float valY) {
		float val = (valY / 480.0f) * 100f;
		return (val / 100.0f) * Screen.height;
	}

	/// <summary>
	/// Looks only at the first touch, so a gesture made by a second finger is not seen.
	/// </summary>
	private bool isTouchDown () {
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				return true;
			}
		}
		return false;
	}
	
	// Returns 'true' if user performed 'TouchPhase.Moved' action to the device
	private bool isTouchMoved () {
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				return true;
			}
		}
		return false;
	}
	
	// Returns 'true' if user performed 'TouchPhase.Ended' action to the device
	private bool isTouchEnded () {
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Ended) {
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// Plays the click through this object's AudioSource without stopping other sounds playing on
	/// it.
	/// </summary>
	private void Play_ButtonClickSound () {
		audio.PlayOneShot (sound_touch);
	}
}
