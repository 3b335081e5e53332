namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Meldet, dass die Objektanzahlen der Bedingungen einer Einfärbung neu bestimmt sind.
    /// </summary>
    public delegate void AnzahlAktualisiert(IEinfaerbung einfaerbung);

    /// <summary>
    /// Wendet Einfärbungen auf die Netzansicht an und hebt sie auf
    /// (Evdania.Coloring.EinfaerbungenSetzenErgebnis, die Einfärbung des HE-Editors in 056).
    /// </summary>
    public interface IEinfaerbungenSetzen
    {
        void Einfaerben(IEinfaerbung einfaerbung);
        void Aufheben(IEinfaerbung einfaerbung);
        void Aufheben();
        /// <summary>Zuordnung der zuletzt eingefärbten Objekte zu ihren Farben</summary>
        object Zuordnung { get; }
        event AnzahlAktualisiert AnzahlAktualisiert;
    }
}
