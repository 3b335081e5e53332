/*
 * Assigns surfaces or land parcels to the nearest usable sewer pipe within a distance limit and
 * reports the counts. SetZuweisungsOptionen must run first: with every flag false, no pipes and no
 * surfaces are selected. CreateAssignments builds the pipe list once per instance, picks either
 * parcels or surfaces, and lets EinzelflaechenAssignmentBuilder find each partner pipe. It writes
 * the pipe name into the object and updates counters that ShowStatistics displays afterwards.
 */
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
using Evdania.Gips.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.IO;

namespace Evdania.Gips
{
    class CmdFlaecheAutomZuordnung
    {
        /// <summary>
        /// Shared by every run; the builder and the pipe list are built once per instance.
        /// </summary>
        private readonly GipsProject _projekt;
        private readonly double _assignWithinDistance;
        /// <summary>
        /// Counts objects that got a pipe. Objects without a centroid also end in
        /// _keineZuweisungen, because the builder then reports -1.
        /// </summary>
        private int _eindeutigeZuweisungen;
        private int _keineZuweisungen;
        private int _flaechenGesamt;

        /// <summary>
        /// The builder caches pipe midpoints on its first call. Later option changes therefore do
        /// not change which pipes are considered.
        /// </summary>
        private EinzelflaechenAssignmentBuilder _assignmentMetric;
        private bool doMW;
        private bool doSW;
        private bool doRW;
        private bool doGebaeude;
        private bool doGruen;
        private bool doStrassen;
        private bool doGewaesser;
        private bool doFlurstuecke;
        private bool doFlaechenBefGrad;
        private bool transportHaltungenIgnorieren;
        private bool nurUnzugeordneteFlaechenZuweisen;
        private GruppeDO gruppe;
        /// <summary>
        /// Stays null until the first CreateAssignments, which uses null as the signal to build it.
        /// </summary>
        private List<RohrDO> _haltungen;
        private List<RohrDO> _defekteHaltungen;

        public CmdFlaecheAutomZuordnung(GipsProject projekt, double distance)
        {
            _projekt = projekt;
            _assignWithinDistance = distance;
            _assignmentMetric = new EinzelflaechenAssignmentBuilder(_assignWithinDistance);
        }

        public void SetZuweisungsOptionen(bool doMW, bool doSW, bool doRW, bool doGebaeude, bool doGruen, bool doStrassen,
            bool doGewaesser, bool doFlurstuecke, bool doFlaechenBefGrad, bool nurUnzugeordnete, bool transportHaltungenIgnorieren, GruppeDO gruppenZugehorigkeit)
        {
            this.doMW = doMW;
            this.doSW = doSW;
            this.doRW = doRW;
            this.doGebaeude = doGebaeude;
            this.doGewaesser = doGewaesser;
            this.doGruen = doGruen;
            this.doStrassen = doStrassen;
            this.doFlurstuecke = doFlurstuecke;
            this.doFlaechenBefGrad = doFlaechenBefGrad;
            this.nurUnzugeordneteFlaechenZuweisen = nurUnzugeordnete;
            this.transportHaltungenIgnorieren = transportHaltungenIgnorieren;
            this.gruppe = gruppenZugehorigkeit;
        }

        private IEnumerable<FlaecheDO> GetFlaechen(bool nurUnzugeordnete, GruppeDO gruppe)
        {
            // Without a group, the whole project's surfaces are taken.
            var allFlaechen = gruppe?.GetFlaechenListe() ?? _projekt.Daten.GetList<FlaecheDO>();
            var flaechenOhneBodentyp = new List<FlaecheDO>();
            if (doGebaeude)
            {
                // Surfaces without a type are never selected. The type filters are disjoint, so no
                // surface is added twice.
                flaechenOhneBodentyp.AddRange(allFlaechen.Where(f => f.GipsFlaechentyp.HasValue && f.GipsFlaechentyp.Value.Equals(EFlaechentyp.Gebaeudeflaeche)));
            }

            if (doGruen)
            {
                flaechenOhneBodentyp.AddRange(allFlaechen.Where(f => f.GipsFlaechentyp.HasValue && f.GipsFlaechentyp.Value.Equals(EFlaechentyp.Gruenflaeche)));
            }

            if (doStrassen)
            {
                flaechenOhneBodentyp.AddRange(allFlaechen.Where(f => f.GipsFlaechentyp.HasValue && f.GipsFlaechentyp.Value.Equals(EFlaechentyp.Strassenflaeche)));
            }

            if (doGewaesser)
            {
                flaechenOhneBodentyp.AddRange(allFlaechen.Where(f => f.GipsFlaechentyp.HasValue && f.GipsFlaechentyp.Value.Equals(EFlaechentyp.Gewaesserflaeche)));
            }

            // Because && binds tighter than ||, this reads !nurUnzugeordnete || (no pipe && no
            // parcel). With the option set, a surface already linked to either is skipped.
            return flaechenOhneBodentyp.Where(f => !nurUnzugeordnete || f.HaltungRef == null && f.FlurstueckRef == null);
        }

        private IEnumerable<FlurstueckDO> GetFlurstuecke(bool nurUnzugeordnete, GruppeDO gruppe)
        {
            var flurstuecke =  new List<FlurstueckDO>();

            var allFlurstuecke = gruppe?.GetObjektListe<FlurstueckDO>() ?? _projekt.Daten.GetList<FlurstueckDO>();

            if (doFlaechenBefGrad)
            {
                // Parcels count as unassigned only by their pipe reference.
                flurstuecke.AddRange(allFlurstuecke.Where(ent => (!nurUnzugeordnete || ent.HaltungRef == null) && ent.Typ == EFlurstueckTyp.BefestGrad));
            }

            if (doFlurstuecke)
            {
                flurstuecke.AddRange(allFlurstuecke.Where(ent => (!nurUnzugeordnete || ent.HaltungRef == null) && ent.Typ == EFlurstueckTyp.Flurstueck));
            }

            return flurstuecke;
        }

