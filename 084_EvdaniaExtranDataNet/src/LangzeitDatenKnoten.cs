using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
	/// <summary>
	/// Frequency and overload statistics for one node over a long-term simulation.
	/// </summary>
	public class LangzeitDatenKnoten
	{
		public string bezeichnung;
		public int id;

        /// <summary>
        /// Einstauhäufigkeit im Prozent
        /// </summary>
        public double einstauHaeufigkeit;
        /// <summary>
        /// Überstauhäufigkeit im Prozent
        /// </summary>
        public double ueberstauHaeufigkeit;
        /// <summary>
        /// Überflutungshäufigkeit im Prozent
        /// </summary>
        public double ueberflutungsHaeufigkeit;
        /// <summary>
        /// Zulässige Überstauhäufigkeit im Prozent
        /// </summary>
        public double zulaessigeUberstauHaeufigkeit;
        /// <summary>
        /// "Zustandsklasse Überstau: 0 bis 20"
        /// </summary>
        public int zustandsKlasseUeberstau;
        /// <summary>
        /// "Zustandsklasse Überflutung: 0 bis 20"
        /// </summary>
        public int zustandsKlasseUeberflutung;
        /// <summary>
        /// Anzahl Überstauereignisse
        /// </summary>
        public int anzahlUeberstau;
        /// <summary>
        /// Maximales Überstauvolumen"
        /// </summary>
        public double maxUeberstauVolumen;
        /// <summary>
        /// "Mittleres Überstauvolumen"
        /// </summary>
        public double mittelUeberstauVolumen;

        /// <summary>
        /// "Ereignisanzahl Überschreitung zulässiges Überstauevolumen [k]"
        /// </summary>
        public int anzahlUeberschreitungZulaessigesUeberstauvolumen;
	}
}
