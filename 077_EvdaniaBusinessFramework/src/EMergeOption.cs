namespace Evdania.Business.Framework
{
    /// <summary>
    /// Art, wie EvdaniaSystem.Merge und die Importe die Objekte eines anderen Systems übernehmen.
    /// </summary>
    public enum EMergeOption
    {
        /// <summary>Vorhandene Objekte (gleicher Typ und Name) aktualisieren, neue anhängen.</summary>
        UpdateAppend,
        /// <summary>Nur fehlende Objekte anlegen, vorhandene bleiben unangetastet.</summary>
        NurAnlegen,
        /// <summary>Nur vorhandene Objekte ändern, fehlende nicht anlegen.</summary>
        NurAendern,
    }
}
