internal static class CompanyInfo
{
    public const string CompanyName = "SOLDENIX inc.";
    public const string StudioName = "VelteNor Studio for WinForms";
    public const string CopyrightNotice = "©\uFE0F SOLDENIX inc. All rights reserved.";
}
