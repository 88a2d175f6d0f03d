/*
 * Holds the sprite and button of each of six shapes on one item, with unused shapes left null, and
 * turns button clicks into shape names. Init subscribes a handler to each button present, and that
 * handler calls ShapesClick with its shape's name. GeneratorQuations reads which buttons are set
 * to learn which shapes the item offers. HideShapeInit disables every present sprite.
 */
using System;
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.StandardClassesExtended;
using UnityEngine;

namespace Assets.Scripts.Pages.Find
{
    public class ShapesClicker : MonoBehaviour
    {
        #region Fields
        /// <summary>
        /// These names match the strings GeneratorQuations switches on and the shape words in the
        /// FigureNameInTask table.
        /// </summary>
        private const string CircleString = "circle";
        private const string SquareString = "square";
        private const string RhombusString = "rhombus";
        private const string OvalString = "oval";
        private const string RectangleString = "rectangle";
        private const string TriangleString = "triangle";

        public UISprite Circle;
        public UIButtonSimple CircleCollider;

        public UISprite Square;
        public UIButtonSimple SquareCollider;

        public UISprite Oval;
        public UIButtonSimple OvalCollider;

        public UISprite Rectangle;
        public UIButtonSimple RectangleCollider;

        public UISprite Rhombus;
        public UIButtonSimple RhombusCollider;

        public UISprite Triangle;
        public UIButtonSimple TriangleCollider;

        /// <summary>
        /// Read when a click happens, not when Init subscribes, so it can be assigned after Init.
        /// If it is null at click time, the handler throws NullReferenceException.
        /// </summary>
        public Action<string> ShapesClick;
        #endregion


        /// <summary>
        /// The null checks let an item define only some shapes; sprites that are already disabled
        /// are left as they are.
        /// </summary>
        public void HideShapeInit()
        {

            if (Triangle != null && Triangle.enabled == true)
                Triangle.enabled = false;
            if (Square != null && Square.enabled == true)
                Square.enabled = false;
            if (Circle != null && Circle.enabled == true)
                Circle.enabled = false;
            if (Rhombus != null && Rhombus.enabled == true)
                Rhombus.enabled = false;
            if (Rectangle != null && Rectangle.enabled == true)
                Rectangle.enabled = false;
            if (Oval != null && Oval.enabled == true)
                Oval.enabled = false;
        }


        /// <summary>
        /// Each call adds another handler to every present button, so calling Init twice makes one
        /// click invoke ShapesClick twice.
        /// </summary>
        public void Init()
        {
            if(TriangleCollider != null)
                 TriangleCollider.Click += (sender, args) => ShapesClick(TriangleString);
            if (SquareCollider != null)
                 SquareCollider.Click += (sender, args) => ShapesClick(SquareString);
            if (CircleCollider != null)
                 CircleCollider.Click += (sender, args) => ShapesClick(CircleString);
            if (RhombusCollider != null)
                 RhombusCollider.Click += (sender, args) => ShapesClick(RhombusString);
            if (RectangleCollider != null)
                 RectangleCollider.Click += (sender, args) => ShapesClick(RectangleString);
            if (OvalCollider != null)
                 OvalCollider.Click += (sender, args) => ShapesClick(OvalString);

        }


    }
}
