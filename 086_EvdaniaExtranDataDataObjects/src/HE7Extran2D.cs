namespace Evdania.Extran.Data.DataObjects
{
    public enum ETypFlaechenArt { Befestigt, Unbefestigt, Teilbefestigt, Natuerlich };

    public enum EAbflussart { Freispiegelabfluss, Druckabfluss, AbflussImGerinne };

    public enum EMaterialart { AZ, B, BS, CNS, EIS, FZ, GFK, GG, GGG, KST, MA, OB, P, PC, PCC, PE, PEHD, PH, PHB, PP, PVC, PVCU, SFB, SPB, SB, ST, STZ, SZB, W, ZG, MIX, BOD, RAS, PFL };

    /// <summary>
    /// Explicit values start at 1, so default(ENeigungsklasse) is 0 and matches no named member.
    /// </summary>
    public enum ENeigungsklasse : int { eins = 1, zwei = 2, drei = 3, vier = 4, fuenf = 5 };

	public enum EKanalart { Mischwasser, Regenwasser, Schmutzwasser };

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
	public enum EBerechnungSpeicherkonstante {Direkt, Fliesszeiten, Schwerpunktlaufzeit};
	public enum EHerkunft { Siedlungstyp, Direkt, Frischwasserverbrauch, Einwohner };
}
