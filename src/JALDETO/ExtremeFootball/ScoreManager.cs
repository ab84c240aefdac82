/*
 * Totals the points of one game and records, for each shot, whether it was a goal and whether it
 * hit the chips bag, for the high-score table. Goal or Miss must run once per shot, because
 * currentShot indexes the arrays.
 */
using UnityEngine;



namespace JALDETO.ExtremeFootball
{
    class ScoreManager
    {
        const int EasyScoreIncrement = 100;
        const int ChallengingScoreIncrement = 125;
        const int ExtremeScoreIncrement = 150;
        const int chipsBagScoreIncrement = 100;
        const int scoreMultiplier = 100;

        int currentShot;

        int NumberOfShots;

        ARMarkersManager.MarkerType currentLevel;

        int score;

        bool[] goalScore;
        bool[] chipsBagScore;

        public ScoreManager(int numberOfShots)
        {
            NumberOfShots = numberOfShots;
            ResetScore();
        }

        public ARMarkersManager.MarkerType CurrentLevel { set { currentLevel = value; } }
        public int Score { set { score = value; } get { return score; } }

        public bool[] GoalScore { set { goalScore = value; } get { return goalScore; } }

        public bool[] ChipsBagScore { set { chipsBagScore = value; } get { return chipsBagScore; } }

        /// <summary>
        /// Example: a goal at the Extreme level that also hits the chips bag adds 150 + 100 = 250.
        /// Any level other than Challenging or Extreme counts as Easy.
        /// </summary>
        public void Goal(bool chipsBagHit)
        {
            switch (currentLevel)
            {
                case ARMarkersManager.MarkerType.OpponentChallenging:
                    score += ChallengingScoreIncrement;
                    break;
                case ARMarkersManager.MarkerType.OpponentExtreme:
                    score += ExtremeScoreIncrement;
                    break;
                default:
                    score += EasyScoreIncrement;
                    break;
            }
            if (chipsBagHit)
                score += chipsBagScoreIncrement;

            // Shots beyond NumberOfShots still score points but are not recorded.
            if (currentShot < NumberOfShots)
            {
                goalScore[currentShot] = true;
                chipsBagScore[currentShot] = chipsBagHit;
            }
            currentShot++;
        }

        public void Miss()
        {
            currentShot++;
        }

        public void ResetScore()
        {
            currentShot = 0;
            score = 0;
            // New arrays sized to the number of shots, all false.
            goalScore = new bool[NumberOfShots];
            chipsBagScore = new bool[NumberOfShots];
        }
    }
}
