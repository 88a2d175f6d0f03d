/*
 * Runs its child animations from the moment Begin is called, ticking each one every frame. When
 * the longest has ended it raises Completed and destroys itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.FenvilorLib.Unity3D.Timer;

namespace Assets.FenvilorLib.Unity3D.Animations
{
    public class Storyboard : FrameClock
    {
        public readonly List<Vector2Animation> Children = new List<Vector2Animation>();

        public event EventHandler Completed;

        protected override void OnFrame()
        {
            foreach (var animation in Children)
            {
                animation.Update(Elapsed);
            }

            if (Children.Any(a => Elapsed < a.Duration))
            {
                return;
            }

            Stop();
            if (Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }

            Destroy(this);
        }
    }
}
