namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System;

    /// <summary>
    /// Ist die Exception, dass zu viele eindeutige Werte der Zuordnung gefunden wurden.
    /// </summary>
    public class TooManyDistinctValuesException : Exception
    {

    }
}
