/*
 * Goalkeeper states: idle, catching the ball, moving left or right.
 */
namespace JALDETO.ExtremeFootball
{
	public enum GoalKeeperstate
	{
		idle,
		catchball,
		MovingLeft,
		MovingRight
	}
}
