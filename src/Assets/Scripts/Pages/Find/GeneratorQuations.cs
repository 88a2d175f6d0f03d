/*
 * Chooses which item index to use for a requested shape. Init expects indexes from 0 to size in
 * order. Index 0 clears the six per-shape lists, each call adds the index to the list of every
 * shape whose button is set on that ShapesClicker, and the call for size shuffles the lists.
 * CreateLevel then walks the requested shape's list with its own cursor and reshuffles the list
 * once the cursor passes its end. When the picked index equals the previous result, it rotates the
 * list and takes the new first element instead.
 */
using System.Collections.Generic;

using Assets.FenvilorLib.Unity3D.StandardClassesExtended;
using UnityEngine;

namespace Assets.Scripts.Pages.Find
{
    class GeneratorQuations : MonoBehaviour
    {
        private const string CircleString = "circle";
        private const string SquareString = "square";
        private const string RhombusString = "rhombus";
        private const string OvalString = "oval";
        private const string RectangleString = "rectangle";
        private const string TriangleString = "triangle";

        /// <summary>
        /// Item indexes that offer each shape; Init fills them and CreateLevel reorders them.
        /// </summary>
        public List<int> CirlceArray = new List<int>();
        public List<int> SquareArray = new List<int>();
        public List<int> OvalArray = new List<int>();
        public List<int> RectangleArray = new List<int>();
        public List<int> RhombusArray = new List<int>();
        public List<int> TriangleArray = new List<int>();
        private FindPage _findPage;
        
 
        /// <summary>
        /// Cursor into each list. Only the one for the current shape advances, and all six return
        /// to 0 when the requested shape differs from _prevShape.
        /// </summary>
        private int _indexCilrcle;
        private int _indexSquare;
        private int _indexOval;
        private int _indexRectangle;
        private int _indexRhombus;
        private int _indexTriangle;
        /// <summary>
        /// Index returned by the last CreateLevel call, shared by all shapes. It starts at 0, so on
        /// the first call a picked index of 0 counts as a repeat.
        /// </summary>
        private int _prevTask;
        /// <summary>
        /// Starts empty, so any non-empty first shape resets the cursors.
        /// </summary>
        private string _prevShape = string.Empty;

        /// <summary>
        /// size is the last index, not a count: with size 3, the calls for 0, 1, 2 and 3 fill the
        /// lists, and the call for 3 shuffles them. An item with several buttons set lands in
        /// several lists.
        /// </summary>
        public void Init(int size, int index, ShapesClicker shape)
        {
            // Index 0 starts a new fill and drops the entries from any earlier one.
            if (index == 0)
            {
                CirlceArray.Clear();
                SquareArray.Clear();

                OvalArray.Clear();
                RectangleArray.Clear();

                RhombusArray.Clear();
                TriangleArray.Clear();
            }
            
            if(shape.CircleCollider != null)
            {
                 CirlceArray.Add(index);
            }
            if(shape.SquareCollider != null)
            {
                 SquareArray.Add(index);
            }
            
            if(shape.OvalCollider != null)
            {
                 OvalArray.Add(index);
            }

            if (shape.RectangleCollider != null)
            {
                 RectangleArray.Add(index);
            }

            if (shape.RhombusCollider != null)
            {
                 RhombusArray.Add(index);
            }

            if (shape.TriangleCollider != null)
            {
                TriangleArray.Add(index);
            }

            // Only the final index triggers the shuffle; if size is never reached, the lists stay
            // in insertion order.
            if (index != size) return;

            CirlceArray.Shuffle();
            SquareArray.Shuffle();

            OvalArray.Shuffle();

            RectangleArray.Shuffle();
            RhombusArray.Shuffle();

            TriangleArray.Shuffle();


        }

