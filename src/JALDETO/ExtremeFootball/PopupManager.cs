/*
 * Times the in-game popups that InGameFootballGUISection shows. A goal shows two popups and a miss
 * shows one, each hidden 1.5 seconds later. Bonus popups queued by a chips-bag hit show one after
 * another for 1.5 seconds each. FootballGame calls update every frame; each timer runs down, and
 * its Hide flag makes the hide call happen once per show.
 */
using System.Collections.Generic;

namespace JALDETO.ExtremeFootball
{
    class PopupManager
    {
        float timetolive;        
		float timeleft;
        
        float timeToLiveForPopUp;
        float timeLeftForPopUp;

        float timeleftformissed;

        InGameFootballGUISection guiSection;

        /// <summary>
        /// Bonus popups waiting to show; the last one pushed shows first.
        /// </summary>
        Stack<string> bonusPopUps;
        /// <summary>
        /// The bonus popup on screen, or null when none is showing.
        /// </summary>
        string oldPopup=null;
        static Dictionary<string, int> numberWordsMapping = new Dictionary<string, int>
        {
            {"one", 1}, {"two",2},{"three",3},{"four",4},{"five",5},{"six",6},{"seven",7},{"eight",8},{"nine",9},
            {"ten",10},{"eleven",11},{"twelve",12},{"thirthteen",13},{"fourteen",14},{"fifteen",15},{"sixteen",16},{"seventeen",17},{"eightteen",18},{"nineteen",19},
            {"twenty",20},{"twentyone",21},{"twenentytwo",22},{"twentythree",23},{"twentyfour",24},{"twentyfive",25},{"twentysix",26},{"twentyseven",27},{"twentyeight",28},{"twentynine",29},
            {"thirty",30},{"thirtyone",31},{"thirtytwo",32},{"thirtythree",33},{"thirtyfour",34},{"thirtyfive",35},{"thirtysix",36},{"thirtyseven",37},{"thirtyeight",38},{"thirtynine",39},
            {"fourty",40},{"fourtyone",41},{"fourtytwo",42},{"fourtythree",43},{"fourtyfour",44},{"fourtyfive",45},{"fourtysix",46},{"fourtyseven",47},{"fourtyeight",48},{"fourtynine",49},
            {"fifty",50}
        };

        /// <summary>
        /// The Hide flags start false and the timers at 0, so the first update after construction
        /// hides all three popups once.
        /// </summary>
        bool MissedTextHideCalled = false;
        bool GoalPointsHideCalled = false;
        bool GoalTextHideCalled = false;

        public PopupManager(InGameFootballGUISection guiSection)
        {
            this.guiSection = guiSection;
            timetolive = 1.5f;
            timeToLiveForPopUp = 1.5f;
            bonusPopUps = new Stack<string>();
        }

        /// <summary>
        /// A goal shows its points and title; a chips-bag hit adds the corner popup as a bonus.
        /// </summary>
        public void ShowPopups(bool chipsHit)
        {
            guiSection.ShowPopUp_Gool();
            guiSection.ShowPopUp_GoolText();
            // A new goal restarts the 1.5-second timer and rearms both hides.
            timeleft = timetolive;
            GoalPointsHideCalled = false;
            GoalTextHideCalled = false;
            if (chipsHit)
                bonusPopUps.Push("Corner");
        }

        /// <summary>
        /// Hides each popup once its time is over; the bonus popups show one after another.
        /// </summary>
        public void update()
        {
            float deltaTime = UnityEngine.Time.deltaTime;
            timeleft -= deltaTime;
            if (timeleft <= 0 && !GoalPointsHideCalled)
            {
                guiSection.HidePopUp_Gool();
                GoalPointsHideCalled = true;
            }
            if (timeleft <= 0 && !GoalTextHideCalled)
            {
                guiSection.HidePopUp_GoolText();
                GoalTextHideCalled = true;
            }

            timeleftformissed -= deltaTime;
            if (timeleftformissed <= 0 && !MissedTextHideCalled)
            {
                guiSection.HidePopUp_MissedText();
                MissedTextHideCalled = true;
            }

            timeLeftForPopUp -= deltaTime;
            if (oldPopup != null && timeLeftForPopUp <= 0)
            {
                guiSection.HidePopUp_Corner();
                oldPopup = null;
            }
            // A queued bonus waits until the one showing is hidden, so at most one bonus is on
            // screen.
            if (oldPopup == null && bonusPopUps.Count > 0)
            {
                oldPopup = bonusPopUps.Pop();
                guiSection.ShowPopUp_Corner();
                timeLeftForPopUp = timeToLiveForPopUp;
            }
        }

        public void ShowMissedPopUps()
        {
            guiSection.ShowPopUp_MissedText();
            timeleftformissed = timetolive;
            MissedTextHideCalled = false;
        }
    }
}
