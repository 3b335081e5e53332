/// <summary>
/// Composes constant version strings from a major-minor part and a build suffix.
/// </summary>
internal static class VersionInfo
{
	// Version Strings
	private const string BuildSuffix = ".20252.761";

	private const string MajorMinor = "8.0";
	/// <summary>
	/// Evaluates at compile time to 8.0.20252.761.
	/// </summary>
	internal const string FullVersion = $"{MajorMinor}{BuildSuffix}";

	internal const string AssemblyVersion = $"{FullVersion}";
}
