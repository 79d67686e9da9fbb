// Stand-in for the Unity engine's player loop, time, input, screen, scene loading, saved settings and
// Android plug-in bridge. The host program drives it in Unity's place; what Unity shows or sends to the
// device is printed instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the host calls: scene loading and one frame at a time.</summary>
	public static class PlayerLoop
	{
		/// <summary>Creates scene n's objects; it stands for the scene files.</summary>
		public static Action<int> sceneBuilder;

		/// <summary>The loaded scene's objects.</summary>
		public static readonly List<GameObject> objects = new List<GameObject> ();

		internal static int pendingLevel = -1;

		public static void Load (int index)
		{
			objects.Clear ();
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			Console.WriteLine ("LoadLevel " + index);
			sceneBuilder (index);
		}

		/// <summary>
		/// Start once on each behaviour of an active object before its first Update, then Update on all, then
		/// OnGUI on all; a level load asked for during the frame takes effect at its end.
		/// </summary>
		public static void Frame ()
		{
			GUI.BeginFrame ();
			MonoBehaviour[] behaviours = objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeSelf && !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeSelf && b.started))
				Call (behaviour, "Update");
			foreach (MonoBehaviour behaviour in behaviours.Where (b => b.gameObject.activeSelf && b.started)) {
				GUI.enabled = true;
				Call (behaviour, "OnGUI");
			}
			Input.mouseWasHeld = Input.mouseHeld;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			if (pendingLevel >= 0) {
				int index = pendingLevel;
				pendingLevel = -1;
				Load (index);
			}
		}

		/// <summary>Calls a method by name, private ones too, as Unity does; nothing when there is none.</summary>
		internal static void Call (object target, string methodName, object value = null)
		{
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	public static class Time
	{
		/// <summary>The fixed step a frame.</summary>
		public static readonly float deltaTime = 1f / 32;

		public static float time { get; internal set; }

		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXEditor, WindowsEditor }

	public static class Application
	{
		public static RuntimePlatform platform;

		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index) { PlayerLoop.pendingLevel = index; }

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets this frame's input; the loop remembers whether the button was held the frame before.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static bool mouseWasHeld;
		public static Touch[] touches = new Touch[0];
		public static KeyCode? keyReleased;

		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseHeld && !mouseWasHeld; }

		public static bool GetMouseButtonUp (int button) { return button == 0 && !mouseHeld && mouseWasHeld; }

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) { return touches[index]; }

		public static bool GetKeyUp (KeyCode key) { return keyReleased == key; }
	}

	public enum ScreenOrientation { LandscapeLeft = 3, Landscape = 3 }

	public static class Screen
	{
		/// <summary>The 800x480 design size that the scripts scale from, unless set.</summary>
		public static int width = 800;
		public static int height = 480;
		public static ScreenOrientation orientation;
	}

	/// <summary>Saved settings, kept in memory.</summary>
	public static class PlayerPrefs
	{
		public static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return values.TryGetValue (key, out object value) && value is int ? (int)value : defaultValue; }

		public static void SetInt (string key, int value) { values[key] = value; }

		public static string GetString (string key) { return values.TryGetValue (key, out object value) && value is string ? (string)value : ""; }

		public static void SetString (string key, string value) { values[key] = value; }

		public static void Save () { }

		public static void DeleteAll () { values.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	/// <summary>Stands for an object of the device's Java plug-ins: each call is printed.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject (string className) { this.className = className; }

		public void Call (string methodName, params object[] args)
		{
			Console.WriteLine (className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }

		/// <summary>Prints the call and returns an object of this class.</summary>
		public T CallStatic<T> (string methodName, params object[] args) where T : AndroidJavaObject
		{
			Call (methodName, args);
			return (T)new AndroidJavaObject (className);
		}
	}
}
