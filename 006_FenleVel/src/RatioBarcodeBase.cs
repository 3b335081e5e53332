/// <summary>
/// Sizes wide bars and spaces as the LineSpacingOptions narrow width times the RatioBarSettings
/// ratio, so a narrow width of 3 and the default ratio 2 make 'w' and 'd' 6 wide; other styles use
/// the base widths.
/// </summary>
internal abstract class RatioBarcodeBase : LinearBarcodeBase
{
    public RatioBarcodeBase(ImageExporter exporter) : base(exporter)
    {
    }

    protected internal override BarcodeLayout CreateLayout()
    {
        return new RatioBarSettings();
    }

    protected override float GetCharWidth(char ch)
    {
        switch (ch)
        {
            case 'W':
            case 'w':
            case 'd':
                return ((LineSpacingOptions)Data).Spacing * Data.Spacing;
        }
        return base.GetCharWidth(ch);
    }

    public RatioBarSettings Data
    {
        get
        {
            return (RatioBarSettings)base.Data;
        }
    }
}
