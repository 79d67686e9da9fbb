using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the game through the host on Android, with what it prints captured.</summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter ();
	protected Host host;

	protected GameTest ()
	{
		Console.SetOut (output);
		Screen.width = 800;
		Screen.height = 480;
		Start (RuntimePlatform.Android);
	}

	protected void Start (RuntimePlatform platform) { host = new Host (platform); }

	protected void Run (params string[] lines)
	{
		foreach (string line in lines)
			host.Run (line);
	}

	/// <summary>How many items the last frame drew that start so.</summary>
	protected static int Drawn (string item) { return GUI.drawn.Count (d => d.StartsWith (item)); }

	protected static T Get<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }
}

/// <summary>Runs a dialog that no scene script holds in the player loop.</summary>
public class DialogDriver : MonoBehaviour
{
	public Action update = delegate { };
	public Action gui;

	void Update () { update (); }

	void OnGUI () { gui (); }

	public static DialogDriver Attach (Action gui) { DialogDriver driver = new GameObject ("Dialog").AddComponent<DialogDriver> (); driver.gui = gui; return driver; }
}
