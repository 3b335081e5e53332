namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Simulationsvariante, Registerblatt Erweiterte Parameter: welches Routingmodell
    /// </summary>
    /// <remarks>
    /// Zahlenwerte nicht ändern, wenn Projektdateien kompatibel bleiben sollen
    /// </remarks>
    public enum ExtranParameterErweiterungRoutingModell {
        /// <summary>
        /// kann bei Ringkanälen und Querströmungen unzulässige Ergebnisse erzeugen - typ. in Hauptgerinne von SW-Anlagen)
        /// </summary>
        ReineTranslation,
        /// <summary>
        /// Member values follow declaration order, 0 to 2, so inserting a member shifts the stored
        /// numbers in project files.
        /// </summary>
        KinematischeWelle,
        DynamischeWelle
    }
}
