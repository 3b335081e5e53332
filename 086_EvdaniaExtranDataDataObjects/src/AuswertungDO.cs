namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Jahresabschnitt
    /// </summary>
    public enum EJahresabschnitt
    {
        /// <summary>
        /// KeineAngabe at 0 makes it the default of an unset field.
        /// </summary>
        KeineAngabe = 0,
        Januar_Dezember = 1,
        Mai_September = 2,
        Oktober_April = 3

    }


	/// <summary>
	/// Unbekannt at 0 makes an uninitialised value read as unknown.
	/// </summary>
	public enum EKnotenart
	{
		Unbekannt = 0,
		InnererKnoten = 1,
		StartKnoten = 2,
		EndKnoten = 3,
		EinzelKnoten = 4,
		Innerknoten = InnererKnoten,
		Anfangsknoten = StartKnoten,
		Hand = StartKnoten,
		Endknoten = EndKnoten,
		Isoliert = EinzelKnoten
	}


    /// <summary>
    /// Values follow declaration order; reordering changes stored numbers.
    /// </summary>
    public enum EKostraTyp
    {
        KOS2000 = 0,
        KOS2010 = 1,
        KOS2010R = 2,
        KostraDWD2000 = KOS2000,
        // Names 033's rain statistics use
        KOSTRADWD = KOS2000, KOSTRADWD2010 = KOS2010, KOSTRADWD2010R = KOS2010R, KOSTRADWD2020 = Kostra2020,
        KostraDwd2000 = KOS2000,
        // Names 130's model-rain assistant uses
        Kostra2000 = KOS2000, Kostra2010 = KOS2010, Kostra2010R = KOS2010R, DWA = Kostra2020,
        KostraDWD2010 = KOS2010,
        KostraDWD2010Exakt = KOS2010R,
        KOSTRA_DWD_2010r = KOS2010R,
        KOSTRADWA2010 = KOS2010R,
        Kostra2020 = 3,
        KostraDWD2020 = Kostra2020,
        KOSTRA_2020 = Kostra2020,
        KOSTRADWD2010L = 4,
        KOSTRA_DWD_1 = 5,
        KOSTRA_DWD_1_6 = KOSTRA_DWD_1,
        KostraTS = 6,
        Staerkefunktion = 7,
        PatternFunction = 8,
        Unspecified = 9
    }

    public enum EFlurstueckTyp
    {
        Einzelflaechen = 0,
        Befestigungsgrad = 1,
        // FlurstueckDO names the two kinds by their areas: single areas (befestigt) or a
        // degree of imperviousness with a paved and an unpaved part (unbefestigt).
        befestigt = Einzelflaechen,
        unbefestigt = Befestigungsgrad,
        // the names 080's object dialog uses (a parcel of single areas, a normal parcel with a degree of imperviousness)
        Einzelflaeche = Einzelflaechen, Normal = Befestigungsgrad
    }
}
