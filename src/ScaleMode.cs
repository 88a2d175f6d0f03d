/// <summary>
/// Five scaling bases: width, height, their smaller, their larger, or another widget's ratio.
/// </summary>
public enum ScaleMode
{
    ScreenWidth,
    ScreenHeight,
    MinOfWidthAndHeight,
    MaxOfWidthAndHeight,
    BasedOnOtherWidgetKeepingRatio,
}
