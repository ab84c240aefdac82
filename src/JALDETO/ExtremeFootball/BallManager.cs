/*
 * Keeps a pool of two BallScript balls for one set of shots. Initialize builds and wires the
 * balls. ActivateIdleBall lays a dead one at the player's feet, and Shoot kicks it and counts the
 * shot. Each ball's Death event hides the ball, becomes a Goal or MissedGoal event and, after the
 * last death, EndOfShots. The class also owns the chips pack in the goal mouth and the sparks
 * shown when a ball hits it. idleball is the ball waiting to be kicked; it is null between a kick
 * and the next ActivateIdleBall.
 */
using UnityEngine;

namespace JALDETO.ExtremeFootball
{
    class BallManager
    {
        /// <summary>
        /// Range, in scene units along the goal's right axis from its centre, for the random
        /// sideways place of the chips pack.
        /// </summary>
        const float MinChipsPacksPosition = -0.5f;
        const float MaxChipsPacksPosition = 1.8f;

        GameObject ballPrefab;
        BallScript[] balls;
        int numberOfBalls;
        BallScript idleball;

        Transform player;
        GoalKeeper goalie;
        GoalController goalController;

        public int NumberOfShots;
        private int currentshot;

        private JALDETO.Gui.GuiManager guiManager;

        /// <summary>
        /// Balls that have died since Reset; when this reaches NumberOfShots, EndOfShots is raised.
        /// </summary>
        int ballsDied;

        public event GoalEvent Goal;
        public event BallEvent MissedGoal;
        public event BallEvent EndOfShots;
        public event BallEvent PassedCloseByDefender;
        public event BallEvent CaughtByGoalKeeper;

        public GameObject chipsPack;
        private GameObject sparks;

        JALDETO.State.Scene scene;

        /// <summary>
        /// Set by the first chips-pack hit of a shot and passed on with Goal; cleared on each kick
        /// and after each death.
        /// </summary>
        bool chipsBagHit = false;
        bool goalHit = false;

        /// <summary>
        /// Puts a chips pack in the goal mouth, at a random place across it, at the height the
        /// shots cross it.
        /// </summary>
        private void CreateNewChipsPack()
        {
            // The pack is built once and then only moved: a pack hidden by a hit is placed again
            // and shown, not made anew.
            if (chipsPack == null)
                chipsPack = Object.Instantiate(PrefabManager.Instance.ChipsPrefab);
            Transform goal = goalController.goalObject.transform;
            // Example: a roll of 1.0 puts the pack 1 unit right of the goal's centre, 0.6 up (the
            // shot height) and 0.3 along the goal's forward axis.
            chipsPack.transform.position = goal.position + goal.right * Random.Range(MinChipsPacksPosition, MaxChipsPacksPosition)
                + Vector3.up * ShootingController.targetHeight + goal.forward * 0.3f;
            chipsPack.SetActive(true);
        }

        /// <summary>
        /// Runs when BallScript.Die fires. A goal passes isGoal true; a miss, or a ball the keeper
        /// held, passes false.
        /// </summary>
        private void BallManager_Death(BallScript ball, bool isGoal)
        {
            ballsDied++;
            ball.gameObject.SetActive(false);
            // Sends the keeper back to its idle walk toward the nearer post.
            goalie.CurrentState = GoalKeeperstate.idle;

            if (isGoal)
            {
                if (Goal != null)
                    Goal(chipsBagHit);
            }
            else if (MissedGoal != null)
                MissedGoal();

            // A pack that was hit comes back at a new random place for the next shot; a pack that
            // was missed stays where it is.
            if (chipsBagHit)
                CreateNewChipsPack();
            chipsBagHit = false;
            goalHit = false;

            // Example: with NumberOfShots 5, the fifth death raises Goal or MissedGoal first and
            // EndOfShots after it.
            if (ballsDied >= NumberOfShots && EndOfShots != null)
                EndOfShots();
        }

        private void BallManager_ChipsGoal(BallScript ball)
        {
            // BallScript raises ChipsPack on every trigger entry while the ball flies; this guard
            // limits the sparks and the hide to the first hit of each shot.
            if (chipsBagHit)
                return;
            chipsBagHit = true;
            sparks.transform.position = chipsPack.transform.position;
            sparks.SetActive(true);
            chipsPack.SetActive(false);
        }

        private void BallManager_Goal(BallScript ball)
        {
            goalHit = true;
        }

        private void BallManager_Death(BallScript ball)
        {
            BallManager_Death(ball, false);
        }

        private void BallManager_CaughtByGoalkeeper(BallScript ball)
        {
            // Puts the keeper in its catch state. BallScript then holds the ball at the keeper
            // until its two-second timer makes it die as a miss.
            goalie.CurrentState = GoalKeeperstate.catchball;
            if (CaughtByGoalKeeper != null)
                CaughtByGoalKeeper();
        }

        public delegate void GoalEvent(bool chipsBagHit);
        public delegate void BallEvent();

