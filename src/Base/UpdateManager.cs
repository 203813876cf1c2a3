/*
 * Debounces edit activity into one delayed recalculation, and only while the real-time update
 * setting is on. Start cancels any pending countdown. Each End restarts a one-second one-shot
 * timer and accumulates whether a recalculation was asked for. When the timer fires with no Start
 * or End in between, it schedules a Document solution that calls MComponentBase3.ClearNRecalc,
 * then resets the flags.
 */
using System.Threading;
using Grasshopper.Kernel;

namespace GrasshopperNorbeviaLink.Base
{
    internal class UpdateManager
    {
        private bool _start;
        private readonly System.Threading.Timer _timer;
        private bool _recalc;
        private readonly object _lock = new object();
        public GH_Document Document { get; set; }

        public UpdateManager()
        {
            // Created disarmed; only End arms it, and Start disarms it.
            _timer = new System.Threading.Timer(callback, null, Timeout.Infinite, Timeout.Infinite);
        }

        private void callback(object state)
        {
            lock (_lock)
            {
                if (_recalc)
                {
                    Document.ScheduleSolution(10, a =>
                    {
                        MComponentBase3.ClearNRecalc();
                    });
                }

                _start = false;
                _recalc = false;
            }
        }

        internal void End(bool recalc)
        {
            if (!Components.NorbeviaSettingOption.INSTANCE.RealTimeUpdate) return;
            lock (_lock)
            {
                // OR keeps a true request from an earlier End pending even when later calls pass
                // false.
                _recalc |= recalc;
                _timer.Change(1000, Timeout.Infinite);
            }
        }

        internal void Start()
        {
            if (!Components.NorbeviaSettingOption.INSTANCE.RealTimeUpdate) return;
            lock (_lock)
            {
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
                if (!_start)
                {
                    _start = true;
                }
            }
        }
    }
}
