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
        /// <summary>
        /// Offenes Sonderprofil mit Höhe und Breite aus dem Referenzprofil.
        /// </summary>
        Sonderprofil_neu = 70,
        /// <summary>
        /// Benutzerdefiniertes geschlossenes Profil (SWMM CUSTOM); 084's SWMM export keeps it apart from the special profiles.
        /// </summary>
        BenutzerdefinierterProfilTyp = 71,
        // ISYBAU profile kinds the model has no own shape for
        BegehbarerSchlauchprofil = 200, Drachenprofil = 201, EiProfil225bis800Mit = 202, EiProfil225bis800Ohne = 203, Eiprofil195 = 204, Eiprofil_HB_3_2 = 205, Eiprofil_HB_ungl_3_2 = 206, Eiprofil_ZS = 207, Eiprofil_ungl_HB_3_2 = 208, Maulprofil__HB_16_2 = 209, Maulprofil__N_ungl_HB_16_2 = 210, Maulprofil__ungl_HB_16_2 = 211, Maulprofil_gedrueckt = 212, Maulprofil_gestaucht = 213, Maulprofil_gestreckt = 214, ParabelprofilB = 215, Pressleitung = 216, RECHTECK_OBEN_HALBKREIS = 217, RecktPrfArtOffen = 218, SohldruckGussrohre = 219, Trapezprofil2 = 220, USprofil = 221, UnbekanntRoF = 222, gemauertHB170 = 223,
        // Names 064 uses
        HaltungAusserBetrieb = 224, SchachtAusserBetrieb = 225, OptionalKreis = 226, OptionalEiProfil = 227,
        // Names 080's ring space assistant uses (values guessed: the shapes it turns into special profiles, and the three it leaves as they are)
        Ovoidprofil = 228, Schachtprofil = 229, StauraumrohrProfil = 230, FourCenter = 231, Tosprofil = 232, GeschlosseneTrapezprofil = 233, Stufenprofil = 234, Dreieckschacht = 235, Sechseckschacht = 236, ArcPoint = 237, MehreckigesProfil = 238, Rundkellerprofil = 239, Erdeiprofil = 240, TiefesNormalprofil = 241, SonderprofilNumerischGeradlinig = 242, SonderprofilNumerischKurvig = 243, SonderprofilNumerischSegmentiert = 244, Dachprofil = 245, GigaWahnWahn = 246, XXLWahnWahn = 247,
        // Names 080's pipe editor uses (values guessed: the open and the closed special profile, and new shapes)
        ssZwei_Halbellipsen = 248, ssEiprofil = 249, ssEiBiologisch = 250, ssStumpfeiVollstrahl = 251,
        Freiform = 252, Zusammengesetzt = 253, Verbundquerschnitt = 254,
        // Names of the older profile list the pipe dialog (056's UCKanteProfil, TooltipProvider) uses: the special profile on
        // an open NKanal profile, profiles with a second (and a third) geometry value, St. Venant (width read as roughness)
        SONDERPROFIL_S = 255, PRINZ_S = 256, ST_VENANT = 257, NKANAL = 258, EIFORM = 259, UNDEFINIERT_O = 260,
        MAULPROFIL = 261, EIPROFIL = 262, EUPROFIL = 263, MaulNachDWA612 = 264,
        // Width tables of 090's CrossSectionDrawingHelper that no shape above has
        KREISPROF = 265, RECHTECKPROF = 266, HUFEISEN2PROF = 267, HUFEISEN3PROF = 268, KASSETTENPROF = 269,
        DREIECKPROF = 270, HEBOIL1PROF = 271, HEBOIL2PROF = 272, HEBOEIPROF = 273,
        // Names 118/119's code uses from older schemes
        ECR = 902, EEF = 903, EEI = 904, EFA = 905, EGA = 906, EGC = 907, EGG = 908, EGR = 909, EIA = 910, EIC = 911,
        EIF = 912, EIG = 913, QuadratKante = 914, UNKNOWN = 915,
        // Names 056's flat-rate roughness wizard (AssistentPauschalkonzept) uses: another channel, a throttle section
        SpeedTable = 916, Drossel = 917
    }
}
