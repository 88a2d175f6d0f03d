/*
 * Raises Tick once Interval has passed after Begin, counted in frame time; a looped timer then
 * starts counting again, a single one stops.
 */
using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Timer
{
    public class DispatcherTimer : MonoBehaviour
    {
        public TimeSpan Interval { get; set; }
        public bool IsLooped { get; set; }

        private bool _running;
        private TimeSpan _elapsed;

        public event EventHandler Tick;

        public void Begin()
        {
            _elapsed = TimeSpan.Zero;
            _running = true;
        }

        private void Update()
        {
            if (!_running)
            {
                return;
            }

            _elapsed += TimeSpan.FromSeconds(Time.deltaTime);
            if (_elapsed < Interval)
            {
                return;
            }

            _elapsed = TimeSpan.Zero;
            _running = IsLooped;
            if (Tick != null)
            {
                Tick(this, EventArgs.Empty);
            }
        }
    }
}
