using evdania.Hub.Service;

namespace evdania.Hub.UI.Util;

/// <summary>
/// Product names of the catalog carry their major version ("Gips 8"): these helpers split such a
/// name into the product and the version, as the registry keys of installed products use them.
/// </summary>
public static class ProductNameHelper
{
    /// <summary>The name without a trailing version that equals the product's major version.</summary>
    public static string GetName(string name, EvdaniaVersionDto version) => Split(name, version).Name;

    /// <summary>The version part of the name ("8.5"), or major.minor of the version when the name has none.</summary>
    public static string GetVersion(string name, EvdaniaVersionDto version) => Split(name, version).Version;

    public static (string Name, string Version) Split(string name, EvdaniaVersionDto version)
    {
        var trimmed = (name ?? string.Empty).Trim();
        var lastSpace = trimmed.LastIndexOf(' ');
        if (lastSpace > 0)
        {
            var tail = trimmed[(lastSpace + 1)..];
            if (tail.Split('.')[0] == version.Major.ToString())
                return (trimmed[..lastSpace], tail);
        }

        return (trimmed, $"{version.Major}.{version.Minor}");
    }
}
