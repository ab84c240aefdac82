using UnityEngine;

namespace JALDETO.Gui
{
	/// <summary>
	/// Shared placement of GUI transforms: world units are pixels, y down the screen is -y in the world.
	/// </summary>
	partial class GuiManager
	{
		/// <summary>
		/// Places the transform at the rect's top-left corner (x, -y), minus the pivot offset, keeping its depth (z).
		/// </summary>
		internal static void PlaceTransform(Rect rect, Transform transform, Vector2 pivotOffset)
		{
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(rect.x - (pivotOffset.x * rect.width),
												  (-1) * (rect.y - (pivotOffset.y * rect.height)),
												  position.z);
		}

		/// <summary>
		/// Places the transform at the rect and flips y, so that a quad mesh of the rect's size
		/// (ImageQuad: 0..width, 0..height) covers the rect in pixels.
		/// </summary>
		internal static void StretchTransform(Rect rect, Transform transform, Vector2 pivotOffset)
		{
			GuiManager.PlaceTransform(rect, transform, pivotOffset);
			transform.localScale = new Vector3(1, -1, 1);
		}

		/// <summary>
		/// Shows the texture on the object's renderer; a renderer without a material gets an unlit one.
		/// </summary>
		internal static void SetTexture(GameObject guiObject, Texture2D texture)
		{
			Renderer renderer = guiObject.GetComponent<Renderer>();
			if (renderer.material == null)
				renderer.material = new Material(Shader.Find("Unlit/Transparent"));
			renderer.material.mainTexture = texture;
		}

		/// <summary>
		/// Gives every state of the GUI object a style with the texture, so it shows that texture in any state.
		/// </summary>
		internal static void SetTexture(IGuiObject guiObject, Texture2D texture)
		{
			Style style = new Style();
			style.Texture = texture;
			foreach (GuiStateMachine.StateType state in System.Enum.GetValues(typeof(GuiStateMachine.StateType)))
				guiObject.SetStyle(state, style);
		}

		internal static void SetRotationX(Transform transform, float angle)
		{
			Vector3 angles = transform.eulerAngles;
			transform.eulerAngles = new Vector3(angle, angles.y, angles.z);
		}
	}

	partial class Button
	{
		private readonly int instanceID = GuiManager.NextInstanceID();

		public int GetInstanceID()
		{
			return this.instanceID;
		}

		public GameObject GuiObject
		{
			get { return this.guiObject; }
		}

		public GameObject CollisionObject
		{
			get { return this.collisionObject; }
		}

		public IGuiObjectToggler Toggler
		{
			get { return this.toggler; }
		}

		public IMouseOverController MouseController
		{
			get { return this.mouseOverController; }
		}

		private void RaiseEvent(GuiManager.InteractiveObjectHandler evt)
		{
			if (evt != null)
				evt(this);
		}

		private void StretchTransform(Rect rect, Transform transform)
		{
			GuiManager.StretchTransform(rect, transform, Vector2.zero);
		}
	}

	partial class TextBox
	{
		private readonly int instanceID = GuiManager.NextInstanceID();

		public int GetInstanceID()
		{
			return this.instanceID;
		}

		public GameObject GuiObject
		{
			get { return this.guiObject; }
		}

		public GameObject CollisionObject
		{
			get { return this.collisionObject; }
		}

		public IGuiObjectToggler Toggler
		{
			get { return this.toggler; }
		}

		public IMouseOverController MouseController
		{
			get { return this.mouseOverController; }
		}

		private void RaiseEvent(GuiManager.InteractiveObjectHandler evt)
		{
			if (evt != null)
				evt(this);
		}

		private void StretchTransform(Rect rect, Transform transform)
		{
			GuiManager.StretchTransform(rect, transform, Vector2.zero);
		}
	}

	partial class PrefabButton
	{
		private readonly int instanceID = GuiManager.NextInstanceID();

		public int GetInstanceID()
		{
			return this.instanceID;
		}

		public GameObject GuiObject
		{
			get { return this.guiObject; }
		}

		public GameObject CollisionObject
		{
			get { return this.collisionObject; }
		}

		public IGuiObjectToggler Toggler
		{
			get { return this.toggler; }
		}

		public IMouseOverController MouseController
		{
			get { return this.mouseOverController; }
		}

		private void RaiseEvent(GuiManager.InteractiveObjectHandler evt)
		{
			if (evt != null)
				evt(this);
		}
	}

	partial class Image
	{
		private Vector2 pivotOffset = Vector2.zero;

		public GameObject GuiObject
		{
			get { return this.guiObject; }
		}

		public IGuiObjectToggler Toggler
		{
			get { return this.toggler; }
		}

		/// <summary>Shows or hides the image through its toggler</summary>
		public bool Enabled
		{
			set { this.toggler.IsEnabled = value; }
		}

		public float RotationX
		{
			set { GuiManager.SetRotationX(this.guiObject.transform, value); }
		}

		/// <summary>Makes the rect position refer to the given pivot of the image</summary>
		public void SetPivot(GuiManager.Pivot pivot)
		{
			this.pivotOffset = GuiManager.PivotOffset(pivot);
			this.StretchTransform(this.rect, this.guiObject.transform);
		}

		private void StretchTransform(Rect rect, Transform transform)
		{
			GuiManager.StretchTransform(rect, transform, this.pivotOffset);
		}
	}

	partial class Text
	{
		public GameObject GuiObject
		{
			get { return this.guiObject; }
		}

		public IGuiObjectToggler Toggler
		{
			get { return this.toggler; }
		}

		public float RotationX
		{
			set { GuiManager.SetRotationX(this.guiObject.transform, value); }
		}

		/// <summary>Anchors the text at the given pivot</summary>
		public void SetPivot(GuiManager.Pivot pivot)
		{
			this.textMesh.anchor = (pivot == GuiManager.Pivot.LEFT) ? TextAnchor.MiddleLeft : TextAnchor.MiddleCenter;
		}

		/// <summary>Text meshes are placed at the rect position; the scale is left as is</summary>
		private void StretchTransform(Rect rect, Transform transform)
		{
			GuiManager.PlaceTransform(rect, transform, Vector2.zero);
		}
	}

	partial class Container
	{
		public GameObject GuiObject
		{
			get { return this.guiObject; }
		}

		public IGuiObjectToggler Toggler
		{
			get { return this.toggler; }
		}

		/// <summary>Enables or disables the container and its children through its toggler</summary>
		public bool IsEnabled
		{
			get { return this.toggler.IsEnabled; }
			set { this.toggler.IsEnabled = value; }
		}

		/// <summary>Containers have no mesh: only the position follows the rect</summary>
		private void StretchTransform(Rect rect, Transform transform)
		{
			GuiManager.PlaceTransform(rect, transform, Vector2.zero);
		}
	}
}
