/*
 * Shows one shape at a time on a 3D cube. The four side faces carry that shape's four pictures,
 * and the top and bottom carry a fixed texture. Pointer events from the drag panel follow a single
 * touch and turn the cube while it moves. On release, a 200 ms Storyboard snaps the turn to the
 * nearest 90 degrees and plays the sound of the face in front. Next and Prev put the neighbouring
 * shape's first picture on the top or bottom face, tilt onto it over 500 ms, then rebuild all
 * faces. While _storyboard is not null, new animations and both buttons are ignored.
 */
using Assets.Scripts.Pages.Learn;
using Assets.FenvilorLib.Unity3D.Animations;
using Assets.FenvilorLib.Unity3D.ResourcesHelpers;
using Assets.FenvilorLib.Unity3D.Input;
using Assets.FenvilorLib.Unity3D.Pages;
using System.Collections.Generic;
using UnityEngine;
using Application = Assets.FenvilorLib.Unity3D.Application.ApplicationBase;

namespace Assets.Scripts.Pages
{
    public class LearnPage : PageBase
    {
        /// <summary>
        /// Tilt that drag moves are measured from and that a released drag returns to; set to 0 on
        /// every arrival.
        /// </summary>
        public float BaseAngleX;
        /// <summary>
        /// Turn that a drag's horizontal offset is added to; each finished animation stores its
        /// target Y here.
        /// </summary>
        public float BaseAngleY;
        public GameObject DragAndDropPanel;
        public UIButton Next;
        public UIButton Prev;
        /// <summary>
        /// Largest tilt, in degrees, that a drag may add to or take from BaseAngleX.
        /// </summary>
        private const float EpsilondAngleX = 30;
        private const float StartAngleCubeY = -45f;
        private const float StartAngleCubeX = -20f;
        /// <summary>
        /// Position in the pointer list of the followed touch, or null when no touch is followed.
        /// </summary>
        private int? _indefOfActivTouch;
        private PointerManipulationReporter _pointerManipulationReporter;
        /// <summary>
        /// Where the followed touch was when it was picked; drag angles come from the offset
        /// between this and the current position.
        /// </summary>
        private Vector3 _startPositionActivTouch;
        private Cube3D _cube3D;
        /// <summary>
        /// Set by NextTask and PrevTask so that drag moves are ignored during their animation;
        /// cleared when that animation completes and on each arrival.
        /// </summary>
        private bool _blockClick;
        private Storyboard _storyboard;
        /// <summary>
        /// The list order is the Next/Prev cycle, and each name prefixes texture names ending _1 to
        /// _4 and sound clips under LearnPage/.
        /// </summary>
        private readonly List<string> _shapesName = new List<string>
                                             {
                                                 "circle",
                                                 "oval",
                                                 "rectangle",
                                                 "rhombus",
                                                 "square",
                                                 "triangle"
                                             };
        /// <summary>
        /// Current shape; it wraps in both directions and is kept between visits.
        /// </summary>
        private int _indexShapes;

        protected override void Start()
        {
            base.Start();

            // The buttons are wired once here; everything that is reset per visit happens in
            // OnNavigatedTo.
            EventDelegate.Add(Next.onClick, NextTask);
            EventDelegate.Add(Prev.onClick, PrevTask);
        }

        public override void OnNavigatedTo(object arg)
        {
            FlurryAgent.Instance.logEvent("Start Learn Shapes");

            // A storyboard left from an earlier visit is destroyed, after which Unity's null check
            // treats it as null.
            if (_storyboard != null)
            {
                Destroy(_storyboard);
            }

            if (_cube3D == null)
            {
                _cube3D = gameObject.GetComponent<Cube3D>();
            }

            // The reporter is subscribed only once, so repeated visits do not add a second handler
            // that would process each event twice.
            if (DragAndDropPanel != null && _pointerManipulationReporter == null)
            {
                _pointerManipulationReporter = DragAndDropPanel.GetComponent<PointerManipulationReporter>();
                _pointerManipulationReporter.Manipulated += OnPointerManipulation;
            }

            _blockClick = false;

            BaseAngleX = 0.0f;
            BaseAngleY = StartAngleCubeY;
            // Init runs with this angle, and StartGame then sets the start view to (-20, -45). The
            // first drag move replaces the -20 tilt, because moves are measured from BaseAngleX,
            // which is 0.
            _cube3D.Angle = new Vector2(15, StartAngleCubeY);
            _cube3D.Init();

            StartGame();
            base.OnNavigatedTo(arg);
        }

