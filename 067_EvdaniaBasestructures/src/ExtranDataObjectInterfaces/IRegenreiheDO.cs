/*
 * Declares the contract for a data object holding one named series of timestamped values, each
 * value nullable, along with an id, a station and an interval width.
 */
using System;
using System.Collections.Generic;

namespace Evdania.Basestructures.ExtranDataObjectInterfaces
{
    /// <summary>
    /// Schnittstelle DataObjekt einer Regenreihe
    /// </summary>
    public interface IRegenreiheDO
    {
        int Id { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Start and end have no setter, so implementations must work them out themselves instead
        /// of having callers assign them.
        /// </summary>
        System.DateTime Regenbeginn { get; }
        System.DateTime Regenende { get; }
        string Station { get; set; }
        int Intervallbreite { get; set; }
        List<EvdaniaKeyValuePair<DateTime,double?>> Datenreihe { get; set; }

        void PrepareAddDatensatz();
        void AddDatensatz(DateTime zeit, double? wert);

        void AktualisiereGrenzen(); 
        void SortDaten();
    }
}
