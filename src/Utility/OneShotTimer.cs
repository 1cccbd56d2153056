using System.Timers;

namespace Norsafen.Utility
{
    /// <summary>
    /// A timer that calls its handler once, after the given number of milliseconds.
    /// </summary>
    public class OneShotTimer
    {
        private readonly Timer timer;

        public OneShotTimer(double milliseconds, ElapsedEventHandler handler, bool start)
        {
            timer = new Timer(milliseconds);
            timer.AutoReset = false;
            timer.Elapsed += handler;
            timer.Enabled = start;
        }
    }
}
