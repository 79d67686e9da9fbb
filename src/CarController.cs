/*
 * Drives a multi-wheeled vehicle from on-screen gas, brake and gear controls. Start pins those
 * controls to offsets from the right screen edge, reads tuning from PlayerPrefs and starts a
 * looping idle sound. Update does nothing until isGameStarted(true) has been called, and it also
 * stops while paused or after game over. Each frame it casts rays from the mouse (in the editor)
 * or from every touch through the "hcamera" camera, and matches the hit control by object name.
 * The result sets apply_gas or apply_brakes, which are turned into motor and brake torque on nine
 * wheel colliders; the tyre meshes then spin to match. Collisions report a crash to
 * GamePlayScript.
 */
using UnityEngine;

public class CarController : MonoBehaviour {

	public Transform[] wheels;
	public Transform[] frdisks;
	public Transform[] tyre;
	public Transform[] handle;
	GameObject car;

	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	public float power;
	public float brake;
	public float steer;

	public bool isForwardGear;
	
	int keypressed;


	public GameObject gas ;
	public GameObject breakpad ;

	/// <summary>
	/// These defaults only hold until Start, which replaces divider and enginePower with values
	/// derived from PlayerPrefs.
	/// </summary>
	public float enginePower = 30.0f;
	public float maxSteer = 30.0f;
	public float divider = 30.0f;
	string gearstring = "Forward";

	bool isforwardanim = true;
	bool isreverse = true;

	public GameObject gear;
	public GameObject gear2;

	public GameObject gear_base;

	Camera hcamera;
	bool apply_gas;
	bool apply_brakes;
	bool isPaused;

	CarController carscript;
	Vector3 v3StartRot;
	Vector2 v2Axis;
	float fStartAngle;
	bool flag = false;
	

	Vector2 lastMousePosition;
	public float totalRotation;
	bool reachedMaxRotation;
	bool isMouseUp;
	RuntimePlatform platform;
	
	RaycastHit hit;
	RaycastHit hit2;

	/// <summary>
	/// Crash detection switches off after each non-terrain hit and switches back on in Update once
	/// 0.5 s have passed since timeToCollide.
	/// </summary>
	bool isCollisionEnable = true;
	string previousCollider = string.Empty;

	Ray ray;
	bool isGameOver;
	bool ismove;

	public bool isFourWheelDrive;
	bool isGameStart = false;

	public AudioClip sound_carIdle; 
	public AudioSource carIdle_audio; 

	float timeToCollide;

	Texture2D handleTexture ;
	bool touchDown;
	
	// Use this for initialization
	void Start () 
	{
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		rigidbody.centerOfMass = Center_of_Mass ;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		platform = Application.platform;
		carscript = transform.GetComponent("CarController") as CarController;
		flag = false;
		isGameStart = false;

		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		gear = GameObject.Find("Forward");

		gear2 = GameObject.Find("Gearlevel");
		gear_base = GameObject .Find("Gear_Base");

		breakpad.transform.localScale = new Vector3(7.5f, 7.5f, 7);
		gas.transform.localScale = new Vector3(4, 4, 4);

		// For each control, project to screen space, replace only x with a scaled offset from the
		// right edge, then project back so y and depth are kept; e.g. the gas pedal goes to
		// Screen.width - Utils.getX(70).
		Vector3 temp = Camera.main.WorldToScreenPoint(gas.transform.position);
		temp.x = Screen.width-Utils.getX(70);
		Vector3 point = Camera.main.ScreenToWorldPoint(temp);
		gas.transform.position = point;

		temp = Camera.main.WorldToScreenPoint(breakpad.transform.position);
		temp.x = Screen.width-Utils.getX(180);
		point = Camera.main.ScreenToWorldPoint(temp);
		breakpad.transform.position = point;

		temp = Camera.main.WorldToScreenPoint(GameObject.Find("gear").transform.position);
		temp.x = Screen.width-Utils.getX(80);
		point = Camera.main.ScreenToWorldPoint(temp);
		GameObject.Find("gear").transform.position = point;
		                                             
		// Every control raycast in Update goes through the camera named "hcamera"; if several
		// share that name, the last one found wins.
		for (int i = 0; i < Camera.allCameras.Length; i++)
		{
			if (Camera.allCameras[i].name == "hcamera")
			{
				hcamera = Camera.allCameras[i];
			}
		}
		
		
		// The saved steer value divides 90, e.g. 10 gives 9 and 30 gives 3; with no saved value
		// the default 10 applies.
		divider = 90f/PlayerPrefs.GetInt("steer",10);
		enginePower = PlayerPrefs.GetInt("engine",30);
		// Only a stored 1 enables four-wheel drive; any other value, or none, leaves it off.
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive",0) == 1;


		sound_carIdle = Resources.Load("Sounds/Car Idle", typeof(AudioClip)) as AudioClip;
		handleTexture = Resources.Load("handle", typeof(Texture2D)) as Texture2D;
		carIdle_audio = gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.volume = 1f;
		carIdle_audio.loop = true;
		// The looping idle sound starts after 2 seconds; the touch path changes pitch only while
		// isPlaying, so pitch stays put until then.
		carIdle_audio.PlayDelayed(2);
	}

