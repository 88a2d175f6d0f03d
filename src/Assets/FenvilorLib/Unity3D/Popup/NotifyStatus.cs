/*
 * Two levels for a notice: optional (0) or required (1).
 */
namespace Assets.FenvilorLib.Unity3D.Popup
{
    public enum NotifyStatus
    {
        Optional = 0,
        Required = 1
    }
}
