/// <summary>
/// How far a crop box may grow: up to the whole content, or only down from the current size.
/// </summary>
public enum AutoSizeBehavior
{
    GrowAndShrink = 0,
    ShrinkOnly = 1
}
