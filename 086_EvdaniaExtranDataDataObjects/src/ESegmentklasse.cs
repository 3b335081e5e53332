namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Typ einer Segmentklasse (2D-Modell).</summary>
    public enum ESegmentklasse
    {
        undef = 0,
        Linie = 1,
        Gebaeude = 2,
        Gebiet = 3,
        Hoehe_LinksUndRechts = 4,
        Wasserstand = 5,
        Gefaelle = 6,
        ZufluessMitZeitreihe = 7,
        WasserstaendeMitZeitreihe = 8
    }
}
