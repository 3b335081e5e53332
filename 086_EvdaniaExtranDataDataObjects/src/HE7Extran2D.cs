namespace Evdania.Extran.Data.DataObjects
{
    public enum ETypFlaechenArt { Befestigt, Unbefestigt, Teilbefestigt, Natuerlich,
        // the kinds the code keeps apart
        Gerinne = 4, Unbestimmt = 5
};

    public enum EAbflussart { Freispiegelabfluss, Druckabfluss, AbflussImGerinne,
        // Names the ISYBAU XML import and export (054) use (kind of wastewater: K, D, G)
        Schmutz = 10, Regen = 11, Mischwasser = 12
};

    public enum EMaterialart { AZ, B, BS, CNS, EIS, FZ, GFK, GG, GGG, KST, MA, OB, P, PC, PCC, PE, PEHD, PH, PHB, PP, PVC, PVCU, SFB, SPB, SB, ST, STZ, SZB, W, ZG, MIX, BOD, RAS, PFL,
        Unbekannt,
        // Names the ISYBAU XML import and export (054) use
        Stalrohr_ausgekleidet = 100,
        // Names 056's flat-rate roughness wizard (AssistentPauschalkonzept) uses: the other channels
        Rigole = 101, Quelltopf = 102
};

    /// <summary>
    /// Explicit values start at 1, so default(ENeigungsklasse) is 0 and matches no named member.
    /// </summary>
    public enum ENeigungsklasse : int { eins = 1, zwei = 2, drei = 3, vier = 4, fuenf = 5,
        eNeigungsklasse0 = 0,
        // Names 118/119's code uses from older schemes
        Eben = 6, Gross = 7
};

	public enum EKanalart { Mischwasser, Regenwasser, Schmutzwasser,
        Sonderbauwerk = 3, Unbekannt = 4,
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
	};
	public enum EBerechnungSpeicherkonstante {Direkt, Fliesszeiten, Schwerpunktlaufzeit,
        SkSAbflussfaktor = 3, KalypsoWahlweise = 4, KoenigAgBetrWi51 = 5, Aubach = 6, Empirisch = 7, TFliessweg = 8,
        // Names the ISYBAU XML import and export (054) use
        Verkuerzung = 9
    };
	public enum EHerkunft { Siedlungstyp, Direkt, Frischwasserverbrauch, Einwohner,
        eMessdaten = 4, Gepumpt = 5, Trockenwetter = 6, Stadt = 7,
        // Names the ISYBAU XML import and export (054) use
        Hauptstrom = 8,
        // Names 118/119's code uses from older schemes
        Ezg_und_Hydraulik = 9,
        // Einzeleinleiter, die der Grobnetz-Assistent (056) anlegt
        EAutomatischErzeugt = 10
    };
}
