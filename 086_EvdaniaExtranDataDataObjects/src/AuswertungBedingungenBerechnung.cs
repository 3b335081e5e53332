namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Bedingungen für die Berechnung
    /// </summary>
    public enum EElementtypKnoten
    {
        /// <summary>
        /// Explicit values are likely stored as numbers, so existing values must stay fixed.
        /// </summary>
        Schacht = 0,
        Speicherschacht = 1,
        Auslass = 2,
        Versickerungselement = 3,
        // the names 080's storage design assistant uses (guessed: a storage node is a storage manhole; one without outflow is new)
        Abflussloser_Speicher = 4,
    }

    /// <summary>
    /// Bedingungen für die Berechnung
    /// </summary>
    public enum EAuslaufZulauf
    {
        /// <summary>
        /// keinEintrag marks the absence of either direction.
        /// </summary>
        Auslauf = 0,
        Zulauf = 1,
        keinEintrag = 2,
        Offen = 3,
    }

    /// <summary>
    /// Absetzwirkung in Schächten
    /// </summary>
    public enum EAbsetzwirkung
    {
        keine = 0,
        gering = 1,
        mittel = 2,
        hoch = 3,
    }

}
