using System.Globalization;

namespace Evdania.Acad.Std
{
    /// <summary>
    /// Shared settings of the CAD helpers.
    /// </summary>
    public static class HelperClass
    {
        /// <summary>Number format for coordinates handed to CAD commands: a dot as decimal separator.</summary>
        public static NumberFormatInfo nfiNetzplan = new CultureInfo("en-US").NumberFormat;
    }
}
