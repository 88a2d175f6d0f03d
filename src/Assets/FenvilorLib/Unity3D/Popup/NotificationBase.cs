/*
 * Base of the on-screen notices; Options is where they record what has been shown.
 */
using Assets.FenvilorLib.Unity3D.LocalStorage;

namespace Assets.FenvilorLib.Unity3D.Popup
{
    public class NotificationBase
    {
        public static OptionsProviderBase Options;
    }
}