        public override void OnNavigatedFrom()
        {
            // Forgetting the followed touch makes the next visit pick a fresh pointer.
            _indefOfActivTouch = null;
            Application.MediaPlayer.StopAllSounds();
            Resources.UnloadUnusedAssets();

            base.OnNavigatedFrom();
        }

        private void StartGame()
        {
            _cube3D.Angle = new Vector2(StartAngleCubeX, StartAngleCubeY);
            ShowCurrentPicture(_shapesName[_indexShapes]);
        }

        private void ShowCurrentPicture(string pictureName)
        {
            // The side order near, left, far, right matches SoundShapes: a Y of 0 plays _1, 270
            // plays _2, 180 plays _3 and 90 plays _4.
            _cube3D.NearFace.SetTexture(pictureName + "_1");
            _cube3D.LeftFace.SetTexture(pictureName + "_2");
            _cube3D.FarFace.SetTexture(pictureName + "_3");
            _cube3D.RightFace.SetTexture(pictureName + "_4");
            _cube3D.TopFace.SetTexture("fenvilor");
            _cube3D.BottomFace.SetTexture("fenvilor");

            // Lets the previous shape's textures, now on no face, be released.
            Resources.UnloadUnusedAssets();
        }

        private void OnPointerManipulation(object sender, List<Pointer> points)
        {
            // With no followed touch, the first pointer that is down or moving is picked and its
            // position stored; this event does not turn the cube.
            if (_indefOfActivTouch == null)
            {
                for (var i = 0; i < points.Count; i++)
                {
                    if (points[i].Action == PointerActionEnum.Move || points[i].Action == PointerActionEnum.Down)
                    {
                        _indefOfActivTouch = i;
                        _startPositionActivTouch = points[i].Position;
                        return;
                    }
                }

                return;
            }

            //Bug when node is fail - down but haven't up
            if (points.Count <= _indefOfActivTouch)
            {
                // The followed index is past the end of this list, so the touch is dropped and a
                // later event picks another.
                _indefOfActivTouch = null;
                return;
            }

            if (points[(int)_indefOfActivTouch].Action == PointerActionEnum.Move)
            {
                // During a Next or Prev animation, moves are ignored, but an Up is still handled.
                if (_blockClick)
                {
                    return;
                }

                var position = points[(int)_indefOfActivTouch].Position;

                var angle = _cube3D.Angle;

                // Pixels per degree, so a drag across the full screen width turns 180 degrees. At
                // width 1080, delX is 6 and a 120 pixel offset gives 20 degrees.
                var delX = Screen.width / 180.0f;
                angle.x = BaseAngleX + (_startPositionActivTouch.y - position.y) / delX;

                // With BaseAngleX 0 and width 1080, a 300 pixel offset gives 50 degrees, which is
                // cut to 30.
                if (angle.x > BaseAngleX + EpsilondAngleX)
                {
                    angle.x = BaseAngleX + EpsilondAngleX;
                }
                else if (angle.x < BaseAngleX - EpsilondAngleX)
                {
                    angle.x = BaseAngleX - EpsilondAngleX;
                }

                // The turn is not clamped, and it is cast to whole degrees.
                angle.y = (int)(BaseAngleY + (_startPositionActivTouch.x - position.x) / delX);

                _cube3D.Angle = new Vector2(-angle.x, angle.y);
            }
            else if (points[(int)_indefOfActivTouch].Action == PointerActionEnum.Up)
            {
                // The target turn is the nearest multiple of 90. The start tilt has whole
                // 360-degree turns removed (370 becomes 10, and -30 stays -30), so it animates
                // back the short way. If a storyboard is already running, AnimateCube returns and
                // the cube stays where it was dragged.
                var fromAngle = _cube3D.Angle;
                var toAngle = new Vector2(BaseAngleX, NormalizeAngle(fromAngle.y, 90));
                var fromAngleX = new Vector2(fromAngle.x - NormalizeAngle(fromAngle.x, 360), fromAngle.y);

                AnimateCube(fromAngleX, toAngle);

                // Released whether or not the animation started, so the next event picks a new
                // pointer.
                _indefOfActivTouch = null;
            }
        }

        void AnimateCube(Vector2 fromAngle, Vector2 toAngle)
        {
            AnimateCube(fromAngle, toAngle, 200, null);
        }

