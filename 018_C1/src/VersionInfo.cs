/// <summary>
/// Joins a platform string and a build string into the full version text constant.
/// </summary>
internal static class VersionInfo
{
    private const string Build = ".20251.709";
    private const string Platform = "4.8";
    internal const string FullVersion = Platform + Build;
    internal const string FullVersionText = FullVersion;
}
