/// <summary>
/// Four options: none, Equally, FillCorner, or both combined.
/// </summary>
public enum BoxColliderExtension
{
    None,
    Equally,
    FillCorner,
    EquallyAndFillCorner
}
