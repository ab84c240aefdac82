using JALDETO.Gui;
using System.Collections.Generic;

namespace JALDETO
{
	/// <summary>
	/// Score layout of the football game.
	/// </summary>
	internal class FootballPlayerScoreLayout : PlayerScoreDefaultLayout
	{
		public FootballPlayerScoreLayout()
		{
		}

		/// <summary>
		/// Returns the slot list in the order the layout shows it; the slots keep the section's order so far.
		/// </summary>
		internal List<T> ToShownOrder<T>(List<T> slots)
		{
			return slots;
		}
	}
}
