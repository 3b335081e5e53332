/*
 * Holds the internal version strings as compile-time constants.
 */
namespace C1.Win.C1TrueDBGrid
{
  internal static class VersionInfo
  {
    private const string BuildSuffix = ".20252.761";
    private const string MajorMinor = "8.0";
    /// <summary>
    /// Matches MajorMinor followed by BuildSuffix, written out as one literal.
    /// </summary>
    internal const string Version = "8.0.20252.761";
    internal const string ProductVersion = "8.0.20252.761";
  }
}
