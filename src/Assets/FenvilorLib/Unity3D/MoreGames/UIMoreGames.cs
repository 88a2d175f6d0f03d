/*
 * The more-games list: Init makes one item, a label with the game's title, for each line of the
 * Resources text MoreGames/games, under ItemsList, which lays them out in a column or a row.
 */
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.MoreGames
{
    public class UIMoreGames : MonoBehaviour
    {
        private const string GamesPath = "MoreGames/games";

        public UIItemsList ItemsList;

        public void Init(bool vertical)
        {
            ItemsList.Vertical = vertical;
            var games = Resources.Load(GamesPath) as TextAsset;
            foreach (var line in games.text.Split('\n'))
            {
                var title = line.Trim();
                if (title.Length == 0)
                {
                    continue;
                }

                var item = new GameObject(title);
                item.AddComponent<UILabel>().text = title;
                item.transform.parent = ItemsList.transform;
            }

            ItemsList.OnReposition();
        }
    }
}
