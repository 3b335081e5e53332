namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Simulationsvariante, Registerblatt Erweiterte Paramater: Schachtoberflächenberechnung
    /// </summary>
    /// <remarks>
    /// Zahlenwerte nicht ändern, wenn Projektdateien kompatibel bleiben sollen
    /// </remarks>
    public enum ExtranParameterErweiterungSchachtoberflaechenberechnung {
        /// <summary>
        /// pro Schacht: automatisch aus dem Produkt seiner Umfänge (Deckel+Schachtmauerwerk) und ihren Qt-Werten, d.h. 0.15*Umfang
        /// </summary>
        Automatisch,
        /// <summary>
        /// Order fixes the stored values 0 to 3; add new modes only at the end to keep project
        /// files readable.
        /// </summary>
        GlobaleVorgabe,
        /// <summary>
        /// über parameter1 im Knotenatribut SW_Haupt
        /// </summary>
        IndividuelleVorgabe,
        OhneSchachtoberflaeche
    }
}
