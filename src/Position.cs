/// <summary>
/// The four corners of a rectangle: left or right, top or bottom.
/// </summary>
public enum Position
{
    LeftTop,
    RightTop,
    LeftBottom,
    RightBottom
}
