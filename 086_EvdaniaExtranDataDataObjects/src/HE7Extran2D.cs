namespace Evdania.Extran.Data.DataObjects
{
    public enum ETypFlaechenArt { Befestigt, Unbefestigt, Teilbefestigt, Natuerlich, Undurchlaessig = Befestigt, Durchlaessig = Unbefestigt };

    public enum EAbflussart { Freispiegelabfluss, Druckabfluss, AbflussImGerinne };

    public enum EMaterialart { AZ, B, BS, CNS, EIS, FZ, GFK, GG, GGG, KST, MA, OB, P, PC, PCC, PE, PEHD, PH, PHB, PP, PVC, PVCU, SFB, SPB, SB, ST, STZ, SZB, W, ZG, MIX, BOD, RAS, PFL };

    /// <summary>
    /// Explicit values start at 1, so default(ENeigungsklasse) is 0 and matches no named member.
    /// </summary>
    public enum ENeigungsklasse : int { eins = 1, zwei = 2, drei = 3, vier = 4, fuenf = 5, ST1E___0_5 = eins, GT7E___20 = fuenf };

	public enum EKanalart { Mischwasser, Regenwasser, Schmutzwasser, Sonderbauwerk, eRW = Regenwasser, eSW = Schmutzwasser };

	public enum EAbwasserArt
	{
		haeuslich,
		gewerblich,
		industriell,

		/// <summary>
		/// Pinned to 5, leaving values 3 and 4 unnamed; persisted numeric values depend on this.
		/// </summary>
		Regenwasser = 5,
		eSW = haeuslich,
	};
	public enum EBerechnungSpeicherkonstante {Direkt, Fliesszeiten, Schwerpunktlaufzeit, Aubach = Fliesszeiten, Empirisch = Schwerpunktlaufzeit, TFliessweg = Schwerpunktlaufzeit};
	public enum EHerkunft { Siedlungstyp, Direkt, Frischwasserverbrauch, Einwohner, Messdaten, eDirekt = Direkt, eFrischwasserverbrauch = Frischwasserverbrauch, eEinwohner = Einwohner, eMessdaten = Messdaten };
}
