using System.Reflection;
using C1.Win.Localization;

namespace C1.Win.Sizer.Localization
{
    /// <summary>
    /// Represents a class providing resources for the C1.Win.Sizer library.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static System.Resources.ResourceManager ResourceManager { get; set; }

        /// <summary>
        /// Returns the CultureInfo used to format user messages, 
        /// overrides the current thread CurrentUICulture value.
        /// </summary>
        public static System.Globalization.CultureInfo UICulture
        {
            get
            {
                // Read on every call, so it follows the current thread's UI culture; DesignStrings
                // caches its value instead.
                return System.Globalization.CultureInfo.CurrentUICulture;
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Column".
        /// </summary>
        public static string Column
        {
            get
            {
                // Same getter-based lookup as DesignStrings: renaming Column, Row or the message
                // properties changes the MethodBase passed to StringsManager.
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Column", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Row".
        /// </summary>
        public static string Row
        {
            get
            {
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Row", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Cannot insert Band at specified index.".
        /// </summary>
        public static string CannotInsertBand
        {
            get
            {
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot insert Band at specified index.", null);
            }
        }

        /// <summary>
        /// Looks up a localized string similar to "Cannot remove Band at specified index.".
        /// </summary>
        public static string CannotRemoveBand
        {
            get
            {
                return StringsManager.GetString(MethodBase.GetCurrentMethod(), "Cannot remove Band at specified index.", null);
            }
        }
    }
}
