/// <summary>
/// Version constants. FullVersion and DisplayVersion both equal MajorMinor followed by BuildSuffix.
/// </summary>
internal static class VersionInfo
{
	private const string BuildSuffix = ".20252.761";

	private const string MajorMinor = "8.0";

	internal const string FullVersion = "8.0.20252.761";

	internal const string DisplayVersion = "8.0.20252.761";
}
