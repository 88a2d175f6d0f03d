/*
 * The application object: holds the shared media player and options, counts the launches, and
 * navigates between pages. The start page is navigated to at start; a leaving page is told before
 * and after it is hidden, an arriving page is shown and told, and told again on a later frame once
 * its Start has run.
 */
using Assets.FenvilorLib.Unity3D.LocalStorage;
using Assets.FenvilorLib.Unity3D.Media;
using Assets.FenvilorLib.Unity3D.Pages;
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Application
{
    public class ApplicationBase : MonoBehaviour
    {
        public static ApplicationBase Current;
        public static MediaPlayerBase MediaPlayer;
        public static OptionsProviderBase Options;

        public bool ShowExternalLinks = true;
        public GameObject MoreGamesPrefab;
        public PageBase StartPage;

        private PageBase _arrivingPage;

        public PageBase CurrentPage { get; private set; }

        protected virtual void Awake()
        {
            Options.LaunchCount++;
        }

        private void Start()
        {
            NavigateTo(StartPage, null);
        }

        public void NavigateTo(PageBase page, object arg)
        {
            if (CurrentPage != null)
            {
                CurrentPage.OnNavigatedFrom();
                CurrentPage.gameObject.SetActive(false);
                CurrentPage.OnNavigatedFromCompleted();
            }

            CurrentPage = page;
            page.gameObject.SetActive(true);
            page.OnNavigatedTo(arg);
            _arrivingPage = page;
        }

        private void Update()
        {
            if (_arrivingPage == null || !_arrivingPage.IsStarted)
            {
                return;
            }

            var page = _arrivingPage;
            _arrivingPage = null;
            page.OnNavigatedToCompleted();
        }
    }
}
