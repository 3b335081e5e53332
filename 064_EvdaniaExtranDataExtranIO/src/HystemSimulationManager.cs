using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Oberflächenabfluss (Hystem): je Zeitschritt wird der Niederschlag jeder angeschlossenen Fläche
    /// mit dem Abflussbeiwert ihres Parametersatzes in einen Zufluss am oberen Schacht ihrer Haltung umgerechnet.
    /// </summary>
    public class HystemSimulationManager : ExtranManager
    {
        public delegate void FinishHystemEventHandler(BilanzdatenHystem bilanz);

        public new event FinishHystemEventHandler FinishEvent;

        private HystemParametersatzDO parameter;

        private List<FlaecheDO> flaechen = new List<FlaecheDO>();

        private Dictionary<RegenschreiberDO, RegenreiheDO> regenreihen = new Dictionary<RegenschreiberDO, RegenreiheDO>();

        private BilanzdatenHystem bilanz;

        private Dictionary<RegenschreiberDO, SummendatenRegenschreiber> summen;

        public bool SuppressCSVOutput { get; set; }

        public bool CreateReportDb { get; set; }

        public DateTime AktuellerZeitpunkt { get; private set; }

        /// <summary>
        /// Lockert die Prüfung für den Hystem-Lauf: Fehler beim Import brechen den Flächenabfluss nicht ab
        /// (Flächen ohne angeschlossene Haltung werden nicht berechnet).
        /// </summary>
        public static void RelaxeRules()
        {
            Evdania.Business.Framework.Configuration.Cfg.ExtranIO.AbbruchImportFehler = false;
        }

        public void Open(HystemParametersatzDO hyspar)
        {
            parameter = hyspar;
            flaechen = ExtranSystem.GetList<FlaecheDO>(f => f.HaltungRef != null && f.HaltungRef.SchachtObenRef != null);
            // Die Knoten, die Oberflächenabfluss erhalten, tragen den Oberflächenanschluss (die Welle überträgt nur an sie).
            flaechen.ForEach(f => f.HaltungRef.SchachtObenRef.Oberflaechenanschluss = true);
            // Die Regenreihe eines Regenschreibers kommt aus der Zuordnung des Parametersatzes.
            regenreihen = hyspar.GetRegenschreiberZuordnung().Where(z => z.RegenschreiberRef != null && z.RegenreiheRef != null)
                .GroupBy(z => z.RegenschreiberRef).ToDictionary(g => g.Key, g => g.First().RegenreiheRef);
            AktuellerZeitpunkt = hyspar.SimulationAnfang;
        }

        public bool InitSimulation()
        {
            if (parameter == null || parameter.Zeitschrittlaenge <= 0)
            {
                return false;
            }
            bilanz = new BilanzdatenHystem();
            bilanz.AnzahlHaltungen = flaechen.Select(f => f.HaltungRef).Distinct().Count();
            bilanz.Gesamtflaeche = flaechen.Sum(f => f.Groesse);
            // Befestigte Flächen sind undurchlässig, alle anderen durchlässig (wie RegenschreiberDO.AddFlaeche).
            bilanz.UndurchlaessigeFlaeche = flaechen.Where(f => f.Typ == ETypFlaechenArt2.Befestigt).Sum(f => f.Groesse);
            bilanz.DurchlaessigeFlaeche = bilanz.Gesamtflaeche - bilanz.UndurchlaessigeFlaeche;
            summen = flaechen.Where(f => f.RegenschreiberRef != null).Select(f => f.RegenschreiberRef).Distinct()
                .ToDictionary(r => r, r => new SummendatenRegenschreiber { RegenschreiberNr = r.Name });
            bilanz.listeRegenschreiber.AddRange(summen.Values);
            // Die Wasserbilanz jedes Abflussparametersatzes über seine Flächen.
            foreach (var satz in flaechen.Where(f => f.ParametersatzRef != null).GroupBy(f => f.ParametersatzRef))
            {
                satz.Key.Wasserbilanz = new WasserbilanzParameter { Name = satz.Key.Name, Flaeche = satz.Sum(f => f.Groesse) };
            }
            AktuellerZeitpunkt = parameter.SimulationAnfang;
            return true;
        }

        /// <summary>
        /// Rechnet einen Zeitschritt; false, wenn das Simulationsende erreicht ist.
        /// </summary>
        public bool StepSimulation()
        {
            if (AktuellerZeitpunkt >= parameter.SimulationEnde)
            {
                return false;
            }
            DateTime naechster = AktuellerZeitpunkt.AddMinutes(parameter.Zeitschrittlaenge);
            double sekunden = (naechster - AktuellerZeitpunkt).TotalSeconds;
            // Der Zufluss eines Schritts ersetzt den des vorigen.
            flaechen.ForEach(f => f.HaltungRef.SchachtObenRef.Oberflaechenzufluss = 0.0);
            foreach (var summe in summen)
            {
                summe.Value.Regensumme += regenreihen.TryGetValue(summe.Key, out RegenreiheDO reihe) ? reihe.CalcRegensumme(AktuellerZeitpunkt, naechster) : 0.0;
            }
            foreach (FlaecheDO flaeche in flaechen)
            {
                RegenreiheDO regen = null;
                if (flaeche.RegenschreiberRef != null)
                {
                    regenreihen.TryGetValue(flaeche.RegenschreiberRef, out regen);
                }
                // Niederschlag in mm über den Zeitschritt, Fläche in ha: 1 mm auf 1 ha sind 10 m³.
                double hoehe = regen == null ? 0.0 : regen.CalcRegensumme(AktuellerZeitpunkt, naechster);
                double beiwert = flaeche.ParametersatzRef?.AbflussbeiwertEnde ?? 1.0;
                double volumen = hoehe * 10.0 * flaeche.Groesse * beiwert;
                KnotenDO knoten = flaeche.HaltungRef.SchachtObenRef;
                knoten.Oberflaechenzufluss = knoten.Oberflaechenzufluss.GetValueOrDefault() + volumen / sekunden;
                bilanz.Gesamtabfluss += volumen;
                if (flaeche.Typ == ETypFlaechenArt2.Befestigt)
                {
                    bilanz.AbflussUndurchlaessigeFlaeche += volumen;
                }
                else
                {
                    bilanz.AbflussDurchlaessigeFlaeche += volumen;
                }
                if (flaeche.ParametersatzRef?.Wasserbilanz?.Flaeche > 0)
                {
                    flaeche.ParametersatzRef.Wasserbilanz.Abfluss += volumen / 10.0 / flaeche.ParametersatzRef.Wasserbilanz.Flaeche;
                }
            }
            bilanz.AnzahlSchritte++;
            AktuellerZeitpunkt = naechster;
            FireReportEvent(AktuellerZeitpunkt, string.Empty, ReportState.Simulation);
            return true;
        }

        public void FinishSimulation()
        {
            bilanz.SimulationEnde = AktuellerZeitpunkt;
            // Die Bilanz geht in die Ergebnisdatenbank, wenn eine geschrieben wird.
            if (CreateReportDb && ExtranSystem.ReportDatabase != null && ExtranSystem.ReportDatabase.IsOpen)
            {
                new ReportDBHystem { ExtranSystem = ExtranSystem }.Bilanz(bilanz);
            }
            FinishEvent?.Invoke(bilanz);
        }

        /// <summary>
        /// Ganzer Lauf: Knotenzuflüsse werden je Zeitschritt zurückgesetzt.
        /// </summary>
        public void Start()
        {
            if (!InitSimulation())
            {
                return;
            }
            List<KnotenDO> knoten = flaechen.Select(f => f.HaltungRef.SchachtObenRef).Distinct().ToList();
            do
            {
                knoten.ForEach(k => k.Oberflaechenzufluss = 0.0);
            }
            while (StepSimulation());
            FinishSimulation();
        }

        public void RunForSfAssistent(HystemParametersatzDO hyspar, EvdaniaSystem system)
        {
            ExtranSystem = system;
            Open(hyspar);
            Start();
            Close();
        }

        /// <summary>
        /// Der Flächenabfluss hat keinen Speicherzustand, der zu schreiben wäre.
        /// </summary>
        public void SchreibeSystemzustand()
        {
        }

        public void Close()
        {
            flaechen = new List<FlaecheDO>();
        }
    }
}
