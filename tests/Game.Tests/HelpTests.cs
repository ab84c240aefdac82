/*
 * Checks that the help screen reached from the menu shows only its own three images and plays the
 * tutorial movie from its video button, and that back restores the menu exactly as it was.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
	public class HelpTests : SceneTest
	{
		[Fact]
		public void Help_shows_alone_its_video_plays_and_back_returns()
		{
			Start();
			string menu = Screen();
			Run("click 972 52");
			// This keeps only the indented lines under the GUICam heading, so the help screen must
			// list exactly these three images, in this order.
			Assert.Equal(new[] { "  ToturialImage at 0,0 size 1024 x 768", "  BackImage at 20,684 size 64 x 64", "  VideoButtonImage at 940,684 size 64 x 64" },
				Screen().Split('\n').SkipWhile(line => line != "camera GUICam").Skip(1).TakeWhile(line => line.StartsWith("  ")));

			Run("click 220 52", "click 972 716");
			Assert.DoesNotContain("Arabic", Screen());
			Assert.Contains("movie: Tutorial.mp4", Printed);

			Run("click 52 716");
			Assert.Equal(menu, Screen());
		}
	}
}
