/*
 * A button that raises Click when NGUI sends it the OnClick message while it is enabled.
 */
using System;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.StandardClassesExtended
{
    public class UIButtonSimple : MonoBehaviour
    {
        public event EventHandler Click;

        private void OnClick()
        {
            if (enabled && Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }
    }
}
