using Xunit;

namespace Game.Tests
{
	/// <summary>The in-game HUD through the host: the marker prompt, then the score, balls and popups of a goal.</summary>
	public class HudTests : SceneTest
	{
		[Fact]
		public void A_goal_shows_its_popups_then_hides_them()
		{
			Start();
			Run("click 252 310");
			Assert.Contains("PlaceAllMarkersEnglish", Screen());
			Run("wait 1");
			Assert.DoesNotContain("PlaceAllMarkers", Screen());
			Run("drag 512 600 512 300 8");
			for (int i = 0; i < 120 && !Printed.Contains("FootballGoalSound"); i++)
				Run("wait 1");
			string screen = Screen();
			Assert.Contains("popupGoolTextImage", screen);
			Assert.Contains("\"+100\"", screen);
			Assert.Contains("\"100\"", screen);
			Run("wait 60");
			Assert.DoesNotContain("popupGoolTextImage", Screen());
			// The game ends, so its markers leave the AR manager, which outlives the scene.
			UnityEngine.Object.FindObjectOfType<Main>().machine.FindState(Main.States.FootballGame).Exited();
		}
	}
}
