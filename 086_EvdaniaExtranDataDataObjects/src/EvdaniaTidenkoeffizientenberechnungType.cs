namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Art, wie die Tidekurve eines Auslasses aus einer HE6-Datenbank (Spalte Koeffizientenberechnung) gebildet wird.
    /// </summary>
    public enum EvdaniaTidenkoeffizientenberechnungType : byte
    {
        /// <summary>48 Werte über die Tidenperiode aus den sieben Tidenkoeffizienten berechnet</summary>
        AusgewoehlteZeitpunkte = 0,
        /// <summary>stündliche Werte (die ersten vier Wertepaare)</summary>
        Stuendlich = 1,
        /// <summary>Tabellenwerte über die Tidenperiode interpolieren (alle Wertepaare)</summary>
        AlleZeitpunkte = 2
    }
}
