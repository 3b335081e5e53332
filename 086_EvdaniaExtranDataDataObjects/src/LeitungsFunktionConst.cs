namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Leitungsfunktionen nach ISYBAU (Referenzliste LeitungsFunktionType), als Byte-Wert der
    /// Eigenschaft LeitungsFunktion; neue Leitungen beginnen mit Leitung, dem ersten Schlüssel.
    /// </summary>
    public static class LeitungsFunktionConst
    {
        public const byte Leitung = 0;
    }
}
