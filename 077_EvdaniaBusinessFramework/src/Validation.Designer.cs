namespace Evdania.Business.Framework
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the texts in Validation.resx.
    /// </summary>
    internal class Validation
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Evdania.Business.Framework.Validation", typeof(Validation).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string LaengenFehler => ResourceManager.GetString("LaengenFehler", Culture);

        internal static string PatternFehler => ResourceManager.GetString("PatternFehler", Culture);

        internal static string RangeExclude => ResourceManager.GetString("RangeExclude", Culture);

        internal static string RangeExcludeLower => ResourceManager.GetString("RangeExcludeLower", Culture);

        internal static string RangeExcludeUpper => ResourceManager.GetString("RangeExcludeUpper", Culture);

        internal static string RangeInclude => ResourceManager.GetString("RangeInclude", Culture);

        internal static string RangeIncludeLower => ResourceManager.GetString("RangeIncludeLower", Culture);

        internal static string RangeIncludeUpper => ResourceManager.GetString("RangeIncludeUpper", Culture);

        internal static string Referenzfehler => ResourceManager.GetString("Referenzfehler", Culture);

        internal static string UniqueFehler => ResourceManager.GetString("UniqueFehler", Culture);

        internal static string UniqueFehlerProperty => ResourceManager.GetString("UniqueFehlerProperty", Culture);
    }
}
