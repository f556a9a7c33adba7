// Stand-in for the Unity engine's Input, Touch, Screen and Time; the host's part (EngineHost) sets their values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static Vector3 mouse;
		internal static readonly bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition
		{
			get { return mouse; }
		}

		public static bool GetMouseButton(int button)
		{
			return buttons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttonsDown[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return buttonsUp[button];
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		/// <summary>
		/// Key names as the engine spells them: "0".."9" for the number row, "escape".
		/// </summary>
		public static bool GetKeyDown(string name)
		{
			// An unknown key name gives KeyCode.None in this stub, so the call returns false,
			// unlike Unity, which throws an ArgumentException for a name it does not know.
			return keysDown.Contains(KeyFromName(name));
		}

		internal static KeyCode KeyFromName(string name)
		{
			if (name.Length == 1 && char.IsDigit(name[0]))
				return KeyCode.Alpha0 + (name[0] - '0');
			KeyCode key;
			return Enum.TryParse(name, true, out key) ? key : KeyCode.None;
		}

		public static int touchCount
		{
			get { return touchList.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touchList[index];
		}
	}

	/// <summary>
	/// As in the engine, the size may not be read while a component is constructed (field initializers).
	/// </summary>
	public static class Screen
	{
		internal static bool constructing;
		static int w = 800, h = 480;

		public static int width
		{
			get { return Allowed(w); }
			internal set { w = value; }
		}

		public static int height
		{
			get { return Allowed(h); }
			internal set { h = value; }
		}

		static int Allowed(int size)
		{
			if (constructing)
				throw new InvalidOperationException("Screen may not be read from a MonoBehaviour constructor or field initializer; read it in Awake or Start");
			return size;
		}

		/// <summary>
		/// The fullscreen argument is ignored in this stub, unlike Unity, which also switches the
		/// fullscreen mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}
}
