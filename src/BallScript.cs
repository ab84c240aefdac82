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
    float horizontalCurve;
    float verticalCurve;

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
    /// isGoal lets the manager count a death as a goal or a miss from one event.
    /// </summary>
    public event DeathEvent Death;
    public event BallEvent ChipsPack;
    public event BallDisappear BallDisappeared;

    public delegate void GoalEvent(BallScript ball);
    public delegate void DeathEvent(BallScript ball, bool isGoal);
    public delegate void BallEvent(BallScript ball);
    public delegate void BallDisappear();

    /// <summary>
    /// Flight tuning in scene units: the ball speed range for force 0..1, the side and height
    /// miss at the target for a full curve, the lob height of a weak shot, and the ball radius.
    /// </summary>
    const float minBallSpeed = 6, maxBallSpeed = 15;
    const float maxHorizontalError = 3, maxVerticalError = 0.5f;
    const float maxArcHeight = 1;
    const float radius = 0.11f;
    const float gravity = 9.8f;
    Vector3 startPosition, velocity;

    private void Awake()
    {
        InitializeSound();
        currentState = BallState.dead;
    }

    private void InitializeSound()
    {
        ShootAudioSource = gameObject.AddComponent<AudioSource>();
        ShootAudioSource.clip = ShootSound;
        BounceAudioSource = gameObject.AddComponent<AudioSource>();
        BounceAudioSource.clip = BounceSound;
        HitGoalBarAudioSource = gameObject.AddComponent<AudioSource>();
        HitGoalBarAudioSource.clip = HitGoalBarSound;
    }

    void playShootSound(float force)
    {
        ShootAudioSource.volume = Mathf.Clamp01(force);
        ShootAudioSource.Play();
    }

    void playHitGoalBarSound()
    {
        HitGoalBarAudioSource.Play();
    }

    void playBounceSound(float force)
    {
        BounceAudioSource.volume = Mathf.Clamp01(force / maxBallSpeed);
        BounceAudioSource.Play();
    }

    void FixedUpdate()
    {
        if (paused)
            return;

        switch (currentState)
        {
            case BallState.shoot:
            case BallState.simulated:
                Simulate(horizontalCurve, horizontalCurve < 0 ? -1 : 1, shootForce);
                break;
            case BallState.caughtbygoalkeeper:
                time += Time.fixedDeltaTime;
                if (goalie != null)
                    transform.position = goalie.goalkeeperObject.transform.position + Vector3.up * 0.6f;
                break;
        }

        if (currentState != BallState.dead && currentState != BallState.idle && time >= timetodie)
            Die();
    }

    /// <summary>
    /// One fixed step of the flight. While shooting, the ball goes from the kick spot to the
    /// target in inairtime seconds, bending sideways by the horizontal error (growing with the
    /// square of the way done, so it curves), lifted by a lob that is higher for weak shots and
    /// ending off the target by the vertical error. Past the target it flies on with its last
    /// velocity under gravity, bouncing on the ground.
    /// </summary>
    void Simulate(float HorizontalCurve, int direction, float totalforce)
    {
        float dt = Time.fixedDeltaTime;
        time += dt;
        Vector3 oldPosition = transform.position;

        if (currentState == BallState.shoot)
        {
            float t = Mathf.Min(time / inairtime, 1);
            Vector3 target = TargetTransform.transform.position;
            Vector3 forward = target - startPosition;
            forward.y = 0;
            Vector3 right = Vector3.Cross(Vector3.up, forward.normalized);

            Vector3 position = Vector3.Lerp(startPosition, target, t);
            position += right * (direction * Mathf.Abs(htargetError) * t * t);
            position += Vector3.up * (vtargetError * t + maxArcHeight * (1 - totalforce) * 4 * t * (1 - t));
            transform.position = position;
            velocity = (position - oldPosition) / dt;

            if (t >= 1)
                currentState = BallState.simulated;
        }
        else
        {
            velocity.y -= gravity * dt;
            transform.position = oldPosition + velocity * dt;
            if (transform.position.y < radius)
            {
                transform.position = new Vector3(transform.position.x, radius, transform.position.z);
                if (velocity.y < -1)
                    playBounceSound(-velocity.y);
                velocity = new Vector3(velocity.x * 0.8f, -velocity.y * 0.5f, velocity.z * 0.8f);
            }
        }

        Vector3 spinAxis = Vector3.Cross(Vector3.up, velocity);
        if (spinAxis.sqrMagnitude > 0.0001f)
        {
            angle += velocity.magnitude * dt / radius * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(angle, spinAxis.normalized);
        }

        if (trail != null && Camera.main != null)
            trail.Update(Camera.main.transform.forward, velocity.normalized);
    }

    /// <summary>
    /// Kicks the ball from where it lies toward the target: the force (0..1) sets the speed and
    /// the lob, hcurve (-1..1) the side miss and vcurve (1 for a straight drag) the height miss.
    /// The goalkeeper is sent toward the side the ball will cross the goal.
    /// </summary>
    public void Shoot(float force, float hcurve, float vcurve, Vector3 target)
    {
        shootForce = Mathf.Clamp01(force);
        horizontalCurve = hcurve;
        verticalCurve = vcurve;
        htargetError = hcurve * maxHorizontalError;
        vtargetError = (vcurve - 1) * maxVerticalError;

        TargetTransform.transform.position = target;
        startPosition = transform.position;
        Vector3 flat = target - startPosition;
        flat.y = 0;
        startdistance = flat.magnitude;

        ballSpeed = Mathf.Lerp(minBallSpeed, maxBallSpeed, shootForce);
        forwardForce = ballSpeed;
        inairtime = Mathf.Max(startdistance / ballSpeed, 0.01f);
        time = 0;
        isGoal = false;
        missedRaised = false;
        currentState = BallState.shoot;

        if (trail != null)
        {
            trail.Reset(transform.position);
            trail.Show();
        }
        playShootSound(shootForce);

        if (goalie != null)
        {
            Vector3 right = Vector3.Cross(Vector3.up, flat.normalized);
            Vector3 crossing = target + right * htargetError;
            float side = Vector3.Dot(crossing - goalie.goalkeeperObject.transform.position, right);
            goalie.CurrentState = side < 0 ? GoalKeeperstate.MovingLeft : GoalKeeperstate.MovingRight;
        }
    }

    /// <summary>
    /// Lays the ball, still, where it is: ready to be kicked again.
    /// </summary>
    public void Reset()
    {
        currentState = BallState.idle;
        time = 0;
        angle = 0;
        velocity = Vector3.zero;
        isGoal = false;
        missedRaised = false;
        paused = false;
        if (trail != null)
        {
            trail.Reset(transform.position);
            trail.Hide();
        }
    }

    /// <summary>
    /// Only settable from outside, so the goal outcome is decided by whoever detects the ball in
    /// the net.
    /// </summary>
    bool isGoal = false;
    public bool IsGoal { set { isGoal = value; } }

    /// <summary>
    /// The goal's net, the goalkeeper and the chips pack are told apart by their tags.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (currentState != BallState.shoot && currentState != BallState.simulated)
            return;

        if (other.gameObject.tag == "Goal")
        {
            if (!isGoal)
                goal();
        }
        else if (other.gameObject.tag == "GoalKeeper")
        {
            if (!isGoal)
                caughtbygoalkeeper(other.transform);
        }
        else if (other.gameObject.tag == "ChipsPack")
        {
            if (ChipsPack != null)
                ChipsPack(this);
        }
    }

    /// <summary>
    /// A post or the bar sends the ball back.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (currentState != BallState.shoot && currentState != BallState.simulated)
            return;
        if (other.gameObject.tag != "GoalBar")
            return;

        playHitGoalBarSound();
        currentState = BallState.simulated;
        velocity = new Vector3(velocity.x, velocity.y, -velocity.z * 0.5f);
    }


    void goal()
    {
        isGoal = true;
        currentState = BallState.simulated;
        velocity *= 0.2f;
        if (Goal != null)
            Goal(this);
    }


    public void Enable(GoalKeeper goalie, GoalController goal)
    {
        this.goalie = goalie;
        this.goalController = goal;
        if (TargetTransform == null)
            TargetTransform = new GameObject("BallTarget");
        if (trail == null)
        {
            trail = new Trail();
            trail.Initialize(transform, 10, radius * 2, trailsMaterial);
            trail.InitTrail();
            trail.Hide();
        }
    }


    public void Die()
    {
        if (currentState == BallState.dead)
            return;
        if (!isGoal)
        {
            if (missedRaised)
                return;
            missedRaised = true;
        }

        currentState = BallState.dead;
        if (trail != null)
            trail.Hide();
        if (Death != null)
            Death(this, isGoal);
        if (BallDisappeared != null)
            BallDisappeared();
    }


    public void caughtbygoalkeeper(Transform goalkeeper)
    {
        currentState = BallState.caughtbygoalkeeper;
        velocity = Vector3.zero;
        transform.position = goalkeeper.position + Vector3.up * 0.6f;
        if (CaughtByGoalkeeper != null)
            CaughtByGoalkeeper(this);
    }

    void OnGUI()
    {
        if (Main.Instance != null && Main.Instance.GUIDebug)
            GUI.Label(new Rect(10, 30, 300, 20), "ball: " + currentState + " " + time.ToString("0.00"));
    }
}
