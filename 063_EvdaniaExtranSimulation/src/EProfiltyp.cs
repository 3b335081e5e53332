namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Values are explicit and not contiguous: 28 to 49, 56 and 70 to 899 are unused, so never
    /// derive a type by counting or by range checks.
    /// </summary>
    public enum EProfiltyp
    {
        Unbekannt = 0,
        Kreis = 1,
        Rechteck = 2,
        Ei = 3,
        MaulUsa = 4,
        Halbschale = 5,
        KreisGestreckt = 6,
        KreisUeberhoeht = 7,
        EiUeberhoeht = 8,
        EiBreit = 9,
        EiGedrueckt = 10,
        Drachen = 11,
        Maul = 12,
        MaulUeberhoeht = 13,
        MaulGedrueckt = 14,
        MaulGestreckt = 15,
        MaulGestaucht = 16,
        Haube = 17,
        Parabel = 18,
        RechteckSohleGeneigt2zu1 = 19,
        RechteckSohleGeneigt1zu1 = 20,
        RechteckSohleGeneigt1zu2 = 21,
        RechteckSohleGeneigtHoriz2B2zu1 = 22,
        RechteckSohleGeneigtHoriz2B1zu1 = 23,
        RechteckSohleGeneigtHoriz2B1zu2 = 24,
        RechteckSohleGeneigtHoriz4B2zu1 = 25,
        RechteckSohleGeneigtHoriz4B1zu1 = 26,
        RechteckSohleGeneigtHoriz4B1zu2 = 27,
        /// <summary>
        /// Trapez and Doppeltrapez sit at 900 and 901, far above the other codes; keep these
        /// numbers as they are.
        /// </summary>
        Trapez = 900,
        Doppeltrapez = 901,
        /// <summary>  Abwasserfernleitung / pressure pipe  </summary>
        Druckrohrleitung = 50,
        FilledCircular = 51,
        RechteckOffen = 52,
        Dreieck = 53,
        EllipseHorizontal = 54,
        EllipseVertikal = 55,
        /// <summary>
        /// There is no member with value 56.
        /// </summary>
        Parabolic = 57,
        Power = 58,
        RechteckSpitz = 59,
        RechteckRund = 60,
        ModBasketHandle = 61,
        Hufeisen = 62,
        Gotisch = 63,
        Catenary = 64,
        SemiElliptisch = 65,
        BasketHandle = 66,
        SemiKreis = 67,
        /// <summary>  special profile  </summary>
        Sonderprofil = 68,
        Grabenprofil = 69,
    }
}