        private void PrepareHaltungslisten()
        {
            //Defekte Haltungen (die entweder am oberen oder unteren Ende keine Positions-Koordinaten haben herausfiltern) und dann falls ein entsprechender Wert gegeben ist, herausfiltern
            _defekteHaltungen =
                _projekt.Daten.GetLinkedList<RohrDO>().Where(r => r.SchachtObenRef == null || r.SchachtUntenRef == null || !r.SchachtObenRef.XKoordinate.HasValue || !r.SchachtObenRef.YKoordinate.HasValue || !r.SchachtUntenRef.XKoordinate.HasValue || !r.SchachtUntenRef.YKoordinate.HasValue).ToList();
            // Defective transport pipes are dropped from the defect list, so they are neither
            // logged nor trigger the final message box.
            if (transportHaltungenIgnorieren)
            {
                _defekteHaltungen.RemoveAll(r => r.Transporthaltung);
            }

            //Loggingmeldung
            _defekteHaltungen.ForEach(d => Logger.Log.Message(string.Format(Resources.CmdAutoEinzelflächenzuweisungHaltungDefekt, d.Name)));

            var allHaltungen = _projekt.Daten.GetLinkedList<RohrDO>().ToList();

            allHaltungen.RemoveAll(_defekteHaltungen.Contains);
            if (transportHaltungenIgnorieren)
            {
                allHaltungen.RemoveAll(r => r.Transporthaltung);
            }

            _haltungen = new List<RohrDO>();
            // Only pipes of a selected sewer type are used. With no type flag set, _haltungen is
            // empty and every object ends unassigned.
            if (doMW)
            {
                _haltungen.AddRange(allHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Mischwasser)));
            }

            if (doSW)
            {
                _haltungen.AddRange(allHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Schmutzwasser)));
            }

            if (doRW)
            {
                _haltungen.AddRange(allHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Regenwasser)));
            }
        }

        public void CreateAssignments()
        {
            // The list is prepared only once, so a second run uses the pipes chosen by the options
            // at the first run.
            if (_haltungen == null)
            {
                PrepareHaltungslisten();
            }

            _flaechenGesamt = 0;
            _keineZuweisungen = 0;
            _eindeutigeZuweisungen = 0;

            // Parcel mode wins: if either parcel flag is set, surface type flags are ignored for
            // this run.
            if (doFlurstuecke || doFlaechenBefGrad)
            {
                var flurstuecke = GetFlurstuecke(nurUnzugeordneteFlaechenZuweisen, gruppe).ToList();
                _flaechenGesamt = flurstuecke.Count();
                foreach (var flurstueck in flurstuecke)
                {
                    int haltungsId;
                    // The return value is ignored, and a failed lookup also yields -1. The array
                    // is rebuilt for every parcel, though the builder reads it only while its
                    // cache is empty.
                    _assignmentMetric.FindAssignmentPartner(flurstueck, _haltungen.ToArray(), out haltungsId);

                    if (haltungsId == -1)
                    {
                        _keineZuweisungen++;
                        continue;
                    }

                    // The network handler is attached only around the setter, so this single
                    // change reaches it. Detaching keeps subscriptions from piling up on repeated
                    // runs.
                    flurstueck.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
                    // The assignment is made by pipe name, looked up from the returned id.
                    flurstueck.Haltung = _projekt.Daten.GetById<RohrDO>(haltungsId).Name;
                    flurstueck.PropertyChanged -= _projekt.Netz.aPropertyChangedEventHandler;
                    _eindeutigeZuweisungen++;
                }
            }
            else
            {
                var flaechen = GetFlaechen(nurUnzugeordneteFlaechenZuweisen, gruppe).ToList();
                _flaechenGesamt = flaechen.Count();

                foreach (var flaeche in flaechen)
                {
                    int haltungsId;
                    _assignmentMetric.FindAssignmentPartner(flaeche, _haltungen.ToArray(), out haltungsId);

                    if (haltungsId == -1)
                    {
                        _keineZuweisungen++;
                        continue;
                    }

                    flaeche.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
                    flaeche.Haltung = _projekt.Daten.GetById<RohrDO>(haltungsId).Name;
                    flaeche.PropertyChanged -= _projekt.Netz.aPropertyChangedEventHandler;
                    _eindeutigeZuweisungen++;
                }
            }

            // Shown after every run in which pipes lacked shaft coordinates.
            if (_defekteHaltungen.Any())
            {
                System.Windows.Forms.MessageBox.Show(Resources.CmdAutoEinzelflaechenzuweisungHaltungenNichtBeruecksichtigt);
            }
        }

        public void ShowStatistics()
        {
            //Statistik anzeigen
            string msg = Resources.CmdAutoEinzelflächenzuweisungFlaecheKonnteNichtZugewiesenWerden + System.Environment.NewLine;
            // The format arguments are passed as assigned, unassigned, total. For example, with 10
            // of 10 assigned the second line is left out.
            string notAssignedMessage = _keineZuweisungen > 0 ? Resources.CmdAutoEinzelflächenZuweisungnVonNFlächenKonntenNicht + System.Environment.NewLine : "";

            System.Windows.Forms.MessageBox.Show(string.Format(msg + notAssignedMessage,_eindeutigeZuweisungen,_keineZuweisungen,_flaechenGesamt));
        }
    }
}
