using System.Collections.Generic;
using Evdania.Viewer.Core.Report;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Angaben zu einer Tabellenspalte beim Anzeigen, Vergleichen und Drucken: Format, Einheit, Faktor,
    /// Aufzählung, Vergleichstoleranz und das laufende Aggregat (Summe, Min, Max, Mittel, Anzahl) der Fußzeile.
    /// Zwei Einträge sind gleich, wenn ihr Spaltenname gleich ist.
    /// </summary>
    public class SpaltenInfo
    {
        public SpaltenInfo(string name)
        {
            Name = name;
            Visible = true;
            faktor = 1.0;
            breite = string.Empty;
            aggregat = TypAggregat.Ohne;
        }

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public bool Visible { get; set; }

        public string Numberformat { get; set; }

        public string Unit { get; set; }

        public bool IsEnumSpalte { get; set; }

        public bool IsDateTime { get; set; }

        public double toleranzVergleich;

        public double faktor;

        /// <summary>Breite mit Einheit (z. B. "2cm"), leer: automatisch.</summary>
        public string breite;

        public bool isFloatingPoint;

        public bool isInteger;

        public string enumTyp;

        public Dictionary<int, string> enumInSpalte;

        public TypAggregat aggregat;

        public double aggregatwert;

        public int anzahl;

        public override bool Equals(object obj)
        {
            SpaltenInfo other = obj as SpaltenInfo;
            return other != null && string.Equals(Name, other.Name);
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }
    }
}
