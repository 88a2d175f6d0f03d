/*
 * The news notice shipped as the Resources text News/news. It needs showing while it has text and
 * has not been shown; ShowPopUp puts a popup with the text on screen, closed by a tap, and records
 * in Options that it was shown.
 */
using Assets.FenvilorLib.Unity3D.StandardClassesExtended;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Popup
{
    public class NewsHelper : NotificationBase
    {
        private const string NewsPath = "News/news";
        private const string ShownName = "NewsShown";

        public static readonly NewsHelper Instance = new NewsHelper();

        public bool NeedShowPopUp
        {
            get { return !string.IsNullOrEmpty(NewsText) && !(bool)Options.GetValueOrDefault(ShownName, false); }
        }

        private static string NewsText
        {
            get
            {
                var asset = Resources.Load(NewsPath) as TextAsset;
                return asset == null ? null : asset.text.Trim();
            }
        }

        public void ShowPopUp()
        {
            var popup = new GameObject("NewsPopup");
            popup.AddComponent<UILabel>().text = NewsText;
            popup.AddComponent<UIButtonSimple>().Click += (sender, args) => Object.Destroy(popup);
            Options.Save(ShownName, true);
        }
    }
}
