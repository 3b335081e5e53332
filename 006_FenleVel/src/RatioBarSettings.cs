/// <summary>
/// Stores the wide-to-narrow width ratio in Spacing, 2 by default, and hides BarSettings.Spacing.
/// </summary>
internal class RatioBarSettings : BarSettings
{
    internal const float DefaultRatio = 2f;

    public float Spacing
    {
        get
        {
            return this.ratio;
        }
        set
        {
            this.ratio = value;
        }
    }

    private float ratio = 2f;
}
