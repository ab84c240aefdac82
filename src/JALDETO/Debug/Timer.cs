/*
 * Wraps a Stopwatch under a given name; Start and Stop resume and pause it, so elapsed time adds
 * up across several start and stop pairs.
 */
using System.Diagnostics;

namespace JALDETO.Debug
{
    internal class Timer
    {
        public Timer(string name)
        {
            stopWatch = new Stopwatch();
            this.name = name;
        }

        public void Start()
        {
            stopWatch.Start();
        }

        public void Stop()
        {
            stopWatch.Stop();
        }

        #region Private Instance Members

        private Stopwatch stopWatch;

        private string name;
        #endregion
    }
}
