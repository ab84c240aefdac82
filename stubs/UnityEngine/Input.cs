// Stand-in for the Unity engine: Input, fed by the player loop (PlayerLoop.SetMouse): the mouse and its button 0.
namespace UnityEngine
{
	public static class Input
	{
		internal static bool held, down, up;

		/// <summary>Screen pixels, origin bottom-left.</summary>
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}
}
