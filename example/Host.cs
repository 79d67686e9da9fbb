using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays Unity's part on the engine stand-in: loads the scenes that Scenes builds and turns typed
/// commands into frames of input for the player loop.
/// </summary>
public class Host
{
	/// <summary>Loads scene 0, as the player does when the game starts, with nothing saved yet.</summary>
	public Host (RuntimePlatform platform)
	{
		Application.platform = platform;
		PlayerPrefs.DeleteAll ();
		Input.mouseHeld = Input.mouseWasHeld = false;
		Input.touches = new Touch[0];
		PlayerLoop.sceneBuilder = Scenes.Build;
		PlayerLoop.Load (0);
	}

	/// <summary>Runs one command line; blank lines and lines starting with # are skipped.</summary>
	public void Run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith ("#"))
			return;
		switch (words[0]) {
		case "pref":
			if (int.TryParse (words[2], out int value))
				PlayerPrefs.SetInt (words[1], value);
			else
				PlayerPrefs.SetString (words[1], words[2]);
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.values)
				Console.WriteLine (pref.Key + " = " + pref.Value);
			break;
		case "load":
			PlayerLoop.Load (int.Parse (words[1]));
			break;
		case "frames":
			Frames (int.Parse (words[1]));
			break;
		case "click":
			Mouse (true, words, 1);
			Mouse (false, words, 1);
			break;
		case "press":
			Mouse (true, words, 1);
			break;
		case "release":
			Mouse (false, words, 1);
			break;
		case "drag":
			Mouse (true, words, 1);
			Vector3 from = Point (words, 1), to = Point (words, 3);
			for (int step = 1; step <= 4; step++) {
				Input.mousePosition = from + (to - from) * (step / 4f);
				Frames (1);
			}
			Mouse (false, words, 3);
			break;
		case "touch":
			Input.touches = new[] { new Touch { position = Point (words, 1), phase = TouchPhase.Began } };
			Frames (1);
			break;
		case "untouch":
			for (int i = 0; i < Input.touches.Length; i++)
				Input.touches[i].phase = TouchPhase.Ended;
			Frames (1);
			Input.touches = new Touch[0];
			break;
		case "key":
			Input.keyReleased = Enum.Parse<KeyCode> (words[1]);
			Frames (1);
			Input.keyReleased = null;
			break;
		case "collide":
			Collide (words[1] == "enter" ? "OnCollisionEnter" : "OnCollisionStay", words[2], words[3]);
			break;
		case "call":
			foreach (MonoBehaviour script in GameObject.Find (words[1]).GetComponents<MonoBehaviour> ())
				script.GetType ().GetMethod (words[2], Type.EmptyTypes)?.Invoke (script, null);
			break;
		case "screen":
			GUI.drawn.ForEach (Console.WriteLine);
			foreach (GameObject button in PlayerLoop.objects.Where (o => o.activeSelf && o.GetComponent<Button> () != null))
				Console.WriteLine ("sprite " + button.GetComponent<SpriteRenderer> ().sprite + " at " + button.transform.position);
			break;
		case "show":
			Show (GameObject.Find (line.Trim ().Substring (5)));
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>Runs n frames; a touch that began is held still in the frames after.</summary>
	void Frames (int count)
	{
		for (int i = 0; i < count; i++) {
			PlayerLoop.Frame ();
			for (int t = 0; t < Input.touches.Length; t++)
				if (Input.touches[t].phase == TouchPhase.Began)
					Input.touches[t].phase = TouchPhase.Stationary;
		}
	}

	/// <summary>Holds or releases the left button at the point for one frame.</summary>
	void Mouse (bool held, string[] words, int at)
	{
		Input.mousePosition = Point (words, at);
		Input.mouseHeld = held;
		Frames (1);
	}

	static Vector3 Point (string[] words, int at)
	{
		return new Vector3 (float.Parse (words[at]), float.Parse (words[at + 1]), 0);
	}

	/// <summary>Physics is not simulated: the car is handed a collision with one contact.</summary>
	static void Collide (string message, string otherTag, string partTag)
	{
		Collision collision = new Collision { collider = Collider (otherTag) };
		collision.contacts = new[] { new ContactPoint { thisCollider = Collider (partTag), otherCollider = collision.collider } };
		GameObject.Find ("Car").SendMessage (message, collision);
	}

	/// <summary>An inactive object, so that it takes no part in the scene.</summary>
	static Collider Collider (string tag)
	{
		GameObject part = new GameObject (tag) { tag = tag };
		part.SetActive (false);
		return part.AddComponent<Collider> ();
	}

	static void Show (GameObject target)
	{
		Console.WriteLine (target.name + (target.activeSelf ? " active" : " inactive"));
		foreach (Component component in target.GetComponents<Component> ()) {
			Console.WriteLine ("  " + component.GetType ().Name);
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			foreach (FieldInfo field in component.GetType ().GetFields (flags))
				Console.WriteLine ("    " + field.Name + " = " + Format (field.GetValue (component)));
			foreach (PropertyInfo property in component.GetType ().GetProperties (flags))
				Console.WriteLine ("    " + property.Name + " = " + Format (property.GetValue (component)));
		}
	}

	static string Format (object value)
	{
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join (", ", list.Cast<object> ()) + "]";
		return value == null ? "null" : value.ToString ();
	}
}
