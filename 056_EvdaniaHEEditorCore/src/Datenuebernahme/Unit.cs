namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System.Collections.Generic;
    using System.Linq;

    using Evdania.Extran.Database;

    /// <summary>
    /// Klasse zur Unterstützung der Datenübernahme von Datenbankwerten. Es muss immer die Einheit für die Datenübernahme angegeben
    /// werden und falls noch Umrechnungen vorhanden sind, können diese nachträglich angegeben werden.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Datenmodell-Einheit, <see cref="UnitAttribute.Name " />-Bezeichner
        /// </summary>
        public string DataModelUnitIdentifier { get; }

        /// <summary>
        /// Datenmodell-Einheit, <see cref="UnitAttribute.Name " /> (z.B. m oder mm)
        /// </summary>
        public string DataModelUnitDisplayName { get; }

        /// <summary>
        /// Lister aller Einheiten
        /// </summary>
        public List<Conversion> Conversions { get; }

        /// <summary>
        /// Gibt an, dass die Klasse <see cref="Conversions" /> mindestens ein Element besitzt. Wenn nicht,
        /// sollte der Laufzeiter die gleiche Einheit (also <see langword="false" />) an den Datenübernahmedialog weitergeben, weil
        /// sich dann die Einheiten gleichen.
        /// </summary>
        public bool HasConversions => Conversions != null && Conversions.Any();

        /// <summary>
        /// Initializes a new instance of the <see cref="Unit" /> class.
        /// </summary>
        /// <param name="dataModelUnitIdentifier">Die Datenmodell-Einheit-<see cref="UnitAttribute.Name " />-Bezeichner</param>
        /// <param name="dataModelUnitDisplayName">Die Datenmodell-Einheit-<see cref="UnitAttribute.Name " /> (z.B. m oder mm)</param>
        public Unit(string dataModelUnitIdentifier, string dataModelUnitDisplayName)
        {
            DataModelUnitIdentifier = dataModelUnitIdentifier;
            DataModelUnitDisplayName = dataModelUnitDisplayName;
            Conversions = new List<Conversion>();
        }

        /// <summary>
        /// Erzeugt bei einer Einheit aus dem Datenmodell <see cref="Unit" />
        /// </summary>
        /// <param name="unitAttribute">Die Datenmodell-Einheit</param>
        /// <returns>Das <see cref="Unit" />-Objekt für die Datenübernahme</returns>
        public static Unit FromUnitAttribute(UnitAttribute unitAttribute)
        {
            var toCreate = new Unit(unitAttribute.Name, unitAttribute.Text);
            // The first entry is always the identity conversion, so the list is never empty and
            // HasConversions is always true for units built here.
            toCreate.Conversions.Add(new Conversion(unitAttribute, string.Empty, null) { IsEmpty = true });
            // Each lambda takes a value in the listed source unit and returns it in the model
            // unit: with model "m", 2500 from "mm" gives 2500 / 1000.0 = 2.5.
            switch (toCreate.DataModelUnitIdentifier)
            {
                case "m_NN":
                case "m":
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "mm", (value1) => value1 / 1000.0));
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "cm", (value1) => value1 / 100.0));
                    break;
                case "mm":
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "cm", (value1) => value1 * 10.0));
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "m", (value1) => value1 * 1000.0));
                    break;
                case "qm":
                    // With model "qm", 3 from "ha" gives 30000.
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "ha", (value1) => value1 * 10000.0));
                    break;
                case "ha":
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "qm", (value1) => value1 / 10000.0));
                    break;
                case "cbm":
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "ℓ", (value1) => value1 / 1000.0));
                    break;
                case "l":
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "cbm", (value1) => value1 * 1000.0));
                    break;
                case "s":
                    // With model "s", 2 from "min" gives 120 and 1 from "d" gives 86400.
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "min", (value1) => value1 * 60));
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "d", (value1) => value1 * 24 * 60 * 60));
                    break;
                case "min":
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "s", (value1) => value1 / 60));
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "d", (value1) => value1 * 24 * 60));
                    break;
                case "d":
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "s", (value1) => value1 / 86400));
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "min", (value1) => value1 / 1440));
                    break;
                case "mm_min":
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "m/s", (value1) => value1 * 60 * 1000));
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "km/h", (value1) => (value1 / 60) * 1000000));
                    break;
                case "m_s":
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "mm/min", (value1) => value1 / 60000.0));
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "km/h", (value1) => (value1 / 3600) * 1000));
                    break;
                case "Prozent":
                    // A fraction 0.25 becomes 25 in the model's percent unit.
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "0-1", (value1) => value1 * 100));
                    break;
                case "cbm_s": // Kubikmeter pro Sekunde
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "cbm/h", (value1) => value1 / 3600));
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "ℓ/s", (value1) => value1 / 1000));
                    break;
                case "l_s": // Liter pro Sekunde
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "cbm/h", (value1) => (value1 * 1000) / 3600));
                    toCreate.Conversions.Add(new Conversion(unitAttribute, "cbm/s", (value1) => value1 * 1000));
                    // Unknown identifiers fall through, leaving only the identity conversion.
                    break;
            }
            return toCreate;
        }
    }

}
