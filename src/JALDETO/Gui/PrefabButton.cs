/*
 * Turns an instantiated prefab into a clickable GUI object. The prefab instance is both the
 * rendered object and the collision object, so its own MeshCollider receives the hits. Pointer
 * calls go to a StandardMouseOverController, and its press, down and up events are re-raised as
 * this button's events. Styles and the IInteractiveObject callbacks do nothing, so the prefab's
 * look never changes with the state. The state machine and toggler still show and hide the prefab.
 */
using UnityEngine;
using JALDETO.State;


namespace JALDETO.Gui
{
	/// <summary>
	/// Standard clickable button with full GUI stack support
	/// </summary>
	partial class PrefabButton : IGuiObject, IInteractiveObject
	{
		#region events
        /// <summary>Triggered when the mouse goes up while the button is held</summary>
		public event GuiManager.InteractiveObjectHandler MouseUpEvent;

        /// <summary>Triggered when the mouse goes down while hovering over the button</summary>
		public event GuiManager.InteractiveObjectHandler MouseDownEvent;

        /// <summary>Triggered when the mouse goes down while hovering over the button</summary>
		public event GuiManager.InteractiveObjectHandler MousePressEvent;
		#endregion
		
		#region declarations
		private GuiStateMachine machine;
        private GameObject guiObject;
		private GameObject collisionObject;
        private Animator<GuiStateMachine.StateType> animator;
        private StandardGuiObjectToggler toggler;
		private MeshCollider collider;
		private IGuiParent parent;
		private IMouseOverController mouseOverController;
		private string debugText;
	
		/// <summary>Allows to detect if the mouse goes over the button while it is held</summary>
		public enum CollisionType { Static, FollowAnimation}

		public IMouseOverController MouseOverController
		{
			get {return mouseOverController;}
			private set {mouseOverController = value;}
		}
		#endregion

        /// <summary>
        /// Initializes the button.
        /// </summary>
        /// <param name='prefabButton'>
        /// Prefab to be used for display
        /// </param>
 		/// <param name='initialState'>
        /// initial state of the GUI object
        /// </param>	
		public void Initialize(GameObject prefabButton, Vector3 position, CollisionType collisionType, GuiStateMachine.StateType initialState)
		{			
			this.machine = new GuiStateMachine();
			
			// Only three controller events are forwarded; the controller's MouseOverEvent and
			// MouseLeaveEvent have no handler here.
			this.MouseOverController = new StandardMouseOverController(this);
			this.MouseOverController.MousePressEvent += this.MouseOverController_MousePressEvent;
			this.MouseOverController.MouseDownEvent += this.MouseOverController_MouseDownEvent;
			this.MouseOverController.MouseUpEvent += this.MouseOverController_MouseUpEvent;
			
			this.machine.Initialize(this, initialState);
			
			// The instance is placed at the given world position and keeps the prefab's own
			// rotation.
			this.guiObject = GameObject.Instantiate(prefabButton, position, prefabButton.transform.rotation);
			// One GameObject serves for both rendering and collision, so the prefab must carry its
			// own collider.
			this.collisionObject = this.guiObject;
			
			this.animator = new Animator<GuiStateMachine.StateType>(this.machine);

			this.toggler = new StandardGuiObjectToggler();
			this.toggler.Initialize(this, this.machine);
	
			// GetComponent returns null when the prefab has no MeshCollider; none is added.
			this.collider = this.collisionObject.GetComponent<MeshCollider>();
			
			this.Parent = null;

			this.IsInputHandlingActive = true;
		}

		public string DebugText
		{
			get { return this.debugText; }
			set { this.debugText = value; }
		}

		public void RenderDebugGui()
		{
			this.machine.RenderDebugGui();			
		}
		
		/// <summary>
		/// Unlike Button, the getter here is public.
		/// </summary>
		public bool IsInputHandlingActive
		{
			get { return this.MouseOverController.IsInputHandlingActive; }
			set { this.MouseOverController.IsInputHandlingActive = value; }
		}
		
		#region handling changes through the GUI stack
		/// <summary>
		/// Empty, so the prefab's materials and transform stay as authored in every state.
		/// </summary>
		public void ApplyStyle(Style style)
		{
			
		}
		
		/// <summary>
		/// The pointer callbacks are empty; state changes come only from the controller's timed
		/// switches.
		/// </summary>
		public void MouseEnter()
		{}

		public void MouseLeave()
		{}
			
		public void MouseDown()
		{}

		public void MouseUp(bool isMouseOver)
		{}
		#endregion
		
		#region mouse handling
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

		#region method implementations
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

        public void TimedStateSwitch(GuiStateMachine.StateType newState, float time)
		{
			this.machine.TimedStateSwitch(newState, time);
		}

        /// <summary>
        /// Only the machine advances; there is no per-frame collider resizing as in Button.
        /// </summary>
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
		
		/// <summary>
		/// Destroying guiObject also removes the collider, because they are the same object.
		/// </summary>
		public void Destroy()
		{
			if (this.parent != null)
				this.parent.RemoveChild(this);

			GameObject.Destroy(this.guiObject);
		}
		#endregion		
		
	}
}
