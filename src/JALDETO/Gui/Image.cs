/*
 * Shows a texture on a quad with no input handling. Initialize creates the state machine, a
 * toggler that hides the GameObject along with it, an animator driven from UpdateOnGUI, and a mesh
 * sized to rect that the GameObject renders. Every state's style passes through ApplyStyle, which
 * keeps the image's own texture and rect.
 */
using UnityEngine;
using JALDETO.Gui;
using JALDETO.State;

namespace JALDETO.Gui
{
	/// <summary>
	/// Standard display-only image object with full GUI stack support
	/// </summary>
	partial class Image : IGuiObject
	{
		#region declarations
		private GuiStateMachine machine;
		private Texture2D image;
		private GameObject guiObject;
		private Mesh mesh;
        private Animator<GuiStateMachine.StateType> animator;
		private ImageQuad quad;
		private Rect rect;
		private IGuiParent parent;
        private StandardGuiObjectToggler toggler;
		private string debugText;
		#endregion

		public void Initialize(Texture2D image, Rect rect, GuiStateMachine.StateType initialState)
		{			
			this.machine = new GuiStateMachine();

			this.image = image;
			this.rect = rect;

			this.machine.Initialize(this, initialState);

			this.guiObject = new GameObject("GuiObject");
			
			this.toggler = new StandardGuiObjectToggler();
			this.toggler.Initialize(this, this.machine);

			this.animator = new Animator<GuiStateMachine.StateType>(this.machine);

			this.quad = new ImageQuad(this);
			// A fresh mesh is built here because none exists yet; its vertices span 0 to
			// rect.width and 0 to rect.height.
			this.quad.InitializeNewMesh(this.rect);
			this.machine.EnabledEvent += this.machine_EnabledEvent;
			this.machine.DisabledEvent += this.machine_DisabledEvent;

            // Set initial position and size
            this.StretchTransform(this.rect, this.guiObject.transform);
			this.guiObject.AddComponent<MeshFilter>().mesh = this.quad.Mesh;
            this.guiObject.AddComponent<MeshRenderer>();
			
			this.Parent = null;
		}
		
		#region mouse handling
		/// <summary>
		/// Both handlers are subscribed but do nothing; hiding on disable is done by the toggler.
		/// </summary>
		private void machine_EnabledEvent ()
		{}

		private void machine_DisabledEvent ()
		{}
		

		public string DebugText
		{
			get { return this.debugText; }
			set { this.debugText = value; }
		}

		public void RenderDebugGui()
		{
			this.machine.RenderDebugGui();
		}
		#endregion
		
		#region method implementations
		/// <summary>
		/// A non-null image always replaces the style's texture. With no image and no texture in
		/// the style, it logs a warning and returns without changing the object. The rect is always
		/// forced back to the image's own rect, so a style can only change the texture.
		/// </summary>
		public void ApplyStyle(Style style)
		{
			if (this.image != null)
				style.Texture = this.image;
			else if ((style.Texture == null) && (this.image == null))
			{
                UnityEngine.Debug.LogWarning("Image.ApplyStyle: Trying to set NULL-Texture");
				return;
			}

			style.Rect = this.rect;
			
			this.StretchTransform(style.Rect, this.guiObject.transform);
			this.quad.ResetMesh(this.rect.width, this.rect.height);
			GuiManager.SetTexture(this.guiObject, style.Texture);
		}
		
		public float Depth
		{
			get { return this.guiObject.transform.localPosition.z; }
			set
			{
			    Vector3 position = this.guiObject.transform.localPosition;
			    position.z = value;
			    this.guiObject.transform.localPosition = position;
			}
		}
		
		public void SetMaterial(Material material)
		{
			this.guiObject.GetComponent<Renderer>().material = material;
		}		
		
		public void AddAnimation(GuiStateMachine.StateType state, IAnimation animation)
		{
			this.animator.AddAnimation(state, animation);
		}

		public void SetStyle(GuiStateMachine.StateType state, Style style)
		{
			this.machine.SetStyle(state, style);
		}

		public void Update()
		{
			this.machine.Update();
		}
		
		public void UpdateOnGUI()
		{
			this.animator.Update();
		}
		
		public IGuiParent Parent
		{ 
			get { return this.parent; }
			set 
			{ 
				this.parent = value;
				
				if (this.parent != null) // Unparent parent, otherwise reset GUI overrides the current object's position
					this.guiObject.transform.parent = null;
			}
		}
		#endregion

		#region IGuiObject implementation
        /// <summary>
        /// RemoveChild runs while the object is still intact. Afterwards machine and guiObject are
        /// null, so Update, Depth and RenderDebugGui must not be called on a destroyed image.
        /// </summary>
        public void Destroy()
        {
            if (this.parent != null)
                this.parent.RemoveChild(this);

			this.machine = null;
			
			GameObject.Destroy(this.guiObject);
			this.guiObject = null;
        }
		#endregion
	}
}
