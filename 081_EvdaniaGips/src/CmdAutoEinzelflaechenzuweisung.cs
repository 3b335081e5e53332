/*
 * Assigns Einzelflächen that have no Haltung yet to Haltungen of the project.
 * SetZuweisungsOptionen must run first, because its flags choose which Kanalarten and Flächentypen
 * take part. With every flag false, nothing is selected and every count stays zero.
 * CreateAssignments drops Haltungen whose manholes lack a reference or coordinates and passes each
 * selected Fläche with the filtered Haltungen to EinzelflaechenAssignmentBuilder. It stores the
 * name of the found Haltung and counts hits and misses, which ShowStatistics then reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;
using Evdania.Gips.Properties;
using Evdania.IO.Logger;
using Evdania.HE_Editor.Core.FlaechenAutomZuordnen;

namespace Evdania.Gips
{
    /// <summary>
    /// Weist Haltungen und Einzelflächen basierend auf der Entfernung zwischen Start und Ende der Haltung und den Flaechen zu.
    /// Dabei können der Suchradius sowie die einzubeziehenden Kanalarten und Flächentypen festgelegt werden.
    /// Berücksichtigt werden nur Flächen, die noch keiner Haltung zugeordnet sind.
    /// </summary>
    internal class CmdAutoEinzelflaechenzuweisung
    {
        private readonly GipsProject _projekt;
        private readonly double _assignWithinDistance; // Ab welcher Distanz noch zugewiesen wird
        private int _eindeutigeZuweisungen;      // Durchläufe in denen nur eine Haltung gefunden wurde
        private int _keineZuweisungen;           // Durchläufe in denen keine Haltung gefunden wurde
        private int _flaechenGesamt;
        /// <summary>
        /// Built once with the search distance; for each Fläche it yields the id of a partner
        /// Haltung, or -1 if there is none.
        /// </summary>
        private EinzelflaechenAssignmentBuilder _assignmentMetric;

        public CmdAutoEinzelflaechenzuweisung(GipsProject projekt, double distance)
        {
            _projekt = projekt;
            _assignWithinDistance = distance;
            _assignmentMetric = new EinzelflaechenAssignmentBuilder(_assignWithinDistance);
        }

        /// <summary>
        /// Snapshot of the selected Flächen, set and iterated by CreateAssignments.
        /// </summary>
        IEnumerable<FlaecheDO> flaechen;
        /// <summary>
        /// Liste von Flächen, die zugewiesen werden sollen
        /// </summary>
        private IEnumerable<FlaecheDO> GetFlaechenOhneZuweisung() {
            LinkedList<FlaecheDO> flaechenAll = _projekt.Daten.GetLinkedList<FlaecheDO>();

            // Flächentypen nach gewählten Zuweisungsoptionen einschränken
            List<FlaecheDO> flaechenSelected = new List<FlaecheDO>();
            // Each enabled type appends its matches, so with doGebaeude and doStrassen set the
            // list holds all Gebäudeflächen followed by all Straßenflächen; Flächen without a
            // GipsFlaechentyp never get in.
            if (doGebaeude) { flaechenSelected.AddRange(flaechenAll.Where(f => f.GipsFlaechentyp != null && f.GipsFlaechentyp.Value.Equals(EFlaechentyp.Gebaeudeflaeche))); }
            if (doGruen) { flaechenSelected.AddRange(flaechenAll.Where(f => f.GipsFlaechentyp != null && f.GipsFlaechentyp.Value.Equals(EFlaechentyp.Gruenflaeche))); }
            if (doStrassen) { flaechenSelected.AddRange(flaechenAll.Where(f => f.GipsFlaechentyp != null && f.GipsFlaechentyp.Value.Equals(EFlaechentyp.Strassenflaeche))); }
            if (doGewaesser) { flaechenSelected.AddRange(flaechenAll.Where(f => f.GipsFlaechentyp != null && f.GipsFlaechentyp.Value.Equals(EFlaechentyp.Gewaesserflaeche))); }

            // Only Flächen without a Haltung reference remain; the query is deferred, so it reads
            // HaltungRef when it is enumerated.
            return flaechenSelected.Where(f => f.HaltungRef == null);
        }

        bool doMW, doSW, doRW, doGebaeude, doGruen, doStrassen, doGewaesser;
        /// <summary>
        /// Methode zum setzen der Zuweisungsoptionen
        /// </summary>
        /// <param name="doMW">Mischwasserhaltungen einbeziehen</param>
        /// <param name="doSW">Schmutzwasserhaltungen einbeziehen</param>
        /// <param name="doRW">Regenwasserhaltungen einbeziehen</param>
        /// <param name="doGebaeude">Gebäudeflächen einbeziehen</param>
        /// <param name="doGruen">Grünflächen einbeziehen</param>
        /// <param name="doStrassen">Straßenflächen einbeziehen</param>
        /// <param name="doGewaesser">Gewässerflächen einbeziehen</param>
        public void SetZuweisungsOptionen(bool doMW, bool doSW, bool doRW, bool doGebaeude, bool doGruen, bool doStrassen, bool doGewaesser)
        {
            this.doMW = doMW;
            this.doSW = doSW;
            this.doRW = doRW;
            this.doGebaeude = doGebaeude;
            this.doGewaesser = doGewaesser;
            this.doGruen = doGruen;
            this.doStrassen = doStrassen;
          
        }


        /// <summary>
        /// Kerndurchlauf
        /// </summary>
        public void CreateAssignments()
        {
            // A Haltung counts as defective when either manhole reference or any of the four
            // manhole coordinates is missing; these are logged by name, left out of the search and
            // reported in a message box after the loop.
            List<RohrDO> haltungenMitDefekterGeometrie = _projekt.Daten.GetLinkedList<RohrDO>().Where(r => r.SchachtObenRef == null || r.SchachtUntenRef == null
                || r.SchachtObenRef.XKoordinate == null || r.SchachtObenRef.YKoordinate == null || r.SchachtUntenRef.XKoordinate == null || r.SchachtUntenRef.YKoordinate == null).ToList();

            haltungenMitDefekterGeometrie.ForEach(d => Logger.Log.Message(string.Format(Resources.CmdAutoEinzelflächenzuweisungHaltungDefekt, d.Name)));

            List<RohrDO> haltungenZuweisung = _projekt.Daten.GetLinkedList<RohrDO>().ToList();
            haltungenZuweisung.RemoveAll(haltungenMitDefekterGeometrie.Contains);

            List<RohrDO> haltungenZuweisungFiltered = new List<RohrDO>();
            // The three Kanalarten differ, so each Haltung enters the filtered list at most once;
            // Haltungen of any other Kanalart are never candidates.
            if(doMW) {haltungenZuweisungFiltered.AddRange(haltungenZuweisung.Where(r => r.Kanalart.Equals(EKanalart.Mischwasser)));}
            if(doSW) {haltungenZuweisungFiltered.AddRange(haltungenZuweisung.Where(r => r.Kanalart.Equals(EKanalart.Schmutzwasser)));}
            if(doRW) {haltungenZuweisungFiltered.AddRange(haltungenZuweisung.Where(r => r.Kanalart.Equals(EKanalart.Regenwasser)));}
            

            // ToList fixes the Flächen before the loop assigns Haltungen, so the total and the
            // loop see the same set.
            flaechen = GetFlaechenOhneZuweisung().ToList();
            
            _flaechenGesamt = flaechen.Count();

            foreach (FlaecheDO flaeche in flaechen)
            {
                int partner = -1;
                // A partner of -1 means no Haltung was found; any other value is the id used below
                // to fetch the RohrDO.
                _assignmentMetric.FindAssignmentPartner(flaeche, haltungenZuweisungFiltered.ToArray(), out partner, false);
                if (partner == -1)                   
                {
                    _keineZuweisungen++;
                    continue;
                }

                else
                {
                    // The network's change handler is attached before Haltung is set, so this
                    // assignment raises it; the Haltung is stored by its name.
                    flaeche.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
                    flaeche.Haltung = _projekt.Daten.GetById<RohrDO>(partner).Name;
                    _eindeutigeZuweisungen++;
                }
            }

            if (haltungenMitDefekterGeometrie.Any())
            {
                MessageBox.Show(Resources.CmdAutoEinzelflaechenzuweisungHaltungenNichtBeruecksichtigt);
            }
        }

        /// <summary>
        /// Reads the counters filled by CreateAssignments, so it belongs after that call. The
        /// format arguments are assigned, unassigned and total Flächen, in that order; the second
        /// line appears only if a Fläche stayed unassigned, e.g. 8 of 10 gives both lines with 8, 2
        /// and 10.
        /// </summary>
        public void ShowStatistics()
        {
            string output1 = Resources.CmdAutoEinzelflächenzuweisungFlaecheKonnteNichtZugewiesenWerden + Environment.NewLine;
            string output2 = _keineZuweisungen > 0 ? Resources.CmdAutoEinzelflächenZuweisungnVonNFlächenKonntenNicht + Environment.NewLine : "";

            MessageBox.Show(string.Format(output1 + output2, _eindeutigeZuweisungen, _keineZuweisungen, _flaechenGesamt));
        }
    }
}
