/*
 * Declares the handler type that receives a sender and a list of pointers, and the three pointer
 * actions (down, up and move) that a handler reads from each pointer.
 */
using System.Collections.Generic;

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
}
