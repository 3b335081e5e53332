/// <summary>
/// Gives every bar the height stored in BarSettings.Spacing and exposes that same value as
/// VerticalMargin, so setting either one changes the bar height. CreateLayout supplies the
/// BarSettings that the Data cast relies on, and alternate text is reported as supported.
/// </summary>
internal abstract class LinearBarcodeBase : BarcodeBase
{
    public LinearBarcodeBase(ImageExporter exporter) : base(exporter)
    {
    }

    protected internal override BarcodeLayout CreateLayout()
    {
        return new BarSettings();
    }

    protected override float GetCharHeight(char ch)
    {
        return Data.Spacing;
    }

    public BarSettings Data
    {
        get
        {
            return (BarSettings)base.Data;
        }
    }

    public override bool SupportsAlternateText
    {
        get
        {
            return true;
        }
    }

    public override float VerticalMargin
    {
        get
        {
            return Data.Spacing;
        }
        set
        {
            Data.Spacing = value;
        }
    }
}
