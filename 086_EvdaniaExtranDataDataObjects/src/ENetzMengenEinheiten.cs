namespace Evdania.Extran.Common.Enums
{
    /// <summary>
    /// Einheiten der Netzmengen; der Name gibt die Einheit an ('_' steht für '/', z.B. m_s = m/s).
    /// </summary>
    public enum ENetzMengenEinheiten
    {
        m,
        mm,
        m_s,
        cbm
    }
}
