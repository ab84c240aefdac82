/*
 * Builds a clickable textured quad. A GUI GameObject renders a mesh from ImageQuad, and a separate
 * collision GameObject carries a MeshCollider that uses that same mesh. A
 * StandardMouseOverController keeps the hover and held flags, and its events are re-raised as the
 * button's own events. The IInteractiveObject callbacks (MouseEnter, MouseLeave, MouseDown,
 * MouseUp) only reapply the style of the current GuiStateMachine state. Initialize must run before
 * any other member, because every field is created there. Update resizes the collider each frame
 * unless the machine is Disabled, and UpdateOnGUI drives the animator.
 */
using UnityEngine;
using JALDETO.State;

namespace JALDETO.Gui
{
	/// <summary>
	/// Standard clickable button with full GUI stack support
	/// </summary>
	partial class Button : IGuiObject, IInteractiveObject
	{
		#region events
        /// <summary>Triggered when the mouse goes up while the button is held</summary>
		public event GuiManager.InteractiveObjectHandler MouseUpEvent;

        /// <summary>Triggered when the mouse goes down while hovering over the button</summary>
		public event GuiManager.InteractiveObjectHandler MouseDownEvent;

        /// <summary>Triggered when the mouse goes down while hovering over the button</summary>
		public event GuiManager.InteractiveObjectHandler MousePressEvent;

        /// <summary>Triggered when the mouse begins hovering over the button</summary>
		public event GuiManager.InteractiveObjectHandler MouseOverEvent;

        /// <summary>Triggered when the mouse stops hovering over the button</summary>
		public event GuiManager.InteractiveObjectHandler MouseLeaveEvent;
		#endregion
		
		#region declarations
		private GuiStateMachine machine;
        private Texture2D image;
        private GameObject guiObject;
		private GameObject collisionObject;
        private Animator<GuiStateMachine.StateType> animator;
        private StandardGuiObjectToggler toggler;
        private ImageQuad quad;
		private Rect rect;
		private MeshCollider collider;
		private IGuiParent parent;
		private IMouseOverController mouseOverController;
		private string debugText;
	
		/// <summary>Allows to detect if the mouse goes over the button while it is held</summary>
		public enum CollisionType { Static, FollowAnimation}

		/// <summary>
		/// Receives the pointer calls for this button, holds its hover and held flags, and is the
		/// source of every event re-raised below; it is assigned only in Initialize.
		/// </summary>
		public IMouseOverController MouseOverController
		{
			get {return mouseOverController;}
			private set {mouseOverController = value;}
		}
		#endregion

