/*
 * Logs an analytics event on every arrival. On the first arrival, it adds the application's
 * more-games prefab as a child and initializes it. Once the prefab exists, its item list is
 * repositioned on every FixedUpdate.
 */
using Assets.FenvilorLib.Unity3D.Pages;
using UnityEngine;
using Application = Assets.FenvilorLib.Unity3D.Application.ApplicationBase;

namespace Assets.Scripts.Pages
{
    public class MoreGamesPages : PageBase
    {
        private Assets.FenvilorLib.Unity3D.MoreGames.UIMoreGames _moreGames;

        public override void OnNavigatedTo(object arg)
        {
            FlurryAgent.Instance.logEvent("Start More Games");
            // Later arrivals keep the existing instance and only run the base handler.
            if (_moreGames != null)
            {
                base.OnNavigatedTo(arg);
                return;
            }

            _moreGames = NGUITools.AddChild(gameObject, Application.Current.MoreGamesPrefab).GetComponent<Assets.FenvilorLib.Unity3D.MoreGames.UIMoreGames>();
            _moreGames.Init(true);

            base.OnNavigatedTo(arg);
        }

        private void FixedUpdate()
        {
            if (_moreGames == null)
            {
                return;
            }

            _moreGames.ItemsList.OnReposition();
        }
    }
}
