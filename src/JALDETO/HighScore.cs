/*
 * Keeps one game's best scores in descending order, at most hiscoreSize of them. They are loaded
 * from and saved to PlayerPrefs under keys made of the game name, "HighScore" and the rank.
 * addScore also keeps the last game's score and per-shot results.
 */
using System.Collections.Generic;

using UnityEngine;

namespace JALDETO
{
    class HighScore
    {
        int numberOfHighScores;

        public int LastScore;
        public int Stars;
        public bool[] First;
        public bool[] Second;

        string gameName;

        List<int> scores;

        public List<int> Scores { get { return scores; } set { scores = value; } }

        public void Initialize(string gameName, int hiscoreSize)
        {
            this.gameName = gameName;
            numberOfHighScores = hiscoreSize;
            scores = new List<int>();
            // Missing keys are skipped, so with nothing saved the list starts empty.
            for (int i = 0; i < numberOfHighScores; i++)
                if (PlayerPrefs.HasKey(gameName + "HighScore" + i))
                    scores.Add(PlayerPrefs.GetInt(gameName + "HighScore" + i));
            scores.Sort((a, b) => b.CompareTo(a));
        }

        public void addScore(int score, int stars, bool[] first, bool[] second)
        {
            LastScore = score;
            Stars = stars;
            First = first;
            Second = second;

            scores.Add(score);
            scores.Sort((a, b) => b.CompareTo(a));
            // Example with size 3: [500,300,200] plus 400 becomes [500,400,300], and 200 drops
            // off.
            if (scores.Count > numberOfHighScores)
                scores.RemoveRange(numberOfHighScores, scores.Count - numberOfHighScores);
        }


        public void SaveScores()
        {
            for (int i = 0; i < scores.Count; i++)
                PlayerPrefs.SetInt(gameName + "HighScore" + i, scores[i]);
            PlayerPrefs.Save();
        }
    }
}