        /// <summary>
        /// Initializes the button.
        /// </summary>
        /// <param name='image'>
        /// Image to be used for display
        /// </param>
        /// <param name='rect'>
        /// Target dimensions of the GUI object
        /// </param>
 		/// <param name='initialState'>
        /// initial state of the GUI object
        /// </param>	
		public void Initialize(Texture2D image, Rect rect, CollisionType collisionType, GuiStateMachine.StateType initialState)
		{			
			this.machine = new GuiStateMachine();
			
			// The controller is created and all five handlers are subscribed before the state
			// machine is initialized.
			this.MouseOverController = new StandardMouseOverController(this);
			this.MouseOverController.MouseOverEvent += this.MouseOverController_MouseOverEvent;
			this.MouseOverController.MouseLeaveEvent += this.MouseOverController_MouseLeaveEvent;
			this.MouseOverController.MouseDownEvent += this.MouseOverController_MouseDownEvent;
			this.MouseOverController.MouseUpEvent += this.MouseOverController_MouseUpEvent;
			this.MouseOverController.MousePressEvent += this.MouseOverController_MousePressEvent;
			
			this.image = image;
			this.machine.Initialize(this, initialState);

			this.rect = rect;
			
			this.guiObject = new GameObject("GuiObject");
			this.collisionObject = new GameObject("Button_CollisionObject_" + this.GetInstanceID());
			
			this.animator = new Animator<GuiStateMachine.StateType>(this.machine);

			this.toggler = new StandardGuiObjectToggler();
			this.toggler.Initialize(this, this.machine);
			// This is subscribed after the toggler, so on disable the toggler's handler runs first
			// (it deactivates guiObject) and this one then turns input handling off.
			this.machine.DisabledEvent += this.machine_DisabledEvent;
			
			this.quad = new ImageQuad(this);
			
			// The collider sits on the separate collision object rather than on guiObject, so the
			// hit area can be placed apart from the rendering object.
			this.collider = this.collisionObject.AddComponent<MeshCollider>();
	
			switch (collisionType)
			{
				// Static places the collider at the rect centre with y negated and z at -10. For
				// example, rect (100, 50, 200, 40) gives position (200, -70, -10).
				case CollisionType.Static:
					this.quad.InitializeNewMesh(this.rect);
					this.collider.sharedMesh = this.quad.Mesh;
					this.collisionObject.transform.position = new Vector3(this.rect.x + (this.rect.width/2.0f),
																	   (-1)*(this.rect.y + (this.rect.height/2.0f)),
																	   -10);
					break;
				case CollisionType.FollowAnimation:
					this.quad.InitializeExistingMesh(this.quad.Mesh, this.rect); // Use existing mesh created by quad
					// Reuse the quad mesh for the collider
					this.collider.sharedMesh = this.quad.Mesh;
					// The position is set before the parent is assigned. Assigning
					// transform.parent keeps the world position, and from then on the collider
					// moves with guiObject.
					this.collisionObject.transform.position = new Vector3(0, 0, -10);
					this.collisionObject.transform.parent = this.guiObject.transform; // Make the collider follow the mesh
					break;
			}


            this.StretchTransform(this.rect, this.guiObject.transform);
            // guiObject renders the same Mesh instance the collider uses, so a later ResetMesh
            // changes the drawn size and the hit area together.
            this.guiObject.AddComponent<MeshFilter>().mesh = this.quad.Mesh;
            this.guiObject.AddComponent<MeshRenderer>();
			
			// Assigning null only clears the stored parent; the transform is detached only for a
			// non-null parent.
			this.Parent = null;

			// Input handling starts on and stays on until the machine raises DisabledEvent.
			this.IsInputHandlingActive = true;
		}

        #region mouse handling
        /// <summary>
        /// Each handler ignores its argument and re-raises the matching controller event as the
        /// button's own event through RaiseEvent.
        /// </summary>
        private void MouseOverController_MouseLeaveEvent(IInteractiveObject clickedObject)
        {
            RaiseEvent(MouseLeaveEvent);
        }

        private void MouseOverController_MouseOverEvent(IInteractiveObject clickedObject)
        {
            RaiseEvent(MouseOverEvent);
        }

        private void MouseOverController_MousePressEvent(IInteractiveObject clickedObject)
        {
            RaiseEvent(MousePressEvent);
        }

        private void MouseOverController_MouseDownEvent(IInteractiveObject clickedObject)
        {
            RaiseEvent(MouseDownEvent);
        }

        private void MouseOverController_MouseUpEvent(IInteractiveObject clickedObject)
        {
            RaiseEvent(MouseUpEvent);
        }
        #endregion

        #region events
        /// <summary>
        /// On disable, input stops and the hover and held flags are cleared, so a button that is
        /// enabled again does not start out hovered or pressed.
        /// </summary>
        private void machine_DisabledEvent()
        {
            this.IsInputHandlingActive = false;
            this.MouseOverController.ResetMouseHandling();
        }
        #endregion

		public string DebugText
		{
			get { return this.debugText; }
			set { this.debugText = value; }
		}

		/// <summary>
		/// Draws the machine's debug info. While the controller reports the pointer over the
		/// button, it also draws a cyan label over rect and then sets the GUI colour to white.
		/// </summary>
		public void RenderDebugGui()
		{
			this.machine.RenderDebugGui();
			
			if (this.MouseOverController.IsMouseOver == true)
			{
				UnityEngine.GUI.color = Color.cyan;
				UnityEngine.GUI.Label(this.rect, "MOUSE OVER");
				UnityEngine.GUI.color = Color.white;
			}
			
		}
		
