using UnityEngine;
using JALDETO.Gui.Utils;

namespace JALDETO.Gui
{
	/// <summary>
	/// Object factory half of the GUI manager: pivots, instance ids and the Create* helpers.
	/// </summary>
	partial class GuiManager
	{
		/// <summary>Reference point of a GUI object's rect that its position refers to</summary>
		public enum Pivot { LEFT, CENTER }

		private static int lastInstanceID = 0;
		private readonly int instanceID = GuiManager.NextInstanceID();

		/// <summary>Returns a new id for a GUI instance, unique within the run</summary>
		internal static int NextInstanceID()
		{
			return ++GuiManager.lastInstanceID;
		}

		public int GetInstanceID()
		{
			return this.instanceID;
		}

		private bool isInputHandlingActive = true;

		/// <summary>Whether the GUI passes mouse input on to its interactive objects</summary>
		public bool IsInputHandlingActive
		{
			get { return this.isInputHandlingActive; }
			set { this.isInputHandlingActive = value; }
		}

		/// <summary>Offset of the pivot from the rect's top-left corner, in fractions of its width and height</summary>
		internal static Vector2 PivotOffset(Pivot pivot)
		{
			switch (pivot)
			{
				case Pivot.LEFT:
					return new Vector2(0.0f, 0.5f);
				default:
					return new Vector2(0.5f, 0.5f);
			}
		}

		/// <summary>
		/// Pixels per unit of the Create* helpers: they place in units of a screen 12 units high, origin at its
		/// centre, y up (the placement of a scene laid out in the editor).
		/// </summary>
		internal static float Unit
		{
			get { return Screen.height / 12f; }
		}

		private static Vector2 UnitToPixel(float x, float y)
		{
			return new Vector2(Screen.width / 2f + x * GuiManager.Unit, Screen.height / 2f - y * GuiManager.Unit);
		}

		/// <summary>
		/// Creates a hidden image without texture at (x, y) with the given depth and size, rotated about z by the
		/// quaternion components (rotationZ, rotationW); a layout shows it.
		/// </summary>
		public Image CreateImage(float x, float y, float depth, float width, float height, float rotationZ, float rotationW)
		{
			Image image = new Image();
			Vector2 pixel = GuiManager.UnitToPixel(x, y);
			image.Initialize(null, new Rect(pixel.x, pixel.y, width * GuiManager.Unit, height * GuiManager.Unit), GuiStateMachine.StateType.Disabled);
			image.Depth = depth;
			image.GuiObject.transform.rotation = GuiManager.RotationZ(rotationZ, rotationW);
			this.Add(image);
			return image;
		}

		/// <summary>
		/// Creates a hidden text in the number font at (x, y) with the given depth and character size, rotated
		/// about z by the quaternion components (rotationZ, rotationW); a layout shows it.
		/// </summary>
		public Text CreateText(string text, float x, float depth, float y, float characterSize, float rotationZ, float rotationW)
		{
			Text guiText = new Text();
			guiText.Initialize(GuiManager.UnitToPixel(x, y), text, GUIAssetManager.Instance.NumberFont, characterSize, GuiStateMachine.StateType.Disabled);
			guiText.Depth = depth;
			guiText.GuiObject.transform.rotation = GuiManager.RotationZ(rotationZ, rotationW);
			this.Add(guiText);
			return guiText;
		}

		private static Quaternion RotationZ(float z, float w)
		{
			float length = Mathf.Sqrt(z * z + w * w);
			return new Quaternion(0, 0, z / length, w / length);
		}

		/// <summary>
		/// Instantiates the particle system prefab at the resource path, names it and places it on the GUI at
		/// (x, y, z) with a uniform scale.
		/// </summary>
		public GuiParticleSystem CreateParticleSystem(string resourcePath, string name, float x, float y, float z, float scale)
		{
			Vector2 pixel = GuiManager.UnitToPixel(x, y);
			GameObject particles = GameObject.Instantiate(Resources.Load(resourcePath), new Vector3(pixel.x, -pixel.y, z), Quaternion.identity) as GameObject;
			particles.name = name;
			particles.layer = GuiManager.guiLayer;
			particles.transform.localScale = Vector3.one * (scale * GuiManager.Unit);
			return new GuiParticleSystem(particles);
		}
	}
}
