namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System;

    /// <summary>
    /// Ist die Exception, dass keine Werte gefunden wurden.
    /// </summary>
    public class NoValuesException : Exception
    {

    }
}
