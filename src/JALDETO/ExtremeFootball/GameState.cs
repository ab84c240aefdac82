/*
 * Football game phases, declared from notready through to GameEnded.
 */
namespace JALDETO.ExtremeFootball
{
	public enum GameState
	{
		notready,
		ready,
		handleinput,
		shooting,
		cooldown,
		endgame,
		GameEnded
	}
}
