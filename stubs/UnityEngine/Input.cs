// Stand-in for Unity's Input: the mouse (position with y up; button down, held, up) and touches,
// set by player/'s commands for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static bool held, wasHeld, down, up;
		static Vector3 next;
		static Touch[] touches = new Touch[0];
		static Touch[] nextTouches = new Touch[0];

		public static Vector3 mousePosition { get; private set; }
		/// The mouse in GUI coordinates (y down), where it is now and where it was pressed.
		internal static Vector2 guiMousePosition => new Vector2(mousePosition.x, Screen.height - mousePosition.y);
		internal static Vector2 guiPressPosition { get; private set; }

		/// Sets the mouse for the next frame: x, y in pixels from the top left; held or not.
		public static void SetMouse(float x, float y, bool pressed)
		{
			next = new Vector3(x, Screen.height - y, 0);
			held = pressed;
		}

		public static void SetMouse(bool pressed) => SetMouse(next.x, Screen.height - next.y, pressed);

		/// Sets the touches of the next frame, positions in pixels from the top left.
		public static void SetTouches(params Touch[] list)
		{
			nextTouches = list;
			for (int i = 0; i < list.Length; i++)
			{
				nextTouches[i].position.y = Screen.height - list[i].position.y;
				nextTouches[i].deltaPosition.y = -list[i].deltaPosition.y;
			}
		}

		internal static void Reset()
		{
			held = wasHeld = down = up = false;
			touches = nextTouches = new Touch[0];
		}

		internal static void BeginFrame()
		{
			mousePosition = next;
			down = held && !wasHeld;
			up = !held && wasHeld;
			if (down) guiPressPosition = guiMousePosition;
			wasHeld = held;
			touches = nextTouches;
			nextTouches = new Touch[0];
		}

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}
}