	/// <summary>
	/// Update ignores input until this is called with true; the same flag also shows or hides the
	/// pedals, the gear lever and its base.
	/// </summary>
	public void isGameStarted(bool started)
	{
		isGameStart = started;
		gas.SetActive(started);
		breakpad.SetActive(started);
		gear.SetActive(started);
		gear_base.SetActive(started);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (isPaused == false && isGameOver == false && isGameStart == true)
		{
			// The first touch overrides the mouse ray; both input branches below build their own
			// rays anyway.
			ray = hcamera.ScreenPointToRay(Input.mousePosition);
			if (Input.touchCount > 0)
			{
				ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
			}
		
			// Braking moves the centre of mass to Center_of_Mass_Break, so it is restored here at
			// the start of every frame.
			rigidbody.centerOfMass = Center_of_Mass;

			// Pedals return to rest each frame; the pressed tilt (65° gas, 115° brake) is applied
			// further down only while its flag is set.
			gas.transform.localRotation = Quaternion.Euler(90, 180, 0);
			breakpad.transform.localRotation = Quaternion.Euler(90, 180, 0);

			// power and brake are rebuilt every frame from the apply flags, which persist between
			// frames, so a held control keeps acting.
			power = 0;
			brake = 0;
			int i = 0;
			Touch touch ;
			int len = Input.touchCount;
			// On a phone, lifting every finger releases all controls at once.
			if(len == 0)
			{
				if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer)
				{
					power = 0;
					brake = 0;
					apply_brakes = false;
					apply_gas = false;
				}
			}

			touchDown = false;

			// Editor builds use the mouse; every other platform goes through the touch loop.
			if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor)
			{
				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit))
				{
					// "Forward" and "reverse" act as gear and accelerator together: pressing one
					// picks the direction and applies gas.
					if (Input.GetMouseButtonDown(0))
					{
						if(hit.collider.gameObject.name =="Break")
						{
							apply_gas =false;
							apply_brakes = true;
						}
						if (hit.collider.gameObject.name  == "Forward")
						{
							gear2.animation.Play("forward");
							isForwardGear = true;
							isforwardanim = true;

							apply_gas = true;
							apply_brakes = false;
							touchDown = true;
						}
						else if (hit.collider.gameObject.name == "reverse")
						{
							gear2.animation.Play("n2reverse");
							isForwardGear = false;
							
							apply_gas = true;
							apply_brakes = false;
							touchDown = true;
						}
					}
					
					// A release only clears the controls when the pointer is still over a control;
					// releasing elsewhere leaves the flags as they were.
					if (Input.GetMouseButtonUp(0))
					{
						if (Physics.Raycast(ray,out hit))
						{
							if(hit.collider.gameObject.name  == "Forward")
							{
								gear2.animation.Play("forward2n");
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}
							if(hit.collider.gameObject.name =="Break")
							{
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}
							
							if (hit.collider.gameObject.name == "reverse")
							{
								gear2.animation.Play("reverse2n");
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}
						}
					}
				}

				// Pitch climbs 0.01 per frame while a lever is held, stopping just past 1.4 (the
				// check runs before the add), and falls 0.02 per frame after release until it
				// reaches 1.
				if(touchDown)
				{
					if(carIdle_audio.pitch<=1.4f)
					{
						carIdle_audio.pitch += 0.01f;
						Debug.Log(carIdle_audio.pitch);
					}
				}
				else if(!touchDown)
				{					
					if(carIdle_audio.pitch > 1)
					{
						carIdle_audio.pitch -= 0.02f;
					}
					else if(carIdle_audio.pitch <0)
					{
						carIdle_audio.pitch = 0;
					}
				}
			}
			else
			{
				// Each touch is handled on its own, so different fingers can hold brake and a
				// gear; a later touch in the same frame overwrites flags set by an earlier one.
				for (; i < len; i++)
				{
					if(isGameOver)
						break;
					touch = Input.GetTouch(i);

					ray = hcamera.ScreenPointToRay(touch.position);
				
					if (Physics.Raycast(ray, out hit))
					{
						if (touch.phase == TouchPhase.Began)
						{
							if(hit.collider.gameObject.name =="Break")
							{
								apply_brakes = true;
								apply_gas = false;
							}
							
							if (hit.collider.gameObject.name  == "Forward")
							{
								gear2.animation.Play("forward");
								isForwardGear = true;
								apply_gas = true;
								apply_brakes = false;
								touchDown = true;
							}
							else if (hit.collider.gameObject.name  == "reverse")
							{
								gear2.animation.Play("n2reverse");
								isForwardGear = false;
								apply_gas = true;
								apply_brakes = false;
								touchDown = true;
							}

						}

						if (touch.phase == TouchPhase.Ended)
						{
							if(hit.collider.gameObject.name =="Break")
							{
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}

							if(hit.collider.gameObject.name  == "Forward")
							{
								gear2.animation.Play("forward2n");
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}
							
							if (hit.collider.gameObject.name  == "reverse")
							{
								gear2.animation.Play("reverse2n");
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}
						}

					}
				}

				// A second pass sets touchDown if any touch, in any phase, is currently over a
				// gear lever.
				touchDown = false;
				for (i = 0; i < len; i++)
				{
					if(isGameOver)
						break;
					touch = Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(touch.position);
				
					if (Physics.Raycast(ray, out hit))
					{
						if (hit.collider.gameObject.name  == "reverse" || hit.collider.gameObject.name  == "Forward")
						{
							touchDown = true;
							break;
						}
					}
				}
				// While a lever is held and pitch is still at or below 1.4, gas is reasserted, so
				// it overrides a brake touch from the same frame.
				if (carIdle_audio.isPlaying && touchDown)
				{
					if(carIdle_audio.pitch<=1.4f)
					{
						carIdle_audio.pitch += 0.01f;
						apply_gas = true;
						apply_brakes = false;
					}
				}
				else if (carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch >= 1) 
				{
					carIdle_audio.pitch -= 0.02f;
					power = 0;
					brake = 0;
				}
			}
				

			// Gas wins when both flags are set. Gas gives ±0.6 depending on gear; brake gives 0.4
			// × mass, e.g. a 1000 kg body gives 400 brake torque.
			if (apply_gas)
			{
				gas.transform.localRotation = Quaternion.Euler(65, 180, 0);
				if (isForwardGear)
				{
					power = 0.6f;
				}
				else
				{
					power = -0.6f;
				}
			}
			else if (apply_brakes)
			{
				breakpad.transform.localRotation = Quaternion.Euler(115, 180, 0);
				rigidbody.centerOfMass = Center_of_Mass_Break;
				brake = rigidbody.mass * 0.4f;
			}
			


			// e.g. forward gear with enginePower 30 gives 0.6 × 30 = 18 motor torque.
			power = power*enginePower;
			GetCollider(0).steerAngle = steer;
			// While braking, only colliders 3, 4, 7 and 8 get brake torque and motor torque keeps
			// its last values. Otherwise every brake is cleared and colliders 1–8 are driven;
			// collider 0 only steers.
			if (brake > 0)
			{
				GetCollider(3).brakeTorque = brake;
				GetCollider(4).brakeTorque = brake;
				GetCollider(7).brakeTorque = brake;
				GetCollider(8).brakeTorque = brake;

			}
			else
			{
				GetCollider(0).brakeTorque = 0;
				GetCollider(1).brakeTorque = 0;
				GetCollider(2).brakeTorque = 0;
				GetCollider(3).brakeTorque = 0;
				GetCollider(4).brakeTorque = 0;
				GetCollider(5).brakeTorque = 0;
				GetCollider(6).brakeTorque = 0;
				GetCollider(7).brakeTorque = 0;
				GetCollider(8).brakeTorque = 0;
				GetCollider(1).motorTorque = power;
				GetCollider(2).motorTorque = power;
				GetCollider(3).motorTorque = power;
				GetCollider(4).motorTorque = power;
				GetCollider(5).motorTorque = power;
				GetCollider(6).motorTorque = power;
				GetCollider(7).motorTorque = power;
				GetCollider(8).motorTorque = power;
			}

			// One rpm is 6°/s (360/60), so rpm × 6 × deltaTime is the spin for this frame; e.g.
			// 100 rpm at 60 fps gives 10°.
			frdisks[0].localRotation = Quaternion.Euler(0,GetCollider(0).steerAngle ,0);
			tyre[0].Rotate(GetCollider(0).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[1].Rotate(GetCollider(1).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[2].Rotate(GetCollider(2).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[3].Rotate(GetCollider(3).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[4].Rotate(GetCollider(4).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[5].Rotate(GetCollider(5).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[6].Rotate(GetCollider(6).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[7].Rotate(GetCollider(7).rpm * 6 * Time.deltaTime, 0, 0);
			tyre[8].Rotate(GetCollider(8).rpm * 6 * Time.deltaTime, 0, 0);

			// Crash detection resumes once 0.5 s have passed since the last collision that touched
			// timeToCollide.
			if(Time.timeSinceLevelLoad - timeToCollide > 0.5f && !isCollisionEnable)
			{
				isCollisionEnable = true;
			}
		}
	}

	public void stopAllSounds()
	{
		carIdle_audio.Stop();
	}
	
	/// <summary>
	/// Looks the component up on every call; wheels, like tyre, must hold at least nine entries
	/// (indices 0–8).
	/// </summary>
	WheelCollider GetCollider(int n)
	{
		return wheels [n].gameObject.GetComponent<WheelCollider>();
	}
	
	/// <summary>
	/// Setting isPaused stops Update from rewriting torque, so the 0.8 × mass brake on colliders
	/// 0–3 and the zero motor torque on 2–3 stay in force.
	/// </summary>
	void Pause(bool val)
	{
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;
		
		GetCollider(0).brakeTorque = rigidbody.mass*0.8f;
		GetCollider(1).brakeTorque = rigidbody.mass*0.8f;
		GetCollider(2).brakeTorque = rigidbody.mass*0.8f;
		GetCollider(3).brakeTorque = rigidbody.mass*0.8f;
		
		GetCollider(2).motorTorque = 0f;
		GetCollider(3).motorTorque = 0f;
	}
	void SetGameOverWithCrash(bool val)
	{
		isGameOver = val;
	}

	/// <summary>
	/// With detection on, a non-terrain hit starts the cooldown and ends the game if any contact
	/// involves a "Collider"-tagged part. Terrain hits, and any hit during the cooldown, only
	/// restart the timer.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		if (isCollisionEnable && collision.collider.tag != "Terrain")
		{
			timeToCollide = Time.timeSinceLevelLoad;
			isCollisionEnable = false;

			for (int i = 0; i < collision.contacts.Length; i++)
			{
				ContactPoint contact = collision.contacts[i];
				if (contact.thisCollider.tag == "Collider" || contact.otherCollider.tag == "Collider")
				{

					GameObject gameplayObj = GameObject.FindGameObjectWithTag("GamePlay");
					GamePlayScript game = gameplayObj.GetComponent<GamePlayScript>();
					game.SetGameOverWithCrash(0);
					break; 
				}
			}
		}
		else
		{
			timeToCollide = Time.timeSinceLevelLoad;
		}
	}
	
	/// <summary>
	/// Persistent terrain contact with any part tagged "Collider2" zeroes life and ends the game,
	/// but only while the game is not already over.
	/// </summary>
	void OnCollisionStay(Collision collision)
	{
		if (collision.collider.tag == "Terrain" && !GamePlayScript.isGameOver)
		{
			for (int i = 0; i < collision.contacts.Length; i++)
			{
				ContactPoint contact = collision.contacts[i];
				if (contact.thisCollider.tag == "Collider2" || contact.otherCollider.tag == "Collider2")
				{
					
					GameObject gameplayObj = GameObject.FindGameObjectWithTag("GamePlay");
					GamePlayScript game = gameplayObj.GetComponent<GamePlayScript>();
					GamePlayScript.life = 0;
					GamePlayScript.isGameOver = true;
					game.SetGameOverWithCrash(0);
					break; 
				}
			}
		}
	}
	
	/// <summary>
	/// These helpers inspect only the first touch and return false when there are no touches.
	/// </summary>
	bool isTouchDown()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				return true;
			}
		}
		return false;
	}
	
	bool isTouchMoved()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				return true;
			}
		}
		return false;
	}
	
	bool isTouchEnded()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				return true;
			}
		}
		return false;
	}
}
