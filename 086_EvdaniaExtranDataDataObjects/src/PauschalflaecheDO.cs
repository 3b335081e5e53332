/*
 * Holds one lump-area model object: a parcel number, an area in hectares rounded to four decimals,
 * a rain-gauge link kept both as a name and as a resolved RegenschreiberDO, and a MultiPolygon
 * geometry. Each public setter follows the same sequence: normalise the value, mark the object
 * modified only on a real change, run the matching validation rule, then raise started, changed
 * and finished notifications. The GIPS extension properties read from a shared standard extension
 * until the first write, which swaps in a private GipsObjectExt. Sub-areas are the
 * PauschalSubFlaecheDO entries of ListRefs; they are checked to sum to 100, deleted together with
 * this object, and given the rain-gauge reference whenever it changes. Copy2Old snapshots the
 * persisted fields and CopyFromOld restores them through the setters, while ExecuteDbCommand
 * writes either the result row or the master-data row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using DotSpatial.Projections;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.HECDataObjects;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Pauschalflaeche
    /// </summary>
    [Serializable]
    [Description("")]
    [DBModel("Pauschalflaeche", true)]
    [ResultOutput("Pauschalflaeche", true)]
    public class PauschalflaecheDO : ModellObjektDO, IGeometrieObjekt, IMapObjekt, IGipsObjectExt, IExtendedObject, IFlaeche, IProjectableGeometry, IMultiPolygonGeometry
    {
        #region Members

        /// <summary>
        /// 
        /// </summary>
        protected GipsObjectExt m_GipsObjectExt;

        #region Flurstuecknummer    
        /// <summary>
        /// Working value of the parcel number; the Old field beside it is filled by Copy2Old and
        /// written back through the property by CopyFromOld.
        /// </summary>
        protected string m_Flurstuecknummer;
        protected string m_FlurstuecknummerOld;
        #endregion

        #region Flaeche    
        /// <summary>
        /// Always holds a value rounded to four decimals, because the Flaeche setter rounds before
        /// storing; the Old field is the snapshot used by CopyFromOld.
        /// </summary>
        protected double m_Flaeche;
        protected double m_FlaecheOld;


        /// <summary>
        /// Pauschalflaeche: Fläche < 0 nicht zulässig
        /// </summary>
        public static ValidationRule<PauschalflaecheDO> rulePauschalflaecheFlaeche =
            new ValidationRule<PauschalflaecheDO>((entity) => rulePauschalflaecheFlaeche.Validate(entity, entity.Flaeche),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "HYSTEM" }
                },
                "rulePauschalflaecheFlaeche".GetHashCode(), "Flaeche"
            );
        #endregion


        #region Regenschreiber    
        /// <summary>
        /// Rain-gauge name exactly as stored (trimmed at the end when the system asks for it); the
        /// Regenschreiber setter and CheckReferences resolve m_RegenschreiberRef from this name.
        /// </summary>
        protected string m_Regenschreiber;
        protected string m_RegenschreiberOld;
        /// <summary>
        /// Resolved rain-gauge object, kept in step with m_Regenschreiber by SetReferenceName (name
        /// to object) and SetReference (object to name); it starts out null.
        /// </summary>
        private RegenschreiberDO m_RegenschreiberRef = null;

        /// <summary>
        /// Checks the resolved object rather than the name, as an optional warning; it runs on
        /// every Regenschreiber or RegenschreiberRef assignment and in CheckReferences. The lambda
        /// can use the static field itself because it only runs after initialization has finished.
        /// </summary>
        public static ValidationRule<PauschalflaecheDO> rulePauschalflaecheRegenschreiberRef =
           new ValidationRule<PauschalflaecheDO>((entity) => rulePauschalflaecheRegenschreiberRef.Validate(entity, entity.m_RegenschreiberRef),
               new CheckElement[]
               {
                   new CheckReference { Reference = "Regenschreiber", Typ = ValidationType.Warning, Optional = true, Category = "HYSTEM", ErrorNumber = "" }
               },
               "rulePauschalflaecheRegenschreiberRef".GetHashCode(), "Regenschreiber"
           );
        #endregion


        #region Geometry    
        /// <summary>
        /// The setter changes this field without touching GeomChanged; only the action returned by
        /// ReprojectGeometry sets that flag.
        /// </summary>
        protected MultiPolygon m_Geometry;
        protected MultiPolygon m_GeometryOld;

        #endregion



        /// <summary>
        /// Diese Regel definiert die DO-Klassen-spezifischen, dedizierten Prüfregeln. Diese betreffen die zu steuernden Flächen. Die Summe der zu steuernden Flächen muss 100 ergeben.
        /// </summary>
        /// <remarks>
        /// Pauschalfläche: Prüfregeln der Klasse:
        /// Die Summe der zu steuernden Flächen muss 100 ergeben
        /// </remarks>
        public static ValidationRule<PauschalflaecheDO> rulePauschalflaeche =
            new ValidationRule<PauschalflaecheDO>((entity) => rulePauschalflaeche.Validate(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<PauschalflaecheDO>
                    {
                        // The three checks of this class rule are reported against Name: an error
                        // when the sub-area shares do not total 100, a warning when there are no
                        // sub-areas at all, and an error from the uniqueness check. The rule runs
                        // in both Validate and ValidateClass.
                        Condition = (Me) => Me.CheckSummeFlaechen(),
                        Message = GetResourceString("PauschalflaecheDO_CV_ConditionClassValidator1"),
                        Typ = ValidationType.Error,
                        Category = "HYSTEM"
                    },
                    new CheckCondition<PauschalflaecheDO>
                    {
                        Condition = (Me) => Me.CheckHasFlaechen(),
                        Message = GetResourceString("PauschalflaecheDO_CV_ConditionClassValidator2"),
                        Typ = ValidationType.Warning,
                        Category = "HYSTEM",
                    },
                    new CheckUnique<PauschalflaecheDO>
                    {
                        Typ = ValidationType.Error
                    }
                },
                "rulePauschalflaeche".GetHashCode(), ""
            );

        #endregion

        #region static Properties

        /// <summary>
        /// GIPS-Nr wird für Schnittstelle GIPS-Software benötigt
        /// </summary>
        public static short GIPSNO = 27;

        #endregion

        #region Methods

        /// <summary>
        /// Fuellt die Extension-Objekte aus den Informationen der Extension DataRows.
        /// </summary>
        /// <param name="myExtTables">Geladene Extensions in einer geordneten Dictionary welche fuer die Berechnung der Flaeche benoetigt werden.</param>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            // Base extensions are filled first; the GIPS extension below is handled only by this
            // override.
            base.FillExtensionsFromDB(myExtTables);

            // Only acts when a GipsObjectExt table was loaded and has a row for this Id; otherwise
            // the current m_GipsObjectExt, including a shared standard object, is left as it is.
            if (myExtTables.ContainsKey("GipsObjectExt") &&
                myExtTables["GipsObjectExt"].ContainsKey(this.Id))
            {
                DataRow extRow = myExtTables["GipsObjectExt"][this.Id];

                // The previous extension instance is taken out of Extensions before it is
                // replaced, so the stale object does not stay in that list.
                if (this.m_GipsObjectExt != null)
                {
                    Extensions.Remove(this.m_GipsObjectExt);
                }
                this.m_GipsObjectExt = new GipsObjectExt(this);

                // With a null row the freshly constructed extension keeps its constructor
                // defaults.
                if (extRow != null)
                {
                    this.m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(extRow);
                }
            }
        }

        /// <summary>
        /// Legt das GipsObjectExt-Objekt fuer die Erweiterungsklasse fest.
        /// </summary>
        /// <param name="ext">Schnittstellenobjekt fuer Objekt in GIPS</param>
        public void SetGipsObjectExt(GipsObjectExt ext)
        {
            // Detaches the old extension only if it is really in the list, then adds the new one
            // unless it is already present. Passing the current extension again removes it and
            // re-adds it, so it ends up in the list exactly once.
            if (m_GipsObjectExt != null && Extensions.Contains(m_GipsObjectExt))
            {
                Extensions.Remove(m_GipsObjectExt);
            }
            if (!Extensions.Contains(ext))
            {
                Extensions.Add(ext);
            }
            m_GipsObjectExt = ext;
            
        }

        #region Extension-GipsObjectExt

        /// <summary>
        /// Schluessel mit dem das Objekt in GIPS referenziert wird
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
        public long? GipsObjectExt_Handle
        {
            get
            {
                // Lazy fallback used by every GIPS getter: with no extension yet, the shared
                // StandardObjekt is assigned so reads never hit null; it is never written to,
                // because each setter first replaces it with a private instance.
                if (this.m_GipsObjectExt == null)
                {
                    this.m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return this.m_GipsObjectExt.Handle;
            }
            set
            {
                // A private GipsObjectExt is created before the first write, so no value ever
                // lands on the shared StandardObjekt that other objects read from.
                if (this.m_GipsObjectExt == null || this.m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    this.m_GipsObjectExt = new GipsObjectExt(this);
                }
                // Only a real change marks the object modified; the property notification is
                // raised only when the system is in GIPS mode, and a null EvdaniaSystem counts as
                // not GIPS.
                if (this.m_GipsObjectExt.Handle != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.Handle = value;
                    if (this.EvdaniaSystem?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_Handle");
                    }
                }
            }
        }



        /// <summary>
        /// Name der Konfiguration zur Darstellung in GIPS
        /// </summary>
        [Description("Name der Konfiguration zur Darstellung in GIPS")]
        [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
        public string GipsObjectExt_Configuration
        {
            get
            {
                if (this.m_GipsObjectExt == null)
                {
                    this.m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                // Read-only: the configuration name can only come from the loaded extension row or
                // from the standard object.
                return this.m_GipsObjectExt.Configuration;
            }
        }



        /// <summary>
        /// <c>False</c> = Objekt muss in GIPS neu gezeichnet werden <c>true</c> = Objekt muss nicht in GIPS neu gezeichnet werden
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Redraw", -1, false, true, false, false, false, -1, true)]
        public bool GipsObjectExt_Redraw
        {
            get
            {
                if (this.m_GipsObjectExt == null)
                {
                    this.m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return this.m_GipsObjectExt.Redraw;
            }
            set
            {
                if (this.m_GipsObjectExt == null || this.m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    this.m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (this.m_GipsObjectExt.Redraw != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.Redraw = value;
                    if (this.EvdaniaSystem?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_Redraw");
                    }
                }
            }
        }



        /// <summary>
        /// Referenz zur Konfiguration, für die Zuweisung der darzustellenden Kanalrohr-Symbole
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1, true, false, true, false, false, -1, false)]
        public int? GipsObjectExt_ConfigurationId
        {
            get
            {
                if (this.m_GipsObjectExt == null)
                {
                    this.m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return this.m_GipsObjectExt.ConfigurationId;
            }
            set
            {
                if (this.m_GipsObjectExt == null || this.m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    this.m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (this.m_GipsObjectExt.ConfigurationId != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.ConfigurationId = value;
                    if (this.EvdaniaSystem?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
                    }
                }
            }
        }



        /// <summary>
        /// Referenz zur Konfiguration, für die Zuweisung der darzustellenden Kanalrohr-Symbole
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1, true, false, true, false, false, -1, false)]
        public Evdania.Extran.Data.DataObjects.GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get
            {
                if (this.m_GipsObjectExt == null)
                {
                    this.m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return this.m_GipsObjectExt.ConfigurationObj;
            }
            set
            {
                if (this.m_GipsObjectExt == null || this.m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    this.m_GipsObjectExt = new GipsObjectExt(this);
                }
                // This setter only assigns and notifies in GIPS mode; unlike most sibling setters
                // it does not call SetModified.
                if (this.m_GipsObjectExt.ConfigurationObj != value)
                {
                    this.m_GipsObjectExt.ConfigurationObj = value;
                    if (this.EvdaniaSystem?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
                    }
                }
            }
        }



        /// <summary>
        /// z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex
        /// </summary>
        [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
        [EvdaniaMetaData("GipsObjectExt_ColorIndex", -1, true, false, false, false, false, -1, false)]
        public short? GipsObjectExt_ColorIndex
        {
            get
            {
                if (this.m_GipsObjectExt == null)
                {
                    this.m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return this.m_GipsObjectExt.ColorIndex;
            }
            set
            {
                if (this.m_GipsObjectExt == null || this.m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    this.m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (this.m_GipsObjectExt.ColorIndex != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.ColorIndex = value;
                    if (this.EvdaniaSystem?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                    }
                }
            }
        }



        /// <summary>
        /// <c>False</c> = Keine zusätzlichen Informationen zum Geometrieobjekt in GIPS gespeichert <c>true</c> = Zusätzliche Informationen zum Geometrieobjekt in GIPS gespeichert
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", -1, false, false, false, false, false, -1, false)]
        public bool GipsObjectExt_ZusatzInfo
        {
            get
            {
                if (this.m_GipsObjectExt == null)
                {
                    this.m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return this.m_GipsObjectExt.ZusatzInfo;
            }
            set
            {
                if (this.m_GipsObjectExt == null || this.m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    this.m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (this.m_GipsObjectExt.ZusatzInfo != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.ZusatzInfo = value;
                    if (this.EvdaniaSystem?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                    }
                }
            }
        }



        /// <summary>
        /// Zusaetzliche Information: Diese Information steht in GIPS Druckausgaben zur Haltung und zum Begriff bereit.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, -1, false)]
        public string GipsObjectExt_ZusatzInfo2
        {
            get
            {
                if (this.m_GipsObjectExt == null)
                {
                    this.m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return this.m_GipsObjectExt.ZusatzInfo2;
            }
            set
            {
                if (this.m_GipsObjectExt == null || this.m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    this.m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (this.m_GipsObjectExt.ZusatzInfo2 != value)
                {
                    this.SetModified();
                    this.m_GipsObjectExt.ZusatzInfo2 = value;
                    if (this.EvdaniaSystem?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                    }
                }
            }
        }



        /// <summary>
        /// Verweis auf das defaultmaessig zu verwendende Kanalrohrsymbol
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_LastHandle", -1, true, false, false, false, false, -1, false)]
        public long? GipsObjectExt_LastHandle
        {
            get
            {
                if (this.m_GipsObjectExt == null)
                {
                    this.m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return this.m_GipsObjectExt.LastHandle;
            }
            set
            {
                if (this.m_GipsObjectExt == null || this.m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    this.m_GipsObjectExt = new GipsObjectExt(this);
                }
                // As with ConfigurationObj, a changed last handle is assigned and notified but
                // SetModified is not called.
                if (this.m_GipsObjectExt.LastHandle != value)
                {
                    this.m_GipsObjectExt.LastHandle = value;
                    if (this.EvdaniaSystem?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_LastHandle");
                    }
                }
            }
        }

        #endregion // Extension-GipsObjectExt

        public override int GetHelpId()
        {
            // Returns the fixed help id 0.
            return 0;
        }

        #region Flurstuecknummer

        /// <summary>
        /// Flurstcknummer
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("PauschalflaecheDO_Flurstuecknummer", -1, false, true, false, false, false, -1, true)]
        public string Flurstuecknummer
        {
            get
            {
                return m_Flurstuecknummer;
            }

            set
            {
                // s records whether the value really changed; all three notifications depend on
                // it, so assigning the current value raises nothing.
                bool s = false;

                if (value != m_Flurstuecknummer)
                {
                    SetModified();
                    m_Flurstuecknummer = value;
                    s = true;
                }
                if (s) NotifyPropertyChangedStarted("Flurstuecknummer");
                if (s)
                {
                    NotifyPropertyChanged("Flurstuecknummer");
                    NotifyPropertyChangedFinished("Flurstuecknummer");
                }
            }
        }

        #endregion

        #region Flaeche

        /// <summary>
        /// Flaeche
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [EvdaniaMetaData("PauschalflaecheDO_Flaeche", 4, false, true, false, false, false, -1, true)]
        [Unit("ha", "ha", "Hektar ")]
        public double Flaeche
        {
            get
            {
                return m_Flaeche;
            }

            set
            {
                bool s = false;
                // Rounding before the comparison means only the rounded value counts as a change:
                // with 1.2346 stored, assigning 1.23464 rounds to 1.2346 and leaves the object
                // unmodified, while assigning 1.23456 also gives 1.2346.
                value = Math.Round(value, 4);
                if (value != m_Flaeche)
                {
                    SetModified();
                    // Rounds again; this has no effect on the already rounded value, so the field
                    // always keeps four decimals.
                    m_Flaeche = Math.Round(value, 4);
                    s = true;
                }
                if (s) NotifyPropertyChangedStarted("Flaeche");
                // The non-negative area rule runs on every assignment, including unchanged ones,
                // so its result reflects the current value either way.
                rulePauschalflaecheFlaeche.IsValid(this);
                if (s)
                {
                    NotifyPropertyChanged("Flaeche");
                    NotifyPropertyChangedFinished("Flaeche");
                }
            }
        }

        #endregion

        #region Regenschreiber

        /// <summary>
        /// Referenz Regenschreiber
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("PauschalflaecheDO_Regenschreiber", -1, false, true, false, false, true, 30, true)]
        public string Regenschreiber
        {
            get
            {
                return m_Regenschreiber;
            }

            set
            {
                bool s = false;
                // Trailing blanks are stripped only when a system is attached and its TrimEnd
                // option is on: "RS1  " becomes "RS1" before the comparison, so it can match the
                // stored name.
                if (this.evdaniaSystem != null && this.evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_Regenschreiber)
                {
                    SetModified();
                    m_Regenschreiber = value;
                    s = true;
                }
                if (s) NotifyPropertyChangedStarted("Regenschreiber");
                // The reference is resolved from the name on every assignment, not only on a
                // change, and the reference rule is rechecked right after it.
                SetReferenceName(ref m_RegenschreiberRef, m_Regenschreiber);
                rulePauschalflaecheRegenschreiberRef.IsValid(this);
                if (s)
                {
                    NotifyPropertyChanged("Regenschreiber");
                    // A new name can resolve to a different object, so listeners of
                    // RegenschreiberRef are told as well.
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("Regenschreiber");
                }
            }
        }

        /// <summary>
        /// Referenz zu einem Objekt vom Typ Regenschreiber.
        /// </summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public RegenschreiberDO RegenschreiberRef
        {
            get
            {
                return m_RegenschreiberRef;
            }
            set
            {
                // s is true when a different object (by ==) is assigned; SetModified and the
                // notifications depend on it.
                bool s = !(value == m_RegenschreiberRef);
                if (s) NotifyPropertyChangedStarted("RegenschreiberRef");
                // The old name is kept so that Regenschreiber is notified only when SetReference
                // actually changed the stored name as well as the object.
                var oldId = m_Regenschreiber;
                // Updates both the object field and the name field in one step, keeping the two
                // representations consistent.
                SetReference(ref m_RegenschreiberRef, ref m_Regenschreiber, value);
                rulePauschalflaecheRegenschreiberRef.IsValid(this);
                if (s)
                {
                    SetModified();
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("RegenschreiberRef");
                    if (oldId != m_Regenschreiber) { NotifyPropertyChanged("Regenschreiber"); }
                }
            }
        }
        #endregion
        #region Geometry

        /// <summary>
        /// Geometry
        /// </summary>
        [ResultOutput("NetTopologySuite.Geometries.MultiPolygon")]
        [DBModel("NetTopologySuite.Geometries.MultiPolygon")]
        [Description("")]
        [EvdaniaMetaData("PauschalflaecheDO_Geometry", -1, true, true, false, false, false, -1, false)]
        public MultiPolygon Geometry
        {
            get
            {
                return m_Geometry;
            }

            set
            {
                bool s = false;

                // No validation runs for geometry; a changed value only marks the object modified
                // and raises the three notifications.
                if (value != m_Geometry)
                {
                    SetModified();
                    m_Geometry = value;
                    s = true;
                }
                if (s) NotifyPropertyChangedStarted("Geometry");
                if (s)
                {
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }

        #endregion

        #region Attribute-inherited

        #region ResultOutput

        /// <summary>
        /// property for Resulttable. true if object should be Output in Resulttable
        /// </summary>
        protected override bool ResultOutput
        {
            // Pauschalflaeche objects always take part in result output, and ResultTable names the
            // target table.
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Pauschalflaeche"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Flurstuecknummer"].Value = this.Flurstuecknummer;
            command.Parameters["@Flaeche"].Value = this.Flaeche;
            command.Parameters["@Regenschreiber"].Value = this.Regenschreiber;
            // The resolved reference is written as its Id, or DBNull when no rain gauge is
            // resolved, independent of the @Regenschreiber name written just before.
            if (this.RegenschreiberRef != null) { command.Parameters["@RegenschreiberRef"].Value = this.RegenschreiberRef.Id; } else { command.Parameters["@RegenschreiberRef"].Value = DBNull.Value; }
            // Geometry goes to the database as a BLOB built by BLOBConverter.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(this.Geometry);

            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;

            command.Parameters["@Kommentar"].Value = this.Kommentar;
            // The timestamp is converted by EvdaniaDateTimeConverter using the command, so its
            // format fits the connected database.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }
        #endregion

        #region ModelOutput

        /// <summary>
        /// property for ModellTable. true if object should be Output in ModellTable
        /// </summary>
        protected override bool ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Writes the master-data row; it matches ExecuteDbCommandResult except that it also writes
        /// Color, ColorIndex and ColorLayerName.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Flurstuecknummer"].Value = this.Flurstuecknummer;
            command.Parameters["@Flaeche"].Value = this.Flaeche;
            command.Parameters["@Regenschreiber"].Value = this.Regenschreiber;
            if (this.RegenschreiberRef != null) { command.Parameters["@RegenschreiberRef"].Value = this.RegenschreiberRef.Id; } else { command.Parameters["@RegenschreiberRef"].Value = DBNull.Value; }
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(this.Geometry);
            command.Parameters["@Color"].Value = this.Color;
            command.Parameters["@ColorIndex"].Value = this.ColorIndex;
            command.Parameters["@ColorLayerName"].Value = this.ColorLayerName;

            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;

            command.Parameters["@Kommentar"].Value = this.Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }
        #endregion
        #endregion
        #region regular ModellObjektDO
        #region Copy and CopyfromOld

        /// <summary>
        /// Snapshot of all persisted values that CopyFromOld can restore; the comment text is saved
        /// by copying sp into sq.
        /// </summary>
        protected override void Copy2Old()
        {
            m_FlurstuecknummerOld = m_Flurstuecknummer;
            m_FlaecheOld = m_Flaeche;
            m_RegenschreiberOld = m_Regenschreiber;
            m_GeometryOld = m_Geometry;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            // sq is what CopyFromOld later assigns back to Kommentar.
            sq = this.sp;
        }

        protected override void CopyFromOld()
        {
            // Restoring goes through the public setters, so each restored value that differs marks
            // the object modified, raises notifications and reruns validation; Flaeche is rounded
            // again and Regenschreiber resolves its reference again.
            Flurstuecknummer = m_FlurstuecknummerOld;
            Flaeche = m_FlaecheOld;
            Regenschreiber = m_RegenschreiberOld;
            Geometry = m_GeometryOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }
        #endregion
        #region DB-Functions

        /// <summary>
        /// executes INSERT oder UPDATE
        /// </summary>
        /// <typeparam name="DBAttributeTyp">ResultAttribute isch true, bei Stammdaten Attribut false</typeparam>
        /// <param name="command">Variabler Command, je nach Datenbanksystem</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Chooses the row by the generic attribute type: ResultOutputAttribute writes the
            // result row, and any other type writes the master-data row.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }

        #endregion

        #region Validation
        /// <summary>
        /// Prüft, ob die Daten des Objektes gültig sind.
        /// </summary>
        /// <returns><code>True</code>, wenn die Prüfungen für das Objekt erfüllt sind, <code>False</code>, wenn eine Prüfung nicht erfüllt ist.</returns>
        /// <seealso cref="ValidationRule"/>
        /// <seealso cref="IValidateObject.Validate"/>
        public override bool Validate()
        {
            // &= is used instead of && so every rule still runs and reports its messages after an
            // earlier one has failed.
            bool result = base.Validate();

            result &= rulePauschalflaecheFlaeche.IsValid(this);

            result &= rulePauschalflaeche.IsValid(this);

            return result;
        }

        /// <summary>
        /// Prüft die Klasse auf ihre Korrektheit.
        /// All jene Regeln, die nur die <see cref="ValidationRule.CheckToExecute">Prüfung auf Klasse</see> verwenden.
        /// </summary>
        /// <returns><code>True</code>, wenn alle übergreifenden Classenregeln eingehalten werden.</returns>
        /// <seealso cref="IValidateObject.ValidateClass"/>
        /// <seealso cref="IEvdaniaSystem.ValidateClass"/>
        public override bool ValidateClass()
        {
            bool result = base.ValidateClass();

            // Only the class rule (sub-area sum, presence of sub-areas, uniqueness) is added to
            // the base class checks here.
            result &= rulePauschalflaeche.IsValid(this);

            return result;

        }

        #endregion

        #region CheckReferences
        /// <summary>
        /// Überprüft, ob die Referenzobjekte über ihre Objekt-IDs abgerufen werden können. Falls eine mehrfache Zuordnung von Objekten auf dieselbe Referenz vorliegt, wird das letzte Objekt der Summe der Objekte zugeordnet.
        /// </summary>
        /// <seealso cref="IValidateObject.CheckReferences"/>
        public override void CheckReferences()
        {
            // After the base checks, the rain gauge is looked up again from the stored name and
            // the optional warning rule is rechecked, so a name loaded before its target object
            // can still resolve.
            base.CheckReferences();
            SetReferenceName(ref m_RegenschreiberRef, m_Regenschreiber);
            rulePauschalflaecheRegenschreiberRef.IsValid(this);
        }

        #endregion
        #endregion

        #region NetzplanObjektDO

        /// <summary>
        /// 
        /// </summary>
        public override short GipsNo
        {
            // Returns the static GIPSNO, which is 27 unless that public static field has been
            // reassigned.
            get { return GIPSNO; }
        }

        #endregion

        #region IFlaeche
        /// <summary>
        /// Textfelder
        /// </summary>
        public string Haltung { get; set; }

        /// <summary>
        /// Referenz zum Rohr
        /// </summary>
        public RohrDO HaltungRef { get; set; }
        /// <summary>
        /// Fläche in ha
        /// </summary>
        public double Groesse { get => Flaeche; set => Flaeche = value; }
        /// <summary>
        /// Hat sich die Geometrie geändert?
        /// </summary>
        public bool GeomChanged { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string Zusatztext1 { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Zusatztext2 { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? LastHandle { get; set; }

        #endregion

        #region Pauschalfläche




        /// <summary>
        /// Prüft ob die Geometry eines angegebenen Typs mit dem Objekt kompatibel ist
        /// </summary>
        /// <param name="geometryType"></param>
        /// <returns></returns>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Only exact Polygon geometries are accepted; a MultiPolygon or any derived type
            // returns false.
            if(geometryType == typeof(NetTopologySuite.Geometries.Polygon))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Abrufen der Geometrie.
        /// </summary>
        /// <returns>Geometrie</returns>
        public NetTopologySuite.Geometries.Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(Geometry);
        }


        /// <summary>
        /// Gibt die zugeordneten Unterflächen zurück.
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IEnumerable<Evdania.Business.Framework.IBusinessEntity> GetSubFlaechen()
        {
            // The filter is lazy, so each enumeration reads ListRefs again and reflects sub-areas
            // added or removed since the call.
            return this.ListRefs.Where(sf => sf is PauschalSubFlaecheDO);
        }

        /// <summary>
        /// Löscht eine Pauschalfläche und die zugehörigen Unterflächen aus der Datenbank.
        /// </summary>
        public override void Delete()
        {
            // die referenzierten Unterflächen sollen direkt mitgelöscht werden
            // man muss eine neue Liste erstellen, sonst wird beim Löschen die Enumeration manipuliert
            List<IBusinessEntity> l = this.ListRefs.Where(sf => sf is PauschalSubFlaecheDO).ToList();

            // Each sub-area is deleted through the system before base.Delete removes this object
            // itself.
            foreach (var s in l)
            {
                this.evdaniaSystem.Delete(s);
            }

            base.Delete();
        }
        #endregion

        #region IProjectableGeometry
        /// <summary>
        /// Liefert eine Action für die Neuprojektion der Geometrieobjekte.
        /// </summary>
        /// <param name="pSource">Quell-Projektion</param>
        /// <param name="pTarget">Ziel-Projektion</param>
        /// <param name="dt">Datumstransformation</param>
        /// <param name="ignore0Coords">Flag, ob Koordinaten mit Wert 0 ignoriert werden sollen</param>
        /// <returns>Action für die Neuprojektion. Kann <c>null</c> zurückgeben, wenn keine Neuprojektion angestossen werden soll oder kann</returns>
        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            // Returns null and changes nothing when there is no geometry or the helper returns no
            // result.
            if (this.Geometry == null) { return null; }
            // The reprojection is computed now, but it is assigned only when the returned action
            // is invoked, so the caller can collect actions before applying them.
            var res = ReprojectGeometryHelper.MultiPolygon(this.Geometry, pSource, pTarget, dt, ignore0Coords);
            if (res == null) { return null; }

            return () =>
            {
                // Goes through the setter, so the object is marked modified and notified, and
                // GeomChanged is then set explicitly.
                this.Geometry = res;
                GeomChanged = true;
            };
        }

        #endregion

        #region InternalPropertyChanged
        /// <summary>
        /// handling changed property events
        /// </summary>
        /// <param name="property">property which was setted</param>
        protected override void InternalPropertyChanged(string property)
        {

            base.InternalPropertyChanged(property);

            // A new rain-gauge reference is pushed down to the FlaecheRef of each sub-area;
            // sub-areas with no FlaecheRef are skipped.
            if (property == "RegenschreiberRef")
            {
                var l = GetSubFlaechen();
                // The cast in the loop variable holds because GetSubFlaechen only yields
                // PauschalSubFlaecheDO entries.
                foreach (PauschalSubFlaecheDO s in l)
                {
                    if (s.FlaecheRef != null)
                    {
                        s.FlaecheRef.RegenschreiberRef = this.RegenschreiberRef;
                    }
                }
            }
        }
        #endregion

        #region IPauschalflaecheDO
        /// <summary>
        /// prüft ob die Summe der zu steuernden Flächen 100 ergibt.
        /// </summary>
        /// <returns></returns>
        public bool CheckSummeFlaechen()
        {
            // With no sub-areas the sum check passes; in that case the missing sub-areas are
            // reported only by the CheckHasFlaechen warning.
            var l = GetSubFlaechen();
            if (!l.Any()) return true;

            var sum = l.Sum(sf => ((PauschalSubFlaecheDO)sf).AnteilFlaeche);

            // A tolerance of 0.1 is allowed: shares 50 and 49.95 give 99.95, which differs by 0.05
            // and passes, while 60 and 39 give 99, which differs by 1 and fails.
            if (Math.Abs(sum - 100) > 0.1) return false;
            return true;
        }

        /// <summary>
        /// prüft ob keine zu steuernde Fläche vorhanden ist.
        /// </summary>
        /// <returns></returns>
        public bool CheckHasFlaechen()
        {
            // False when there are no sub-areas, which triggers the warning in
            // rulePauschalflaeche.
            var l = GetSubFlaechen();
            if (!l.Any()) return false;

            return true;
        }

        #endregion

        /// <summary>
        /// Methode wird beim Speichern des Objektes im ShapeFile ausgeführt
        /// </summary>
        public override void OnShapeImportGeometrySet()
        {
            if (Geometry != null)
            {
                // Area is in the square units of the geometry's coordinates; with metres, 25000 m²
                // times 0.0001 gives 2.5 ha. The value goes through Groesse to Flaeche, so it is
                // rounded to four decimals, and a null geometry leaves the area unchanged.
                Groesse = Geometry.Area * 0.0001;
            }
        }

        #region IGipsObjekt
        /// <summary>
        /// gets GIPS property for passed context
        /// <list type="table">
        /// <item><term>r</term>
        /// <description>ReferenzObjekt Regenschreiber.Data</description></item>
        /// <item><term>name</term>
        /// <description>Namen der Pauschalfläche.Data</description></item>
        /// <item><term>kommentar</term>
        /// <description>Kommentar der Pauschalfläche.Data</description></item>
        /// <item><term>Am2</term>
        /// <description>Fläche der Pauschalfläche in m²</description></item>
        /// <item><term>Aha</term>
        /// <description>Fläche der Pauschalfläche in ha</description></item>
        /// <item><term>fnr</term>
        /// <description>Flurstückenummer der Pauschalfläche, des Baublocks.Data</description></item>
        /// <item><term>zt1</term>
        /// <description>Zusatztext 1: Flächengrößen und Regenreihe für GIPS-Beschriftung.Data</description></item>
        /// <item><term>zt2</term>
        /// <description>Zusatztext 2: Flurstücknummer für GIPS-Beschriftung.Data</description></item>
        /// <item><term>All others</term>
        /// <description>empty string.Data</description></item></list>
        /// </summary>
        /// <param name="content">context to retrieve</param>
        /// <returns></returns>
        public override string GetGipsProperty(string content)
        {
            // Keys are matched case-sensitively; any key not listed returns an empty string.
            switch (content)
            {
                case "name":
                    return this.Name;
                case "kommentar":
                    return this.Kommentar;
                case "r":
                    return this.Regenschreiber;
                case "Am2":
                    // Converts hectares back to square metres with no decimals: 1.2346 ha gives
                    // "12346"; nfiNetzplan supplies the number format.
                    return (this.Groesse * 10000).ToString("0", nfiNetzplan);
                case "Aha":
                    // Always four decimals, for example 2.5 becomes "2.5000", with the separator
                    // taken from nfiNetzplan.
                    return this.Groesse.ToString("0.0000", nfiNetzplan);
                case "fnr":
                    return this.Flurstuecknummer;
                case "zt1":
                    // Labels are trimmed and flattened to one line: "a\r\nb" becomes "a b"; a null
                    // text stays null.
                    return this.Zusatztext1?.Trim().Replace("\n", " ").Replace("\r", "");
                case "zt2":
                    return this.Zusatztext2?.Trim().Replace("\n", " ").Replace("\r", "");

            }
            return "";
        }

        #endregion

        #region IGeometrieObjekt
        /// <summary>
        /// Explicit interface implementation that forwards to the inherited Objektart.
        /// </summary>
        string Evdania.Gis.Interfaces.IGeometrieObjekt.Objektart
        {
            get { return Objektart; }
        }

        #endregion




        #endregion
    }


}
