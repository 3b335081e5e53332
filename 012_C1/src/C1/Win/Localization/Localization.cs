// Written from its callers: the localization helpers the chart's Strings and DesignStrings use,
// which no part holds. A string is looked up by the name of the property that asks for it in the
// ResourceManager of that property's class; without a manager or an entry the English default
// given by the caller is returned.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace C1.Win.Localization
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class StringsManager
    {
        public static string GetString(MethodBase method, string defaultValue, CultureInfo culture)
        {
            if (method == null)
                return defaultValue;
            string name = method.Name.StartsWith("get_") ? method.Name.Substring(4) : method.Name;
            return GetString(method.DeclaringType, name, defaultValue, culture);
        }

        public static string GetString(Type stringsType, string key, string defaultValue, CultureInfo culture)
        {
            for (var t = stringsType; t != null; t = t.DeclaringType)
            {
                var prop = t.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
                var rm = prop?.GetValue(null, null) as ResourceManager;
                if (rm == null)
                    continue;
                try
                {
                    string s = rm.GetString(key, culture ?? CultureInfo.CurrentUICulture);
                    if (s != null)
                        return s;
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            return defaultValue;
        }
    }

    /// <summary>
    /// A designer description whose text is looked up under the key in the given strings class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1DescriptionAttribute : DescriptionAttribute
    {
        readonly Type _stringsType;
        readonly string _key;
        bool _localized;

        public C1DescriptionAttribute(Type stringsType, string key, string description) : base(description)
        {
            _stringsType = stringsType;
            _key = key;
        }

        public override string Description
        {
            get
            {
                if (!_localized)
                {
                    _localized = true;
                    DescriptionValue = StringsManager.GetString(_stringsType, _key, base.Description, null);
                }
                return base.Description;
            }
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1CategoryAttribute : CategoryAttribute
    {
        readonly Type _stringsType;
        readonly string _key;

        public C1CategoryAttribute(Type stringsType, string categoryName) : this(stringsType, categoryName, categoryName)
        {
        }

        public C1CategoryAttribute(Type stringsType, string key, string categoryName) : base(categoryName)
        {
            _stringsType = stringsType;
            _key = key;
        }

        protected override string GetLocalizedString(string value)
        {
            return StringsManager.GetString(_stringsType, _key, value, null);
        }
    }
}
