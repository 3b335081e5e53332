/*
 * Gives lazy access to the library's localized resource manager and to two image streams read from
 * it with the chosen culture.
 */
using System.Globalization;
using System.IO;
using System.Resources;

internal class LicenseResources
{
    private static CultureInfo culture;

    private static ResourceManager resources;

    internal static ResourceManager Resources
    {
        get
        {
            if (resources == null)
            {
                resources = new ResourceManager("SA3.LicenseResource", typeof(LicenseResources).Assembly);
            }
            return resources;
        }
        set
        {
            // A manager is replaced only when none exists yet or its base name differs, ignoring
            // case, so assigning one with the same base name keeps the current instance.
            if (resources == null || string.Compare(resources.BaseName, value.BaseName, ignoreCase: true) != 0)
            {
                resources = value;
            }
        }
    }

    internal static CultureInfo Culture
    {
        get
        {
            return culture;
        }
        set
        {
            culture = value;
        }
    }

    /// <summary>
    /// While the culture is null, ResourceManager uses the current UI culture.
    /// </summary>
    internal static MemoryStream ErrorImage => (MemoryStream)Resources.GetObject("error", culture);

    internal static MemoryStream LogoMarkImage => (MemoryStream)Resources.GetObject("C1_Logomark", culture);
}
