/*
 * Builds public product identifiers and display strings at compile time from private constant
 * pieces.
 */
using System.ComponentModel;

/// <summary>
/// Hidden from editor completion lists and from property browsers.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[Browsable(false)]
internal static class ProductInfo
{
    private const string FullName = "C1.PrintDocument";
    private const string Header = "Preview";
    private const string Description = "document generating components (C1PrintDocument)";
    private const string Suffix = " for .NET";
    private const string PlatformForHelp = "";
    private const string PlatformForUpgrade = "";

    public const string ProductId = FullName;
    /// <summary>
    /// Suffix carries its own leading space, so the prefix alone supplies the space before Header.
    /// </summary>
    public const string ProductName = "VelteNor " + Header + Suffix;
    public const string ProductDescription = "VelteNor " + Description + Suffix;
}
