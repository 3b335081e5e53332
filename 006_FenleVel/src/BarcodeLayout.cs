/// <summary>
/// Empty layout object that is returned by CreateLayout.
/// </summary>
internal class BarcodeLayout
{
    /// <summary>Initializes a new instance of the <see cref="BarcodeLayout"/> class.</summary>
    public BarcodeLayout(){}
}
