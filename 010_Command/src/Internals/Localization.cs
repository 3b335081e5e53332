// Component internals that no part of the tree holds (C1.Win.Localization): localized designer
// attributes and the string lookup behind the Strings classes. 024 has its own internal copy;
// internals of another assembly can't be shared, so 010 compiles this one. Only the members 010 calls.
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

    internal static class StringsManager
    {
        /// <summary>
        /// Looks the property up by its getter's name (without "get_") in the resource manager of the
        /// declaring strings class (nested classes use their outermost class, the key is the dotted
        /// path); the default text is returned when there is no manager or no entry.
        /// </summary>
        public static string GetString(MethodBase getter, string defaultText, CultureInfo culture = null)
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

        /// <summary>
        /// Sets the texts of a form and its controls from the strings class's resources, keyed
        /// "&lt;form type&gt;.&lt;control name&gt;" (the form itself by its type name); a missing
        /// entry keeps the designer's text.
        /// </summary>
        public static void LocalizeControl(Type stringsType, System.Windows.Forms.Control control, Type formType)
        {
            string key = control is System.Windows.Forms.Form ? formType.Name : formType.Name + "." + control.Name;
            control.Text = GetString(stringsType, key, control.Text, null);
            foreach (System.Windows.Forms.Control child in control.Controls)
                LocalizeControl(stringsType, child, formType);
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

namespace C1.Win.Command.Localization
{
    [AttributeUsage(AttributeTargets.All)]
    internal class C1DescriptionAttribute : C1.Win.Localization.C1DescriptionAttribute
    {
        public C1DescriptionAttribute(string key, string description)
            : base(typeof(DesignStrings), key, description) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    internal class C1CategoryAttribute : C1.Win.Localization.C1CategoryAttribute
    {
        public C1CategoryAttribute(string categoryName)
            : base(typeof(DesignStrings), categoryName) { }

        public C1CategoryAttribute(string key, string categoryName)
            : base(typeof(DesignStrings), key, categoryName) { }
    }
}

namespace C1.Win.Themes.Shared
{
    internal interface IC1ThemeControl
    {
        void ThemeChanged(object theme);
    }
}
