using JALDETO.Debug;
using UnityEngine;
using JALDETO.State;

namespace JALDETO.Gui
{
	/// <summary>
	/// Implements the GUI FSM for all GUI objects
    /// Once the FSM is initialized, all methods can be called in any state.
    /// If the FSM is currently handling a change, the operations are postponed
    /// until a stable state (a state w/o ongoing state change/transition is reached)
	/// </summary>
		class GuiStateMachine
	{
		#region state definitions
	    // State names: Enables the user to select a state.	
		public enum StateType
		 	{Disabled, Normal, MouseOver, MouseHeld}
	 
		// FSM rendering representation of each state. Contains the state implementation.
	 	public class State : IState
	    {
			public enum Rendering { Actve, Inactive}
			private GuiStateMachine parent; 
			private bool isGameObjectActive;
			private Style style;

			public State(GuiStateMachine parent, Style style, StateType state, Rendering rendering)
			{
				this.parent = parent;
				this.Style = style;
				this.Name = state.ToString();

				this.isGameObjectActive = (rendering == Rendering.Actve);
			}

			// The GUI object takes on the style of the state it enters
		    public  void Entered()
		    {
				this.parent.parent.ApplyStyle(this.style);
			}

		    public void Update(float deltaTime)
		    {}

		    public void Exited()
		    {}
			
			// A new style of the current state is applied at once
			public Style Style
			{
				set
				{
					this.style = value;
					if ((this.parent.machine != null) && (this.parent.machine.FindState(this.parent.machine.CurrentState) == this))
						this.parent.parent.ApplyStyle(value);
				}
			}
			
			public string Name
			{ private set; get ;}
	    }
	    #endregion
		
        #region declarations
		// State machine
		private StateMachine<StateType> machine;
	    private GuiDebugRenderer debugRenderer;
		private IGuiObject parent;
		private bool isEnabling;

		#region events
		public delegate void ToggleHandler();
		public event ToggleHandler AppearEvent;
		public event ToggleHandler EnabledEvent;
		public event ToggleHandler DisabledEvent;
		public event ToggleHandler DisappearEvent;
		#endregion
		#endregion

        #region methods
        public void Initialize(IGuiObject parent, StateType initialState)
		{
			this.isEnabling = false;
			
			this.parent = parent;
	    	this.machine = new StateMachine<StateType>();

            // Invisible during transition by default
            this.machine.Add(StateType.Disabled, new State(this, new Style(), StateType.Disabled, State.Rendering.Inactive));
            this.machine.Add(StateType.Normal, new State(this, new Style(), StateType.Normal, State.Rendering.Actve));
            this.machine.Add(StateType.MouseOver, new State(this, new Style(), StateType.MouseOver, State.Rendering.Inactive));
            this.machine.Add(StateType.MouseHeld, new State(this, new Style(), StateType.MouseHeld, State.Rendering.Inactive));

			this.machine.StateEnteredEvent += this.machine_StateEntered;	    	

			this.machine.Enabled = true;
			this.machine.EnterState(StateType.Disabled, 0.0f);
			this.machine.TimedSwitchTo(initialState, 0.0f);
			
			this.debugRenderer = new GuiDebugRenderer("State ");
		}

		/// <summary>
		/// Initializes this instance for interactive objects with mouse over.
		/// </summary>
		/// <param name='parent'>
		/// Parent GUI object
		/// </param>
		/// <param name='initialState'>
		/// Initialized state.
		/// </param>
		public void InitializeInteractiveObject(IGuiObject parent, StateType initialState)
		{
			this.isEnabling = false;
			
			this.parent = parent;
	    	this.machine = new StateMachine<StateType>();

            // Invisible during transition by default
            this.machine.Add(StateType.Disabled, new State(this, new Style(), StateType.Disabled, State.Rendering.Inactive));
            this.machine.Add(StateType.Normal, new State(this, new Style(), StateType.Normal, State.Rendering.Inactive));
            this.machine.Add(StateType.MouseOver, new State(this, new Style(), StateType.MouseOver, State.Rendering.Inactive));
            this.machine.Add(StateType.MouseHeld, new State(this, new Style(), StateType.MouseHeld, State.Rendering.Inactive));

			this.machine.StateEnteredEvent += this.machine_StateEntered;	    	

			this.machine.Enabled = true;
			this.machine.EnterState(StateType.Disabled, 0.0f);
			this.machine.TimedSwitchTo(initialState, 0.0f);
			
			this.debugRenderer = new GuiDebugRenderer("State ");
		}

