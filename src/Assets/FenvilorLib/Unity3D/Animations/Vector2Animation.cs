/*
 * Moves a Vector2 from From to To in a straight line over Duration, handing each value to Tick;
 * the last value handed on is To.
 */
using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Animations
{
    public class Vector2Animation
    {
        public Vector2 From { get; set; }
        public Vector2 To { get; set; }
        public TimeSpan Duration { get; set; }

        public event Action<object> Tick;

        internal void Update(TimeSpan elapsed)
        {
            var progress = Duration > TimeSpan.Zero ? (float)(elapsed.TotalMilliseconds / Duration.TotalMilliseconds) : 1f;
            if (Tick != null)
            {
                Tick(Vector2.Lerp(From, To, progress));
            }
        }
    }
}
