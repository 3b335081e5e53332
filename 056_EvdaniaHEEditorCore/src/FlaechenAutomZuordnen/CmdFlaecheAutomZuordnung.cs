using Gips.Interface;
using EFlaechentyp = Gips.Interface.EFlaechentyp;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.HE_Editor.Core.Properties;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.FlaechenAutomZuordnen
{
    /// <summary>
    /// Kommando, um Flächen- und Flurstückselemente automatisch jeweils einer Haltung zuzuordnen
    /// </summary>
    public class CmdFlaecheAutomZuordnung
    {
        #region Felder

        readonly ExtranSystem _extranSystem;

        PropertyChangedEventHandler _propertyChangedEventHandler;

        private readonly double _assignWithinDistance;

        private int _eindeutigeZuweisungen;
        private int _keineZuweisungen;
        private int _flaechenGesamt;

        private EinzelflaechenAssignmentBuilder _assignmentMetric;

        bool doMW;
        bool doSW;
        bool doRW;
        bool doGebaeude;
        bool doGruen;
        bool doStrassen;
        bool doGewaesser;
        bool doFlurstuecke;
        bool doFlaechenBefGrad;
        bool transportHaltungenIgnorieren;
        bool nurUnzugeordneteFlaechenZuweisen;
        GruppeDO gruppe;
        List<RohrDO> _haltungen;
        List<RohrDO> _defekteHaltungen;

        #endregion

        #region Konstruktor

        /// <summary>
        /// Erstellt ein neues Zuweisungskommando
        /// </summary>
        /// <param name="extranSystem">Datenbank</param>
        /// <param name="distance">Zuweisungsdistanz in Metern, um Mittelpunkte einem Objekt zuzuordnen</param>
        /// <param name="propertyChangedEventHandler">Event, dass nach Ausführung des Kommandos abgefeuert werden soll. Um dann z. B. die Zuweisungsspalte im Flächenmanager zu ändern.</param>
        public CmdFlaecheAutomZuordnung(ExtranSystem extranSystem, double distance, PropertyChangedEventHandler propertyChangedEventHandler = null)
        {
            _extranSystem = extranSystem;
            _assignWithinDistance = distance;
            _assignmentMetric = new EinzelflaechenAssignmentBuilder(_assignWithinDistance);
            _propertyChangedEventHandler = propertyChangedEventHandler;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Diese Parameter legen bei <see cref="CreateAssignments"/> fest, welche Haltungen und Flächen berücksichtigt werden. <br></br>
        /// Steht z. B. doXY == false, werden XY-Flächen nicht berücksichtigt. <br></br>
        /// Ist doFlurstuecke oder doFlaechenBefGrad == true, werden Flurstücke statt Flächen zugewiesen.
        /// </summary>
        /// <param name="doMW">Mischwasserhaltungen berücksichtigen</param>
        /// <param name="doSW">Schmutzwasserhaltungen berücksichtigen</param>
        /// <param name="doRW">Regenwasserhaltungen berücksichtigen</param>
        /// <param name="doGebaeude">Gebäude-Flächen berücksichtigen</param>
        /// <param name="doGruen">Grün-Flächen berücksichtigen</param>
        /// <param name="doStrassen">Straßen-Flächen berücksichtigen</param>
        /// <param name="doGewaesser">Gewässer-Flächen berücksichtigen</param>
        /// <param name="doFlurstuecke">Flurstücke berücksichtigen</param>
        /// <param name="doFlaechenBefGrad">Flurstücke vom Typ Fläche mit Befestigungsgrad berücksichtigen</param>
        /// <param name="nurUnzugeordnete">Nur unzugeordnete Flächen und Flurstücke aktualisieren.</param>
        /// <param name="transportHaltungenIgnorieren">Haltungen, die als Transport-Haltung markiert sind, ignorieren.</param>
        /// <param name="gruppenZugehorigkeit">Nur Objekte dieser Gruppe berücksichtigen (optional).</param>
        public void SetZuweisungsOptionen(bool doMW, bool doSW, bool doRW, bool doGebaeude, bool doGruen, bool doStrassen, bool doGewaesser, bool doFlurstuecke, bool doFlaechenBefGrad, bool nurUnzugeordnete, bool transportHaltungenIgnorieren, GruppeDO gruppenZugehorigkeit)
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
            this.transportHaltungenIgnorieren = transportHaltungenIgnorieren;
            this.nurUnzugeordneteFlaechenZuweisen = nurUnzugeordnete;
            this.gruppe = gruppenZugehorigkeit;
        }

        /// <summary>
        /// Flächen, die die angegebenen Kriterien erfüllen
        /// </summary>
        /// <param name="nurUnzugeordnete">Flächen mit einer Zuordnung auslassen</param>
        /// <param name="gruppe">Flächen einer bestimmten Gruppe. Diese Option wird vom Gruppenmanager benutzt.</param>
        /// <returns>Passende Flächen-Objekte</returns>
        private IEnumerable<FlaecheDO> GetFlaechen(bool nurUnzugeordnete, GruppeDO gruppe)
        {
            IEnumerable<FlaecheDO> allFlaechen = gruppe != null ? gruppe.GetFlaechenListe() : _extranSystem.GetList<FlaecheDO>();
            List<FlaecheDO> flaechenToDo = new List<FlaecheDO>();

            if (doGebaeude)
            {
                // Each type filter adds a disjoint subset, so a surface can never be added twice,
                // whatever the combination of flags.
                flaechenToDo.AddRange(allFlaechen.Where(f => f.GetGipsFlaechentyp().Equals(EFlaechentyp.Gebaeudeflaeche)));
            }
            if (doGruen)
            {
                flaechenToDo.AddRange(allFlaechen.Where(f => f.GetGipsFlaechentyp().Equals(EFlaechentyp.Gruenflaeche)));
            }
            if (doStrassen)
            {
                flaechenToDo.AddRange(allFlaechen.Where(f => f.GetGipsFlaechentyp().Equals(EFlaechentyp.Strassenflaeche)));
            }
            if (doGewaesser)
            {
                flaechenToDo.AddRange(allFlaechen.Where(f => f.GetGipsFlaechentyp().Equals(EFlaechentyp.Gewaesserflaeche)));
            }
            // A surface counts as unassigned only when all four references are null; when the flag
            // is off, this filter keeps every surface.
            flaechenToDo = flaechenToDo.Where(f => !nurUnzugeordnete || (f.HaltungRef == null && f.FlurstueckRef == null && f.RegenwasserbehandlungRef == null && f.EinzelflaecheRef == null)).ToList();

            return flaechenToDo;
        }


        /// <summary>
        /// Flurstücke, die die angegebenen Kriterien erfüllen
        /// </summary>
        /// <param name="nurUnzugeordnete">Flurstücke mit einer Haltungszuordnung auslassen</param>
        /// <param name="gruppe">Flurstücke einer bestimmten Gruppe. Diese Option wird vom Gruppenmanager benutzt.</param>
        /// <returns>Passende Flurstück-Objekte</returns>
        private IEnumerable<FlurstueckDO> GetFlurstuecke(bool nurUnzugeordnete, GruppeDO gruppe)
        {
            List<FlurstueckDO> objectsToDo = new List<FlurstueckDO>();
            List<FlurstueckDO> allObjects = gruppe != null ? gruppe.GetObjektListe<FlurstueckDO>() : _extranSystem.GetList<FlurstueckDO>();
            if (doFlaechenBefGrad)
            {
                // Both parcel types come from the same list but are separated by Typ, so enabling
                // both flags never duplicates a parcel.
                objectsToDo.AddRange(allObjects.Where(ent => (!nurUnzugeordnete || ent.HaltungRef == null) && ent.Typ == EFlurstueckTyp.Befestigungsgrad));
            }
            if (doFlurstuecke)
            {
                objectsToDo.AddRange(allObjects.Where(ent => (!nurUnzugeordnete || ent.HaltungRef == null) && ent.Typ == EFlurstueckTyp.Befestigungsgrad));
            }

            return objectsToDo;
        }

        /// <summary>
        /// Haltungen, die zugeordnet werden sollen; filtert defekte Haltungen (fehlende Schächte oder leere Schachtkoordinaten) heraus
        /// </summary>
        private void PrepareHaltungslisten()
        {
            // A pipe is defective when either manhole is missing or has a null X or Y coordinate,
            // because no position could be computed for it.
            _defekteHaltungen = _extranSystem.GetLinkedList<RohrDO>().Where(r =>
            {
                if (r.SchachtObenRef == null || r.SchachtUntenRef == null)
                {
                    return true;
                }
                if (r.SchachtObenRef.XKoordinate == null || r.SchachtObenRef.YKoordinate == null ||
                r.SchachtUntenRef.XKoordinate == null || r.SchachtUntenRef.YKoordinate == null)
                {
                    return true;
                }
                return false;
            }).ToList();

            // Defective transport pipes are left out of the log and the warning box when transport
            // pipes are ignored anyway.
            if (transportHaltungenIgnorieren)
            {
                _defekteHaltungen.RemoveAll(r => r.Transporthaltung);
            }

            _defekteHaltungen.ForEach(d => Evdania.IO.Logger.Log.Message(string.Format(Resources.CmdAutoEinzelflächenzuweisungHaltungDefekt, d.Name)));

            List<RohrDO> linkedHaltungen = _extranSystem.GetLinkedList<RohrDO>().ToList();
            // Defective pipes must be removed before the sewer-type filter, so that only pipes
            // with complete manhole coordinates reach the distance search.
            linkedHaltungen.RemoveAll(_defekteHaltungen.Contains);
            if (transportHaltungenIgnorieren)
            {
                linkedHaltungen.RemoveAll(r => r.Transporthaltung);
            }

            // Only the ticked sewer types are kept; if none is ticked, the list is empty and every
            // object counts as unassigned.
            _haltungen = new List<RohrDO>();
            if (doMW)
            {
                _haltungen.AddRange(linkedHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Mischwasser)));
            }
            if (doSW)
            {
                _haltungen.AddRange(linkedHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Schmutzwasser)));
            }
            if (doRW)
            {
                _haltungen.AddRange(linkedHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Regenwasser)));
            }
        }

        /// <summary>
        /// Schreibt Haltung in Flaechen-Zuordnungsattribut, falls eineindeutige Zuordnung erfolgen kann
        /// </summary>
        public void CreateAssignments()
        {
            // The pipe list is built only on the first run, so option changes made after that
            // first call do not change which pipes are considered.
            if (_haltungen == null)
            {
                PrepareHaltungslisten();
            }

            // The counters are reset on every run, so ShowStatistics reports only the most recent
            // run.
            _flaechenGesamt = 0;
            _keineZuweisungen = 0;
            _eindeutigeZuweisungen = 0;

            // Parcels take priority: if either parcel option is set, surfaces are never processed
            // in the same run.
            if (doFlurstuecke || doFlaechenBefGrad)
            {
                List<FlurstueckDO> ents = GetFlurstuecke(nurUnzugeordnete: nurUnzugeordneteFlaechenZuweisen, gruppe: gruppe).ToList();
                _flaechenGesamt = ents.Count();

                foreach (FlurstueckDO ent in ents)
                {
                    /// Zuordnung zu einer einzelnen Haltung
                    _assignmentMetric.FindAssignmentPartner(ent, _haltungen.ToArray(), out int haltungsId);
                    // A partner id of -1 means no pipe was found within the distance; the object
                    // keeps its previous assignment.
                    if (haltungsId == -1)
                    {
                        _keineZuweisungen += 1;
                        continue;
                    }

                    // Haltung anhängen
                    if (_propertyChangedEventHandler != null)
                    {
                        // The handler is attached only for this single setter call, so the caller
                        // sees exactly the changes made by the assignment and none made later.
                        ent.PropertyChanged += _propertyChangedEventHandler;
                        ent.Haltung = _extranSystem.GetById<RohrDO>(haltungsId).Name;
                        ent.PropertyChanged -= _propertyChangedEventHandler;
                    }
                    else
                    {
                        ent.Haltung = _extranSystem.GetById<RohrDO>(haltungsId).Name;
                    }
                    _eindeutigeZuweisungen += 1;
                }
            }
            else
            {
                List<FlaecheDO> ents = GetFlaechen(nurUnzugeordneteFlaechenZuweisen, gruppe).ToList();
                _flaechenGesamt = ents.Count();

                foreach (FlaecheDO ent in ents)
                {
                    /// Zuordnung zu einer einzelnen Haltung
                    _assignmentMetric.FindAssignmentPartner(ent, _haltungen.ToArray(), out int haltungsId);
                    if (haltungsId == -1)
                    {
                        _keineZuweisungen += 1;
                        continue;
                    }

                    // Haltung anhängen
                    if (_propertyChangedEventHandler != null)
                    {
                        ent.PropertyChanged += _propertyChangedEventHandler;
                        ent.Haltung = _extranSystem.GetById<RohrDO>(haltungsId).Name;
                        ent.PropertyChanged -= _propertyChangedEventHandler;
                    }
                    else
                    {
                        ent.Haltung = _extranSystem.GetById<RohrDO>(haltungsId).Name;
                    }
                    _eindeutigeZuweisungen += 1;
                }
            }

            // Hinweis auf nicht berücksichtigte, defekte Haltungen
            if (_defekteHaltungen.Any())
            {
                // The warning is shown once per run, in addition to the per-pipe log entries
                // written during preparation.
                MessageBox.Show(Resources.CmdAutoEinzelflaechenzuweisungHaltungenNichtBeruecksichtigt);
            }
        }


        /// <summary>
        /// Zeigt die Anzahl der gewählten Flächen-Objekten an und wie viele eine eindeutige Zuordnung empfangen haben
        /// </summary>
        public void ShowStatistics()
        {
            string zuweisungInfo = Resources.CmdAutoEinzelflächenzuweisungFlaecheKonnteNichtZugewiesenWerden + Environment.NewLine;
            // The second line appears only when something failed; the format placeholders then
            // receive assigned, unassigned and total counts in that order.
            string maxDistanceReachedInfo = _keineZuweisungen > 0 ? Resources.CmdAutoEinzelflächenZuweisungnVonNFlächenKonntenNicht + Environment.NewLine : "";

            MessageBox.Show(string.Format(zuweisungInfo + maxDistanceReachedInfo, _eindeutigeZuweisungen, _keineZuweisungen, _flaechenGesamt));
        }
        #endregion
    }
}
