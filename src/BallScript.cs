using UnityEngine;

using JALDETO.ExtremeFootball;


class BallScript : MonoBehaviour
{
    /// <summary>
    /// Seconds a ball lives after the kick before it is removed.
    /// </summary>
    const float timetodie = 2;//the ball will die after shooting in 2 second 
    float shootForce;
    public BallState currentState;

    float time;
    float horizontalCurvtre;
    float verticalCurvtre;

    /// <summary>
    /// Separate horizontal and vertical offsets from the target.
    /// </summary>
    float htargetError, vtargetError;

    GameObject TargetTransform;
    GoalKeeper goalie;

    GoalController goalController;

    float angle;
    public float inairtime;
    float forwardForce;
    float ballSpeed;
    public Material trailsMaterial;
    float startdistance;
    public Trail trail;

    AudioSource ShootAudioSource;
    AudioSource BounceAudioSource;
    AudioSource HitGoalBarAudioSource;
    public AudioClip ShootSound;
    public AudioClip BounceSound;
    public AudioClip HitGoalBarSound;

    /// <summary>
    /// Keeps the missed event from being raised more than once for the same ball.
    /// </summary>
    public bool missedRaised = false;
    /// <summary>
    /// While true the ball keeps its state and does not advance its flight.
    /// </summary>
    public bool paused = false;

    public event GoalEvent Goal;
    public event BallEvent CaughtByGoalkeeper;
    /// <summary>
    /// Isgoal lets the manager count a death as a goal or a miss from one event.
    /// </summary>
    public event DeathEvent Death;
    public event BallEvent ChipsPack;
    public event BallDisappear BallDisappered;

    public delegate void GoalEvent(BallScript ball);
    public delegate void DeathEvent(BallScript ball, bool Isgoal);
    public delegate void BallEvent(BallScript ball);
    public delegate void BallDisappear();

    private void Awake()
    {
    }

    private void InitializeSound()
    {
    }

    void playShootSound(float force)
    {
    }

    void playHitGoalBarSound()
    {
    }

    void playBounceSound(float force)
    {
    }

    void FixedUpdate()
    {
    }

    void Simulate(float HorizontalCurve, int direction, float totalforce)
    {
    }

    public void Shoot(float force, float hcurve, float vcurve, Vector3 target)
    {
    }

    public void Reset()
    {
    }

    /// <summary>
    /// Only settable from outside, so the goal outcome is decided by whoever detects the ball in
    /// the net.
    /// </summary>
    bool isGoal = false;
    public bool IsGoal { set { isGoal = value; } }

    void OnTriggerEnter(Collider other)
    {
    }

    void OnCollisionEnter(Collision other)
    {
    }


    void goal()
    {
    }


    public void Enable(GoalKeeper goalie, GoalController goal)
    {
    }


    public void Die()
    {

    }


    public void caughtbygoalkeeper(Transform golie)
    {
    }

    void OnGUI()
    {
    }
}
