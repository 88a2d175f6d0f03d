/*
 * Raises Tick once Interval has passed after Begin, counted in frame time; a looped timer then
 * starts counting again, a single one stops.
 */
using System;

namespace Assets.FenvilorLib.Unity3D.Timer
{
    public class DispatcherTimer : FrameClock
    {
        public TimeSpan Interval { get; set; }
        public bool IsLooped { get; set; }

        public event EventHandler Tick;

        protected override void OnFrame()
        {
            if (Elapsed < Interval)
            {
                return;
            }

            Elapsed = TimeSpan.Zero;
            if (!IsLooped)
            {
                Stop();
            }

            if (Tick != null)
            {
                Tick(this, EventArgs.Empty);
            }
        }
    }
}
