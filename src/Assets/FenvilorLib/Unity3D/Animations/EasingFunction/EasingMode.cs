/*
 * Four easing modes, numbered from 0: in, out, in-out and out-in.
 */
namespace Assets.FenvilorLib.Unity3D.Animations.EasingFunction
{
    public enum EasingMode
    {
        EaseIn,
        EaseOut,
        EaseInOut,
        EaseOutIn
    }
}
