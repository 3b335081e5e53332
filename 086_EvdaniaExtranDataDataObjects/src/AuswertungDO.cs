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
		// Outlets on the boundary of an inner model (056's sub-graph wizard leaves them out as starts)
		KInnenmodelleRand = 5,
	}


    /// <summary>
    /// Values follow declaration order; reordering changes stored numbers.
    /// </summary>
    public enum EKostraTyp
    {
        KOS2000 = 0,
        KOS2010 = 1,
        KOS2010R = 2,
        // Names 130's model-rain assistant uses
        Kostra2020 = 3,
        KOSTRADWD2010L = 4,
        KOSTRA_DWD_1 = 5,
        KostraTS = 6,
        Staerkefunktion = 7,
        PatternFunction = 8,
        Unspecified = 9
    }

    public enum EFlurstueckTyp
    {
        Einzelflaechen = 0,
        Befestigungsgrad = 1,
        // Names 118/119's code uses from older schemes
        BefestigungsgradFlaecheBerechnet = 2, EINZELFLAECHE = 3, FlaecheBefGrad = 4, Flurstueck = 5, Neu = 6,
        Pauschalflaeche = 7, PLFlurstueck = 8, POLYGONAL = 9, VersiegelteFlaeche = 10, BESTANDSFLURSTUECK = 11,
        NEUES_FLURSTUECK = 12
    }
}
