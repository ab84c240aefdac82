/*
 * Turns raw pointer calls into state switches and events for one interactive object. MouseEnter
 * and MouseLeave toggle a hover flag, and MouseDown and MouseUp toggle a held flag. Each call acts
 * only when its flag actually changes, so repeated calls are ignored. A change asks the parent for
 * a timed switch to MouseOver, Normal or MouseHeld with the configured transition time, then
 * raises the matching event with the parent as source. MouseUp also decides between a press and a
 * leave.
 */
using JALDETO.State;

namespace JALDETO.Gui
{
	/// <summary>
	/// Standard mouse over detection for GUI objects using the state machine
	/// </summary>
	class StandardMouseOverController : IMouseOverController
	{
		#region events
		public event GuiManager.InteractiveObjectHandler MouseUpEvent;
		
		public event GuiManager.InteractiveObjectHandler MouseDownEvent;
		
		public event GuiManager.InteractiveObjectHandler MousePressEvent;
		
		public event GuiManager.InteractiveObjectHandler MouseOverEvent;
		
		public event GuiManager.InteractiveObjectHandler MouseLeaveEvent;
		#endregion
		
		#region declarations
		private bool isMouseButtonHeld;
		private bool isMouseOver;
		private IInteractiveObject parent;
		private bool isInputHandlingActive;
		#endregion

		public bool IsMouseOver
		{
			get { return this.isMouseOver; }
		}

		public bool IsInputHandlingActive
		{
			get { return this.isInputHandlingActive; }
			set { this.isInputHandlingActive = value; }
		}
		
		#region transition times
		private float mouseEnterTransitionTime;
		private float mouseLeaveTransitionTime;
		private float mouseDownTransitionTime;
		private float mouseUpTransitionTime;	

		public float MouseEnterTransitionTime
		{
			get { return this.mouseEnterTransitionTime;}
			set { this.mouseEnterTransitionTime = value;}
		}

		public float MouseLeaveTransitionTime
		{
			get { return this.mouseLeaveTransitionTime;}
			set { this.mouseLeaveTransitionTime = value;}
		}

		public float MouseDownTransitionTime
		{
			get { return this.mouseDownTransitionTime;}
			set { this.mouseDownTransitionTime = value;}
		}

		public float MouseUpTransitionTime
		{
			get { return this.mouseUpTransitionTime;}
			set { this.mouseUpTransitionTime = value;}
		}
		#endregion
		
		/// <summary>
		/// Defaults: entering switches in 0 s, leaving takes 0.3 s, pressing 0.5 s and releasing 0
		/// s.
		/// </summary>
		public StandardMouseOverController(IInteractiveObject parent)
		{
			this.parent = parent;
			
			// Default settings
			this.MouseEnterTransitionTime = 0.0f;
			this.MouseLeaveTransitionTime = 0.3f;
			this.MouseDownTransitionTime = 0.5f;
			this.MouseUpTransitionTime = 0.0f;
		}
		
		/// <summary>
		/// Clears both flags without switching state or raising events, so the next enter or down
		/// is handled as new.
		/// </summary>
		public void ResetMouseHandling()
		{
			this.isMouseButtonHeld = false;
			this.isMouseOver = false;
		}
		
		public void MouseEnter()
		{
			if (this.isMouseOver == false)
			{
	        	this.parent.TimedStateSwitch(GuiStateMachine.StateType.MouseOver, this.MouseEnterTransitionTime);
		        this.isMouseOver = true;
				
		        if (this.MouseOverEvent != null)
					this.MouseOverEvent(this.parent);
			}
		}

		public void MouseLeave()
		{
			if (this.isMouseOver == true)
			{
	         	this.parent.TimedStateSwitch(GuiStateMachine.StateType.Normal, this.MouseLeaveTransitionTime);
			    this.isMouseOver = false;
				
		        if (this.MouseLeaveEvent != null)
					this.MouseLeaveEvent(this.parent);
			}
		}
		
		public void MouseDown()
		{
			if (this.isMouseButtonHeld == false)
			{
		 		 this.parent.TimedStateSwitch(GuiStateMachine.StateType.MouseHeld, this.MouseDownTransitionTime);
        		this.isMouseButtonHeld = true;
				
		        if (this.MouseDownEvent != null)
					this.MouseDownEvent(this.parent);
			}
		}

		/// <summary>
		/// A release counts only when a press was recorded. Released over the object, it switches
		/// to MouseOver, otherwise to Normal, and MouseUpEvent fires in both cases. The isMouseOver
		/// argument does not change the hover flag.
		/// </summary>
		public void MouseUp(bool isMouseOver)
		{
			if (this.isMouseButtonHeld == true)
			{
		 		this.parent.TimedStateSwitch(isMouseOver ? GuiStateMachine.StateType.MouseOver : GuiStateMachine.StateType.Normal, this.MouseUpTransitionTime);
		 			this.isMouseButtonHeld = false;
				
		        if (this.MouseUpEvent != null)
					this.MouseUpEvent(this.parent);
		
				if (isMouseOver == true) // Released over the object: that is a press
				{
					// The press event is raised only when no handler is subscribed or the
					// handler's reflected type name equals the parent's type name. Otherwise a
					// warning is logged, and only in debug builds.
					if (!((this.MousePressEvent != null) && (this.MousePressEvent.Method.ReflectedType.Name != this.parent.GetType().Name)))
					{
						if (this.MousePressEvent != null)
   					 		this.MousePressEvent(this.parent);
					}
					 else
						if (UnityEngine.Debug.isDebugBuild == true)
    			         UnityEngine.Debug.LogWarning("StandardMouseController MouseUp different objects are triggering this event?!?");
				}
				else // Released away from the object: the pointer has left it
				{
					// The same type-name check guards the leave event that is raised when the
					// release happens away from the object.
					if (!((this.MouseLeaveEvent != null) && (this.MouseLeaveEvent.Method.ReflectedType.Name != this.parent.GetType().Name)))
					{
						if (this.MouseLeaveEvent != null)
        					this.MouseLeaveEvent(this.parent);
					}
					else
						if (UnityEngine.Debug.isDebugBuild == true)
    			        	UnityEngine.Debug.LogWarning("StandardMouseController MouseUp different objects are triggering this event?!?");
				}
			}		
		}
	}
}
