namespace Evdania.Business.Framework
{
    /// <summary>
    /// Art, wie EvdaniaSystem.Merge die Objekte eines anderen Systems übernimmt.
    /// </summary>
    public enum EMergeOption
    {
        /// <summary>Vorhandene Objekte (gleicher Typ und Name) aktualisieren, neue anhängen.</summary>
        UpdateAppend,
    }
}
