/*
 * Lays its child items out one after another, ItemSize apart, down a column or along a row.
 */
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.MoreGames
{
    public class UIItemsList : MonoBehaviour
    {
        public float ItemSize = 150;
        public bool Vertical = true;

        public void OnReposition()
        {
            for (var i = 0; i < transform.childCount; i++)
            {
                var offset = i * ItemSize;
                transform.GetChild(i).localPosition = Vertical ? new Vector3(0, -offset, 0) : new Vector3(offset, 0, 0);
            }
        }
    }
}
