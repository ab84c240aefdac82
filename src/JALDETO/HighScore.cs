using System.Collections.Generic;

using UnityEngine;

namespace JALDETO
{
    class HighScore
    {
        int numberOfHighScores;

        public int LastScore;
        public int Stars;
        /// <summary>
        /// Per-shot flags saved along with the score.
        /// </summary>
        public bool[] First;
        public bool[] Second;

        string gameName;

        List<int> scores;

        public List<int> Scores { set { scores = value; } }

        /// <summary>
        /// gameName keys the stored scores so each game keeps its own list; hiscoreSize limits how
        /// many are kept.
        /// </summary>
        public void Initialize(string gameName, int hiscoreSize)
        {
        }

        public void addScore(int score, int stars, bool[] first, bool[] second)
        {
        }


        public void SaveScores()
        {
        }
    }
}
