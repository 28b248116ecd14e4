// Stand-in for the Unity engine: input (set by the host before each frame) and PlayerPrefs (kept in memory, saved to a file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		A,
		D,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Vector3 lastMousePosition;
		static bool lastMouseHeld;

		// Set by the host for the coming frame.
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool GetKey(KeyCode key)
		{
			return keysHeld.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			// Only button 0 is tracked in this stub; Unity also reports the right and middle
			// buttons as 1 and 2.
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseHeld && !lastMouseHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && !mouseHeld && lastMouseHeld;
		}

		// The mouse's move this frame, in pixels x 0.1.
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X")
			{
				return (mousePosition.x - lastMousePosition.x) * 0.1f;
			}
			if (axisName == "Mouse Y")
			{
				return (mousePosition.y - lastMousePosition.y) * 0.1f;
			}
			// An axis name other than Mouse X or Mouse Y gives 0 in this stub, unlike Unity, which
			// throws an ArgumentException for an axis that is not set up.
			return 0f;
		}

		internal static void EndFrame()
		{
			lastMousePosition = mousePosition;
			lastMouseHeld = mouseHeld;
		}

		internal static void Clear()
		{
			touches = new Touch[0];
			mousePosition = lastMousePosition = Vector3.zero;
			mouseHeld = lastMouseHeld = false;
			keysHeld.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		// Forgets every value, then reads the file (lines of "int|float key value"), which Save writes back.
		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split(' ');
				if (parts.Length == 3)
				{
					values[parts[1]] = parts[0] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : float.Parse(parts[2], CultureInfo.InvariantCulture);
				}
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void Save()
		{
			if (file == null)
			{
				return;
			}
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				lines.Add((pair.Value is int ? "int " : "float ") + pair.Key + " " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(file, lines);
		}
	}
}
