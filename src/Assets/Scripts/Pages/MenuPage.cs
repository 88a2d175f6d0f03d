/*
 * On start, switches on exactly one of two layouts depending on whether the application shows
 * external links, then scales the game layout. Each arrival logs an analytics event, and once the
 * arrival completes, the news popup appears if NewsHelper asks for it.
 */
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Layout;
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.Popup;
using UnityEngine;
using Application = Assets.FenvilorLib.Unity3D.Application.ApplicationBase;

namespace Assets.Scripts.Pages
{
    public class MenuPage : PageBase
    {
        public GameObject DefaultLayout;
        public GameObject HideExternaLinksLayout;
        public Scaler GameLayout;

        protected override void Start()
        {
            base.Start();

            DefaultLayout.SetActive(Application.Current.ShowExternalLinks);
            HideExternaLinksLayout.SetActive(!Application.Current.ShowExternalLinks);

            GameLayout.Scale();
        }

        public override void OnNavigatedTo(object arg)
        {
            FlurryAgent.Instance.logEvent("Start Menu page.");
            base.OnNavigatedTo(arg);
        }

        public override void OnNavigatedToCompleted()
        {
            if (NewsHelper.Instance.NeedShowPopUp)
            {
                NewsHelper.Instance.ShowPopUp();
            }

            base.OnNavigatedToCompleted();
        }
    }
}
