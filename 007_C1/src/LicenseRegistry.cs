/// <summary>
/// Holds two shared license sources and a default language value.
/// </summary>
internal static class LicenseRegistry {
    public static readonly LicenseSource[] Providers = new LicenseSource[] {new BasicLicense(), new ExtendedLicense()};
    public static readonly Language Default = Language.a;
}
