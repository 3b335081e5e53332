using System.Collections.Generic;
using System.Data;

namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Eine Einfärbung (Datensatz der Tabelle Einfaerbung2) mit ihren Bedingungen.
    /// Umgesetzt von Evdania.Coloring.Einfaerbung2 (079) und Einfaerbung2DO (086).
    /// </summary>
    public interface IEinfaerbung
    {
        int? Version { get; set; }
        int Id { get; set; }
        /// <summary>Anzeigename der Einfärbung</summary>
        string DisplayName { get; set; }
        /// <summary>Primärschlüssel</summary>
        string InternerName { get; set; }
        string NameEinfaerbung { get; set; }
        /// <summary>Bearbeitungsmodus</summary>
        string Modus { get; set; }
        EKategorie Kategorie { get; set; }
        ESubKategorie SubKategorie { get; set; }
        EExecutingProgram Program { get; set; }
        ETypBedingung TypBedingung { get; set; }
        /// <summary>Alle Bedingungen dieser Einfärbung</summary>
        List<IEinfaerbeBedingung> EinfaerbeBedingungen { get; }
        IEinfaerbeBedingung AddNewBedingung();
        void RemoveBedingung(IEinfaerbeBedingung bedingung);
        void ClearBedingungen();
        /// <summary>Die zur Einfärbung gesetzte Tabelle der Bedingungen (Grid)</summary>
        object DataTable { get; set; }
        object Tag { get; set; }
        /// <summary>Einfärbung gegenüber der gespeicherten geändert</summary>
        bool HasChanged { get; set; }
        bool ReadFromRow(DataRow row);
        bool SetRow(DataRow row);
    }
}
