// Stand-in for the Unity engine: Input, fed by the player loop (PlayerLoop.SetMouse): the mouse and its button 0.
namespace UnityEngine
{
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319, Mouse0 = 323 }
	public static class Input
	{
		internal static bool held, down, up;

		/// <summary>Screen pixels, origin bottom-left.</summary>
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static int touchCount { get { return 0; } }
		public static bool multiTouchEnabled { get; set; }
		public static bool anyKey { get { return held; } }
		public static bool anyKeyDown { get { return down; } }
		public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 && held; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Mouse0 && down; }
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Mouse0 && up; }
	}
}
