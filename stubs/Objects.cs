// Stand-in for the Unity engine's objects and components: plain data that lets the scripts run.
// Physics, audio and animation are not simulated; the host delivers collisions.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString () { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>A new object joins the loaded scene.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			PlayerLoop.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		public static GameObject Find (string name) { return PlayerLoop.objects.Find (o => o.active && o.name == name); }

		public static GameObject FindGameObjectWithTag (string tag) { return PlayerLoop.objects.Find (o => o.active && o.tag == tag); }

		/// <summary>Calls the method of that name, private ones too, on every component that has one.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component component in components.ToArray ())
				PlayerLoop.Call (component, methodName, value);
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public Animation animation { get { return GetComponent<Animation> (); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		public Component GetComponent (string type) { return gameObject.components.Find (c => c.GetType ().Name == type); }

		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage (methodName, value); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
	}

	public class Behaviour : Component { }

	/// <summary>The player loop calls its Start, Update and OnGUI by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation;

		public void Rotate (float x, float y, float z)
		{
			Vector3 angles = localRotation.eulerAngles;
			localRotation = Quaternion.Euler (angles.x + x, angles.y + y, angles.z + z);
		}
	}

	/// <summary>Camera at one world unit a pixel: screen and world points are the same.</summary>
	public class Camera : Behaviour
	{
		public static Camera main { get { return allCameras.FirstOrDefault (c => c.tag == "MainCamera"); } }

		public static Camera[] allCameras
		{
			get { return PlayerLoop.objects.Where (o => o.activeSelf).SelectMany (o => o.GetComponents<Camera> ()).ToArray (); }
		}

		public Vector3 WorldToScreenPoint (Vector3 position) { return position; }

		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }

		public Ray ScreenPointToRay (Vector3 position) { return new Ray { origin = position }; }
	}

	/// <summary>A ray straight into the screen from a screen point.</summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest active object with a Collider whose box, its position plus or minus half its
		/// scale, the ray passes through.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			hit.collider = PlayerLoop.objects
				.Where (o => o.activeSelf && o.GetComponent<Collider> () != null
					&& Mathf.Abs (ray.origin.x - o.transform.position.x) <= o.transform.localScale.x / 2
					&& Mathf.Abs (ray.origin.y - o.transform.position.y) <= o.transform.localScale.y / 2)
				.OrderBy (o => o.transform.position.z)
				.Select (o => o.GetComponent<Collider> ())
				.FirstOrDefault ();
			return hit.collider != null;
		}
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float steerAngle;
		public float motorTorque;
		public float brakeTorque;
		public float rpm;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 centerOfMass;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class AudioClip : Object { }

	/// <summary>Plays nothing; it keeps the state that the scripts read back.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public float volume = 1;
		public bool loop;
		public float pitch = 1;
		public bool isPlaying;

		public void PlayDelayed (float delay) { isPlaying = true; }

		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip clip) { }
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip that Play started last.</summary>
		public string playing;

		public void Play (string animation) { playing = animation; }
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
		public Rect rect;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}
}
