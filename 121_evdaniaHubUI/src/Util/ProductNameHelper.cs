using evdania.Hub.Service;

namespace evdania.Hub.UI.Util;

/// <summary>
/// Product names of the catalog may end in their version ("Gips 8"): these helpers split such a
/// name into the product and its major.minor version, the key under which an installed product is
/// registered (as the install command checks it).
/// </summary>
public static class ProductNameHelper
{
    /// <summary>The name without a trailing version that equals the product's major version.</summary>
    public static string GetName(string name, EvdaniaVersionDto version) => Split(name, version).Name;

    /// <summary>Major and minor of the version ("8.5").</summary>
    public static string GetVersion(string name, EvdaniaVersionDto version) => Split(name, version).Version;

    public static (string Name, string Version) Split(string name, EvdaniaVersionDto version)
    {
        var trimmed = (name ?? string.Empty).Trim();
        var lastSpace = trimmed.LastIndexOf(' ');
        if (lastSpace > 0)
        {
            var tail = trimmed[(lastSpace + 1)..];
            if (tail.Split('.')[0] == version.Major.ToString())
                trimmed = trimmed[..lastSpace];
        }

        return (trimmed, $"{version.Major}.{version.Minor}");
    }
}
