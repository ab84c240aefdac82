/*
 * Plays a two-shot round to its score screen and follows continue back to the menu, where the
 * round's score heads the high scores. A separate check shows that a three-slot HighScore keeps
 * the best scores in falling order after a save and reload.
 */
using JALDETO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>The score screen after a round, and the football high scores.</summary>
	public class ScoreTests : SceneTest
	{
		[Fact]
		public void The_score_screen_shows_the_rounds_score_and_flags_and_continue_returns_to_the_menu()
		{
			Start();
			// With two shots per game, the two drags below end the round and move the machine to
			// PlayerScore.
			Preferences.Instance.NumberOfShotsPerGame = 2;
			Main main = Object.FindObjectOfType<Main>();
			Run("click 252 310", "wait 10", "drag 512 600 512 300 8", "wait 130", "drag 512 600 900 600 8", "wait 140");
			Assert.Equal(Main.States.PlayerScore, main.machine.CurrentState);
			string screen = Screen();
			Assert.True(main.soccerHighScore.LastScore > 0);
			Assert.Contains("\"" + main.soccerHighScore.LastScore + "\" at 512,320", screen);
			// The upward drag scores and the sideways one does not, so the first flag is an active
			// ball and the second, at 320, an inactive one.
			Assert.Contains("PlayerScoreActiveBall at 77,160", screen);
			Assert.Contains("PlayerScoreInactiveBall at 320,160", screen);
			Assert.DoesNotContain("PlayerScoreActiveChipsBag", screen);
			Run("click 914 60", "wait 3", "click 136 52", "wait 3");
			Assert.Equal(Main.States.Menu, main.machine.CurrentState);
			Assert.Contains("\"" + main.soccerHighScore.LastScore + "\" at 262,450", Screen());
		}

		[Fact]
		public void High_scores_keep_the_best_in_order_across_runs()
		{
			Start();
			HighScore scores = new HighScore();
			scores.Initialize("Test", 3);
			foreach (int score in new[] { 200, 500, 100, 400 })
				scores.addScore(score, 0, new bool[0], new bool[0]);
			scores.SaveScores();
			// This points the data path at the test folder, so the second Initialize reads back
			// what SaveScores wrote.
			Application.persistentDataPath = DataPath;
			scores.Initialize("Test", 3);
			// Four scores in three slots: 100 is dropped and the rest come back highest first.
			Assert.Equal(new[] { 500, 400, 200 }, scores.Scores);
		}
	}
}
