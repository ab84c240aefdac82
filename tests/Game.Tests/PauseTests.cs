/*
 * Runs a goal, then pauses and checks that the pause screen hides the game's prefabs, that back
 * resumes with the score kept, and that main menu leaves the game so the next game starts again
 * from zero.
 */
using Xunit;

namespace Game.Tests
{
	/// <summary>The in-game pause button, the pause screen's back and main menu buttons, through the host's clicks.</summary>
	public class PauseTests : SceneTest
	{
		[Fact]
		public void Pause_holds_the_game_back_resumes_it_and_main_menu_leaves_it()
		{
			Start();
			// The drag shoots, and the long wait lets the goal's popups finish before the click
			// pauses the game.
			Run("click 252 310", "wait 5", "drag 512 600 512 300 8", "wait 10", "click 972 52", "wait 100");
			string paused = Screen();
			Assert.Contains("PauseGameBackButtonEnglish", paused);
			Assert.DoesNotContain("Prefab", paused);
			Assert.DoesNotContain("PasuedButton", paused);

			Run("click 512 274", "wait 130");
			Assert.Contains("\"100\"", Screen());

			Run("click 972 52", "click 512 494");
			Assert.Contains("EnglishPLayButtonImage", Screen());
			Assert.DoesNotContain("Prefab", Screen());
			Run("click 252 310", "wait 5");
			Assert.Contains("GoalPrefab", Screen());
			// The new game starts from zero rather than carrying the earlier 100 over.
			Assert.Contains("\"0\"", Screen());
			Run("click 972 52", "click 512 494");
		}
	}
}
