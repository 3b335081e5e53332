using System.ComponentModel;

namespace Gips.Interface
{
    /// <summary>
    /// Hatch pattern sources for area fills.
    /// </summary>
    public enum EGipsHatchPatternType
    {
        [Description("Benutzerdefiniert")]
        UserDefined,

        [Description("Voreingestellt")]
        PreDefined,

        [Description("Selbst definiert")]
        CustomDefined,
        // Names 118/119's code uses from older schemes
        Custom = 3
    }
}
