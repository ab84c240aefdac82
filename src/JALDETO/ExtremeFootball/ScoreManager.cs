using UnityEngine;



namespace JALDETO.ExtremeFootball
{
    class ScoreManager
    {
        /// <summary>
        /// Points for each goal by level; the level comes from the opponent marker type.
        /// </summary>
        const int EasyScoreIncrement = 100;
        const int ChallengingScoreIncrement = 125;
        const int ExtremeScoreIncrement = 150;
        const int chipsBagScoreIncrement = 100;
        /// <summary>
        /// Score factor, 100 here.
        /// </summary>
        const int scoreMultiplayer = 100;

        int currentShot;

        int NumberOfShots;

        ARMarkersManager.MarkerType currentLevel;

        int score;

        /// <summary>
        /// One entry per shot recording whether it scored; its length is expected to equal
        /// NumberOfShots.
        /// </summary>
        bool[] goalScore;
        bool[] chipsBagScore;

        public ScoreManager(int numberOfShots)
        {
        }

        public ARMarkersManager.MarkerType CurrentLevel { set { currentLevel = value; } }
        public int Score { set { score = value; } }

        public bool[] GoalScore { set { goalScore = value; } }

        public bool[] ChipsBagScore { set { chipsBagScore = value; } }

        /// <summary>
        /// Adds the level increment, plus 100 when the chips bag was hit.
        /// </summary>
        public void Goal(bool chipsBagHit)
        {
        }

        public void Miss()
        {
        }

        public void ResetScore()
        {
        }
    }
}
