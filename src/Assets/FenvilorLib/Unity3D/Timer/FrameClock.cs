/*
 * Counts frame time from the moment Begin is called and hands each frame to the class built on it,
 * until that class stops it.
 */
using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Timer
{
    public abstract class FrameClock : MonoBehaviour
    {
        private bool _running;

        protected TimeSpan Elapsed { get; set; }

        public void Begin()
        {
            Elapsed = TimeSpan.Zero;
            _running = true;
        }

        protected void Stop()
        {
            _running = false;
        }

        protected abstract void OnFrame();

        private void Update()
        {
            if (!_running)
            {
                return;
            }

            Elapsed += TimeSpan.FromSeconds(Time.deltaTime);
            OnFrame();
        }
    }
}
