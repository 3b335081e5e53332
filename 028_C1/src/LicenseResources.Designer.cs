using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;

internal class LicenseResources
{
    private static global::System.Globalization.CultureInfo _culture;
    private static global::System.Resources.ResourceManager _resourceMan;

    internal static global::System.Resources.ResourceManager Resources
    {
        get
        {
            if ((_resourceMan == null))
            {
                _resourceMan = new global::System.Resources.ResourceManager("SA3.LicenseResource", global::System.Reflection.Assembly.GetExecutingAssembly());
            }
            return _resourceMan;
        }
        set
        {
            if (_resourceMan == null || string.Compare(_resourceMan.BaseName, value.BaseName, true) != 0)
            {
                _resourceMan = value;
            }
        }
    }

    internal static global::System.Globalization.CultureInfo Culture
    {
        get
        {
            return _culture;
        }
        set
        {
            _culture = value;
        }
    }

    internal static System.IO.MemoryStream ErrorImage
    {
        get
        {
            return ((MemoryStream)(Resources.GetObject("error", _culture)));
        }
    }

    internal static System.IO.MemoryStream LogomarkImage
    {
        get
        {
            return ((MemoryStream)(Resources.GetObject("C1_Logomark", _culture)));
        }
    }
}
