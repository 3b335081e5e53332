using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using static Evdania.Business.Framework.Configuration;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Start, Zeitschritt und Ende der Simulation: der Rechenkern führt die Zeitschleife und ruft je
    /// Zeitschritt die Ereignisse (Zufluss, Zeitschritt, Fehler) auf, die hier behandelt werden.
    /// </summary>
    public partial class ExtranSimulationManager
    {
        private static int GenauigkeitWasserstand = Cfg.ExtranIO.GenauigkeitWasserstand;
        private static int GenauigkeitDurchfluss = GetGenauigkeitDurchfluss();
        private static int GenauigkeitGeschwindigkeit = Cfg.ExtranIO.GenauigkeitGeschwindigkeit;

        /// <summary>
        /// Hinweise an den Rechenkern zur Netzgröße.
        /// </summary>
        public class Performancehinweise : IPerformanceHinweise
        {
            public bool TesteEindeutigkeit { get; set; }
            public int? AnzahlRohre { get; set; }
            public int? AnzahlSchaechte { get; set; }
        }

        private void InitSimulation(ExtranParametersatzDO par)
        {
            simulation.Init(par, par);
        }

        /// <summary>
        /// Rechnet die Simulation; der Rechenkern läuft bis zum Simulationsende oder bis ein Empfänger abbricht.
        /// </summary>
        public void Start()
        {
            simulation.Start();
        }

        public void Close()
        {
            // Pending reports must end before the reporters are closed.
            WaitForReporter();
            // The balance and peak values the finish of the run gathered (none after a failed open) go to the
            // reporters before they close.
            if (bilanzDaten.listeKanten != null)
            {
                ergebnisReporter.ForEach(r => r.Bilanz(bilanzDaten));
            }
            ergebnisReporter.ForEach(r => r.Close());
            wellendateien.ForEach(w => w.Close());
            control?.Close();
            control = null;
            if (simulation == null)
            {
                return;
            }
            extranSystem.GetList<EvdaniaObjektDO>().ForEach(s => s.DTO = null);
            simulation.Close();
            simulation = null;
        }

        private void simulation_ErrorEvent(ITimeStepEventArgs args)
        {
            anzahlErrorEvent++;
            Fehlermeldungen.Add(simulation.Error.Message);
        }

        /// <summary>
        /// Zuflusswellen auf die Knoten übertragen und an den Rechenkern geben.
        /// </summary>
        private void simulation_GetInflowEvent(ITimeStepEventArgs args)
        {
            if (wellendateien.Count == 0)
            {
                return;
            }
            wellendateien.ForEach(w => w.Transfer(args.Zeit, gueteSimulation, knotenListe, firstInflowWelle));
            firstInflowWelle = false;
            foreach (KnotenDO k in knotenListe)
            {
                k.StepWelle();
                if (k.DTO is IKnotenDTO dto)
                {
                    dto.Oberflaechenzufluss = k.Oberflaechenzufluss.GetValueOrDefault();
                }
            }
            args.DatenGesetzt = true;
        }

        /// <summary>
        /// Zum Berichtszeitpunkt laufende Daten übertragen; ein Abbruch des Empfängers hält den Rechenkern an.
        /// </summary>
        private void simulation_TimeStepEvent(ITimeStepEventArgs args)
        {
            // Die Stammdaten gehen beim ersten Rechenschritt an die Ergebnis-Reporter, vor allen laufenden Daten.
            if (firstTimeStep)
            {
                firstTimeStep = false;
                StammdatenUebertragen();
            }
            TimeSpan bericht = parameter.BerichtZeitschritt > TimeSpan.Zero ? parameter.BerichtZeitschritt : TimeSpan.FromMinutes(1);
            // Die erste Zeile steht einen Berichtszeitschritt nach dem Anfang, nicht beim ersten Rechenschritt.
            if (naechsterZeitpunktBericht == parameter.SimulationAnfang)
            {
                naechsterZeitpunktBericht += bericht;
            }
            if (args.Zeit < naechsterZeitpunktBericht)
            {
                return;
            }
            while (naechsterZeitpunktBericht <= args.Zeit)
            {
                naechsterZeitpunktBericht += bericht;
            }
            if (FireReportEvent(args.Zeit, ReportState.Simulation, simulation.RoutingTimestepMin, simulation.RoutingTimestepMax))
            {
                args.Stop = true;
            }
        }

        /// <summary>
        /// Systemzustand (Hotstart) schreiben, wenn eine Datei dafür angegeben ist.
        /// </summary>
        private void WriteHotstart(DateTime zeitpunkt, string datei = null, bool trockenwetter = false)
        {
            datei = datei ?? parameter.FinalHotStart;
            if (string.IsNullOrEmpty(datei))
            {
                return;
            }
            var export = new ExportHotStart { Dateiname = datei, ExtranSystem = extranSystem, DirectoryHinweis = parameter.Dateiname };
            try
            {
                export.WriteFile();
            }
            finally
            {
                export.Close();
            }
        }

        /// <summary>
        /// Nur simulierte Elemente mit Rechenkern-Objekt werden an Messwerte angepasst.
        /// </summary>
        private static bool IsAvailableForOnlineAdjustment(KnotenDO knoten)
        {
            return knoten.CanSimulate && knoten.DTO != null;
        }

        private static bool IsAvailableForOnlineAdjustment(KanteDO kante)
        {
            return kante.CanSimulate && kante.DTO != null;
        }

        /// <summary>
        /// Die Knoten einer angepassten Haltung gehören zur laufenden Ausgabe.
        /// </summary>
        private static void AddFlowAdjustmentNodesToRunningOutput(RohrDO rohr, HashSet<KnotenDO> laufend)
        {
            if (rohr.SchachtObenRef != null)
            {
                laufend.Add(rohr.SchachtObenRef);
            }
            if (rohr.SchachtUntenRef != null)
            {
                laufend.Add(rohr.SchachtUntenRef);
            }
        }
    }
}
