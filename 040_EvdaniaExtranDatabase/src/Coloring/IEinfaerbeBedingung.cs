using System.Data;
using Evdania.Basestructures;

namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Eine Bedingung einer Einfärbung (Datensatz der Tabelle EinfaerbeBedingung2): Farbe und Wert.
    /// Umgesetzt von Evdania.Coloring.EinfaerbeBedingung2 (079) und EinfaerbeBedingung2DO (086).
    /// </summary>
    public interface IEinfaerbeBedingung
    {
        int Version { get; set; }
        int Id { get; set; }
        int EinfaerbungId { get; set; }
        IEinfaerbung Einfaerbung { get; set; }
        EvdaniaColor EvdaniaColor { get; set; }
        ETypBedingung TypBedingung { get; set; }
        double Von { get; set; }
        double Bis { get; set; }
        int Enum { get; set; }
        string String60 { get; set; }
        bool Bool { get; set; }
        /// <summary>Anzahl der Objekte, die die Bedingung erfüllen</summary>
        int AnzahlObjekte { get; set; }
        /// <summary>Prüft, ob die Parameter korrekt gesetzt sind</summary>
        EFehlerEinfaerbeBedingung CheckBedingung();
        /// <summary>Zeile des Grids, die die Bedingung zeigt</summary>
        object DataRow { get; set; }
        object Tag { get; set; }
        bool ReadFromRow(DataRow row);
        NamedColoredLayer NamedColoredLayer { get; set; }
    }
}
