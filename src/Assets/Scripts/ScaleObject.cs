/*
 * Once at start, multiplies the object's scale by the larger of the width and height ratios, so
 * the scaled design covers the screen in both directions, and keeps that factor in Scale.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public class ScaleObject : MonoBehaviour
    {
        public int Height;
        public int Width;

        public float Scale { get; private set; }

        void Start()
        {
            var w = (float)Screen.width / Width;
            var h = (float)Screen.height / Height;

            Scale = w <= h ? h : w;

            gameObject.transform.localScale *= Scale;
        }
    }
}
