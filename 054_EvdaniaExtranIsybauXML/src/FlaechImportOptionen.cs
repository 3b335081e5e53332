namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Import-Einstellungen für den IsybauXMLImport (CRs 3.51-8)
    /// </summary>
    public class FlaechImportOptionen
    {
        /// <summary>
        /// HoG-Einzelflächen, aus dem StdKanal ableiten
        /// </summary>
        public bool m_bHoGImportEinzelflaechen;
        /// <summary>
        /// HoG-Sammelflächen, somit die in der XML-Datei vorhandenen Flächen enthalten
        /// </summary>
        public bool m_bHoGImportSammelflaechen;
        /// <summary>
        /// HmG-Einzelflächen aus dem Standardkanal für Flächen ableiten, die sich im AZG befinden
        /// </summary>
        public bool m_bHmGImportEinzelflaechenInAg;
        /// <summary>
        /// HmG-Sammelflächen aus dem in der XML-Datei vorhandenen Flächen erzeugen, die sich im AZG befinden
        /// </summary>
        public bool m_bHmGImportSammelflaechenInAg;

        /// <summary>
        /// Haupt-Sammelfläche immer importieren
        /// </summary>
        public bool m_bHauptFlImportSammelFl;
        /// <summary>
        /// Haupt-Einzelflächen immer aus dem Standardkanal ableiten
        /// </summary>
        public bool m_bHauptFlImportEinzelFl;

        /// <summary>
        /// welche ISYBau-Norm soll ausgewertet werden
        /// </summary>
        public IsyBauNorm Norm;

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public FlaechImportOptionen() { }

        /// <summary>
        /// Konstruktor inkl. aller Parameter
        /// </summary>
        /// <param name="bHoGImportEinzelflaechen">
        /// HoG-Einzelflächen aus dem StdKanal ableiten
        /// </param>
        /// <param name="bHoGImportSammelflaechen">
        /// HoG-Sammelflächen, somit die in der XML-Datei vorhandenen Flächen enthalten
        /// </param>
        /// <param name="bHmGImportEinzelflaechenInAg">
        /// HmG-Einzelflächen aus dem StdKanal für Flächen ableiten, die sich im AZG befinden
        /// </param>
        /// <param name="bHmGImportSammelflaechenInAg">
        /// HmG-Sammelflächen aus dem in der XML-Datei vorhandenen Flächen erzeugen, die sich im AZG befinden
        /// </param>
        /// <param name="HauptImportSammel">
        /// Haupt-Sammelfläche importieren
        /// </param>
        /// <param name="HauptImportEinzel">
        /// Haupt-Einzelfläche importieren
        /// </param>
        /// <param name="IsyNorm">
        /// Zu importierende ISYBau-Norm
        /// </param>
        public FlaechImportOptionen(bool bHoGImportEinzelflaechen, bool bHoGImportSammelflaechen,
                                    bool bHmGImportEinzelflaechenInAg, bool bHmGImportSammelflaechenInAg,
                                    bool HauptImportSammel, bool HauptImportEinzel, IsyBauNorm IsyNorm)
        {
            // This constructor does not set CreateMissingAbflussparameterOnImport, so it stays
            // false until assigned. The parameterless constructor likewise leaves every flag false
            // and Norm at the enum's default value.
            m_bHoGImportEinzelflaechen = bHoGImportEinzelflaechen;
            m_bHoGImportSammelflaechen = bHoGImportSammelflaechen;
            m_bHmGImportEinzelflaechenInAg = bHmGImportEinzelflaechenInAg;
            m_bHmGImportSammelflaechenInAg = bHmGImportSammelflaechenInAg;
            // For the main areas the collective flag comes before the single flag, while the HoG
            // and HmG pairs take the single flag first. Swapping the two arguments at a call site
            // still compiles, since both are bool, and silently inverts which kind of main area is
            // imported.
            m_bHauptFlImportSammelFl = HauptImportSammel;
            m_bHauptFlImportEinzelFl = HauptImportEinzel;
            // Norm is stored as given, and nothing here checks it against the area flags.
            Norm = IsyNorm;
        }

        /// <summary>
        /// Gibt an, ob Abflussparameter automatisch angelegt werden sollen, 
        /// falls sie im Abflussmodell fehlen.
        /// </summary>
        public bool CreateMissingAbflussparameterOnImport { get; set; }
    }
}
