/// <summary>
/// Branding strings shown to users.
/// </summary>
internal static class BrandInfo
{
	public const string VendorName = "SOLDENIX inc.";

	public const string ProductName = "VelteNor Studio for WinForms";

	public const string CopyrightNotice = "©\uFE0F SOLDENIX inc. All rights reserved.";
}
