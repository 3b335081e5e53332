namespace Evdania.Gips.Core
{
    /// <summary>
    /// Befehl zum Umbenennen der Schächte und Haltungen eines Strangs.
    /// </summary>
    public interface ICmdHaltungsstrangUmbenennen
    {
        int MaxLength { get; set; }
        int Startwert { get; set; }
        string Praefix { get; set; }
        string Postfix { get; set; }
        int Inkrement { get; set; }
        int Laenge { get; set; }
        char Auffuellzeichen { get; set; }
        bool AuffuellenVonLinks { get; set; }
        bool Rueckwaerts { get; set; }
        bool Haltungen { get; set; }
        bool Schaechte { get; set; }

        bool StrangPruefen(IStrang strang);
        bool UmbenennungPruefen(IStrang strang);
        bool Umbenennen(IStrang strang);
        bool CheckParameter(IStrang strang);
    }
}
