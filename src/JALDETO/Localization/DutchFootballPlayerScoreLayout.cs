namespace JALDETO.Localization
{
	/// <summary>
	/// Dutch score layout of the football game.
	/// </summary>
	internal class DutchFootballPlayerScoreLayout : PlayerScoreDefaultLayout
	{
		public DutchFootballPlayerScoreLayout()
		{
		}
	}
}
