namespace Evdania.Extran.Data.DataObjects
{
    public enum ETypFlaechenArt { Befestigt, Unbefestigt, Teilbefestigt, Natuerlich,
        // further names of the same kinds, and the kinds the code keeps apart
        Gerinne = 4, Unbestimmt = 5,
        // Names the ISYBAU XML import and export (054) use
        ePerzentZiemlichDicht = Teilbefestigt
};

    public enum EAbflussart { Freispiegelabfluss, Druckabfluss, AbflussImGerinne,
        Kreis = Freispiegelabfluss, Drossel = Druckabfluss,
        // Names the ISYBAU XML import and export (054) use (kind of wastewater: K, D, G)
        Schmutz = 10, Regen = 11, SchmutzUndRegenwasser = Regen, Mischwasser = 12
};

    public enum EMaterialart { AZ, B, BS, CNS, EIS, FZ, GFK, GG, GGG, KST, MA, OB, P, PC, PCC, PE, PEHD, PH, PHB, PP, PVC, PVCU, SFB, SPB, SB, ST, STZ, SZB, W, ZG, MIX, BOD, RAS, PFL,
        Unbekannt, MATERIALART_UNDEFINED = Unbekannt, Beton_Hystem_nach_Dennis = B,
        Steinzeugbruch = SZB, SonstigesMaterial = Unbekannt,
        // Names the ISYBAU XML import and export (054) use
        Stalrohr_ausgekleidet = 100
};

    /// <summary>
    /// Explicit values start at 1, so default(ENeigungsklasse) is 0 and matches no named member.
    /// </summary>
    public enum ENeigungsklasse : int { eins = 1, zwei = 2, drei = 3, vier = 4, fuenf = 5,
        NK1 = 1, NK2 = 2, NK3 = 3, NK4 = 4, NK5 = 5, eNeigungsklasse0 = 0, eNeigungsklasse1 = 1, ST1E___0_5 = 1, GT7E___20 = 5,
        flach = 1, Kleiner_05_Prozent = 1, Zwischen_05_und_3_Prozent = 2, Zwischen_3_und_10_Prozent = 3, Groesser_gleich_10_Prozent = 4,
        // Names the ISYBAU XML import and export (054) use
        sehr_gering = eins, mittel = drei,
        // Names 118/119's code uses from older schemes
        Eben = 6, Gross = 7
};

	public enum EKanalart { Mischwasser, Regenwasser, Schmutzwasser,
        Sonderbauwerk = 3, Unbekannt = 4,
        Trennung = Schmutzwasser,
        /// <summary>ZEBEV system code 4 (read from the parameter file), kept apart from the others.</summary>
        RSK = 5
};

	public enum EAbwasserArt
	{
		haeuslich,
		gewerblich,
		industriell,

		/// <summary>
		/// Pinned to 5, leaving values 3 and 4 unnamed; persisted numeric values depend on this.
		/// </summary>
		Regenwasser = 5,

		Schmutzwasser = haeuslich,
		eSW = haeuslich,
	};
	public enum EBerechnungSpeicherkonstante {Direkt, Fliesszeiten, Schwerpunktlaufzeit,
        SSK = Fliesszeiten,
        SkSAbflussfaktor = 3, KalypsoWahlweise = 4, KoenigAgBetrWi51 = 5, Aubach = 6, Empirisch = 7, TFliessweg = 8,
        // Names the ISYBAU XML import and export (054) use
        Verkuerzung = 9
    };
	public enum EHerkunft { Siedlungstyp, Direkt, Frischwasserverbrauch, Einwohner,
        Teileinzugsgebiet = Siedlungstyp,
        eMessdaten = 4, Gepumpt = 5, Trockenwetter = 6, Stadt = 7,
        // Names 084's SWMM import uses
        Standard = Direkt,
        // Names the ISYBAU XML import and export (054) use
        Hauptstrom = 8,
        // Names 118/119's code uses from older schemes
        Ezg_und_Hydraulik = 9,
        // Einzeleinleiter, die der Grobnetz-Assistent (056) anlegt
        EAutomatischErzeugt = 10
    };
}
