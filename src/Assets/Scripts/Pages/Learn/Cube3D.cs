/*
 * Drives a cube made of two nested rotation objects and six face objects, exposing each face as a
 * CubeFace and the rotation as X and Y angles. Init must run before the face properties are used,
 * since they stay null until then. FixedUpdate copies the public IsVisible flag onto both rotation
 * objects whenever it changes.
 */
using UnityEngine;

namespace Assets.Scripts.Pages.Learn {
    public class Cube3D : MonoBehaviour {

        public GameObject CubeRotationX;
        public GameObject CubeRotationY;
        public GameObject PBottomFace;
        public GameObject PFarFace;
        public GameObject PLeftFace;
        public GameObject PNearFace;
        public GameObject PRightFace;
        public GameObject PTopFace;

        /// <summary>
        /// _isVisible starts false while IsVisible starts true, so the first FixedUpdate activates
        /// both rotation objects.
        /// </summary>
        private bool _isVisible;
        public bool IsVisible = true;

        public CubeFace TopFace {
            get;
            private set;
        }

        public CubeFace RightFace {
            get;
            private set;
        }

        public CubeFace NearFace {
            get;
            private set;
        }

        public CubeFace LeftFace {
            get;
            private set;
        }

        public CubeFace FarFace {
            get;
            private set;
        }

        public CubeFace BottomFace {
            get;
            private set;
        }

        /// <summary>
        /// Angles read back through localEulerAngles, which Unity reports in 0 to 360, so setting
        /// -30 reads back as 330.
        /// </summary>
        public Vector2 Angle {
            get {
                return new Vector2(AngleX, AngleY);
            }
            set {
                AngleX = value.x;
                AngleY = value.y;
            }
        }
        public float AngleY {
            get {
                return CubeRotationY.transform.localEulerAngles.y;
            }
            set {
                // Each setter overwrites its object's whole local rotation and zeroes the other
                // axes, which is why X and Y live on separate objects.
                CubeRotationY.transform.localEulerAngles = new Vector3(0f, value, 0f);
            }
        }
        public float AngleX {
            get {
                return CubeRotationX.transform.localEulerAngles.x;
            }
            set {
                CubeRotationX.transform.localEulerAngles = new Vector3(value, 0f, 0f);
            }
        }

        private void FixedUpdate() {
            if (_isVisible != IsVisible) {
                _isVisible = IsVisible;
                CubeRotationX.SetActive(IsVisible);
                CubeRotationY.SetActive(IsVisible);
            }
        }

        public void Init() {
            BottomFace = new CubeFace(PBottomFace);
            FarFace = new CubeFace(PFarFace);
            LeftFace = new CubeFace(PLeftFace);
            NearFace = new CubeFace(PNearFace);
            RightFace = new CubeFace(PRightFace);
            TopFace = new CubeFace(PTopFace);
            CubeRotationX.transform.localEulerAngles = Vector3.zero;
            CubeRotationY.transform.localEulerAngles = Vector3.zero;
        }
    }
}