		/// <summary>
		/// Triggers the GUI visibility changes
		/// </summary>
		/// <param name='state'>
		/// State.
		/// </param>
		private void machine_StateEntered(StateType state)
		{
			// Switch GUI on and off according to current state
			switch (state)
	    	{
				case StateType.Disabled:
					if (this.isEnabling == false)
					{						
						if (this.DisabledEvent != null)
							this.DisabledEvent();
						
						this.isEnabling = true; // the next Disabled entry completes the transition
                        this.machine.TimedSwitchTo(StateType.Disabled, 0.0f);
					}
					else // Disabling transition done -> now complete
					{
						this.isEnabling = false;
	               		this.machine.Enabled = false;
	               	   	this.machine.EnterState(StateType.Disabled, 0.0f);
						
						if (this.DisappearEvent != null)
							this.DisappearEvent();
					}
					
					this.SetGuiObjectActive(false);
					break;
				default:
					this.SetGuiObjectActive(true);
					if ((this.isEnabling == true) && (this.AppearEvent != null))
						this.AppearEvent();
					break;
			}
		}

		/// <summary>
		/// Shows or hides the GUI object; an interactive object's collision object goes along, so a hidden
		/// object cannot be clicked.
		/// </summary>
		private void SetGuiObjectActive(bool active)
		{
			this.parent.GuiObject.SetActiveRecursively(active);

			IInteractiveObject interactiveObject = this.parent as IInteractiveObject;
			if ((interactiveObject != null) && (interactiveObject.CollisionObject != null))
				interactiveObject.CollisionObject.SetActiveRecursively(active);
		}

		/// <summary>
		/// Triggered by TimedStateSwitch functions in all GUI implementations.
		/// Forwards the call so that all debug renderers can show the target state
		/// </summary>
		/// <param name='newState'>
		/// New state type.
		/// </param>
		/// <param name='time'>
		/// Transition time.
		/// </param>
		public void TimedStateSwitch(StateType newState, float time)
		{
			this.debugRenderer.DebugState = newState.ToString();
			this.debugRenderer.DebugTime = time.ToString();
		}
		
		public StateType CurrentState
		{
			get { return this.machine.CurrentState; }
		}

		/// <summary>
		/// Update this instance, must be called whenever the GUI is being updated!
		/// </summary>
		public void Update()		
		{
			this.machine.Update(Time.deltaTime);
		}
		
		/// <summary>
		/// Reapplies the current style. Needed to update the GUI after mouse over/leave.
		/// </summary>
		public void ReapplyCurrentStyle()
		{
			this.machine.TimedSwitchTo(this.machine.CurrentState, 0);
		}

		/// <summary>
		/// Changes the style for the given state.
		/// </summary>
		/// <param name='state'>
		/// State to be changed.
		/// </param>
		/// <param name='style'>
		/// New style settings.
		/// </param>
		public void SetStyle(StateType state, Style style)
		{
			State stateToChange = this.machine.FindState(state) as State;
			stateToChange.Style = style;		
		}

		/// <summary>
		/// Enable this GUI
		/// </summary>
		/// <param name='transitionTime'>
		/// Transition time. The actual visibility toggling (via GameObject activation) happens when the transition is complete.
		/// </param>
		public void Enable(float transitionTime)
		{
			if (this.machine.Enabled == false)
				this.machine.Enabled = true;
			
			this.isEnabling = true;

			// Invisible during switching then visible when entered
			this.machine.TimedSwitchTo(StateType.Normal, transitionTime);
			this.debugRenderer.DebugState = StateType.Normal.ToString();
			this.debugRenderer.DebugTime = "" + transitionTime;

			if (this.EnabledEvent != null)
				this.EnabledEvent();
		}

		/// <summary>
		/// Disable this GUI
		/// </summary>
		/// <param name='transitionTime'>
		/// Transition time. The actual visibility toggling (via GameObject activation) happens when the transition is complete.
		/// </param>
		public void Disable(float transitionTime)
		{
			if (this.machine.Enabled == false)
				this.machine.Enabled = true;
			
			this.isEnabling = false;

			// Invisible during switching then visible when entered
			this.machine.TimedSwitchTo(StateType.Disabled, transitionTime);
			this.debugRenderer.DebugState = StateType.Disabled.ToString();
			this.debugRenderer.DebugTime = "" + transitionTime;
		}

	    /// <summary>
		/// Render the GUI debug information of the state machine
	    /// </summary>
		public void RenderDebugGui()
	    {
	 		this.debugRenderer.Render();
		}
		#endregion
	}
}
