namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Simulationsvariante, Registerblatt Erweiterte Parameter: Rauigkeitsansatz für Darcy-Weisbach-Formel
    /// </summary>
    /// <remarks>
    /// Zahlenwerte nicht ändern, wenn Projektdateien kompatibel bleiben sollen
    /// </remarks>
    public enum ExtranParameterErweiterungRauigkeitsansatz {
        /// <summary>
        /// vor V7.0
        /// </summary>
        Prandtl_Colebrook,
        /// <summary>
        /// seit V7.2
        /// </summary>
        Manning_Strickler
    }
}
