/*
 * Holds the version as constants; both public strings equal s_majorMinor followed by s_build,
 * written out as literals.
 */
namespace SA3
{
	static class Version
	{
		private const string s_build = ".20252.761";
		private const string s_majorMinor = "8.0";

		internal const string AssemblyVersion = "8.0.20252.761";

		internal const string DisplayVersion = "8.0.20252.761";
	}
}
