/*
 * Keeps assignment lines (Zuordnungslinie) between source objects of an ExtranSystem and the
 * objects they drain into, and mirrors those lines in an IZuordnungslinieLayer. The sources are
 * areas, treatment plants, outer catchments, parcels, single dischargers and, in FogPro mode,
 * street drains. Construction subscribes to PropertyChanged on every watched object and to the
 * system's add and delete events. Generate builds lines from each source's current references, and
 * the handlers then patch single lines in place, rebuilding only when needed. Two dictionaries
 * index the same line objects by source id and by target id, and each create, retarget and delete
 * path keeps both in step. Dispose removes the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NetTopologySuite.Geometries;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Business.Framework;
using Evdania.Gis.Editor.Zuordnungslinien;

namespace Evdania.HE_Editor.Core.Zuordnungslinien
{
    /// <summary>
    /// Every watched object holds a delegate to this instance until Dispose removes it, so a live
    /// generator stays attached to the whole model.
    /// </summary>
    public class ZuordnungslinienGenerator : IZuordnungslinienGenerator, IDisposable
    {
        #region member fields

		/// <summary>
		/// The model whose object lists, GetById lookups and add/delete events drive all line work;
		/// every handler and every Create path resolves ids through it.
		/// </summary>
		private readonly ExtranSystem m_extranSystem;
        /// <summary>
        /// Lines keyed by zl.Id. Lookups elsewhere pass source object ids here, so the code treats
        /// a line's Id and its source's id as the same number. Only one line per key is kept, and a
        /// later registration overwrites the earlier one.
        /// </summary>
        private Dictionary<int, Zuordnungslinie> m_zuordnungslinieBySourceId;                                       // Zuordnungslinie per Id der Quelle
        /// <summary>
        /// Reverse index from target id to all lines ending there. It lets a change to a Haltung,
        /// Knoten, RWB or Flaeche target reach every incoming line. Sets are created lazily in
        /// RegisterAssignmentLine and may remain as empty sets after deletions.
        /// </summary>
        private Dictionary<int, HashSet<Zuordnungslinie>> m_zuordnungslinieByTargetId;                              // Menge vonZuordnungslinie per Id des Ziels
		
		/// <summary>
		/// Read once in the constructor; for the instance's lifetime it decides whether
		/// StrassenablaufDO objects get a handler and a line.
		/// </summary>
		private readonly bool _isFogPro;

		/// <summary>
		/// Property name a source can raise to force a full delete-and-recreate of its line. Each
		/// handler tests it first, before its watched-property set.
		/// </summary>
		private const string UNDEF_REF = "undefinedReference"; 

        // Properties, die eine Änderung eines Objekts (Dienstobjekt) von Type F bewirken, das möglicherweise Quelle einer Zuordnungslinie ist.
        private readonly HashSet<string> m_flaecheProperties = new HashSet<string>{"Geometry", "Haltung", "HaltungRef", "Regenwasserbehandlung", "RegenwasserbehandlungRef", "Einzelflaeche", "EinzelflaecheRef", "Flaechentyp", "Parametersatz", "Name"};
        /// <summary>
        /// Translates Flaeche property names into the line property names that are re-announced
        /// through NotifyPropertyChanged; e.g. a change of "Parametersatz" is passed on as
        /// "Abflussparameter" on the line.
        /// </summary>
        private readonly Dictionary<string, string> m_flaechePropertyMapping = new Dictionary<string, string> 
            { { "Name", "NameStartpunkt" }, { "Flaechentyp", "FlaechenTyp" }, {"Parametersatz", "Abflussparameter"}

            };

        // Properties, die eine Änderung eines Objekts (Dienstobjekt) von Type R bewirken, das möglicherweise Quelle einer Zuordnungslinie ist.
        private readonly HashSet<string> m_regenwasserBehandlungProperties = new HashSet<string> { "Geometry", "Haltung", "HaltungRef", "Name" };            

        // Properties, die eine Änderung eines Objekts (Dienstobjekt) von Type E bewirken, das möglicherweise Quelle einer Zuordnungslinie ist.
        private readonly HashSet<string> m_einzugsflaecheProperties = new HashSet<string> { "Geometry", "Name", "Haltung", "HaltungRef", "Regenwasserbehandlung", "RegenwasserbehandlungRef" };   

        // Properties, die eine Änderung eines Objekts (Dienstobjekt) von Type FStk bewirken, das möglicherweise Quelle einer Zuordnungslinie ist.
        private readonly HashSet<string> m_FlurstueckProperties = new HashSet<string> { "Geometry", "Name", "Haltung", "HaltungRef", "Regenwasserbehandlung","RegenwasserbehandlungRef" };   

        // Properties, die eine Änderung eines Objekts (Dienstobjekt) von Type AG bewirken, das möglicherweise Quelle einer Zuordnungslinie ist.
        private readonly HashSet<string> m_aussengebietProperties = new HashSet<string> { "Geometry", "Name", "Schacht", "SchachtRef" };

        // Properties, die eine Änderung eines Objekts (Dienstobjekt) von Type EE bewirken, das möglicherweise Quelle einer Zuordnungslinie ist.
        private readonly HashSet<string> m_einzeleinleiterProperties = new HashSet<string> { "Geometry", "Name", "Rohr", "RohrRef", UNDEF_REF };

        // Properties, die eine Änderung eines Objekts (Dienstobjekt) von Type SA bewirken, das möglicherweise Quelle einer Zuordnungslinie ist.
        private readonly HashSet<string> m_strassenablaufProperties = new HashSet<string> { "Geometry", "Name", "Anschlussschacht", "AnschlussschachtRef", UNDEF_REF };   

		// Properties, die eine Änderung einer Haltung (Dienstobjekt) bewirken, das möglicherweise Ziel einer Zuordnungslinie ist.
        private readonly HashSet<string> m_haltungProperties = new HashSet<string> { "Name", "Geometry" };
        
		// Properties, die eine Änderung eines Knotens (Dienstobjekt) bewirken, das möglicherweise Ziel einer Zuordnungslinie ist.
		private readonly HashSet<string> m_knotenProperties = new HashSet<string> { "Name", "Geometry" };

        #endregion

        #region constructors

        /// <summary>
        /// Fields and both indices are set before Initialize, because subscribing makes the
        /// handlers live. No line is created here; GenerateAll or GenerateForIds builds them.
        /// </summary>
        public ZuordnungslinienGenerator(ExtranSystem extranSystem, IZuordnungslinieLayer layer)
        {
            m_extranSystem = extranSystem;
            Layer = layer;

            m_zuordnungslinieBySourceId = new Dictionary<int, Zuordnungslinie>();
            m_zuordnungslinieByTargetId = new Dictionary<int, HashSet<Zuordnungslinie>>();
			
			// EditorManager.Manager is read only here, so a later change of the FogPro mode is not
			// seen by this instance.
			_isFogPro = EditorManager.Manager.IsFogPro;

            Initialize();
        }

        #endregion

        #region eigene Properties

        /// <summary>
        /// Map layer that receives Add, Delete, Refresh, filter and scheme calls; the private
        /// setter is used only in the constructor.
        /// </summary>
        public IZuordnungslinieLayer Layer { get; private set; }

        #endregion

        #region öffentliche Methoden

        /// <summary>
        /// Attaches one handler per object type to each object already in the system. Objects added
        /// later are caught by ExtranSystemOnAddingEntity, and Dispose walks the same lists to
        /// detach. RohrDO and KnotenDO are watched only as targets.
        /// </summary>
        private void Initialize()
        {
            // Property Changed Eventhandlers
			foreach (var flaeche in m_extranSystem.GetList<FlaecheDO>())
			{
				flaeche.PropertyChanged += FlaecheOnPropertyChanged;
			}
			foreach (var rwb in m_extranSystem.GetList<RegenwasserbehandlungDO>())
			{
				rwb.PropertyChanged += RegenwasserbehandlungRefOnPropertyChanged;
			}
			foreach (var gis in m_extranSystem.GetList<AussengebietDO>())
			{
				gis.PropertyChanged += AussengebietOnPropertyChanged;
			}
			foreach (var haltung in m_extranSystem.GetList<RohrDO>())
			{
				haltung.PropertyChanged += HaltungOnPropertyChanged; 
			}
			foreach (var knoten in m_extranSystem.GetList<KnotenDO>())
			{
				knoten.PropertyChanged += KnotenOnPropertyChanged;
			}
			foreach (var flaeche in m_extranSystem.GetList<GipsEinzugsflaecheDO>())
			{
				flaeche.PropertyChanged += EinzugsflaecheOnPropertyChanged;
			}
			foreach (var flaeche in m_extranSystem.GetList<FlurstueckDO>())
			{
				flaeche.PropertyChanged += FlurstueckOnPropertyChanged;
			}
			foreach (var haltung in m_extranSystem.GetList<EinzeleinleiterDO>())
			{
				haltung.PropertyChanged += EinzeleinleiterOnPropertyChanged;
			}
			
			// Street drains are wired only in FogPro mode, matching the same check in Generate,
			// CreateForSource and ExtranSystemOnAddingEntity.
			if (_isFogPro)
			{
				foreach (var haltung in m_extranSystem.GetList<StrassenablaufDO>())
				{
					haltung.PropertyChanged += StrassenabflaufOnPropertyChanged;
				}
			}

            // entityChanged Eventhandlers
            m_extranSystem.DeletingEntity += ExtranSystemOnDeletingEntity;
            // DeletingEntity detaches handlers while GetById can still return the object;
            // DeletedEntity cleans up the lines after removal.
            m_extranSystem.DeletedEntity += ExtranSystemOnDeletedEntity;
            m_extranSystem.AddingEntity += ExtranSystemOnAddingEntity;
        }

        /// <summary>
        /// Builds and indexes a line between two given ids. It returns null when either id does not
        /// resolve to a ModellObjektDO. The line enters both indices but, unlike the
        /// CreateForSource methods, is not passed to Layer.Add here.
        /// </summary>
        public IZuordnungslinie ResisterExistingLine(int sourceId, int targetId)
        {
            var source = m_extranSystem.GetById(sourceId) as ModellObjektDO;
            var target = m_extranSystem.GetById(targetId) as ModellObjektDO;

            bool success = (source != null) && (target != null);

            if (!success) return null;
            var zl = new Zuordnungslinie(source, target);
            RegisterAssignmentLine(zl);
            return zl;
        }

        // Registriert die übergebene Zuordnungslinie.
        private void RegisterAssignmentLine(Zuordnungslinie zl)
        {
            // Indexer assignment instead of Add, so registering a line for a key that already has
            // one replaces the entry instead of throwing; ChangeTarget relies on this when it
            // re-registers the same line object.
            m_zuordnungslinieBySourceId[zl.Id] = zl;

            // The target set is created on first use. Being a HashSet, it does not add the same
            // line twice when a line is registered again.
            if (!m_zuordnungslinieByTargetId.ContainsKey(zl.IdEndpunkt))
            {
                m_zuordnungslinieByTargetId[zl.IdEndpunkt] = new HashSet<Zuordnungslinie>();

            }

            m_zuordnungslinieByTargetId[zl.IdEndpunkt].Add(zl);
        }

        /// <summary>
        /// Covers every source object in the system. Existing index entries are not cleared first;
        /// by-source entries with the same key are overwritten by RegisterAssignmentLine.
        /// </summary>
        public bool GenerateAll()
        {
            return Generate();
        }

        /// <summary>
        /// Restricts generation to the given ids; ids of targets, or of objects of no source type,
        /// match none of the loops.
        /// </summary>
        public  bool GenerateForIds(HashSet<int> sourceIds)
        {            
            return Generate(sourceIds);
        }

        /// <summary>
        /// Erzeugt alle möglichen Zuordnungslinien für Datenbankobjekte mit der entsprechendem Id 
        /// und speichert sie in den zugehörigen Layer.
        /// </summary>
        /// <param name="ids"> Wenn null, dann für alle Datenbankobjekte des Ext-Projektes der Baustein aufgerufen wird.</param>
        private bool Generate(HashSet<int> ids = null)
        {
            // Running total of lines added to the layer across all source types; it decides the
            // return value and whether the scheme is applied.
            int erzeugt = 0;
            //Zuordnungslinie von Flächen zum Netzobjekt im Stauraum
            foreach (var flaeche in m_extranSystem.GetList<FlaecheDO>())
            {
                // A null id set means no filter; otherwise only listed sources are processed.
                if (ids == null || ids.Contains(flaeche.Id))
                    erzeugt += CreateForSourceFlaeche(flaeche);
            }
            // The Where clause repeats the null checks of CreateForSourceRegenwasserbehandlung, so
            // plants without geometry or with an unplaced Haltung are skipped before the id test.
            foreach (var anlage in m_extranSystem.GetList<RegenwasserbehandlungDO>().Where(r => r.Geometry != null && r.HaltungRef?.Geometry != null))
            {
                if (ids == null || ids.Contains(anlage.Id))
                    erzeugt += CreateForSourceRegenwasserbehandlung(anlage);
            }

            //AG-Polygone zum anzuschließenden Knoten
            foreach (var ua in m_extranSystem.GetList<AussengebietDO>())
            {
                if (ids == null || ids.Contains(ua.Id))
                    erzeugt += CreateForSourceAussengebiet(ua);
            }
            //Nur in Extran/GipsPro
            foreach (var flaeche in m_extranSystem.GetList<GipsEinzugsflaecheDO>())
            {
                if (ids == null || ids.Contains(flaeche.Id))
                    erzeugt += CreateForSourceEinzugsflaeche(flaeche);
            }
            foreach (var flaeche in m_extranSystem.GetList<FlurstueckDO>())
            {
                if (ids == null || ids.Contains(flaeche.Id))
                    erzeugt += CreateForSourceFlurstueck(flaeche);
            }


            foreach (var ez in m_extranSystem.GetList<EinzeleinleiterDO>())
            {
                if (ids == null || ids.Contains(ez.Id))
                    erzeugt += CreateForSourceEinzeleinleiter(ez);
            }

            if (_isFogPro)
            {
                foreach (var sa in m_extranSystem.GetList<StrassenablaufDO>())
                {
                    if (ids == null || ids.Contains(sa.Id))
                        erzeugt += CreateForSourceStrassenablauf(sa);
                }
            }

            // With nothing created the method returns false and skips ApplyScheme; e.g.
            // GenerateForIds({7}), where object 7 has no geometry, leaves erzeugt at 0.
            if (erzeugt == 0) return false;
            // Verbindungslinien in den Themen der Layeransicht darstellen.
            Layer.ApplyScheme();

            return true;
        }

        /// <summary>
        /// Aktualisiert die Sichtbarkeit der Zuordnungslinien infolge von
        /// geänderten Visibility-IFs der Objekte auf der/-en Quell- und Zielseite.
        /// </summary>
        public void UpdateNetzfilter()
        {
            // The flag stays true while visibilities are recomputed and the filter applied. It is
            // cleared before the single explicit ApplyScheme call at the end.
            Layer.IgnoreApplyScheme = true;
            // 1. Sichtbarkeit der Zuordnungslinien aktualisieren
            foreach ( Zuordnungslinie zl in m_zuordnungslinieBySourceId.Values )
            {
                // All lines are recomputed before ApplyFilter, which reads each Visible flag
                // through GetVisibility.
                zl.UpdateVisibity();
            }

            // 2. Sichtbarkeit in der Karte aktualisieren
            Layer.ApplyFilter(GetVisibility);
            Layer.IgnoreApplyScheme = false;

            // Verbindungslinien in den Themen der Layeransicht darstellen.
            Layer.ApplyScheme();
        }

        /// <summary>
        /// Filter callback for the layer: an id with no registered line is reported as hidden, and
        /// the indexer is never called for it.
        /// </summary>
        private bool GetVisibility(int id)
        {
            if (!m_zuordnungslinieBySourceId.ContainsKey(id)) return false;
            return (m_zuordnungslinieBySourceId[id]).Visible;
        }

        /// <summary>
        /// Empties both indices and the layer but keeps every event subscription. Later property
        /// changes can therefore create lines again through the handlers' create branches.
        /// </summary>
        public void Clear()
        {
            m_zuordnungslinieBySourceId.Clear();
            m_zuordnungslinieByTargetId.Clear();

            Layer.Clear();
        }

        /// <summary>
        /// Removes the lines of the given sources from the by-source index and the layer, then
        /// purges them from every target set. MarkedForDeletion links the two steps: the target
        /// index is keyed by target, so lines are flagged and all sets are swept with RemoveWhere.
        /// Ids without a line are ignored.
        /// </summary>
        private void DeleteForSources(List<int> sourceIds)
        {
            var idsToRemove = new HashSet<int>();
            foreach (var sourceId in sourceIds)
            {
                if (m_zuordnungslinieBySourceId.ContainsKey(sourceId))
                {
                    m_zuordnungslinieBySourceId[sourceId].MarkedForDeletion = true;
                    m_zuordnungslinieBySourceId.Remove(sourceId);
                    idsToRemove.Add(sourceId);
                }
            }

            // The layer is called only when at least one line was found, and ToList copies the set
            // into the List that Layer.Delete takes.
            if (idsToRemove.Any()) Layer.Delete(idsToRemove.ToList());

            // This sweep visits every target set even for a single source id, so its cost grows
            // with the number of targets.
            foreach (var value in m_zuordnungslinieByTargetId.Values)
            {
                value.RemoveWhere(l => l.MarkedForDeletion);
            }
        }

        /// <summary>
        /// Called from ExtranSystemOnDeletedEntity. It re-evaluates every source whose line ends at
        /// this target through UpdateForSources, which creates whatever line their current
        /// references still allow. The ids are copied into a list first because UpdateForSources
        /// calls RemoveWhere on this same set, and changing a HashSet while enumerating it throws.
        /// The index entry is dropped last.
        /// </summary>
        private void DeleteForTarget(int targetId)
        {
            if (m_zuordnungslinieByTargetId.ContainsKey(targetId))
            {
                List<int> ids = new List<int>();
                foreach (var zl in m_zuordnungslinieByTargetId[targetId])
                {
                    ids.Add(zl.Id);
                }
                UpdateForSources(ids);
                m_zuordnungslinieByTargetId.Remove(targetId);
            }
        }

        /// <summary>
        /// Creates at most one line for a Flaeche, because the branches exclude each other. The
        /// first needs no RWB and the second needs an RWB with geometry, and both need
        /// EinzelflaecheRef to be null, which the third rules out. The precedence is therefore
        /// Einzelflaeche, then Regenwasserbehandlung, then Haltung. E.g. a Flaeche with a placed
        /// HaltungRef and a placed RWB gets only the line to the RWB. Returns 0 or 1.
        /// </summary>
        private int CreateForSourceFlaeche(FlaecheDO flaeche)
        {
            int erzeugt = 0;
            // A source without geometry is not on the map and gets no line.
            if (flaeche.Geometry == null) return erzeugt; //gar nicht im Plan
            
            // An RWB that is set but has no geometry fails both this test and the next one, so
            // such a Flaeche gets no line at all.
            if (flaeche.RegenwasserbehandlungRef == null && flaeche.HaltungRef?.Geometry != null && flaeche.EinzelflaecheRef == null)
            {
                var zl = new Zuordnungslinie(flaeche, flaeche.HaltungRef);
                if (zl.Geometry != null)
                {
                    RegisterAssignmentLine(zl);
                    Layer.Add(zl);
                    ++erzeugt;
                }
            }
            if (flaeche.RegenwasserbehandlungRef?.Geometry != null && flaeche.EinzelflaecheRef == null)
            {
                var zl = new Zuordnungslinie(flaeche, flaeche.RegenwasserbehandlungRef);
                if (zl.Geometry != null)
                {
                    RegisterAssignmentLine(zl);
                    Layer.Add(zl);
                    ++erzeugt;
                }
            }

            // The id check keeps a Flaeche from being linked to itself when it is its own
            // Einzelflaeche.
            if (flaeche.EinzelflaecheRef?.Geometry != null && flaeche.Id != flaeche.EinzelflaecheRef.Id)
            {
                var zl = new Zuordnungslinie(flaeche, flaeche.EinzelflaecheRef);
                RegisterAssignmentLine(zl);
                Layer.Add(zl);
                ++erzeugt;
            }
            return erzeugt;
        }

        /// <summary>
        /// Same pattern as for FlaecheDO, without the Einzelflaeche case. An RWB reference, when
        /// present, suppresses the Haltung line, so the result is 0 or 1. An RWB without geometry
        /// yields none.
        /// </summary>
        private int CreateForSourceEinzugsflaeche(GipsEinzugsflaecheDO flaeche)
        {
            int erzeugt = 0;
            if (flaeche.Geometry == null) return erzeugt; //gar nicht im Plan
            
            if (flaeche.RegenwasserbehandlungRef == null && flaeche.HaltungRef?.Geometry != null)
            {
                var zl = new Zuordnungslinie(flaeche, flaeche.HaltungRef);
                if (zl.Geometry != null)
                {
                    RegisterAssignmentLine(zl);
                    Layer.Add(zl);
                    ++erzeugt;
                }
            }
            if (flaeche.RegenwasserbehandlungRef?.Geometry != null)
            {
                var zl = new Zuordnungslinie(flaeche, flaeche.RegenwasserbehandlungRef);
                if (zl.Geometry != null)
                {
                    RegisterAssignmentLine(zl);
                    Layer.Add(zl);
                    ++erzeugt;
                }
            }

            return erzeugt;
        }

        /// <summary>
        /// Same rules as CreateForSourceEinzugsflaeche, applied to parcels: an RWB with geometry
        /// wins over the Haltung, and an RWB that is set but unplaced leaves the parcel without a
        /// line.
        /// </summary>
        private int CreateForSourceFlurstueck(FlurstueckDO flaeche)
        {
            int erzeugt = 0;
            if (flaeche.Geometry == null) return erzeugt; //gar nicht im Plan

            if (flaeche.RegenwasserbehandlungRef == null && flaeche.HaltungRef?.Geometry != null)
            {
                var zl = new Zuordnungslinie(flaeche, flaeche.HaltungRef);
                if (zl.Geometry != null)
                {
                    RegisterAssignmentLine(zl);
                    Layer.Add(zl);
                    ++erzeugt;
                }
            }
            if (flaeche.RegenwasserbehandlungRef?.Geometry != null)
            {
                var zl = new Zuordnungslinie(flaeche, flaeche.RegenwasserbehandlungRef);
                if (zl.Geometry != null)
                {
                    RegisterAssignmentLine(zl);
                    Layer.Add(zl);
                    ++erzeugt;
                }
            }
            return erzeugt;
        }


        /// <summary>
        /// Single-target source: a line is created only when both ends have geometry and the built
        /// line itself has a geometry, so the result is 0 or 1.
        /// </summary>
        private int CreateForSourceRegenwasserbehandlung(RegenwasserbehandlungDO regenwasserbehandlung)
        {
            if (regenwasserbehandlung.Geometry == null || regenwasserbehandlung.HaltungRef?.Geometry == null) return 0; //gar nicht im Plan
            int erzeugt = 0;
            var zl = new Zuordnungslinie(regenwasserbehandlung, regenwasserbehandlung.HaltungRef);
            if (zl.Geometry != null)
            {
                RegisterAssignmentLine(zl);
                Layer.Add(zl);
                ++erzeugt;
            }
            return erzeugt;
        }

        /// <summary>
        /// Outer catchment areas connect to their Schacht; a missing or unplaced SchachtRef returns
        /// 0 before any line is built.
        /// </summary>
        private int CreateForSourceAussengebiet(AussengebietDO ag)
        {
            if (ag.Geometry == null || ag.SchachtRef?.Geometry == null) return 0; //gar nicht im Plan
            int erzeugt = 0;
            var zl = new Zuordnungslinie(ag, ag.SchachtRef);
            if (zl.Geometry != null)
            {
                RegisterAssignmentLine(zl);
                Layer.Add(zl);
                ++erzeugt;
            }
            return erzeugt;
        }

        /// <summary>
        /// Single dischargers connect to their Rohr, following the same 0-or-1 rule.
        /// </summary>
        private int CreateForSourceEinzeleinleiter(EinzeleinleiterDO ez)
        {
            if (ez.Geometry == null || ez.RohrRef?.Geometry == null) return 0; //gar nicht im Plan
            int erzeugt = 0;
            var zl = new Zuordnungslinie(ez, ez.RohrRef);
            if (zl.Geometry != null)
            {
                RegisterAssignmentLine(zl);
                Layer.Add(zl);
                ++erzeugt;
            }
            return erzeugt;
        }

        /// <summary>
        /// Street drains connect to their Anschlussschacht; in this file the calls to it are behind
        /// the FogPro check.
        /// </summary>
        private int CreateForSourceStrassenablauf(StrassenablaufDO ablauf)
        {
            if (ablauf.Geometry == null || ablauf.AnschlussschachtRef?.Geometry == null) return 0; //gar nicht im Plan
            int erzeugt = 0;
            var zl = new Zuordnungslinie(ablauf, ablauf.AnschlussschachtRef);
            if (zl.Geometry != null)
            {
                RegisterAssignmentLine(zl);
                Layer.Add(zl);
                ++erzeugt;
            }
            return erzeugt;
        }

        /// <summary>
        /// Dispatches one id to the matching Create method by runtime type. Unknown ids, targets
        /// such as RohrDO or KnotenDO, and street drains outside FogPro match no branch and have no
        /// effect. The created count is discarded here.
        /// </summary>
        private void CreateForSource(int sourceId)
        {
            var entity = m_extranSystem.GetById(sourceId);
            if (entity is FlaecheDO flaeche)
            {
                CreateForSourceFlaeche(flaeche);
            }
            else if (entity is RegenwasserbehandlungDO rwb)
            {
                CreateForSourceRegenwasserbehandlung(rwb);
            }
            else if (entity is AussengebietDO ag)
            {
                CreateForSourceAussengebiet(ag);
            }
            else if (entity is GipsEinzugsflaecheDO eg) //nur für Extran.GipsPro
            {
                CreateForSourceEinzugsflaeche(eg);
            }
            else if (entity is FlurstueckDO fStk) //nur für Extran.GipsPro
            {
                CreateForSourceFlurstueck(fStk);
            }
            else if (entity is EinzeleinleiterDO ez)
            {
                CreateForSourceEinzeleinleiter(ez);
            }
            else if (entity is StrassenablaufDO sa && _isFogPro)
            {
                CreateForSourceStrassenablauf(sa);
            }
        }
        /// <summary>
        /// Delete-then-create for one source, followed by one Layer.Refresh. The handlers use it
        /// both to rebuild after UNDEF_REF and to attempt a first creation when no line exists, in
        /// which case the delete step finds nothing.
        /// </summary>
        private void UpdateForSource(int sourceId)
        {
            DeleteForSources(new List<int>{sourceId});
            CreateForSource(sourceId);

            Layer.Refresh();
        }

        /// <summary>
        /// Batch variant: all old lines go in one DeleteForSources pass before any are recreated,
        /// and the layer is refreshed once at the end, not per source.
        /// </summary>
        private void UpdateForSources(List<int> sourceIds)
        {
            DeleteForSources(sourceIds);
            foreach (var id in sourceIds)
            {
                CreateForSource(id);
            }

            Layer.Refresh();
        }
        #endregion

        #region Interne Eventhandler

        /// <summary>
        /// Attaches the handler for the new object's type, so objects created after construction
        /// behave like those found in Initialize. No line is created here; that happens on the
        /// first watched property change. An id that does not resolve to a BaseEntity leaves entity
        /// null and matches no branch.
        /// </summary>
        private void ExtranSystemOnAddingEntity(object sender, int id)
        {
            var entity = m_extranSystem.GetById(id) as BaseEntity;
            if (entity is FlaecheDO)
            {
                entity.PropertyChanged += FlaecheOnPropertyChanged;
            }
            else if (entity is RegenwasserbehandlungDO)
            {
                entity.PropertyChanged += RegenwasserbehandlungRefOnPropertyChanged;
            }
            else if (entity is RohrDO)
            {
                entity.PropertyChanged += HaltungOnPropertyChanged;
            }
            else if (entity is KnotenDO)
            {
                entity.PropertyChanged += KnotenOnPropertyChanged;
            }
            else if (entity is AussengebietDO)
            {
                entity.PropertyChanged += AussengebietOnPropertyChanged;
            }
            else if (entity is GipsEinzugsflaecheDO)
            {
                entity.PropertyChanged += EinzugsflaecheOnPropertyChanged;
            }
            else if (entity is FlurstueckDO)
            {
                entity.PropertyChanged += FlurstueckOnPropertyChanged;
            }
            else if (entity is EinzeleinleiterDO)
            {
                entity.PropertyChanged += EinzeleinleiterOnPropertyChanged;
            }
            else if (entity is StrassenablaufDO && _isFogPro)
            {
                entity.PropertyChanged += StrassenabflaufOnPropertyChanged;
            }
        }

        /// <summary>
        /// Mirror of ExtranSystemOnAddingEntity, run before removal while GetById can still return
        /// the object, so its handler can be detached.
        /// </summary>
        private void ExtranSystemOnDeletingEntity(object sender, int id)
        {
            var entity = m_extranSystem.GetById(id) as BaseEntity;
            if (entity is FlaecheDO)
            {
                entity.PropertyChanged -= FlaecheOnPropertyChanged;
            }
            else if (entity is RegenwasserbehandlungDO)
            {
                entity.PropertyChanged -= RegenwasserbehandlungRefOnPropertyChanged;
            }
            else if (entity is RohrDO)
            {
                entity.PropertyChanged -= HaltungOnPropertyChanged;
            }
            else if (entity is KnotenDO)
            {
                entity.PropertyChanged -= KnotenOnPropertyChanged;
            }
            else if (entity is AussengebietDO)
            {
                entity.PropertyChanged -= AussengebietOnPropertyChanged;
            }
            else if (entity is GipsEinzugsflaecheDO)
            {
                entity.PropertyChanged -= EinzugsflaecheOnPropertyChanged;
            }
            else if (entity is FlurstueckDO)
            {
                entity.PropertyChanged -= FlurstueckOnPropertyChanged;
            }
            else if (entity is EinzeleinleiterDO)
            {
                entity.PropertyChanged -= EinzeleinleiterOnPropertyChanged;
            }
            else if (entity is StrassenablaufDO && _isFogPro)
            {
                entity.PropertyChanged -= StrassenabflaufOnPropertyChanged;
            }
        }

        /// <summary>
        /// Runs after removal. It first drops the line whose source is the deleted id, then
        /// rebuilds the lines that ended at it. An object that was both source and target therefore
        /// loses its own line before its incoming lines are re-evaluated.
        /// </summary>
        private void ExtranSystemOnDeletedEntity(object sender, int id)
        {
            DeleteForSources(new List<int> { id });
            DeleteForTarget(id);
        }
             
        /// <summary>
        /// The single-target handlers share one flow. UNDEF_REF forces a rebuild, and names outside
        /// the watched set are ignored. With an existing line, Geometry redraws it, Name is
        /// re-announced as NameStartpunkt, and a reference change retargets or deletes it. Without
        /// a line, any watched change tries to create one. E.g. setting SchachtRef on an
        /// Aussengebiet that had none finds no line, goes to UpdateForSource and creates the line
        /// to the new Schacht.
        /// </summary>
        private void AussengebietOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UNDEF_REF)
            {
                // The cast assumes the sender is an EvdaniaObjektDO; any other sender makes it
                // throw.
                var id = ((EvdaniaObjektDO)sender).Id;
                UpdateForSource(id);
                return;
            }

            if (!m_aussengebietProperties.Contains(e.PropertyName)) return;

            var id2 = ((EvdaniaObjektDO)sender).Id;
            if (m_zuordnungslinieBySourceId.ContainsKey(id2))
            {
                if (e.PropertyName == "Geometry")
                {
                    m_zuordnungslinieBySourceId[id2].UpdateGeometry();
                }
                else if (e.PropertyName == "Name")
                {
                    m_zuordnungslinieBySourceId[id2].NotifyPropertyChanged("NameStartpunkt");
                }
                else if (e.PropertyName == "Schacht" || e.PropertyName == "SchachtRef")
                {
                    var destination = (AussengebietDO)sender;
                    // The new Schacht must exist and have geometry; otherwise the line is removed,
                    // because a line needs both ends placed.
                    if (IsNotNullAndGeometrySet(destination.SchachtRef))
                    {
                        // Moves the line to another target and between the target sets.
                        ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.SchachtRef);
                    }
                    else
                    {
                        // destination is the sender itself, so this deletes the line of the
                        // changed Aussengebiet.
                        DeleteForSources(new List<int> { destination.Id});
                    }
                }
            }
            else // create
            {
                UpdateForSource(id2);
            }
        }

        /// <summary>
        /// Same flow as AussengebietOnPropertyChanged, with RohrRef as the only possible target.
        /// </summary>
        private void EinzeleinleiterOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UNDEF_REF)
            {
                var id = ((EvdaniaObjektDO)sender).Id;
                UpdateForSource(id);
                return;
            }

            if (!m_einzeleinleiterProperties.Contains(e.PropertyName)) return;

            var id2 = ((EvdaniaObjektDO)sender).Id;
            if (m_zuordnungslinieBySourceId.ContainsKey(id2))
            {
                if (e.PropertyName == "Geometry")
                {
                    m_zuordnungslinieBySourceId[id2].UpdateGeometry();
                }
                else if (e.PropertyName == "Name")
                {
                    m_zuordnungslinieBySourceId[id2].NotifyPropertyChanged("NameStartpunkt");
                }
                else if (e.PropertyName == "Rohr" || e.PropertyName == "RohrRef")
                {
                    var destination = (EinzeleinleiterDO)sender;
                    if (IsNotNullAndGeometrySet(destination.RohrRef))
                    {
                        ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.RohrRef);
                    }
                    else
                    {
                        DeleteForSources(new List<int> { destination.Id });
                    }
                }
            }
            else // create
            {
                UpdateForSource(id2);
            }
        }

        /// <summary>
        /// Same flow, with AnschlussschachtRef as the target; only attached in FogPro mode.
        /// </summary>
        private void StrassenabflaufOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UNDEF_REF)
            {
                var id = ((EvdaniaObjektDO)sender).Id;
                UpdateForSource(id);
                return;
            }

            if (!m_strassenablaufProperties.Contains(e.PropertyName)) return;

            var id2 = ((EvdaniaObjektDO)sender).Id;
            if (m_zuordnungslinieBySourceId.ContainsKey(id2))
            {
                if (e.PropertyName == "Geometry")
                {
                    m_zuordnungslinieBySourceId[id2].UpdateGeometry();
                }
                else if (e.PropertyName == "Name")
                {
                    m_zuordnungslinieBySourceId[id2].NotifyPropertyChanged("NameStartpunkt");
                }
                else if (e.PropertyName == "Anschlussschacht" || e.PropertyName == "AnschlussschachtRef")
                {
                    var destination = (StrassenablaufDO)sender;
                    if (IsNotNullAndGeometrySet(destination.AnschlussschachtRef))
                    {
                        ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.AnschlussschachtRef);
                    }
                    else
                    {
                        DeleteForSources(new List<int> { destination.Id });
                    }
                }
            }
            else // create
            {
                UpdateForSource(id2);
            }
        }

        // Removes the line from its old target set, sets the new target and registers it again.
        private void ChangeTarget(Zuordnungslinie zl, Action setZiel)
        {
            if (m_zuordnungslinieByTargetId.TryGetValue(zl.IdEndpunkt, out var oldSet)) oldSet.Remove(zl);
            setZiel();
            RegisterAssignmentLine(zl);
        }

        /// <summary>
        /// Shared guard for retargeting: a reference counts only if it is non-null and GetGeometry
        /// returns a geometry.
        /// </summary>
        private bool IsNotNullAndGeometrySet(IGeometrieObjekt igo)
        {
            if (igo == null)
            {
                return false;
            }
            if (igo.GetGeometry() == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A Flaeche can be both the source of a line and the Einzelflaeche target of other
        /// Flaechen, so a Geometry change first redraws the incoming lines and then handles its own
        /// line. For its own line, mapped names are only re-announced. Reference changes choose the
        /// new target by a fixed fallback order per property, and if no candidate has geometry the
        /// line is deleted.
        /// </summary>
        private void FlaecheOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UNDEF_REF)
            {
                var id = ((EvdaniaObjektDO)sender).Id;
                UpdateForSource(id);
                return;
            }

            if (!m_flaecheProperties.Contains(e.PropertyName)) return;

            var id2 = ((EvdaniaObjektDO)sender).Id;

            // Runs whether or not this Flaeche has its own line, since other lines may end here.
            if (e.PropertyName == "Geometry" && m_zuordnungslinieByTargetId.ContainsKey(id2))
            {
                foreach (var zl in m_zuordnungslinieByTargetId[id2])
                {
                    zl.UpdateGeometry();
                }
            }

            if (m_zuordnungslinieBySourceId.ContainsKey(id2))
            {
                // The mapping is checked first. Geometry and the reference names are not keys in
                // it, so they fall through to the branches below.
                if (m_flaechePropertyMapping.ContainsKey(e.PropertyName))
                    m_zuordnungslinieBySourceId[id2].NotifyPropertyChanged(m_flaechePropertyMapping[e.PropertyName]);
                else if (e.PropertyName == "Geometry")
                {
                    m_zuordnungslinieBySourceId[id2].UpdateGeometry();
                }
                else if (e.PropertyName == "Haltung" || e.PropertyName == "HaltungRef")
                {
                    var destination = (FlaecheDO)sender;
                    // While an RWB reference is set the line belongs to the RWB, so a Haltung
                    // change does not move it. Without an RWB the order is Haltung, then
                    // Einzelflaeche, then delete.
                    if (destination.RegenwasserbehandlungRef == null)
                    {
                        if (IsNotNullAndGeometrySet(destination.HaltungRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.HaltungRef);
                        }
                        else if (IsNotNullAndGeometrySet(destination.EinzelflaecheRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.EinzelflaecheRef);
                        }
                        else
                        {
                            DeleteForSources(new List<int> { destination.Id });
                        }
                    }
                }
                else if (e.PropertyName == "Regenwasserbehandlung" || e.PropertyName == "RegenwasserbehandlungRef")
                {
                    var destination = (FlaecheDO)sender;
                    // Fallback order for an RWB change: the RWB itself, then Haltung, then
                    // Einzelflaeche. E.g. clearing the RWB of a Flaeche with a placed Haltung
                    // moves the line to that Haltung.
                    if (IsNotNullAndGeometrySet(destination.RegenwasserbehandlungRef))
                    {
                        ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.RegenwasserbehandlungRef);
                    }
                    else
                    {
                        if (IsNotNullAndGeometrySet(destination.HaltungRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.HaltungRef);
                        }
                        else if (IsNotNullAndGeometrySet(destination.EinzelflaecheRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.EinzelflaecheRef);
                        }
                        else
                        {
                            DeleteForSources(new List<int> { destination.Id });
                        }
                    }
                }
                else if (e.PropertyName == "Einzelflaeche" || e.PropertyName == "EinzelflaecheRef")
                {
                    var destination = (FlaecheDO)sender;
                    // Fallback order for an Einzelflaeche change: Einzelflaeche, then Haltung,
                    // then RWB.
                    if (IsNotNullAndGeometrySet(destination.EinzelflaecheRef))
                    {
                        ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.EinzelflaecheRef);
                    }
                    else
                    {
                        if (IsNotNullAndGeometrySet(destination.HaltungRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.HaltungRef);
                        }
                        else if (IsNotNullAndGeometrySet(destination.RegenwasserbehandlungRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.RegenwasserbehandlungRef);
                        }
                        else
                        {
                            DeleteForSources(new List<int> { destination.Id });
                        }
                    }
                }
            }
            else // create
            {
                // No line yet, so any watched change, including Flaechentyp or Name, triggers a
                // creation attempt.
                UpdateForSource(id2);
            }
        }

        /// <summary>
        /// Like the Flaeche handler but without the Einzelflaeche target and without target-side
        /// updates. Only a Haltung or an RWB can be the target, and the RWB takes precedence.
        /// </summary>
        private void EinzugsflaecheOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UNDEF_REF)
            {
                var id = ((EvdaniaObjektDO)sender).Id;
                UpdateForSource(id);
                return;
            }

            if (!m_einzugsflaecheProperties.Contains(e.PropertyName)) return;

            var id2 = ((EvdaniaObjektDO)sender).Id;
            if (m_zuordnungslinieBySourceId.ContainsKey(id2))
            {
                if (e.PropertyName == "Name")
                {
                    m_zuordnungslinieBySourceId[id2].NotifyPropertyChanged("NameStartpunkt");
                }
                else if (e.PropertyName == "Geometry")
                {
                    m_zuordnungslinieBySourceId[id2].UpdateGeometry();
                }
                else if (e.PropertyName == "Haltung" || e.PropertyName == "HaltungRef")
                {
                    var destination = (GipsEinzugsflaecheDO)sender;
                    // A Haltung change is ignored while an RWB is set, because the line then
                    // points to the RWB.
                    if (destination.RegenwasserbehandlungRef == null)
                    {
                        if (IsNotNullAndGeometrySet(destination.HaltungRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.HaltungRef);
                        }
                        else
                        {
                            DeleteForSources(new List<int> { destination.Id });
                        }
                    }
                }
                else if (e.PropertyName == "Regenwasserbehandlung" || e.PropertyName == "RegenwasserbehandlungRef")
                {
                    var destination = (GipsEinzugsflaecheDO)sender;
                    if (IsNotNullAndGeometrySet(destination.RegenwasserbehandlungRef))
                    {
                        ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.RegenwasserbehandlungRef);
                    }
                    else
                    {
                        if (IsNotNullAndGeometrySet(destination.HaltungRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.HaltungRef);
                        }
                        else
                        {
                            DeleteForSources(new List<int> { destination.Id });
                        }
                    }
                }
            }
            else // create
            {
                UpdateForSource(id2);
            }
        }

        /// <summary>
        /// Same logic as EinzugsflaecheOnPropertyChanged, applied to FlurstueckDO.
        /// </summary>
        private void FlurstueckOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UNDEF_REF)
            {
                var id = ((EvdaniaObjektDO)sender).Id;
                UpdateForSource(id);
                return;
            }

            if (!m_FlurstueckProperties.Contains(e.PropertyName)) return;

            var id2 = ((EvdaniaObjektDO)sender).Id;
            if (m_zuordnungslinieBySourceId.ContainsKey(id2))
            {
                if (e.PropertyName == "Name")
                {
                    m_zuordnungslinieBySourceId[id2].NotifyPropertyChanged("NameStartpunkt");
                }
                else if (e.PropertyName == "Geometry")
                {
                    m_zuordnungslinieBySourceId[id2].UpdateGeometry();
                }
                else if (e.PropertyName == "Haltung" || e.PropertyName == "HaltungRef")
                {
                    var destination = (FlurstueckDO)sender;
                    if (destination.RegenwasserbehandlungRef == null)
                    {
                        if (IsNotNullAndGeometrySet(destination.HaltungRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.HaltungRef);
                        }
                        else
                        {
                            DeleteForSources(new List<int> { destination.Id });
                        }
                    }
                }
                else if (e.PropertyName == "Regenwasserbehandlung" || e.PropertyName == "RegenwasserbehandlungRef")
                {
                    var destination = (FlurstueckDO)sender;
                    if (IsNotNullAndGeometrySet(destination.RegenwasserbehandlungRef))
                    {
                        ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.RegenwasserbehandlungRef);
                    }
                    else
                    {
                        if (IsNotNullAndGeometrySet(destination.HaltungRef))
                        {
                            ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.HaltungRef);
                        }
                        else
                        {
                            DeleteForSources(new List<int> { destination.Id });
                        }
                    }
                }
            }
            else // create
            {
                UpdateForSource(id2);
            }
        }

        /// <summary>
        /// An RWB is both a source, with a line to its Haltung, and a target of lines from areas.
        /// After handling its own line, the handler therefore also updates incoming lines: Geometry
        /// redraws them and Name is re-announced as NameEndpunkt.
        /// </summary>
        private void RegenwasserbehandlungRefOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == UNDEF_REF)
            {
                var id = ((EvdaniaObjektDO)sender).Id;
                UpdateForSource(id);
                return;
            }

            if (!m_regenwasserBehandlungProperties.Contains(e.PropertyName)) return;

            var id2 = ((EvdaniaObjektDO)sender).Id;

            if (m_zuordnungslinieBySourceId.ContainsKey(id2))
            {
                if (e.PropertyName == "Name")
                {
                    m_zuordnungslinieBySourceId[id2].NotifyPropertyChanged("NameStartpunkt");
                }
                else if (e.PropertyName == "Geometry")
                {
                    m_zuordnungslinieBySourceId[id2].UpdateGeometry();
                }
                else if (e.PropertyName == "Haltung" || e.PropertyName == "HaltungRef")
                {
                    var destination = (RegenwasserbehandlungDO)sender;
                    if (IsNotNullAndGeometrySet(destination.HaltungRef))
                    {
                        ChangeTarget(m_zuordnungslinieBySourceId[id2], () => m_zuordnungslinieBySourceId[id2].Ziel = destination.HaltungRef);
                    }
                    else
                    {
                        DeleteForSources(new List<int> { destination.Id });
                    }
                }
            }
            else // create
            {
                // May create the plant's own line; the target-side block below still runs
                // afterwards.
                UpdateForSource(id2);
            }

            // am Ziel existiert bereits eine Zuordnungslinie
            if (m_zuordnungslinieByTargetId.ContainsKey(id2))
            {
                // Reached only for names in the watched set; an UNDEF_REF change returned earlier
                // and does not touch incoming lines.
                if (e.PropertyName == "Geometry")
                {
                    foreach (var zl in m_zuordnungslinieByTargetId[id2])
                    {
                        zl.UpdateGeometry();
                    }
                }
                else if (e.PropertyName == "Name")
                {
                    foreach (var zl in m_zuordnungslinieByTargetId[id2])
                    {
                        zl.NotifyPropertyChanged("NameEndpunkt");
                    }
                }
            }
        }

        /// <summary>
        /// Haltungen are only targets. Name and Geometry changes are passed on to every line ending
        /// here, and other properties are ignored.
        /// </summary>
        private void HaltungOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!m_haltungProperties.Contains(e.PropertyName)) return;

            var id = ((EvdaniaObjektDO)sender).Id;
            if (!m_zuordnungslinieByTargetId.ContainsKey(id)) return; // es existiert noch keine Zuordnungslinie zu diesem Ziel

            // am Ziel existiert bereits eine Zuordnungslinie
            if (e.PropertyName == "Geometry")
            {
                foreach (var zl in m_zuordnungslinieByTargetId[id])
                {
                    zl.UpdateGeometry();
                }
            }
            else if (e.PropertyName == "Name")
            {
                foreach (var zl in m_zuordnungslinieByTargetId[id])
                {
                    zl.NotifyPropertyChanged("NameEndpunkt");
                }
            }
        }

        /// <summary>
        /// Same as HaltungOnPropertyChanged, for nodes. The two separate ifs act like else-if,
        /// since a PropertyName equals at most one of the two values.
        /// </summary>
        private void KnotenOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!m_knotenProperties.Contains(e.PropertyName)) return;
			
            var id = ((EvdaniaObjektDO)sender).Id;
            if (!m_zuordnungslinieByTargetId.ContainsKey(id)) return; // es existiert noch keine Zuordnungslinie zu diesem Ziel
			
            // am Ziel existiert bereits eine Zuordnungslinie
            if (e.PropertyName == "Geometry")
            {
                foreach (var zl in m_zuordnungslinieByTargetId[id])
                {
                    zl.UpdateGeometry();
                }
            }
            if (e.PropertyName == "Name")
            {
                foreach (var zl in m_zuordnungslinieByTargetId[id])
                {
                    zl.NotifyPropertyChanged("NameEndpunkt");
                }
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Detaches every handler that Initialize and ExtranSystemOnAddingEntity may have attached,
        /// walking the objects currently in the system. Street drains are detached whatever the
        /// FogPro flag is, because removing a delegate that was never added is a no-op for C#
        /// events. Lines, indices and the layer are left as they are.
        /// </summary>
        public void Dispose()
        {
            // Property Changed Eventhandlers
            foreach (var flaeche in m_extranSystem.GetList<FlaecheDO>())
            {
                flaeche.PropertyChanged -= FlaecheOnPropertyChanged;
            }
            foreach (var rwb in m_extranSystem.GetList<RegenwasserbehandlungDO>())
            {
                rwb.PropertyChanged -= RegenwasserbehandlungRefOnPropertyChanged;
            }
            foreach (var gis in m_extranSystem.GetList<AussengebietDO>())
            {
                gis.PropertyChanged -= AussengebietOnPropertyChanged;
            }
            foreach (var haltung in m_extranSystem.GetList<RohrDO>())
            {
                haltung.PropertyChanged -= HaltungOnPropertyChanged;
            }
            foreach (var knoten in m_extranSystem.GetList<KnotenDO>())
            {
                knoten.PropertyChanged -= KnotenOnPropertyChanged;
            }
            foreach (var flaeche in m_extranSystem.GetList<GipsEinzugsflaecheDO>())
            {
                flaeche.PropertyChanged -= EinzugsflaecheOnPropertyChanged;
            }
            foreach (var flaeche in m_extranSystem.GetList<FlurstueckDO>())
            {
                flaeche.PropertyChanged -= FlurstueckOnPropertyChanged;
            }
            foreach (var haltung in m_extranSystem.GetList<EinzeleinleiterDO>())
            {
                haltung.PropertyChanged -= EinzeleinleiterOnPropertyChanged;
            }
            foreach (var haltung in m_extranSystem.GetList<StrassenablaufDO>())
            {
                haltung.PropertyChanged -= StrassenabflaufOnPropertyChanged;
            }
            // entityChanged Eventhandlers
            m_extranSystem.DeletingEntity -= ExtranSystemOnDeletingEntity;
            m_extranSystem.DeletedEntity -= ExtranSystemOnDeletedEntity;
            m_extranSystem.AddingEntity -= ExtranSystemOnAddingEntity;
        }

        #endregion
    }
}
