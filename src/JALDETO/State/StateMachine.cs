using System;
using System.Collections.Generic;

namespace JALDETO.State
{
  /// <summary>
  /// Finite state machine keyed by an enum. Each key maps to an IState.
  /// EnterState and TimedSwitchTo only queue the switch; Update performs it (Exited of the old
  /// state, Entered of the new one, then StateEnteredEvent) once its time has run out, so a
  /// StateEnteredEvent handler may queue the next switch without recursion.
  /// The State setter switches at once.
  /// </summary>
  public class StateMachine<T> where T : struct, IComparable
  {
    public delegate void StateEnteredHandler(T state);

    /// <summary>
    /// Raised after a state has been entered.
    /// </summary>
    public event StateEnteredHandler StateEnteredEvent;

    private Dictionary<T, IState> states = new Dictionary<T, IState>();
    private IState current;
    private bool isSwitchPending;
    private T pendingState;
    private float pendingTime;

    public StateMachine()
    {
      this.Enabled = true;
    }

    /// <summary>
    /// While false, Update neither performs queued switches nor updates the current state.
    /// </summary>
    public bool Enabled { get; set; }

    public T CurrentState { get; private set; }

    /// <summary>
    /// The state left by the last switch.
    /// </summary>
    public T LastState { get; set; }

    /// <summary>
    /// Switches now.
    /// </summary>
    public T State
    {
      set
      {
        this.isSwitchPending = false;
        this.Switch(value);
      }
    }

    public void Add(T key, IState state)
    {
      this.states[key] = state;
    }

    public IState FindState(T key)
    {
      IState state;
      this.states.TryGetValue(key, out state);
      return state;
    }

    /// <summary>
    /// Enters the given state after the given time (on the next Update for 0).
    /// </summary>
    public void EnterState(T state, float time)
    {
      this.TimedSwitchTo(state, time);
    }

    /// <summary>
    /// Queues a switch to the given state after the given time; it replaces any switch still queued.
    /// </summary>
    public void TimedSwitchTo(T state, float time)
    {
      this.pendingState = state;
      this.pendingTime = time;
      this.isSwitchPending = true;
    }

    public void Update(float deltaTime)
    {
      if (!this.Enabled)
        return;

      if (this.isSwitchPending)
      {
        this.pendingTime -= deltaTime;
        if (this.pendingTime <= 0)
        {
          this.isSwitchPending = false;
          this.Switch(this.pendingState);
        }
      }

      if (this.current != null)
        this.current.Update(deltaTime);
    }

    private void Switch(T state)
    {
      if (this.current != null)
        this.current.Exited();

      this.LastState = this.CurrentState;
      this.CurrentState = state;
      this.current = this.FindState(state);

      if (this.current != null)
        this.current.Entered();

      if (this.StateEnteredEvent != null)
        this.StateEnteredEvent(state);
    }
  }
}