        /// <summary>
        /// Two balls take turns, so a new one can lie ready while the last one is still dying.
        /// </summary>
        public void Initialize(Transform player, GoalKeeper goalie, GoalController goalController, JALDETO.Gui.GuiManager guiManager, JALDETO.State.Scene scene)
        {
            this.player = player;
            this.goalie = goalie;
            this.goalController = goalController;
            this.guiManager = guiManager;
            this.scene = scene;
            ballPrefab = PrefabManager.Instance.BallPrefab;

            numberOfBalls = 2;
            balls = new BallScript[numberOfBalls];
            for (int i = 0; i < numberOfBalls; i++)
            {
                GameObject ball = Object.Instantiate(ballPrefab);
                balls[i] = ball.GetComponent<BallScript>();
                // Enable gives each ball the keeper, which BallScript.Shoot sends toward the side
                // the ball will cross; each ball starts hidden.
                balls[i].Enable(goalie, goalController);
                balls[i].Goal += BallManager_Goal;
                balls[i].Death += BallManager_Death;
                balls[i].ChipsPack += BallManager_ChipsGoal;
                balls[i].CaughtByGoalkeeper += BallManager_CaughtByGoalkeeper;
                ball.SetActive(false);
            }

            // The pack must exist before Enter shows it. Reset then marks both balls dead, so
            // ActivateIdleBall can take one.
            CreateNewChipsPack();
            sparks = Object.Instantiate(PrefabManager.Instance.SparksPrefab);
            sparks.SetActive(false);
            Reset();
        }

        /// <summary>
        /// Shows the chips pack and the ball at the player's feet.
        /// </summary>
        public void Enter()
        {
            chipsPack.SetActive(true);
            // Enter can run again after a pause that hid the characters; a ball that is already
            // ready is only shown again.
            if (idleball == null)
                ActivateIdleBall();
            else
                idleball.gameObject.SetActive(true);
        }

        /// <summary>
        /// Holds the balls where they are, unseen until the game resumes.
        /// </summary>
        public void PauseGame()
        {
            for (int i = 0; i < numberOfBalls; i++)
            {
                // paused stops BallScript.FixedUpdate, so both the flight and the two-second death
                // timer stand still.
                balls[i].paused = true;
                balls[i].GetComponent<Renderer>().enabled = false;
                if (balls[i].trail != null)
                    balls[i].trail.Hide();
            }
        }

        public void ResumeGame()
        {
            for (int i = 0; i < numberOfBalls; i++)
            {
                balls[i].paused = false;
                balls[i].GetComponent<Renderer>().enabled = true;
                // Only a ball in flight gets its trail back; the ready ball and dead balls keep
                // their trails hidden.
                if (balls[i].trail != null && balls[i] != idleball && balls[i].currentState != BallState.dead)
                    balls[i].trail.Show();
            }
        }

        public void Exit()
        {
            for (int i = 0; i < numberOfBalls; i++)
            {
                if (balls[i].trail != null)
                    balls[i].trail.Kill();
                Object.Destroy(balls[i].gameObject);
            }
            Object.Destroy(chipsPack);
            Object.Destroy(sparks);
            // Clearing these lets a later Initialize and Enter build a new pack and pick a new
            // ball.
            chipsPack = null;
            idleball = null;
        }

        public void Shoot(float force, float hcurve, float vcurve, Vector3 Target)
        {
            // Does nothing while no ball is ready, or once NumberOfShots kicks have been made.
            if (idleball == null || currentshot >= NumberOfShots)
                return;
            currentshot++;
            // Example: with NumberOfShots 5, the fifth kick sets currentshot to 5 and IsLastShot
            // to true.
            IsLastShot = currentshot >= NumberOfShots;
            chipsBagHit = false;
            goalHit = false;
            sparks.SetActive(false);
            idleball.Shoot(force, hcurve, vcurve, Target);
            // The kicked ball is no longer the ready one; the next ball comes from
            // ActivateIdleBall.
            idleball = null;
        }

        /// <summary>
        /// Lays a dead ball at the player's feet, ready to be kicked.
        /// </summary>
        public void ActivateIdleBall()
        {
            if (idleball != null || currentshot >= NumberOfShots)
                return;
            for (int i = 0; i < numberOfBalls; i++)
            {
                // Takes the first dead ball. While no ball is dead, nothing is laid and Shoot has
                // no ball to kick.
                if (balls[i].currentState != BallState.dead)
                    continue;
                idleball = balls[i];
                idleball.gameObject.SetActive(true);
                idleball.transform.position = BallSpot;
                // Reset sets the ball idle. BallScript.FixedUpdate neither moves an idle ball nor
                // times it out, and this loop will not pick it again.
                idleball.Reset();
                return;
            }
        }

        /// <summary>
        /// Keeps the ready ball at the player's feet.
        /// </summary>
        public void Update()
        {
            if (idleball != null)
                idleball.transform.position = BallSpot;
        }

        /// <summary>
        /// 0.5 in front of the player and 0.11 up, which is the radius BallScript uses, so the ball
        /// rests at the player's ground level.
        /// </summary>
        Vector3 BallSpot { get { return player.position + player.forward * 0.5f + Vector3.up * 0.11f; } }

        /// <summary>
        /// Starts the set of shots again: every ball dead and hidden, none shot yet.
        /// </summary>
        public void Reset()
        {
            currentshot = 0;
            ballsDied = 0;
            IsLastShot = false;
            chipsBagHit = false;
            goalHit = false;
            idleball = null;
            for (int i = 0; i < numberOfBalls; i++)
            {
                // The order matters: BallScript.Reset leaves the ball idle, so dead must be set
                // after it.
                balls[i].Reset();
                balls[i].currentState = BallState.dead;
                balls[i].gameObject.SetActive(false);
            }
        }

        public void ReCreate()
        {
            // Rebuilds with the references kept from the last Initialize.
            Exit();
            Initialize(player, goalie, goalController, guiManager, scene);
        }

        public bool IsLastShot { private set; get; }

        /// <summary>
        /// How many balls have been shot so far.
        /// </summary>
        public int CurrentShot { get { return currentshot; } }

        bool demoMode;
        public bool DemoMode { set { demoMode = value; } }
    }
}
