namespace Evdania.Extran.Data.DataObjects
{
    using System;
    using System.Resources;

    using Evdania.Extran.Data.DataObjects.Properties;

    /// <summary>
    /// C#-Extensionsmethoden für den Umgang mit Enums.
    /// </summary>
    /// <remarks>
    /// Verwendung z.B. EPlanungsstatus_1.GetDisplayName().
    /// </remarks>
    public static class EnumExtensions
    {
        /// <summary>
        /// Liefert den lokalisierten Text
        /// </summary>
        /// <param name="enumValue"></param>
        /// <returns>Der lokalisierte Text des Enum-Werts.</returns>
        public static string GetDisplayName(this Enum enumValue)
        {
            // Key is enum type name, underscore and value name, e.g.
            // EPlanungsstatus_EPlanungsstatus_1.
            ResourceManager man = new ResourceManager(typeof(EnumResources));
            string key = enumValue.GetType().Name + "_" + enumValue;
            string text = man.GetString(key, EnumResources.Culture);

            // Empty or missing resource text falls back to the plain enum value name.
            if (!string.IsNullOrWhiteSpace(text))
                return text;
            else
                return string.Format("{0}", enumValue);
        }
    }

}
