/// <summary>
/// Stores the bar height in Spacing, 125 by default, and hides the Spacing inherited from
/// LineSpacingOptions.
/// </summary>
internal class BarSettings : LineSpacingOptions
{
    internal const float DefaultBarHeight = 125f;

    public float Spacing
    {
        get
        {
            return this.barHeight;
        }
        set
        {
            this.barHeight = value;
        }
    }

    private float barHeight = 125f;
}
