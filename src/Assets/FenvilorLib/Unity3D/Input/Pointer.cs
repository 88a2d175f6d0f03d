/*
 * One touch as PointerManipulationReporter reports it: what it did this frame and where it is.
 */
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Input
{
    public class Pointer
    {
        public PointerActionEnum Action { get; set; }
        public Vector3 Position { get; set; }
    }
}
