using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    /// <summary>
    /// Eine Registerseite des Einfärbedialogs (FrmColoring): Bestand, Ergebnisse, Flächen, Netzverfolgung.
    /// </summary>
    public interface IEinfaerbenPage
    {
        EKategorie Kategorie { get; }
        /// <summary>Schlüssel der Seite (Name der Registerkarte)</summary>
        string PageName { get; set; }
        /// <summary>Angezeigter Name der Registerkarte</summary>
        string DisplayName { get; set; }
        IEinfaerbungen Einfaerbungen { get; set; }
        IEinfaerbungUI EinfaerbungUI { get; set; }
        IStatistikUI StatistikUI { get; set; }
        IUnterkategorieUI UnterkategorieUI { get; set; }
        IEinfaerbungReadWrite EinfaerbungReadWrite { get; set; }
        IEinfaerbungenSetzen EinfaerbungenSetzen { get; set; }
        /// <summary>Speichert die aktive Einfärbung der Seite</summary>
        void Save();
        /// <summary>Löscht die aktive Einfärbung der Seite</summary>
        void Loeschen();
        /// <summary>Importiert Einfärbungen aus einer anderen Datenbank</summary>
        void Import();
    }
}
