using JALDETO.Gui;

namespace JALDETO.Gui
{
	/// <summary>
	/// Standard toggler for (visible) GUI objects. Enables/diables
	/// a GUI with the associated state machine transitions
	/// </summary>
	class StandardGuiObjectToggler : IGuiObjectToggler
	{
		protected IGuiObject parent;
		protected GuiStateMachine machine;
		protected bool isEnabled;
		
		public void Initialize (IGuiObject parent, GuiStateMachine machine)
		{
			this.parent = parent;
			this.machine = machine;
			
			// Assume that a new GUI object is disabled by default
			this.isEnabled = false;
			
			// Register for State Machine enable/disable events
			machine.AppearEvent += this.machine_AppearEvent;
			machine.EnabledEvent += this.machine_EnabledEvent;
			machine.DisabledEvent += this.machine_DisabledEvent;
		    machine.DisappearEvent += this.machine_DisappearEvent;
		}
		
		#region toggling
		public virtual bool IsEnabled
		{
			get { return this.isEnabled; }
			set
			{
				if (this.isEnabled == value)
					return;
				
				this.isEnabled = value;
				
				if (value == true)
					this.machine.Enable(this.enableTransitionTime);
				else
					this.machine.Disable(this.disableTransitionTime);
			}
		}
		private float enableTransitionTime;
		
		/// <summary>
		/// Changes the enable transition time
		/// </summary>
		/// <value>
		/// The time in seconds.
		/// </value>
		public float EnableTransitionTime
		{
			get { return this.enableTransitionTime; }
			set
			{ this.enableTransitionTime = value; }
		}
		
		private float disableTransitionTime;
		/// <summary>
		/// Changes the disable transition time
		/// </summary>
		/// <value>
		/// The time in seconds.
		/// </value>
		public float DisableTransitionTime
		{
			get { return this.disableTransitionTime; }
			set
			{ this.disableTransitionTime = value; }
		}

	    /// <summary>
	    /// Nothing to be done: state machine already enables the GUI.
	    /// </summary>
	    private void machine_AppearEvent()
	    {}
		
		/// <summary>
		/// Nothing to be done: state machine already enables the GUI.
		/// </summary>
        private void machine_EnabledEvent()
	    {}
		
	    // Disable GUI right away if state machine has triggered this, otherwise the GUI reacts to interaction but is InUse flag is already false
	    private void machine_DisabledEvent()
	    {
			this.parent.GuiObject.SetActiveRecursively(false);
		}

	    // Disable GUI by deactivating the GameObject hierarchy. Is triggered when state machine has finished disable transition
	    private void machine_DisappearEvent()
	    {
			this.parent.GuiObject.SetActiveRecursively(false);
	    }
		#endregion
    }
}
