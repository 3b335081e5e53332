using System;
using System.Collections.Generic;

namespace Evdania.Basestructures.ExtranDataObjectInterfaces
{
    /// <summary>
    /// Schnittstelle DataObjekt einer Messdaten-Zeitreihe, wie sie die Messdaten-Importe füllen und vergleichen
    /// (umgesetzt von MessdatenDO).
    /// </summary>
    public interface IMessdatenDO
    {
        int Id { get; set; }
        string Name { get; set; }
        List<EvdaniaKeyValuePair<DateTime, double?>> Datenreihe { get; set; }

        /// <summary>Vor dem ersten AddDatensatz aufzurufen.</summary>
        void PrepareAddDatensatz();
        void AddDatensatz(DateTime zeit, double? wert);
        void AktualisiereGrenzen();
        void SortDaten();

        /// <summary>Setzt den Zeitreihentyp nach dem Namen seines Enum-Werts; false, wenn der Name keiner ist.</summary>
        bool TrySetEnumZeitreiheTyp(string zeitreihenTyp);
        /// <summary>Anzeigename des Zeitreihentyps.</summary>
        string GetZeitreiheTyp();
        /// <summary>Übersetzt einen Anzeigenamen in den Namen des Enum-Werts.</summary>
        bool TryParseTypDisplaynameToTypEnumName(string typDisplayName, out string typEnumName);
    }
}
