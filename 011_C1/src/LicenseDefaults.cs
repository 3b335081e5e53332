/// <summary>
/// Supplies the two license components the provider reports and the default license level, None.
/// </summary>
internal static class LicenseDefaults
{
    public static readonly LicenseComponent[] Components = new LicenseComponent[] { new PrimaryLicenseEntry(), new SecondaryLicenseEntry() };
    public static readonly LicenseLevel DefaultLevel = LicenseLevel.None;
}