		/// <summary>
		/// Delegates to the controller. The getter is private, so outside code can only switch
		/// input handling on or off.
		/// </summary>
		public bool IsInputHandlingActive
		{
			private get { return this.MouseOverController.IsInputHandlingActive; }
			set { this.MouseOverController.IsInputHandlingActive = value; }
		}
		
		#region handling changes through the GUI stack
		/// <summary>
		/// A non-null image always replaces the style's texture. With no image and no texture in
		/// the style, it logs a warning and returns without touching either object; otherwise the
		/// style's own texture is used.
		/// </summary>
		public void ApplyStyle(Style style)
		{
			if (this.image != null)
				style.Texture = this.image;
			else if ((style.Texture == null) && (this.image == null))
			{
				UnityEngine.Debug.LogWarning("Button.ApplyStyle: Trying to set NULL-Texture");
				return;
			}
				
			// The style's rect is overwritten with the button's own rect, so a state's style never
			// moves or resizes the button. Both objects are stretched to that rect, and the mesh
			// is rebuilt at its size.
			style.Rect = this.rect;
			this.StretchTransform(style.Rect, this.guiObject.transform);
			this.StretchTransform(style.Rect, this.collisionObject.transform);			
			
			this.rect = style.Rect;
			this.quad.ResetMesh(this.rect.width, this.rect.height);
			GuiManager.SetTexture(this.guiObject, style.Texture);
		}

		/// <summary>
		/// Only the z of the local position changes; x and y are kept.
		/// </summary>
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
		#endregion

        #region mouse handling implementation
		/// <summary>
		/// Each pointer callback only reapplies the current state's style with a zero-time switch.
		/// The state itself is chosen through the controller.
		/// </summary>
		public void MouseEnter()
		{
			this.machine.ReapplyCurrentStyle();			
		}

		public void MouseLeave()
		{
			this.machine.ReapplyCurrentStyle();
		}

		public void MouseDown()
		{
			this.machine.ReapplyCurrentStyle();
		}

		public void MouseUp(bool isMouseOver)
		{
			this.machine.ReapplyCurrentStyle();
		}
		#endregion

		public void TimedStateSwitch(GuiStateMachine.StateType newState, float time)
		{
			this.machine.TimedStateSwitch(newState, time);
		}

		/// <summary>
		/// Collider resizing is skipped while the machine is Disabled, but the machine advances on
		/// every call.
		/// </summary>
		public void Update()
		{
			if (this.machine.CurrentState != GuiStateMachine.StateType.Disabled)
				this.UpdateCollisionDetection();
			
			this.machine.Update();
		}
		
		/// <summary>
		/// Animations run in the OnGUI phase, separately from Update.
		/// </summary>
		public void UpdateOnGUI()
		{
			this.animator.Update();
		}

		// Update collision detection collider according to button image size!
		private void UpdateCollisionDetection()
		{
			// Each call resets the quad mesh to the current rect size and stretches the collision
			// object to the rect, so the hit area follows rect changes. The GUI colour is saved
			// first and restored at the end.
			Color temp = UnityEngine.GUI.color;
			
			// Full transparency, needed to get GetLastRect to work
			UnityEngine.GUI.color = new Color(0, 0, 0, 0);
			
			Rect styleDimensions = this.rect;
			this.quad.ResetMesh(styleDimensions.width, styleDimensions.height);
							
			this.StretchTransform(styleDimensions, this.collisionObject.transform);
			
			UnityEngine.GUI.color = temp;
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
		
		/// <summary>
		/// The parent is told first; a Container's RemoveChild may destroy the container itself
		/// when this was its last child. Both GameObjects are then destroyed, since the collider
		/// lives on its own object.
		/// </summary>
		public void Destroy()
		{
			if (this.parent != null)
				this.parent.RemoveChild(this);

			GameObject.Destroy(this.guiObject);
			GameObject.Destroy(this.collisionObject);
		}
		
	}
}
