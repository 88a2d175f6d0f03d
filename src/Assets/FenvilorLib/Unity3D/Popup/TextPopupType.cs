/*
 * Two popup layouts: full screen or centered on screen.
 */
namespace Assets.FenvilorLib.Unity3D.Popup
{
    public enum TextPopupType
    {
        FullScreenPopup,
        CenteredPopup
    }
}
