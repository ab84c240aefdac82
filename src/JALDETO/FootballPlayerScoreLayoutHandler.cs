using JALDETO.Gui.Multiplatform;

namespace JALDETO
{
	/// <summary>
	/// Layout handler of a football score layout (the default or a localized one).
	/// </summary>
	internal class FootballPlayerScoreLayoutHandler : LayoutHandler
	{
		private PlayerScoreDefaultLayout layout;

		public FootballPlayerScoreLayoutHandler(PlayerScoreDefaultLayout layout)
		{
			this.layout = layout;
		}
	}
}
