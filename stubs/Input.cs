// Stand-in for the Unity engine: the screen, and a touch screen and keyboard that the host feeds.
// One finger is also the mouse. Positions count from the bottom left, as in Unity.
namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	// The device's on-screen keyboard is never shown: the host types into the focused field.
	public static class iPhoneKeyboard
	{
		public static bool visible { get { return false; } }
	}

	public static class Input
	{
		static Touch[] fingers = new Touch[0];
		static bool escape;
		static bool mouseDown;
		static bool mouseUp;
		// A release that no GUI control has used yet this frame.
		internal static bool click;
		internal static string typed;
		public static Vector3 mousePosition;

		public static Touch[] touches { get { return fingers; } }
		public static int touchCount { get { return fingers.Length; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return escape;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return mouseUp;
		}

		// The host sets the finger for the next frame: Began, Moved, then Ended.
		public static void Finger(TouchPhase phase, Vector2 at)
		{
			Vector2 delta = phase == TouchPhase.Began ? new Vector2(0, 0) : (Vector2)((Vector3)at - mousePosition);
			fingers = new Touch[] { new Touch { position = at, deltaPosition = delta, phase = phase } };
			mouseDown = phase == TouchPhase.Began;
			mouseUp = click = phase == TouchPhase.Ended;
			mousePosition = at;
		}

		public static void Key(KeyCode key)
		{
			escape = true;
		}

		public static void Type(string text)
		{
			typed = text;
		}

		internal static void EndFrame()
		{
			fingers = new Touch[0];
			escape = mouseDown = mouseUp = click = false;
			typed = null;
		}
	}
}
