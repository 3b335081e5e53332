using System.Collections.Generic;
using System.Data;

namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Eine Einfärbung: Kategorie, Art der Bedingungen und die Liste der Einfärbebedingungen.
    /// Umgesetzt vom Datenobjekt (Einfaerbung2DO) und von der Einfärbung der Ergebnisanzeige.
    /// </summary>
    public interface IEinfaerbung
    {
        int Id { get; set; }
        string NameEinfaerbung { get; set; }
        string InternerName { get; set; }
        string DisplayName { get; }
        string Modus { get; set; }
        int? Version { get; set; }
        bool HasChanged { get; set; }
        EKategorie Kategorie { get; set; }
        ESubKategorie SubKategorie { get; set; }
        ETypBedingung TypBedingung { get; set; }
        EExecutingProgram Program { get; set; }
        List<IEinfaerbeBedingung> EinfaerbeBedingungen { get; }
        object Tag { get; set; }
        object DataTable { get; set; }
        IEinfaerbeBedingung AddNewBedingung();
        void RemoveBedingung(IEinfaerbeBedingung bedingung);
        void ClearBedingungen();
        bool ReadFromRow(DataRow row);
        bool SetRow(DataRow row);
    }
}
