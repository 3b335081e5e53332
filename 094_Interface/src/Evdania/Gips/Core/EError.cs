namespace Evdania.Gips.Core
{
    /// <summary>
    /// Schwere eines Ergebnisses; der Wert ist der Index des Symbols in der Bildliste der Dialoge
    /// (Validate, Information, Warning, SeriousWarning).
    /// </summary>
    public enum EError
    {
        Ok = 0,
        Information = 1,
        Warning = 2,
        SeriousWarning = 3
    }
}
