/*
 * Turns dotted version strings into EvdaniaVersionDto objects and orders those objects
 * numerically. TryGetVersionFromString needs at least a major and a minor part, reads an optional
 * third part as the revision, and at the first non-integer part logs a warning and returns false.
 * ProductVersionComparer orders the objects by major, then minor, then revision, with null ordered
 * before any object.
 */
using System.Diagnostics.CodeAnalysis;
using evdania.Hub.Service;
using Serilog;

namespace evdania.Hub.UI.Services;

internal class VersionFactory
{
    public static bool TryGetVersionFromString(string installedVersion, [NotNullWhen(true)] out EvdaniaVersionDto? versionDto)
    {
        Log.Logger.Debug("Parsing version {Version}", installedVersion);
        {
            versionDto = null;
            string[] versionParts = installedVersion.Split('.');
            // A string with no dot, such as "5", splits into one part and is rejected here, while
            // "1.2" passes without this method setting a revision.
            if (versionParts.Length < 2)
            {
                Log.Logger.Warning("Version {Version} could not be parsed", installedVersion);
                return false;
            }

            // From here on a failed parse leaves versionDto non-null and partly filled, so its
            // value is meaningful only when true is returned.
            versionDto = new EvdaniaVersionDto();

            if (int.TryParse(versionParts[0], out int major))
            {
                versionDto.Major = major;
            }
            else
            {
                Log.Logger.Warning("Part {Part} of version {Version} could not be parsed", versionParts[0], installedVersion);
                return false;
            }

            if (int.TryParse(versionParts[1], out int minor))
            {
                versionDto.Minor = minor;
            }
            else
            {
                Log.Logger.Warning("Part {Part} of version {Version} could not be parsed", versionParts[1], installedVersion);
                return false;
            }

            if (versionParts.Length >= 3)
            {
                if (int.TryParse(versionParts[2], out int revision))
                {
                    versionDto.Revision = revision;
                }
                else
                {
                    Log.Logger.Warning("Part {Part} of version {Version} could not be parsed", versionParts[2], installedVersion);
                    return false;
                }
            }

            Log.Logger.Debug("Version {Version} parsed to {Major}.{Minor}.{Patch}", installedVersion, versionDto.Major, versionDto.Minor, versionDto.Revision);
            return true;
        }
    }
}

internal class ProductVersionComparer : IComparer<EvdaniaVersionDto>
{
    public int Compare(EvdaniaVersionDto? x, EvdaniaVersionDto? y)
    {
        // The same reference, or both null, gives 0; otherwise null sorts before any version.
        if (ReferenceEquals(x, y))
        {
            return 0;
        }

        if (y is null)
        {
            return 1;
        }

        if (x is null)
        {
            return -1;
        }

        // The fields compare as integers, so 1.10.0 sorts after 1.9.0, which a string comparison
        // would not do.
        int majorComparison = x.Major.CompareTo(y.Major);
        if (majorComparison != 0)
        {
            return majorComparison;
        }

        int minorComparison = x.Minor.CompareTo(y.Minor);
        if (minorComparison != 0)
        {
            return minorComparison;
        }

        return x.Revision.CompareTo(y.Revision);
    }
}