        void AnimateCube(Vector2 fromAngle, Vector2 toAngle, float durationMilisec, System.Action calback)
        {
            // An animation in progress is never replaced; the new request is dropped.
            if (_storyboard != null)
            {
                return;
            }

            _storyboard = gameObject.AddComponent<Storyboard>();

            var timeSpan = System.TimeSpan.FromMilliseconds(durationMilisec);

            var cubeAnimation = new Vector2Animation { From = fromAngle, To = toAngle, Duration = timeSpan};

            cubeAnimation.Tick += value =>
                                      {
                                          var angle = (Vector2) value;

                                          _cube3D.Angle = angle;
                                      };

            _storyboard.Completed += (sender, args) =>
                                         {
                                             // Plays the sound of the face now in front, and makes
                                             // the target Y the base for the next drag.
                                             SoundShapes();
                                             BaseAngleY = toAngle.y;

                                             if (calback == null)
                                             {
                                                 return;
                                             }

                                             // The callback rebuilds the faces and sets
                                             // StartGame's angle, which the next line then
                                             // overrides. After Next, toAngle is (-90, 0), so
                                             // BaseAngleY becomes 0 and the cube ends at (0, 0).
                                             calback();

                                             _cube3D.Angle = new Vector2(-BaseAngleX, BaseAngleY);
                                             _blockClick = false;
                                         };

            _storyboard.Children.Add(cubeAnimation);
            _storyboard.Begin();
        }

        /// <summary>
        /// Rounds rotateAngle to the nearest multiple of normalizeBy, with halves going away from
        /// zero. With 90, an input of 100 gives 90, -50 gives -90 and 45 gives 90; a zero remainder
        /// returns the input unchanged.
        /// </summary>
        private float NormalizeAngle(float rotateAngle, int normalizeBy)
        {
            var t = rotateAngle % normalizeBy;
            var a = System.Math.Abs(t);
            var r = rotateAngle + ((a < normalizeBy / 2.0) ? -a : normalizeBy - a) * t.CompareTo(-t);

            return r;
        }

        private void NextTask()
        {
            if (_storyboard != null)
            {
                return;
            }

            // Ignored while the cube is tilted; the int cast counts any tilt strictly between -1
            // and 1 as level.
            if ((int)_cube3D.AngleX != 0)
            {
                return;
            }

            _blockClick = true;

            _indexShapes++;
            // Index 5 (triangle) wraps to 0 (circle).
            if (_indexShapes >= _shapesName.Count)
            {
                _indexShapes = 0;
            }

            // The next shape's first picture goes on the top face before the cube tilts to X -90.
            _cube3D.TopFace.SetTexture(_shapesName[_indexShapes] + "_1");

            var toAngle = new Vector2(-90, 0);
            OrganizationTask(toAngle);
        }

        private void PrevTask()
        {
            if (_storyboard != null)
            {
                return;
            }

            if ((int)_cube3D.AngleX != 0)
            {
                return;
            }

            _blockClick = true;

            // Index 0 (circle) wraps to 5 (triangle).
            _indexShapes--;
            if (_indexShapes < 0)
            {
                _indexShapes = _shapesName.Count - 1;
            }

            // Mirrors NextTask: the bottom face gets the picture and the tilt is +90.
            _cube3D.BottomFace.SetTexture(_shapesName[_indexShapes] + "_1");

            var toAngle = new Vector2(90, 0);
            OrganizationTask(toAngle);
        }

        private void SoundShapes()
        {
            // Only remainders of exactly 0, 90, 180 or 270 play a sound; any other value plays
            // nothing.
            var angleAxisY = (int)_cube3D.AngleY % 360;
            switch (angleAxisY)
            {
                case 0:
                    SoundPlay(1);
                    break;
                case 270:
                    SoundPlay(2);
                    break;
                case 180:
                    SoundPlay(3);
                    break;
                case 90:
                    SoundPlay(4);
                    break;
                default:
                    break;
            }
        }

        private void SoundPlay(int index)
        {
            // Stopping all sounds first keeps clips from overlapping.
            Application.MediaPlayer.StopAllSounds();
            Application.MediaPlayer.PlaySound("LearnPage/" + _shapesName[_indexShapes] + "_" + index);
        }

        private void OrganizationTask(Vector2 toAngle)
        {
            var fromAngle = _cube3D.Angle;
            var fromAngle2 = new Vector2(fromAngle.x, fromAngle.y);
            // A turn between 200 and 271 degrees, which covers 270, is replaced by -90, so the
            // animation to Y 0 sweeps 90 degrees instead of 270.
            if (fromAngle.y > 200f && fromAngle.y < 271f)
            {
                fromAngle2.y = -90;
            }

            // A slower animation whose callback plays the new shape's first sound and rebuilds the
            // faces through StartGame.
            AnimateCube(fromAngle2, toAngle, 500, () =>
                                                       {
                                                           SoundPlay(1);
                                                           StartGame();
                                                       });
        }
    }
}
