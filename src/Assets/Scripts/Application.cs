/*
 * Sets up the app's shared services when the Unity object wakes. On a launch count of zero it also
 * puts the player at random into group A or B, stores the choice and reports it to Flurry.
 */
using System;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Popup;

// ReSharper disable once CheckNamespace

namespace Assets.Scripts
{
    public class Application : ApplicationBase
    {
        private readonly Random _random = new Random();

        public static OptionsProvider AppOptions;
       
        protected override void Awake()
        {
            Current = this;
            MediaPlayer = new MediaPlayer(gameObject, "Sounds/");
            AppOptions = new OptionsProvider();
            Options = AppOptions;
            // Options was assigned on the line before, so NotificationBase gets the same
            // OptionsProvider instance.
            NotificationBase.Options = ApplicationBase.Options;
            MethodPromotion();
            base.Awake();
        }

        private void MethodPromotion()
        {
            // Next(0, 2) yields 0 or 1, so each group has an even chance. A 0 makes methodB true
            // and logs B_group; a 1 logs A_group.
            if (Options.LaunchCount != 0) return;
            bool methodB = _random.Next(0, 2) == 0;
            AppOptions.MethodPromo(methodB);
            string method = string.Empty;
            if (methodB == false)
                method = "A";
            else
                method = "B";

            method += "_group";
            FlurryAgent.Instance.logEvent(method);
        }
    }
}
