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
		/// Creates an image without texture at (x, y) with the given depth and size, rotated about z by the
		/// quaternion components (rotationZ, rotationW).
		/// </summary>
		public Image CreateImage(float x, float y, float depth, float width, float height, float rotationZ, float rotationW)
		{
			Image image = new Image();
			image.Initialize(null, new Rect(x, y, width, height), GuiStateMachine.StateType.Normal);
			image.Depth = depth;
			image.GuiObject.transform.rotation = GuiManager.RotationZ(rotationZ, rotationW);
			this.Add(image);
			return image;
		}

		/// <summary>
		/// Creates a text in the number font at (x, y) with the given depth and character size, rotated about z
		/// by the quaternion components (rotationZ, rotationW).
		/// </summary>
		public Text CreateText(string text, float x, float depth, float y, float characterSize, float rotationZ, float rotationW)
		{
			Text guiText = new Text();
			guiText.Initialize(new Vector2(x, y), text, GUIAssetManager.Instance.NumberFont, characterSize, GuiStateMachine.StateType.Normal);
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
		/// Instantiates the particle system prefab at the resource path, names it and places it at (x, y, z) with
		/// a uniform scale.
		/// </summary>
		public GuiParticleSystem CreateParticleSystem(string resourcePath, string name, float x, float y, float z, float scale)
		{
			GameObject particles = GameObject.Instantiate(Resources.Load(resourcePath), new Vector3(x, y, z), Quaternion.identity) as GameObject;
			particles.name = name;
			particles.transform.localScale = new Vector3(scale, scale, scale);
			return new GuiParticleSystem(particles);
		}
	}
}
