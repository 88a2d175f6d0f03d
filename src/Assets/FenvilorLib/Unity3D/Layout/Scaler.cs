/*
 * Fits its object to the screen: Scale multiplies the object's own scale by the ratio of screen to
 * design size that Mode picks (width, height, the smaller, the larger, or another Scaler's ratio).
 */
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Layout
{
    public class Scaler : MonoBehaviour
    {
        public ScaleMode Mode = ScaleMode.MinOfWidthAndHeight;
        public int DesignWidth = 1024;
        public int DesignHeight = 768;
        public Scaler OtherWidget;

        private Vector3? _designScale;

        public float Ratio { get; private set; }

        public void Scale()
        {
            var w = (float)Screen.width / DesignWidth;
            var h = (float)Screen.height / DesignHeight;
            switch (Mode)
            {
                case ScaleMode.ScreenWidth:
                    Ratio = w;
                    break;
                case ScaleMode.ScreenHeight:
                    Ratio = h;
                    break;
                case ScaleMode.MaxOfWidthAndHeight:
                    Ratio = w > h ? w : h;
                    break;
                case ScaleMode.BasedOnOtherWidgetKeepingRatio:
                    Ratio = OtherWidget.Ratio;
                    break;
                default:
                    Ratio = Mathf.Min(w, h);
                    break;
            }

            if (_designScale == null)
            {
                _designScale = transform.localScale;
            }

            transform.localScale = _designScale.Value * Ratio;
        }
    }
}
