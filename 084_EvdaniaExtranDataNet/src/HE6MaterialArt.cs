namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Materialtyp des Haltungselementes / Leitungselementes (für die HE69-Meldung wird in Gruppenbildung auf diese Codes abgebildet)
    /// </summary>
    /// <remarks>
    /// Zahlenwerte nicht ändern, wenn Projektdateien kompatibel bleiben sollen
    /// </remarks>
    public enum HE6MaterialArt {
        /// <summary>
        /// Asbestzement
        /// </summary>
        AZ,
        /// <summary>
        /// Beton
        /// </summary>
        B,
        /// <summary>
        /// CNS Rohr
        /// </summary>
        CNS,
        /// <summary>
        /// Faserzement
        /// </summary>
        FZ,
        /// <summary>
        /// Glasfaserverstärkter Kunststoff
        /// </summary>
        GFK,
        /// <summary>
        /// Grauguss
        /// </summary>
        GG,
        /// <summary>
        /// Gussrohr
        /// </summary>
        GGG,
        /// <summary>
        /// Mauerwerk
        /// </summary>
        MA,
        /// <summary>
        /// Mixed
        /// </summary>
        MIX,
        /// <summary>
        /// Ohne Angabe
        /// </summary>
        OB,
        /// <summary>
        /// Kunststoff
        /// </summary>
        P,
        /// <summary>
        /// PC-Rohr
        /// </summary>
        PC,
        /// <summary>
        /// PCC-Rohr
        /// </summary>
        PCC,
        /// <summary>
        /// Polyethylen HD
        /// </summary>
        PEHD,
        /// <summary>
        /// Porenbeton
        /// </summary>
        PH,
        /// <summary>
        /// Porenbeton Halmos
        /// </summary>
        PHB,
        /// <summary>
        /// Polypropylen
        /// </summary>
        PP,
        /// <summary>
        /// Hartpolyvinylchlorid
        /// </summary>
        PVC,
        /// <summary>
        /// Hartpolyvinylchlorid ungeweichtes PVC-Rohr
        /// </summary>
        PVCU,
        /// <summary>
        /// Stahlbeton
        /// </summary>
        SB,
        /// <summary>
        /// Spannbeton
        /// </summary>
        SPB,
        /// <summary>
        /// Stahl
        /// </summary>
        ST,
        /// <summary>
        /// Steinzeug
        /// </summary>
        STZ
    }
}
