using UnityEngine;


public class CarRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// One degree per frame, so the spin speed follows the frame rate.
		transform.Rotate (0,1,0);
	}
}
