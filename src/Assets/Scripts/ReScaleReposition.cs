/*
 * Once at start, fits the listed objects from a design size to the screen. Scale uses the smaller
 * ratio, which keeps proportions, while local X and Y stretch by their own ratios. For example,
 * 1024×768 shown on 2048×1152 gives ratios 2 and 1.5, so (100, 100) moves to (200, 150).
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts
{
    public class ReScaleReposition : MonoBehaviour
    {
        public List<GameObject> GameObjectstList;
        public int ScreenWidth;
        public int ScreenHeight;

        void Start()
        {
            var scaleW = (float)Screen.width / ScreenWidth;
            var scaleH = (float)Screen.height / ScreenHeight;
            var scale = Mathf.Min(scaleW, scaleH);

            foreach (var gameObj in GameObjectstList)
            {
                gameObj.transform.localScale *= scale;
                gameObj.transform.localPosition = new Vector3(gameObj.transform.localPosition.x*scaleW, gameObj.transform.localPosition.y*scaleH, gameObj.transform.localPosition.z);
            }
        }
    }
}
