/*
 * Supplies the design-time texts for C1.Document. The two attribute classes pass
 * typeof(DesignStrings) to their localization base classes. DesignStrings holds a settable
 * resource manager and a culture that is cached on first read. Each of its three strings comes
 * from handing the getter's own reflected method and an English text to StringsManager.GetString.
 */
using System;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using System.Resources;


namespace C1.Document
{
    #region C1DescriptionAttribute

    [AttributeUsage(AttributeTargets.All)]
    internal class C1DescriptionAttribute : C1.Util.Localization.C1DescriptionAttribute
    {
        /// <summary>
        /// Every use of this attribute binds the key and English description to DesignStrings,
        /// because the constructor always passes that type to the base.
        /// </summary>
        public C1DescriptionAttribute(string key, string description) :
            base(typeof(DesignStrings), key, description)
        {
        }
    }

    #endregion

    #region C1CategoryAttribute
    [AttributeUsage(AttributeTargets.All)]
    internal class C1CategoryAttribute : C1.Util.Localization.C1CategoryAttribute
    {
        public C1CategoryAttribute(string categoryName) : base(typeof(DesignStrings), categoryName)
        {
        }
    }
    #endregion

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class DesignStrings
    {
        /// <summary>
        /// Starts null and stays so until something assigns the ResourceManager property.
        /// </summary>
        private static ResourceManager _rm;
        private static CultureInfo _ci;

        public static ResourceManager ResourceManager
        {
            get { return _rm; }
            set { _rm = value; }
        }

        public static CultureInfo UICulture
        {
            get
            {
                // CurrentUICulture is read only while the field is still null. After that the
                // cached value is returned, so a later change to the thread's UI culture is not
                // seen.
                if (_ci == null)
                {
                    _ci = CultureInfo.CurrentUICulture;
                }
                return _ci;
            }
        }

        public static string AboutFmt
        {
            get
            {
                // {0} takes the name of the item being described, so formatting with "Viewer"
                // gives "About Viewer".
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "About {0}");
            }
        }

        public static string MoreViewersExist
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Note: more viewers are available...");
            }
        }

        public static string ViewersForDocumentCaption
        {
            get
            {
                return C1.Util.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Viewers for this document");
            }
        }
    }
}
