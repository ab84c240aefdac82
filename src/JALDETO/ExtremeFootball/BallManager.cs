using UnityEngine;

namespace JALDETO.ExtremeFootball
{
    class BallManager
    {
        /// <summary>
        /// The two bounds set the range that a chips pack position is taken from, -0.5 to 1.8 in
        /// scene units.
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
        /// Counts balls that have died, so the manager can tell when the whole set of shots is
        /// finished.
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
        /// Set when a shot hits the chips pack, and passed on through GoalEvent so scoring can add
        /// the bonus.
        /// </summary>
        bool _ChipsBagHit = false;
        bool _GoalHit = false;

        private void CreateNewChipsPack()
        {
        }

        /// <summary>
        /// There are two Death overloads; this one matches BallScript.DeathEvent and carries
        /// whether the ball scored.
        /// </summary>
        private void BallManager_Death(BallScript ball, bool Isgoal)
        {
        }

        private void BallManager_ChipsGoal(BallScript ball)
        {
        }

        private void BallManager_Goal(BallScript ball)
        {
        }

        private void BallManager_Death(BallScript ball)
        {
        }

        private void BallManager_CaughtByGoalkeeper(BallScript ball)
        {
        }

        /// <summary>
        /// The bool tells listeners whether the chips bag was hit on the scoring shot.
        /// </summary>
        public delegate void GoalEvent(bool chipsBagHit);
        public delegate void BallEvent();

        public void Initialize(Transform player, GoalKeeper goalie, GoalController goalController, JALDETO.Gui.GuiManager guiManager, JALDETO.State.Scene scene)
        {
        }

        public void Enter()
        {
        }

        public void PauseGame()
        {
        }

        public void ResumeGame()
        {
        }

        public void Exit()
        {
        }

        /// <summary>
        /// Target is a world position; force and the two curve values are handed on to the active
        /// ball.
        /// </summary>
        public void Shoot(float force, float hcurve, float vcurve, Vector3 Target)
        {
        }

        public void ActivateIdleBall()
        {
        }

        public void Update()
        {
        }

        public void Reset()
        {
        }

        public void ReCreate()
        {
        }

        /// <summary>
        /// Only the manager can set this; readers use it to know the current shot is the final one.
        /// </summary>
        public bool IsLastShot { private set; get; }

        bool DemoMode_;
        public bool DemoMode { set { DemoMode_ = value; } }
    }
}
