using System.Data;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    /// <summary>
    /// Auswahl und Bearbeitung der Einfärbungen einer Seite (Kriterium und Tabelle der Bedingungen).
    /// </summary>
    public interface IEinfaerbungUI
    {
        /// <summary>Die gewählte Einfärbung</summary>
        IEinfaerbung ActiveEinfaerbung { get; set; }
        /// <summary>Tabelle der Bedingungen der gewählten Einfärbung</summary>
        DataTable GetTable();
        /// <summary>Zeigt die gewählte Einfärbung neu an</summary>
        void UpdateDisplay();
    }

    /// <summary>
    /// Auswahl der Unterkategorie (Knoten, Kanten, Gruppen, Flächen …) einer Seite.
    /// </summary>
    public interface IUnterkategorieUI
    {
        ESubKategorie SubKategorie { get; set; }
    }
}
