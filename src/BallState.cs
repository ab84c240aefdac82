/// <summary>
/// Names the ball's five states, including caught by the goalkeeper.
/// </summary>
public enum BallState
{
    dead,
    idle,
    shoot,
    simulated,
    caughtbygoalkeeper
}
