using UnityEngine;

public class CarSelectionSceneMultiresolution : MonoBehaviour {

	private GUITexture texture1 ;
	private GUITexture texture2 ;
	
	// Use this for initialization
	void Start () 
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		texture1 = GameObject.FindGameObjectWithTag("bg1").guiTexture;
		// Centres an inset of the full screen size on the texture's position so the background
		// fills any resolution.
		texture1.pixelInset = new Rect (-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
