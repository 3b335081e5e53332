using System.Data;
using Evdania.Basestructures;

namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Eine Bedingung einer Einfärbung: Wertebereich, Text, Aufzählungswert oder Wahrheitswert und
    /// die Farbe, mit der die Objekte eingefärbt werden, die sie erfüllen.
    /// </summary>
    public interface IEinfaerbeBedingung
    {
        int Id { get; set; }
        IEinfaerbung Einfaerbung { get; set; }
        int EinfaerbungId { get; set; }
        ETypBedingung TypBedingung { get; set; }
        double Von { get; set; }
        double Bis { get; set; }
        string String60 { get; set; }
        int Enum { get; set; }
        bool Bool { get; set; }
        EvdaniaColor EvdaniaColor { get; set; }
        NamedColoredLayer NamedColoredLayer { get; set; }
        int AnzahlObjekte { get; set; }
        int Version { get; set; }
        object Tag { get; set; }
        object DataRow { get; set; }
        EFehlerEinfaerbeBedingung CheckBedingung();
        bool ReadFromRow(DataRow row);
    }
}
