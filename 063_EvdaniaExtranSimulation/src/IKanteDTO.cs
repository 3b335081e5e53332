/*
 * Result interface for one network edge. Current flow, volume and status can be read and written.
 * Maxima and their times, Froude numbers, utilisation, backwater ratio, stability index and event
 * figures are read-only. Substance values are addressed by an integer index. Wasserstand and
 * Validate come from INetzobjektDTO.
 */
using System;

namespace Evdania.Extran.Simulation
{
    public interface IKanteDTO : INetzobjektDTO
    {  

        void GetCurrentData();

        /// <summary>
        /// These three setters let callers overwrite the current state, while every statistic below
        /// is get-only.
        /// </summary>
        double Durchfluss { get; set; }
        double Volumen { get; set; }
        double Status { get; set; }

        void UseLocalRules();

        double MaximaleGeschwindigkeit {get;}
        double MaximaleFroudeZahl {get;}
        double Geschwindigkeit { get; }

        // für Anschlussdiagramm
        double  WasserstandOben { get; }
        double WasserstandUnten { get; }

        //Bilanz
        double  MaximalerDurchfluss { get; }
        double  MaximalerWasserstand { get; }
        double  AnzahlZeitkritisch { get; }
        double  RueckstauverhaeltnisMin { get; }
        DateTime ZeitpunktMaximaleGeschwindigkeit { get; }
        DateTime ZeitpunktMaximalerDurchfluss { get; }


        double Froude { get; }
        double MaximalerWasserstandOben { get; }
        double MaximalerWasserstandUnten { get; }
        double LaengeSimulation { get; }
        DateTime  ZeitpunktMaximalerWasserstandOben { get; }
        DateTime ZeitpunktMaximalerWasserstandUnten { get; }

        double  GanglinieDauer { get; }
        double  GanglinieVolumen { get; }
        double Auslastung { get; }
        int FlowClass { get; }
        double Rueckstauverhaeltnis { get; }
        int StabilitaetsIndex { get; }

        /// <summary>
        /// The same integer substance index is used by EreignisMasseGet, MasseGet and Abgabefracht.
        /// </summary>
        void StoffkonzentrationSet(int index, double value);
        double StoffkonzentrationGet(int index);
        double EreignisMasseGet(int index_);
        double MasseGet(int index_);
        /// <summary>
        /// Über die Kante abgegebene Fracht eines Stoffs
        /// </summary>
        double Abgabefracht(int index_);

        /// <summary>
        /// Takes an area and returns a partial-fill height for this edge's profile.
        /// </summary>
        double GetHoeheTeilfuellung(double flaeche);

        //Ereignisbilanzierung
        bool ImEreignis { get; }
        double EreignisVolumen { get; }
        double EreignisMaxDurchfluss { get; }
        DateTime EreignisAnfang { get; }
        DateTime EreignisEnde { get; }
        /// <summary>
        /// The only event member that is settable; the others are read-only.
        /// </summary>
        int EreignisAnzahl { get; set; }

        double DurchflussBerechnen();

		void Hotstart(double wert);
    }
}