        /// <summary>
        /// Returns 0 for a shape string that matches no case, after still resetting the cursors and
        /// recording _prevShape. If the requested shape's list is empty, the list indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int CreateLevel(string shape)
        {
            int index = 0;

            // Switching shape restarts every cursor, so coming back to a shape begins at the front
            // of its list in whatever order the last shuffle or rotation left.
            if (_prevShape != shape)
            {
              _indexCilrcle = 0;
              _indexSquare = 0;
              _indexOval = 0;
              _indexRectangle = 0;
              _indexRhombus = 0;
              _indexTriangle = 0;
            }

            _prevShape = shape;

            switch (shape)
            {
 
                case SquareString:
                    index = SquareArray[_indexSquare];
                    // On a repeat, the list is rotated left by one and its new first element is
                    // used. For example, with list [2, 5, 7], cursor 0 and previous result 2, the
                    // list becomes [5, 7, 2] and 5 is returned. A list with one element always
                    // returns its only index.
                    if (_prevTask == index && SquareArray.Count > 1)
                    {
                        var ff = SquareArray[0];
                        SquareArray.RemoveAt(0);
                        SquareArray.Add(ff);
                        index = SquareArray[0];
                    }
                    // The result is recorded whether or not it came from a rotation.
                    _prevTask = index;

                    _indexSquare++;
                    // Once the cursor passes the end, it wraps to 0 and the list is reshuffled, so
                    // the next pass uses a new order.
                    if (_indexSquare >= SquareArray.Count)
                    {
                        _indexSquare = 0;
                        SquareArray.Shuffle();

                    }

                    break;

                case CircleString:
                    index = CirlceArray[_indexCilrcle];

                    if (_prevTask == index && CirlceArray.Count > 1)
                    {
                        var ff = CirlceArray[0];
                        CirlceArray.RemoveAt(0);
                        CirlceArray.Add(ff);
                        index = CirlceArray[0];
                    }
                    _prevTask = index;

                   

                   _indexCilrcle++;
                    if (_indexCilrcle >= CirlceArray.Count)
                    {
                        _indexCilrcle = 0;
                        CirlceArray.Shuffle();

                    }

                    break;

                case OvalString:
                    index = OvalArray[_indexOval];
                    // Here the cursor advances before the repeat check, unlike the other cases.
                    // The rotation never touches the cursor, so the outcome is the same.
                    _indexOval++;

                    if (_prevTask == index && OvalArray.Count > 1)
                    {
                        var ff = OvalArray[0];
                        OvalArray.RemoveAt(0);
                        OvalArray.Add(ff);
                        index = OvalArray[0];
                    }
                    _prevTask = index;

                    if (_indexOval >= OvalArray.Count)
                    {
                        _indexOval = 0;
                        OvalArray.Shuffle();

                    }
                    break;

                case RectangleString:
                    index = RectangleArray[_indexRectangle];

                     if (_prevTask == index && RectangleArray.Count > 1)
                    {
                        var ff = RectangleArray[0];
                        RectangleArray.RemoveAt(0);
                        RectangleArray.Add(ff);
                        index = RectangleArray[0];
                    }
                    _prevTask = index;

                    _indexRectangle++;
                    
                    if (_indexRectangle >= RectangleArray.Count)
                    {
                        _indexRectangle = 0;
                        RectangleArray.Shuffle();

                    }
                    break;

                case RhombusString:
                    index = RhombusArray[_indexRhombus];

                     if (_prevTask == index && RhombusArray.Count > 1)
                    {
                        var ff = RhombusArray[0];
                        RhombusArray.RemoveAt(0);
                        RhombusArray.Add(ff);
                        index = RhombusArray[0];
                    }
                    _prevTask = index;

                    _indexRhombus++;
                  

                    if (_indexRhombus >= RhombusArray.Count)
                    {
                        _indexRhombus = 0;
                        RhombusArray.Shuffle();

                    }
                    break;

                case TriangleString:
                    index = TriangleArray[_indexTriangle];

                    if (_prevTask == index && TriangleArray.Count > 1)
                    {
                        var ff = TriangleArray[0];
                        TriangleArray.RemoveAt(0);
                        TriangleArray.Add(ff);
                        index = TriangleArray[0];
                    }
                    _prevTask = index;

                    _indexTriangle++;
                   

                    if (_indexTriangle >= TriangleArray.Count)
                    {
                        _indexTriangle = 0;
                        TriangleArray.Shuffle();

                    }
                    break;
            }
            return index;

        }

    }
}
