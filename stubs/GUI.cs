// Stand-in for the Unity engine's immediate-mode GUI, textures, skins and Resources folder. It stands in
// for the renderer too: it draws nothing and keeps a list of what the last frame drew.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState ();
		public GUIStyleState active = new GUIStyleState ();
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle ();
		public GUIStyle label = new GUIStyle ();
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static bool enabled = true;
		public static int depth;

		/// <summary>What the last frame drew, one line an item, in GUI coordinates (origin top left).</summary>
		public static readonly List<string> drawn = new List<string> ();

		static Vector2 groupOffset;
		// A release is taken by the first button it fires, as Unity's GUI uses up the mouse event.
		static bool releaseUsed;

		internal static void BeginFrame ()
		{
			drawn.Clear ();
			releaseUsed = false;
		}

		/// <summary>True on the frame the left button is released inside the rect, while enabled.</summary>
		public static bool Button (Rect position, string text)
		{
			position = InGroup (position);
			drawn.Add ("button " + skin.button.normal.background + " at " + position);
			Vector2 mouse = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (!enabled || releaseUsed || !Input.GetMouseButtonUp (0) || !position.Contains (mouse))
				return false;
			return releaseUsed = true;
		}

		public static void DrawTexture (Rect position, Texture2D image) { drawn.Add ("texture " + image.name + " at " + InGroup (position)); }

		public static void Label (Rect position, string text) { drawn.Add ("label " + text + " at " + InGroup (position)); }

		public static void BeginGroup (Rect position) { groupOffset = new Vector2 (position.x, position.y); }

		public static void EndGroup () { groupOffset = new Vector2 (); }

		static Rect InGroup (Rect r) { return new Rect (r.x + groupOffset.x, r.y + groupOffset.y, r.width, r.height); }
	}

	/// <summary>
	/// Loads from the Resources folder beside the build: a .guiskin (lines "normal PATH" and "active PATH"
	/// naming its button's background textures), a .png or a .wav. Each asset is loaded once, as in Unity.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path) { return Load (path, null); }

		public static Object Load (string path, Type type)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if ((type == null || type == typeof (GUISkin)) && File.Exists (file + ".guiskin"))
				file += ".guiskin";
			else if ((type == null || type == typeof (Texture2D)) && File.Exists (file + ".png"))
				file += ".png";
			else if ((type == null || type == typeof (AudioClip)) && File.Exists (file + ".wav"))
				file += ".wav";
			else
				return null;
			if (!loaded.ContainsKey (file))
				loaded[file] = Read (file, path);
			return loaded[file];
		}

		static Object Read (string file, string path)
		{
			if (file.EndsWith (".wav"))
				return new AudioClip { name = path };
			if (file.EndsWith (".png")) {
				// The PNG header holds the width and height, big-endian, at bytes 16 and 20.
				byte[] header = new byte[24];
				using (FileStream stream = File.OpenRead (file))
					stream.ReadExactly (header);
				return new Texture2D (BinaryPrimitives.ReadInt32BigEndian (header.AsSpan (16)), BinaryPrimitives.ReadInt32BigEndian (header.AsSpan (20))) { name = path };
			}
			GUISkin skin = new GUISkin { name = path };
			foreach (string line in File.ReadAllLines (file)) {
				string[] parts = line.Split (' ', 2);
				(parts[0] == "normal" ? skin.button.normal : skin.button.active).background = (Texture2D)Load (parts[1], typeof (Texture2D));
			}
			return skin;
		}
	}
}
