namespace Evdania.Extran.Simulation
{
    /// <summary>Art einer Zeitreihe (Messdaten).</summary>
    public enum EZeitreihe
    {
        Niederschlag = 0,
        Zufluss = 1,
        Wasserstand = 2,
        Durchfluss = 3,
        Regenvorhersage = 4,
        Temperatur = 5,
        MesswerteZufluss = 6,
        MesswerteWehr = 7,
        MesswerteSchieber = 8,
        MesswerteInterpoliert = 9,
        Laenge_und_Flaeche = 10,
        Stummel = 11,
        Leer = 12,
        Messreihe = 13,
        Ganglinie = 14,
        ZeitreiheEinWertProZeitpunkt = 15,
        Sim = 16,
        ZielvorgabeQ2 = 17,
        ZielvorgabeQZu = 18,
        EreignisKnoten = 19,
        EreignisLeitung = 20,
        EreignisSchieber = 21,
        EreignisWehr = 22,
        ET_Pumpe = 23,
        SteuerungsHoehe = 24,
        SteuerungsSchwelle = 25,
        SteuerungZielhoeheAbsolut = 26,
        SteuerungZielhoeheRelativ = 27,
        Laufzeit = 28
    }
}
