/*
 * Declares the handler type that receives a sender and a list of pointers, and the three pointer
 * actions (down, up and move) that a handler reads from each pointer. The reporter raises
 * Manipulated on every frame that has touches, with one pointer per touch.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Input
{
    public delegate void ManipulatedEventHandler(object sender, List<Pointer> args);

    public enum PointerActionEnum
    {
        /// <summary>
        /// The pointer down event
        /// </summary>
        Down,

        /// <summary>
        /// The pointer up event
        /// </summary>
        Up,

        /// <summary>
        /// The pointer move event
        /// </summary>
        Move
    }

    public class PointerManipulationReporter : MonoBehaviour
    {
        public event ManipulatedEventHandler Manipulated;

        private void Update()
        {
            if (UnityEngine.Input.touchCount == 0 || Manipulated == null)
            {
                return;
            }

            var pointers = UnityEngine.Input.touches.Select(t => new Pointer { Action = ToAction(t.phase), Position = t.position }).ToList();
            Manipulated(this, pointers);
        }

        private static PointerActionEnum ToAction(TouchPhase phase)
        {
            switch (phase)
            {
                case TouchPhase.Began:
                    return PointerActionEnum.Down;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    return PointerActionEnum.Up;
                default:
                    return PointerActionEnum.Move;
            }
        }
    }
}
