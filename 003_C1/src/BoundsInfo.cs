/// <summary>
/// Carries a visibility flag and a bounds rectangle as public fields.
/// </summary>
internal class BoundsInfo
{
    public bool IsVisible;
    public C1.Interop.Rect Bounds;

    public BoundsInfo()
    {
    }
}
