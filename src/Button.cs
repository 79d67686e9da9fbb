using UnityEngine;
using System;

public class Button : MonoBehaviour {
	
	
	public Sprite texture1;
	public Sprite texture2;
	private SpriteRenderer render;
	private iTween.EaseType easeType;
	public event Action TouchDown_Click_Event;
	
	// Use this for initialization
	void Start () {
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		render = gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {

		// While the menu disables buttons, no press or click is tracked, so a sprite may stay
		// pressed.
		if (MainMenuSceneScript.disableButtons)
			return;

		// Flips y so the point matches the top-left origin used by createRect.
		Vector2 pos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (Input.GetMouseButtonDown(0))
		{
			Rect rect=createRect();
			if (rect.Contains(pos))
			{
				// Press only swaps the sprite; the click fires on release inside the same
				// rectangle.
				render.sprite = texture2;
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Any release restores the normal sprite, even one outside the button; only the
			// release of a press on the button clicks it.
			bool pressed = render.sprite == texture2;
			render.sprite = texture1;
			if (pressed && createRect().Contains(pos) )
			{
				if (TouchDown_Click_Event != null)
					TouchDown_Click_Event();
			}
		}
	}
	Rect createRect(){
		Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
		// Centres a rect of the sprite's scaled size on the button's screen position, with y
		// flipped to a top-left origin.
		return new Rect(pos.x - Utils.getX(render.sprite.rect.width) / 2, Screen.height - pos.y - Utils.getY(render.sprite.rect.height) / 2,
		                Utils.getX(render.sprite.rect.width), Utils.getY(render.sprite.rect.height));
	}
}
