/*
 * Holds compile-time constant strings for version, product and company identification.
 */
using System.ComponentModel;

internal static class VersionInfo
{
    private const string BuildSuffix = ".20252.761";
    private const string MajorVersion = "8.0";
    /// <summary>
    /// FullVersion and AssemblyVersion are built from the same two constants, so they are always
    /// equal.
    /// </summary>
    internal const string FullVersion = MajorVersion + BuildSuffix;
    internal const string AssemblyVersion = MajorVersion + BuildSuffix;
}

/// <summary>
/// These attributes hide the class from property browsers and editor completion lists.
/// </summary>
[Browsable(false)]
[EditorBrowsable(EditorBrowsableState.Never)]
internal static class ProductInfo
{
    public const string ProductAssembly = "C1.Win.Calendar";
    public const string ProductTitle = "Calendar for .NET";
}

internal static class CompanyInfo
{
    public const string CompanyName = "SOLDENIX inc.";
    public const string ProductName = "VelteNor Studio for WinForms";
    public const string Copyright = "©\uFE0F SOLDENIX inc. All rights reserved.";
}
