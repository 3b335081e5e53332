// Component internals that no part of the tree holds (C1.Win.Localization): the localized designer
// attributes, the end-user localization marker and the string lookup behind the Strings classes.
// Only the members 006 calls (each component assembly carries its own internal copy, as 022 and
// 024 do).
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace C1.Win.Localization
{
    internal class C1DescriptionAttribute : DescriptionAttribute
    {
        public C1DescriptionAttribute(Type stringsType, string key, string description)
            : base(StringsManager.GetString(stringsType, key, description, null)) { }
    }

    internal class C1CategoryAttribute : CategoryAttribute
    {
        public C1CategoryAttribute(Type stringsType, string categoryName)
            : this(stringsType, categoryName, categoryName) { }

        public C1CategoryAttribute(Type stringsType, string key, string categoryName)
            : base(StringsManager.GetString(stringsType, key, categoryName, null)) { }
    }

    /// <summary>Marks a string or form whose texts the end user may translate.</summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class EndUserLocalizeOptionsAttribute : Attribute
    {
    }

    internal static class StringsManager
    {
        public static string GetString(MethodBase getter, string defaultText)
        {
            return GetString(getter, defaultText, null);
        }

        /// <summary>
        /// Looks the property up by its getter's name (without "get_") in the resource manager of the
        /// declaring strings class (nested classes use their outermost class); the default text is
        /// returned when there is no manager or no entry.
        /// </summary>
        public static string GetString(MethodBase getter, string defaultText, CultureInfo culture)
        {
            string name = getter.Name.StartsWith("get_") ? getter.Name.Substring(4) : getter.Name;
            Type t = getter.DeclaringType;
            string key = name;
            while (t.DeclaringType != null)
            {
                key = t.Name + "." + key;
                t = t.DeclaringType;
            }
            return GetString(t, key, defaultText, culture);
        }

        internal static string GetString(Type stringsType, string key, string defaultText, CultureInfo culture)
        {
            ResourceManager rm = stringsType?.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as ResourceManager;
            if (culture == null)
                culture = stringsType?.GetProperty("UICulture", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as CultureInfo;
            string s = rm?.GetString(key, culture);
            return string.IsNullOrEmpty(s) ? defaultText : s;
        }
    }
}
