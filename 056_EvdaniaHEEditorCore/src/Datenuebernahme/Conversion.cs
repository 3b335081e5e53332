namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    /// <summary>
    /// Die Klasse <see cref="Conversion" /> existiert, weil manche Abbildung im Allgemeinen auch numerische Komponenten besitzt.
    /// Häufige Anwendungsfälle für <see cref="Conversion" /> ist z.B. die Abbildung von cm-Größen auf eine Modellkonstruktion,
    /// die m benutzt. In diesem Fall wird automatisch eine <see cref="Conversion" />-Struktur für die Eigenschaft
    /// <see cref="UebernahmeZuordnung.Conversion" /> erstellt.
    /// </summary>
    public class Conversion
    {
        /// <summary>
        /// Datenmodell-Einheit, <see cref="Evdania.Extran.Database.UnitAttribute.Name" />-Bezeichner
        /// </summary>
        public string DataModelUnitIdentifier { get; }

        /// <summary>
        /// Datenmodell-Einheit, <see cref="Evdania.Extran.Database.UnitAttribute.Name" /> (z.B. m oder mm)
        /// </summary>
        public string DataModelUnitDisplayName { get; }

        /// <summary>
        /// Datenquell-Einheit, <see cref="Evdania.Extran.Database.UnitAttribute.Name" /> (z.B. m oder mm)
        /// </summary>
        public string DataSourceUnitDisplayName { get; }

        /// <summary>
        /// Konversionsdelegat, weil nicht nur Multiplikationen rein oder nur Summanden auftreten können, sondern auch
        /// eine Überführung in andere Einheiten stattfinden kann, z.B. km/h -> m/s.
        /// </summary>
        public System.Func<double, double> ConversionFunc { get; }

        /// <summary>
        /// Gibt an, ob ein echter Konversionsvorgang stattfindet oder derselber Wert zurückzugeben ist, ohne Datenquellkonvertierung.
        /// </summary>
        public bool IsEmpty { get; set; }

        /// <summary>
        /// Konstruktor für eine eigentliche Konvertertabelle
        /// </summary>
        /// <param name="unitAttribute">Die Datenbasiseinheit des Datenmodells</param>
        /// <param name="dataSourceUnitDisplayName">Die Bezeichnung für ein String-Mapping der Quelleinheit</param>
        /// <param name="conversionFunc">Die Umrechnungsfunktion</param>
        public Conversion(Evdania.Extran.Database.UnitAttribute unitAttribute, string dataSourceUnitDisplayName, System.Func<double, double> conversionFunc)
        {
            DataModelUnitIdentifier = unitAttribute.Name;
            DataModelUnitDisplayName = unitAttribute.Text;
            DataSourceUnitDisplayName = dataSourceUnitDisplayName;
            ConversionFunc = conversionFunc;
        }

        /// <summary>
        /// Konvertierungsfunktion
        /// </summary>
        /// <param name="value">Einzelwert für die Konversion</param>
        /// <returns>Konvertiertes Ergebnis</returns>
        public double Convert(double value)
        {
            if (IsEmpty)
            {
                return value;
            }

            // For a non-empty instance ConversionFunc must be set; the identity entry built in
            // Unit.FromUnitAttribute passes null and relies on IsEmpty being true.
            return ConversionFunc.Invoke(value);
        }

        /// <summary>
        /// Gibt den <see cref="string" />-Beschreibung für die Konvertierung zurück. Formatierung hier:
        /// [datenquellEinheit] -> [datenmodellierungEinheit]
        /// </summary>
        /// <returns>Den Darstellungswert</returns>
        public override string ToString()
        {
            if (IsEmpty)
            {
                // The identity conversion renders empty, so
                // UebernahmeZuordnung.HasConversionAsString is false for it and nothing is written
                // to the file.
                return string.Empty;
            }

            // For example "[mm] -> [m]"; this string is the only form of the conversion that is
            // persisted.
            return $"[{DataSourceUnitDisplayName}] -> [{DataModelUnitDisplayName}]";
        }
    }

}
