/*
 * Tests the football game through Main's state machine. StartGame sets the shot count in
 * Preferences, switches Main to its FootballGame state and runs three frames. Shots are then
 * played with input strings passed to Run, while the game's private machine, score and markers
 * manager are read by reflection. Raise fires the markers manager's private delegates to fake a
 * marker being seen or lost.
 */
using System.Reflection;
using JALDETO;
using JALDETO.ExtremeFootball;
using JALDETO.State;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The football game as Main runs it, on the host's scene; the editor's tracker sees the markers.</summary>
	public class FootballTests : SceneTest, System.IDisposable
	{
		Main main;
		FootballGame game;

		const string Straight = "drag 512 600 512 300 8";
		const string Wide = "drag 512 600 900 600 8";
		/// <summary>A ball lives 2 s after the kick, then 2 s of cool-down: 4.3 s at 30 frames a second.</summary>
		const string NextBall = "wait 130";

		/// <summary>Ends the game, so its markers leave the AR manager, which outlives the scene.</summary>
		void System.IDisposable.Dispose()
		{
			// game stays null in tests that never call StartGame, such as the ScoreManager one;
			// the game is exited before the base class's Dispose runs.
			if (game != null)
				game.Exited();
			Dispose();
		}

		/// <summary>Starts a football game of the given number of shots and lets the markers be seen.</summary>
		void StartGame(int shots)
		{
			Start();
			Preferences.Instance.NumberOfShotsPerGame = shots;
			main = Object.FindObjectOfType<Main>();
			// The FootballGame state is looked up from Main's machine before the switch, and the
			// test keeps that object for its reflection reads.
			game = (FootballGame)main.machine.FindState(Main.States.FootballGame);
			main.machine.State = Main.States.FootballGame;
			PlayerLoop.Frames(3);
			NoFootballErrors();
		}

		T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
		}

		GameState State { get { return Field<StateMachine<GameState>>(game, "machine").CurrentState; } }

		int Score { get { return Field<ScoreManager>(game, "score").Score; } }

		/// <summary>Raises one of the markers manager's events, as its detection would.</summary>
		void Raise(string delegateField, params object[] args)
		{
			// GetField finds only a delegate field declared on ARMarkersManager; if it has no
			// subscribers, its value is null and the call throws. The args must match the
			// delegate's parameters for DynamicInvoke.
			ARMarkersManager markers = Field<ARMarkersManager>(game, "arMarkersManager");
			((System.Delegate)typeof(ARMarkersManager).GetField(delegateField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(markers)).DynamicInvoke(args);
		}

		/// <summary>No script of the football game has thrown.</summary>
		void NoFootballErrors()
		{
			// Only errors whose text names one of these scripts fail a test; errors from other
			// scripts are let through.
			foreach (System.Exception e in PlayerLoop.Errors)
				foreach (string script in new[] { "ExtremeFootball", "BallScript", "DefenderScript" })
					Assert.False(e.ToString().Contains(script), e.ToString());
		}

		[Fact]
		public void A_goal_earns_its_levels_points_plus_the_chips_bag_and_each_shot_keeps_its_flags()
		{
			ScoreManager score = new ScoreManager(3);
			score.CurrentLevel = ARMarkersManager.MarkerType.OpponentChallenging;
			score.Goal(false);
			score.Miss();
			score.CurrentLevel = ARMarkersManager.MarkerType.OpponentExtreme;
			score.Goal(true);

			// The Challenging goal gives 125, the miss 0, and the Extreme goal 150 plus 100 for
			// the chips bag, 375 in all; the flag arrays keep one entry per shot, in order.
			Assert.Equal(125 + 150 + 100, score.Score);
			Assert.Equal(new[] { true, false, true }, score.GoalScore);
			Assert.Equal(new[] { false, false, true }, score.ChipsBagScore);
		}

		[Fact]
		public void The_scene_shows_once_the_markers_are_seen()
		{
			StartGame(3);
			Assert.Equal(GameState.ready, State);
			string screen = Screen();
			foreach (string shown in new[] { "GoalPrefab", "GoalkeeperPrefab", "Defender", "PlayerPrefab", "BallPrefab" })
				Assert.Contains(shown, screen);
		}

		[Fact]
		public void A_straight_drag_scores_the_levels_points()
		{
			StartGame(3);
			Run(Straight);
			Assert.Equal(GameState.shooting, State);
			// 70 frames at 30 a second are 2.33 s, past the ball's 2 s life.
			Run("wait 70");

			Assert.Contains("sound: FootballGoalSound", Printed);
			Assert.DoesNotContain("sound: FootballMissedSound", Printed);
			Assert.Equal(100, Score);
			Assert.Equal(GameState.cooldown, State);
			Run("wait 70");
			Assert.Equal(GameState.ready, State);
			NoFootballErrors();
		}

		[Fact]
		public void A_drag_bent_onto_the_chips_bag_hits_it_for_the_bonus()
		{
			StartGame(3);
			Assert.Contains("ChipsPrefab(Clone) at (-0.3, 0.6, 10.3)", Screen());
			// The bent drag hits the bag within 25 frames, which removes it; 45 more frames end
			// the shot at 100 for the goal plus 100 for the bag, and the bag is shown again.
			Run("drag 512 600 500 300 5", "wait 25");
			Assert.DoesNotContain("ChipsPrefab", Screen());

			Run("wait 45");
			Assert.Equal(100 + 100, Score);
			Assert.Contains("ChipsPrefab", Screen());
			NoFootballErrors();
		}

		[Fact]
		public void A_wide_drag_misses_and_a_click_does_not_shoot()
		{
			StartGame(3);
			Run("click 512 600", "wait 5");
			Assert.Equal(GameState.ready, State);

			Run(Wide, "wait 70");
			Assert.Contains("sound: FootballMissedSound", Printed);
			Assert.DoesNotContain("sound: FootballGoalSound", Printed);
			Assert.Equal(0, Score);
			NoFootballErrors();
		}

		[Fact]
		public void The_last_shot_ends_the_game_with_the_score_saved()
		{
			StartGame(2);
			// Of the two shots, the straight one scores 100 and the wide one misses, so the saved
			// score is 100 and the per-shot flags are true, false.
			Run(Straight, NextBall, Wide, NextBall);

			Assert.Equal(Main.States.PlayerScore, main.machine.CurrentState);
			Assert.Equal(100, main.soccerHighScore.LastScore);
			Assert.Equal(new[] { true, false }, main.soccerHighScore.First);
			Assert.Null(GameObject.Find("GoalPrefab(Clone)"));
			NoFootballErrors();
		}

		[Fact]
		public void Lost_markers_hold_the_game_in_ReadyToShoot()
		{
			StartGame(3);
			Raise("_OnOpponentMarkerNotDetected");
			Run(Straight, "wait 10");
			Assert.Equal(GameState.ready, State);

			// Seen again: play goes on.
			Raise("OnAllMarkersDetectedEvent", ARMarkersManager.MarkerType.Player);
			Run(Straight);
			Assert.Equal(GameState.shooting, State);
			NoFootballErrors();
		}
	}
}
