/*
 * Drives a two-state machine with logging states to check when a timed switch fires and in what
 * order exit, enter, the entered event and update come.
 */
using System.Collections.Generic;
using JALDETO.State;
using Xunit;

namespace Game.Tests
{
	public class StateMachineTests
	{
		enum Screen { Menu, Game }

		/// <summary>
		/// Each callback appends to the shared log, so the assertion sees the order across both
		/// states.
		/// </summary>
		class Recorder : IState
		{
			readonly string name;
			readonly List<string> log;
			public Recorder(string name, List<string> log) { this.name = name; this.log = log; }
			public void Entered() { log.Add(name + " entered"); }
			public void Update(float deltaTime) { log.Add(name + " update"); }
			public void Exited() { log.Add(name + " exited"); }
		}

		[Fact]
		public void A_timed_switch_waits_its_time_then_exits_before_it_enters_and_keeps_the_last_state()
		{
			List<string> log = new List<string>();
			StateMachine<Screen> machine = new StateMachine<Screen>();
			machine.Add(Screen.Menu, new Recorder("menu", log));
			machine.Add(Screen.Game, new Recorder("game", log));
			machine.StateEnteredEvent += s => log.Add("event " + s);

			// EnterState only queues the state: nothing is logged until the first Update.
			machine.EnterState(Screen.Menu, 0);
			Assert.Empty(log);
			machine.Update(0.1f);
			// The timer is 0.15: the next Update has only 0.1 elapsed and stays in Menu, while the
			// one after reaches 0.2 and switches, then updates Game in that same call.
			machine.TimedSwitchTo(Screen.Game, 0.15f);
			machine.Update(0.1f);
			Assert.Equal(Screen.Menu, machine.CurrentState);
			machine.Update(0.1f);

			Assert.Equal(new[] { "menu entered", "event Menu", "menu update", "menu update",
				"menu exited", "game entered", "event Game", "game update" }, log);
			Assert.Equal(Screen.Game, machine.CurrentState);
			Assert.Equal(Screen.Menu, machine.LastState);
		}
	}
}
