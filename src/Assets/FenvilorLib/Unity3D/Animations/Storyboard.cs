/*
 * Runs its child animations from the moment Begin is called, ticking each one every frame. When
 * the longest has ended it raises Completed and destroys itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Animations
{
    public class Storyboard : MonoBehaviour
    {
        public readonly List<Vector2Animation> Children = new List<Vector2Animation>();

        private bool _running;
        private TimeSpan _elapsed;

        public event EventHandler Completed;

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
            foreach (var animation in Children)
            {
                animation.Update(_elapsed);
            }

            if (Children.Any(a => _elapsed < a.Duration))
            {
                return;
            }

            _running = false;
            if (Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }

            Destroy(this);
        }
    }
}
