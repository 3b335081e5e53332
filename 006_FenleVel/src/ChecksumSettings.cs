/// <summary>
/// Stores the flag in Spacing that Code39Barcode reads to decide whether to append its check
/// symbol; it is false by default.
/// </summary>
internal class ChecksumSettings : RatioBarSettings
{
    internal const bool DefaultChecksum = false;

    public bool Spacing
    {
        get
        {
            return this.checksum;
        }
        set
        {
            this.checksum = value;
        }
    }

    private bool checksum;
}
