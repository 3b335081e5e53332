/*
 * Models a land parcel as a persisted model object. It has a multipolygon geometry, links to a
 * pipe (RohrDO), a rain gauge, a rainwater treatment and two runoff parameter sets, and the
 * FlaecheDO sub-areas that point back to it through FlurstueckRef. Setters normalise input, mark
 * the object modified, re-resolve references from names, run the matching rule and raise
 * started/changed/finished notifications. InternalPropertyChanged copies link changes down to the
 * sub-areas, keeps the two percentage fields in step and forwards every event to a Typ-specific
 * helper (_flaeche). Areas in hectares are summed from sub-areas or taken from the geometry.
 * Database commands are filled from current values, and Copy2Old/CopyFromOld take and restore a
 * snapshot of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Gis.Interfaces;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using IMapObjekt = Evdania.Gis.Interfaces.IMapObjekt;
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using System.Linq;
using Gips.Interface;
using Evdania.Gis.Base;
using DotSpatial.Projections;
using DotSpatial.Data;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Gr&#246;&#223;informationen der in Wasim/Hystem einzelnen zu ber&#252;cksichtigenden Fl&#228;chen.
    /// </summary>
    [Serializable()]
    [Description("Flurstück mit mehreren Einzelflächen")]
    [ResultOutput("Flurstueck", true)]
    [DBModel("Flurstueck", true)]
    public class FlurstueckDO : ModellObjektDO, IGipsObjectExt, IExtendedObject, IGeometrieObjekt, IMapObjekt, IFlaeche, IHierarchicalObject, IProjectableGeometry, IMultiPolygonGeometry
    {
        /// <summary>Name des DB-Modelltyps (wie im DBModel-Attribut der Klasse)</summary>
        public const string s_constDBModelType = "Flurstueck";

        #region Felder

        /// <summary>
        /// Holds the GIPS extension; null until loaded or set. Reads may leave the shared
        /// GipsObjectExt.StandardObjekt parked here, and the first write swaps it for an instance
        /// owned by this object (see GipsObjectExtForRead/ForWrite).
        /// </summary>
        protected GipsObjectExt m_GipsObjectExt;
        /// <summary>
        /// Each persisted value has an ...Old twin. Copy2Old fills the twin from the live field,
        /// and CopyFromOld writes it back through the public setter so that rules and notifications
        /// run again.
        /// </summary>
        protected MultiPolygon m_Geometry;
        protected MultiPolygon m_GeometryOld;
        /// <summary>
        /// Starts true, so a freshly created object reports a changed geometry until something
        /// explicitly sets it to false.
        /// </summary>
        protected bool m_GeomChanged = true;
        protected bool m_GeomChangedOld;
        protected string m_Haltung;
        protected string m_HaltungOld;
        /// <summary>
        /// The ...Ref fields hold the objects resolved from the matching name strings. They have no
        /// Old twin: after CopyFromOld restores a name, its setter re-resolves the object through
        /// SetReferenceName.
        /// </summary>
        private RohrDO m_HaltungRef;
        protected string m_Regenschreiber;
        protected string m_RegenschreiberOld;
        private RegenschreiberDO m_RegenschreiberRef;
        protected string m_Regenwasserbehandlung;
        protected string m_RegenwasserbehandlungOld;
        private RegenwasserbehandlungDO m_RegenwasserbehandlungRef;
        protected double m_Groesse;
        protected double m_GroesseOld;
        protected string m_Flurstuecknummer;
        protected string m_FlurstuecknummerOld;
        protected string m_AbflussparameterBef;
        protected string m_AbflussparameterBefOld;
        private AbflussParameterDO m_AbflussparameterBefRef;
        protected string m_AbflussparameterUnbef;
        protected string m_AbflussparameterUnbefOld;
        private AbflussParameterDO m_AbflussparameterUnbefRef;
        protected double? m_BefestigterAufschlag;
        protected double? m_BefestigterAufschlagOld;
        protected double? m_Befestigungsgrad;
        protected double? m_BefestigungsgradOld;
        protected EFlurstueckTyp m_Typ;
        protected EFlurstueckTyp m_TypOld;
        protected string m_Zusatztext1;
        protected string m_Zusatztext1Old;
        protected string m_Zusatztext2;
        protected string m_Zusatztext2Old;
        protected string m_AlkisId;
        protected string m_AlkisIdOld;
        protected double? m_BefestigteFlaecheProzent;
        protected double? m_BefestigteFlaecheProzentOld;

        /// <summary>
        /// Every rule is built once in the static constructor and shared by all instances. The
        /// instance to check is passed to IsValid each time, so a rule holds no per-object state of
        /// its own.
        /// </summary>
        public static ValidationRule<FlurstueckDO> ruleFlurstueckHaltungRef;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckRegenschreiberRef;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckRegenwasserbehandlungRef;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckGroesseGeom;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckAbflussparameterBef;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckAbflussparameterBefRef;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckAbflussparameterUnbef;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckAbflussparameterUnbefRef;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckBefestigterAufschlag;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckZusatztext1;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckZusatztext2;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckAlkisId;
        public static ValidationRule<FlurstueckDO> ruleFlurstueckBefestigteFlaecheProzent;
        public static ValidationRule<FlurstueckDO> ruleFlurstueck;

        public bool? FlaecheGoesseAutomAktualisieren;
        /// <summary>
        /// Type-specific helper: FlaecheFlurstueck when Typ is Einzelflaechen, FlaecheBefGrad when
        /// Typ is Befestigungsgrad. It is null while no EvdaniaSystem is attached. Most checks and
        /// calculations below treat a null helper as nothing to do or as zero.
        /// </summary>
        private IFlurstueckInternal _flaeche;
        /// <summary>
        /// Name captured when the "$StartRename$" event arrives. A rename that produces a duplicate
        /// name is reverted to this value.
        /// </summary>
        private string name;

        /// <summary>
        /// Assigned 25 in the static constructor and exposed through the GipsNo override at the end
        /// of the class.
        /// </summary>
        public static short GIPSNO;

        #endregion

        #region Erweiterungen

        /// <summary>
        /// Looks up this object's row by Id in the "GipsObjectExt" table dictionary. If the table
        /// or the Id is missing, the current extension stays untouched. Otherwise a fresh extension
        /// replaces it, and a null row leaves that fresh extension with its constructor defaults.
        /// </summary>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            base.FillExtensionsFromDB(myExtTables);
            if (myExtTables.ContainsKey("GipsObjectExt") && myExtTables["GipsObjectExt"].ContainsKey(Id))
            {
                DataRow row = myExtTables["GipsObjectExt"][Id];
                if (m_GipsObjectExt != null)
                {
                    // Drops the previous instance from Extensions first, so the collection does
                    // not keep a stale extension next to the freshly loaded one.
                    Extensions.Remove(m_GipsObjectExt);
                }
                m_GipsObjectExt = new GipsObjectExt(this);
                if (row != null)
                {
                    m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(row);
                }
            }
        }

        /// <summary>
        /// Swaps in an externally built extension. The old one is removed only if it is actually
        /// listed, and the Contains guard keeps the new one from being added twice when it is
        /// already present.
        /// </summary>
        public void SetGipsObjectExt(GipsObjectExt ext)
        {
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

        /// <summary>
        /// Read accessor. Without a loaded extension, reads come from the shared StandardObjekt
        /// defaults and nothing is allocated. Because it stores StandardObjekt in the field, the
        /// write accessor must recognise that instance by identity.
        /// </summary>
        private GipsObjectExt GipsObjectExtForRead
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt;
            }
        }

        /// <summary>
        /// Write accessor. Null or the shared default is replaced by a new GipsObjectExt(this)
        /// before any value is written, so a write on one parcel never changes the StandardObjekt
        /// that other objects read their defaults from.
        /// </summary>
        private GipsObjectExt GipsObjectExtForWrite
        {
            get
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                return m_GipsObjectExt;
            }
        }

        /// <summary>
        /// A missing system counts as not GIPS. The extension setters below raise their
        /// notification only when this is true, while SetModified runs regardless.
        /// </summary>
        private bool IsGips
        {
            get { return ((ExtranSystem)EvdaniaSystem)?.IsGips ?? false; }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
        public long? GipsObjectExt_Handle
        {
            get { return GipsObjectExtForRead.Handle; }
            set
            {
                // GipsObjectExtForWrite runs before the comparison. Even assigning the value that
                // is already shown therefore replaces a shared default with an object-owned
                // extension, although nothing is marked modified then.
                GipsObjectExt ext = GipsObjectExtForWrite;
                if (ext.Handle != value)
                {
                    this.SetModified();
                    ext.Handle = value;
                    if (IsGips)
                        NotifyPropertyChanged("GipsObjectExt_Handle");
                }
            }
        }

        [Description("Name der Konfiguration zur Darstellung in GIPS")]
        [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
        public string GipsObjectExt_Configuration
        {
            // Read-only. The configuration name comes entirely from the extension, so on an object
            // without its own extension it is the StandardObjekt's value.
            get { return GipsObjectExtForRead.Configuration; }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Redraw", -1, false, true, false, false, false, -1, true)]
        public bool GipsObjectExt_Redraw
        {
            get { return GipsObjectExtForRead.Redraw; }
            set
            {
                GipsObjectExt ext = GipsObjectExtForWrite;
                if (ext.Redraw != value)
                {
                    this.SetModified();
                    ext.Redraw = value;
                    if (IsGips)
                        NotifyPropertyChanged("GipsObjectExt_Redraw");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1, true, false, true, false, false, -1, false)]
        public int? GipsObjectExt_ConfigurationId
        {
            get { return GipsObjectExtForRead.ConfigurationId; }
            set
            {
                // Same write pattern as Handle: the change is detected against the current
                // extension value, and only a real change marks the object modified and notifies.
                GipsObjectExt ext = GipsObjectExtForWrite;
                if (ext.ConfigurationId != value)
                {
                    this.SetModified();
                    ext.ConfigurationId = value;
                    if (IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1, true, false, true, false, false, -1, false)]
        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get { return GipsObjectExtForRead.ConfigurationObj; }
            set
            {
                // The configuration object and the ConfigurationId above are separate properties
                // here. Setting one does not change the other in this class.
                GipsObjectExt ext = GipsObjectExtForWrite;
                if (ext.ConfigurationObj != value)
                {
                    ext.ConfigurationObj = value;
                    if (IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
                }
            }
        }

        [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
        [EvdaniaMetaData("GipsObjectExt_ColorIndex", -1, true, false, false, false, false, -1, false)]
        public short? GipsObjectExt_ColorIndex
        {
            get { return GipsObjectExtForRead.ColorIndex; }
            set
            {
                // Nullable short. Assigning null when the stored value is non-null counts as a
                // change, like any other differing value.
                GipsObjectExt ext = GipsObjectExtForWrite;
                if (ext.ColorIndex != value)
                {
                    this.SetModified();
                    ext.ColorIndex = value;
                    if (IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", -1, false, false, false, false, false, -1, false)]
        public bool GipsObjectExt_ZusatzInfo
        {
            get { return GipsObjectExtForRead.ZusatzInfo; }
            set
            {
                // Same compare, mark, store and notify sequence as the other extension setters,
                // applied to the boolean flag.
                GipsObjectExt ext = GipsObjectExtForWrite;
                if (ext.ZusatzInfo != value)
                {
                    this.SetModified();
                    ext.ZusatzInfo = value;
                    if (IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, -1, false)]
        public string GipsObjectExt_ZusatzInfo2
        {
            get { return GipsObjectExtForRead.ZusatzInfo2; }
            set
            {
                GipsObjectExt ext = GipsObjectExtForWrite;
                if (ext.ZusatzInfo2 != value)
                {
                    this.SetModified();
                    ext.ZusatzInfo2 = value;
                    if (IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                }
            }
        }

        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_LastHandle", -1, true, false, false, false, false, -1, false)]
        public long? GipsObjectExt_LastHandle
        {
            get { return GipsObjectExtForRead.LastHandle; }
            set
            {
                // Follows the same write-accessor pattern, so even this setter allocates an
                // object-owned extension on its first use.
                GipsObjectExt ext = GipsObjectExtForWrite;
                if (ext.LastHandle != value)
                {
                    ext.LastHandle = value;
                    if (IsGips)
                        NotifyPropertyChanged("GipsObjectExt_LastHandle");
                }
            }
        }

        #endregion

        #region Eigenschaften

        public override int GetHelpId()
        {
            // Always returns 0 as the help id for this object type.
            return 0;
        }

        [ResultOutput("NetTopologySuite.Geometries.MultiPolygon")]
        [DBModel("NetTopologySuite.Geometries.MultiPolygon")]
        [Description("")]
        [EvdaniaMetaData("FlurstueckDO_Geometry", -1, true, true, false, false, false, -1, false)]
        public MultiPolygon Geometry
        {
            get { return m_Geometry; }
            set
            {
                // Only a different value triggers SetModified and the started/changed/finished
                // notifications. Reassigning the current value is a no-op. A "Geometry"
                // notification reaching InternalPropertyChanged makes the helper recompute the
                // area values.
                bool changed = false;
                if (value != m_Geometry)
                {
                    this.SetModified();
                    m_Geometry = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Geometry");
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }

        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("FlurstueckDO_GeomChanged", -1, false, false, true, false, false, -1, true)]
        public bool GeomChanged
        {
            get { return m_GeomChanged; }
            set
            {
                // Persisted only by the master-data command, not by the result command.
                // ReprojectGeometry sets it to true after replacing the geometry.
                bool changed = false;
                if (value != m_GeomChanged)
                {
                    this.SetModified();
                    m_GeomChanged = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GeomChanged");
                    NotifyPropertyChanged("GeomChanged");
                    NotifyPropertyChangedFinished("GeomChanged");
                }
            }
        }

        [ResultOutput(30)]
        [DBModel(30)]
        [Description("Name der Haltung, der die Fläche zugeordnet ist")]
        [EvdaniaMetaData("FlurstueckDO_Haltung", -1, true, true, false, false, true, 30, true)]
        public string Haltung
        {
            get { return m_Haltung; }
            set
            {
                bool changed = false;
                // When the system has TrimEnd enabled, trailing blanks are cut before comparing,
                // so "K100  " is stored as "K100" and does not count as a change against "K100".
                // Null passes through unchanged.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_Haltung)
                {
                    this.SetModified();
                    m_Haltung = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Haltung");
                }
                // Runs on every assignment, not only on a change, so assigning the same name again
                // re-resolves the referenced pipe and rechecks the rule. Both the name and the Ref
                // are announced, because resolving may have changed the object.
                this.SetReferenceName<RohrDO>(ref m_HaltungRef, m_Haltung);
                ruleFlurstueckHaltungRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Haltung");
                    NotifyPropertyChanged("HaltungRef");
                    NotifyPropertyChangedFinished("Haltung");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public RohrDO HaltungRef
        {
            get { return m_HaltungRef; }
            set
            {
                // Change detection is by object identity (ReferenceEquals). A different instance
                // that carries the same name still counts as a change.
                bool changed = !ReferenceEquals(value, m_HaltungRef);
                if (changed)
                {
                    NotifyPropertyChangedStarted("HaltungRef");
                }
                string oldName = m_Haltung;
                // SetReference updates the object and the name field together through the two ref
                // arguments. oldName was captured before the call so the two can be compared
                // afterwards.
                SetReference<RohrDO>(ref m_HaltungRef, ref m_Haltung, value);
                ruleFlurstueckHaltungRef.IsValid(this);
                if (changed)
                {
                    this.SetModified();
                    NotifyPropertyChanged("HaltungRef");
                    NotifyPropertyChangedFinished("HaltungRef");
                    // The Haltung name notification is raised only if the name text actually
                    // changed. Switching to another pipe with the same name raises HaltungRef
                    // only.
                    if (oldName != m_Haltung)
                    {
                        NotifyPropertyChanged("Haltung");
                    }
                }
            }
        }

        [ResultOutput(30)]
        [DBModel(30)]
        [Description("Angeschlossener Regenschreiber")]
        [EvdaniaMetaData("FlurstueckDO_Regenschreiber", -1, false, true, false, false, true, 30, true)]
        public string Regenschreiber
        {
            get { return m_Regenschreiber; }
            set
            {
                bool changed = false;
                // Same trim, compare and re-resolve sequence as Haltung, against RegenschreiberDO.
                // Its reference rule is the only one built with Optional = false.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_Regenschreiber)
                {
                    this.SetModified();
                    m_Regenschreiber = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Regenschreiber");
                }
                this.SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber);
                ruleFlurstueckRegenschreiberRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Regenschreiber");
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("Regenschreiber");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public RegenschreiberDO RegenschreiberRef
        {
            get { return m_RegenschreiberRef; }
            set
            {
                bool changed = !ReferenceEquals(value, m_RegenschreiberRef);
                if (changed)
                {
                    NotifyPropertyChangedStarted("RegenschreiberRef");
                }
                string oldName = m_Regenschreiber;
                // Same identity check and two-field update as HaltungRef. Regenschreiber is
                // notified only when the resolved name differs from the one held before the call.
                SetReference<RegenschreiberDO>(ref m_RegenschreiberRef, ref m_Regenschreiber, value);
                ruleFlurstueckRegenschreiberRef.IsValid(this);
                if (changed)
                {
                    this.SetModified();
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("RegenschreiberRef");
                    if (oldName != m_Regenschreiber)
                    {
                        NotifyPropertyChanged("Regenschreiber");
                    }
                }
            }
        }

        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("FlurstueckDO_Regenwasserbehandlung", -1, true, true, false, false, true, 30, true)]
        public string Regenwasserbehandlung
        {
            get { return m_Regenwasserbehandlung; }
            set
            {
                bool changed = false;
                // Same sequence as Haltung, resolving a RegenwasserbehandlungDO. The class rule
                // later compares this name with the resolved Haltung reference.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_Regenwasserbehandlung)
                {
                    this.SetModified();
                    m_Regenwasserbehandlung = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Regenwasserbehandlung");
                }
                this.SetReferenceName<RegenwasserbehandlungDO>(ref m_RegenwasserbehandlungRef, m_Regenwasserbehandlung);
                ruleFlurstueckRegenwasserbehandlungRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Regenwasserbehandlung");
                    NotifyPropertyChanged("RegenwasserbehandlungRef");
                    NotifyPropertyChangedFinished("Regenwasserbehandlung");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public RegenwasserbehandlungDO RegenwasserbehandlungRef
        {
            get { return m_RegenwasserbehandlungRef; }
            set
            {
                bool changed = !ReferenceEquals(value, m_RegenwasserbehandlungRef);
                if (changed)
                {
                    NotifyPropertyChangedStarted("RegenwasserbehandlungRef");
                }
                string oldName = m_Regenwasserbehandlung;
                // Keeps the Regenwasserbehandlung name in step with the assigned object, and
                // announces the name only if its text changed.
                SetReference<RegenwasserbehandlungDO>(ref m_RegenwasserbehandlungRef, ref m_Regenwasserbehandlung, value);
                ruleFlurstueckRegenwasserbehandlungRef.IsValid(this);
                if (changed)
                {
                    this.SetModified();
                    NotifyPropertyChanged("RegenwasserbehandlungRef");
                    NotifyPropertyChangedFinished("RegenwasserbehandlungRef");
                    if (oldName != m_Regenwasserbehandlung)
                    {
                        NotifyPropertyChanged("Regenwasserbehandlung");
                    }
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Summe der Teilflächen")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("FlurstueckDO_Groesse", 4, false, true, true, false, false, -1, true)]
        public double Groesse
        {
            get { return m_Groesse; }
            set
            {
                bool changed = false;
                // Rounded to 4 decimals (0.0001 ha = 1 m²) before comparing. For example, 1.23456
                // is stored as 1.2346, and 1.23461 then counts as no change. Math.Round rounds
                // midpoints to even by default.
                value = Math.Round(value, 4);
                if (value != m_Groesse)
                {
                    this.SetModified();
                    m_Groesse = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Groesse");
                    NotifyPropertyChanged("Groesse");
                    NotifyPropertyChangedFinished("Groesse");
                }
            }
        }

        [Description("geom. Flächengröße")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("FlurstueckDO_GroesseGeom", 4, false, true, false, true, false, -1, true)]
        public double GroesseGeom
        {
            // Computed on every read from the current geometry and never stored. The GroesseGeom
            // rule warns when it falls below 0.0001.
            get { return CalcGroesseGeom(); }
        }

        [Description("")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("FlurstueckDO_BefestigteFlaeche", 4, false, true, false, true, false, -1, true)]
        public double BefestigteFlaeche
        {
            // Computed on read. Only sub-areas of type Befestigt that have both a rain gauge and a
            // parameter set are counted (see CalcBefestigteFlaeche).
            get { return CalcBefestigteFlaeche(); }
        }

        [Description("")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("FlurstueckDO_UnbefestigteFlaeche", 4, false, true, false, true, false, -1, true)]
        public double UnbefestigteFlaeche
        {
            // Computed on read from the Unbefestigt sub-areas that have both a rain gauge and a
            // parameter set.
            get { return CalcUnbefestigteFlaeche(); }
        }

        [Description("")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("FlurstueckDO_Restflaeche", 4, false, true, false, true, false, -1, true)]
        public double Restflaeche
        {
            // Comes from the type-specific helper and is 0 when no helper exists.
            // CheckDifferenzflaecheUngleich0 tests it against a 0.0001 tolerance.
            get { return CalcRestflaeche(); }
        }

        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("FlurstueckDO_Flurstuecknummer", -1, true, true, false, false, false, -1, true)]
        public string Flurstuecknummer
        {
            get { return m_Flurstuecknummer; }
            set
            {
                bool changed = false;
                // No trimming and no validation rule. Any differing string, including a change
                // from null to empty, counts as a change.
                if (value != m_Flurstuecknummer)
                {
                    this.SetModified();
                    m_Flurstuecknummer = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Flurstuecknummer");
                    NotifyPropertyChanged("Flurstuecknummer");
                    NotifyPropertyChangedFinished("Flurstuecknummer");
                }
            }
        }

        [DBModel(30)]
        [Description("Abflussparameter für befestigten Teil")]
        [EvdaniaMetaData("FlurstueckDO_AbflussparameterBef", -1, false, true, false, false, true, 30, true)]
        public string AbflussparameterBef
        {
            get { return m_AbflussparameterBef; }
            set
            {
                bool changed = false;
                // Trimmed and re-resolved like Haltung. Two rules run: the presence condition
                // (CheckAbflussparamBefNull) and the reference check.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_AbflussparameterBef)
                {
                    this.SetModified();
                    m_AbflussparameterBef = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AbflussparameterBef");
                }
                this.SetReferenceName<AbflussParameterDO>(ref m_AbflussparameterBefRef, m_AbflussparameterBef);
                ruleFlurstueckAbflussparameterBef.IsValid(this);
                ruleFlurstueckAbflussparameterBefRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("AbflussparameterBef");
                    NotifyPropertyChanged("AbflussparameterBefRef");
                    NotifyPropertyChangedFinished("AbflussparameterBef");
                }
            }
        }

        [DBModel("int?")]
        [Description("Referenz")]
        public AbflussParameterDO AbflussparameterBefRef
        {
            get { return m_AbflussparameterBefRef; }
            set
            {
                // The reference setter rechecks only the reference rule, not the presence
                // condition that the name setter also runs.
                bool changed = !ReferenceEquals(value, m_AbflussparameterBefRef);
                if (changed)
                {
                    NotifyPropertyChangedStarted("AbflussparameterBefRef");
                }
                string oldName = m_AbflussparameterBef;
                SetReference<AbflussParameterDO>(ref m_AbflussparameterBefRef, ref m_AbflussparameterBef, value);
                ruleFlurstueckAbflussparameterBefRef.IsValid(this);
                if (changed)
                {
                    this.SetModified();
                    NotifyPropertyChanged("AbflussparameterBefRef");
                    NotifyPropertyChangedFinished("AbflussparameterBefRef");
                    if (oldName != m_AbflussparameterBef)
                    {
                        NotifyPropertyChanged("AbflussparameterBef");
                    }
                }
            }
        }

        [DBModel(30)]
        [Description("Abflussparameter für unbefestiten Teil")]
        [EvdaniaMetaData("FlurstueckDO_AbflussparameterUnbef", -1, false, true, false, false, true, 30, true)]
        public string AbflussparameterUnbef
        {
            get { return m_AbflussparameterUnbef; }
            set
            {
                bool changed = false;
                // Mirrors AbflussparameterBef for the unpaved share. The presence condition and
                // the reference rule are both rechecked on every assignment.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }
                if (value != m_AbflussparameterUnbef)
                {
                    this.SetModified();
                    m_AbflussparameterUnbef = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AbflussparameterUnbef");
                }
                this.SetReferenceName<AbflussParameterDO>(ref m_AbflussparameterUnbefRef, m_AbflussparameterUnbef);
                ruleFlurstueckAbflussparameterUnbef.IsValid(this);
                ruleFlurstueckAbflussparameterUnbefRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("AbflussparameterUnbef");
                    NotifyPropertyChanged("AbflussparameterUnbefRef");
                    NotifyPropertyChangedFinished("AbflussparameterUnbef");
                }
            }
        }

        [DBModel("int?")]
        [Description("Referenz")]
        public AbflussParameterDO AbflussparameterUnbefRef
        {
            get { return m_AbflussparameterUnbefRef; }
            set
            {
                // Identity check and two-field update as for the paved parameter reference.
                // AbflussparameterUnbef is announced only when the name changed.
                bool changed = !ReferenceEquals(value, m_AbflussparameterUnbefRef);
                if (changed)
                {
                    NotifyPropertyChangedStarted("AbflussparameterUnbefRef");
                }
                string oldName = m_AbflussparameterUnbef;
                SetReference<AbflussParameterDO>(ref m_AbflussparameterUnbefRef, ref m_AbflussparameterUnbef, value);
                ruleFlurstueckAbflussparameterUnbefRef.IsValid(this);
                if (changed)
                {
                    this.SetModified();
                    NotifyPropertyChanged("AbflussparameterUnbefRef");
                    NotifyPropertyChangedFinished("AbflussparameterUnbefRef");
                    if (oldName != m_AbflussparameterUnbef)
                    {
                        NotifyPropertyChanged("AbflussparameterUnbef");
                    }
                }
            }
        }

        [DBModel("double")]
        [Description("")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("FlurstueckDO_BefestigterAufschlag", 0, true, true, false, false, false, -1, true)]
        public double? BefestigterAufschlag
        {
            get { return m_BefestigterAufschlag; }
            set
            {
                bool changed = false;
                // Rounded to whole percent before comparing. With midpoint-to-even rounding 12.5
                // becomes 12 and 13.5 becomes 14. Null stays null and skips rounding.
                if (value.HasValue)
                {
                    value = Math.Round(value.Value, 0);
                }
                if (value != m_BefestigterAufschlag)
                {
                    this.SetModified();
                    m_BefestigterAufschlag = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("BefestigterAufschlag");
                }
                // The rule combines a 0–100 range warning with an error from
                // CheckBefestigterAufschlag when the surcharge pushes the paved share above 100 %.
                ruleFlurstueckBefestigterAufschlag.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("BefestigterAufschlag");
                    NotifyPropertyChangedFinished("BefestigterAufschlag");
                }
            }
        }

        [DBModel("double")]
        [Description("deprecated, Befestigte Fläche [%]")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("FlurstueckDO_Befestigungsgrad", 0, true, true, false, false, false, -1, true)]
        public double? Befestigungsgrad
        {
            get { return m_Befestigungsgrad; }
            set
            {
                bool changed = false;
                // Rounded to whole percent like the other percentages, and it has no rule of its
                // own. InternalPropertyChanged copies it to and from BefestigteFlaecheProzent,
                // except while the system is filling from the database.
                if (value.HasValue)
                {
                    value = Math.Round(value.Value, 0);
                }
                if (value != m_Befestigungsgrad)
                {
                    this.SetModified();
                    m_Befestigungsgrad = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Befestigungsgrad");
                    NotifyPropertyChanged("Befestigungsgrad");
                    NotifyPropertyChangedFinished("Befestigungsgrad");
                }
            }
        }

        [ResultOutput("EFlurstueckTyp")]
        [DBModel("EFlurstueckTyp")]
        [Description("")]
        [EvdaniaMetaData("FlurstueckDO_Typ", -1, false, true, false, false, false, -1, false)]
        public EFlurstueckTyp Typ
        {
            get { return m_Typ; }
            set
            {
                bool changed = false;
                // A "Typ" notification makes InternalPropertyChanged build a new helper matching
                // the new type. Many checks below return true early for Einzelflaechen.
                if (value != m_Typ)
                {
                    this.SetModified();
                    m_Typ = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Typ");
                    NotifyPropertyChanged("Typ");
                    NotifyPropertyChangedFinished("Typ");
                }
            }
        }

        [Description("")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("FlurstueckDO_BefestigteFlaecheRaw", -1, false, false, false, true, false, -1, true)]
        public double BefestigteFlaecheRaw
        {
            // Counts every Befestigt sub-area regardless of rain gauge or parameter set. It can
            // therefore exceed BefestigteFlaeche.
            get { return CalcBefestigteFlaecheRaw(); }
        }

        [ResultOutput(255)]
        [DBModel(255)]
        [Description("")]
        [EvdaniaMetaData("FlurstueckDO_Zusatztext1", -1, true, true, false, false, false, 255, true)]
        public string Zusatztext1
        {
            get { return m_Zusatztext1; }
            set
            {
                bool changed = false;
                // No trimming here. Length over 255 is only a warning, so a longer text is still
                // stored in the field.
                if (value != m_Zusatztext1)
                {
                    this.SetModified();
                    m_Zusatztext1 = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Zusatztext1");
                }
                ruleFlurstueckZusatztext1.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Zusatztext1");
                    NotifyPropertyChangedFinished("Zusatztext1");
                }
            }
        }

        [ResultOutput(255)]
        [DBModel(255)]
        [Description("")]
        [EvdaniaMetaData("FlurstueckDO_Zusatztext2", -1, true, true, false, false, false, 255, true)]
        public string Zusatztext2
        {
            get { return m_Zusatztext2; }
            set
            {
                bool changed = false;
                // Same as Zusatztext1: free text with a 255-character warning rule.
                if (value != m_Zusatztext2)
                {
                    this.SetModified();
                    m_Zusatztext2 = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Zusatztext2");
                }
                ruleFlurstueckZusatztext2.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Zusatztext2");
                    NotifyPropertyChangedFinished("Zusatztext2");
                }
            }
        }

        [ResultOutput(50)]
        [DBModel(50)]
        [Description("")]
        [EvdaniaMetaData("FlurstueckDO_AlkisId", -1, true, true, false, false, false, 50, true)]
        public string AlkisId
        {
            get { return m_AlkisId; }
            set
            {
                bool changed = false;
                // Unique only in name. This setter does not check for duplicates, and the rule
                // limits the length to 50 characters as a warning.
                if (value != m_AlkisId)
                {
                    this.SetModified();
                    m_AlkisId = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AlkisId");
                }
                ruleFlurstueckAlkisId.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("AlkisId");
                    NotifyPropertyChangedFinished("AlkisId");
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Eingabe/Vorgabe für Befestigte Fläche")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("FlurstueckDO_BefestigteFlaecheProzent", 0, true, true, false, false, false, -1, true)]
        public double? BefestigteFlaecheProzent
        {
            get { return m_BefestigteFlaecheProzent; }
            set
            {
                bool changed = false;
                // Rounded to whole percent. An out-of-range value is stored anyway, and the range
                // rule (0–100) reports it as an error afterwards.
                if (value.HasValue)
                {
                    value = Math.Round(value.Value, 0);
                }
                if (value != m_BefestigteFlaecheProzent)
                {
                    this.SetModified();
                    m_BefestigteFlaecheProzent = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("BefestigteFlaecheProzent");
                }
                // The rule also warns through CheckBefGradNull when a Befestigungsgrad parcel has
                // no percentage.
                ruleFlurstueckBefestigteFlaecheProzent.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("BefestigteFlaecheProzent");
                    NotifyPropertyChangedFinished("BefestigteFlaecheProzent");
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Anteil der befestigten Teilflächen in der Simulation")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("FlurstueckDO_Befestigungsgrad2", 1, false, true, false, true, false, -1, true)]
        public double Befestigungsgrad2
        {
            // Computed on read via GetAnteilBefestigteTeilflaechenSimulation. Both database
            // commands also write this computed value.
            get { return CalcBefestigungsgrad2(); }
        }

        string IGeometrieObjekt.Objektart
        {
            // Explicit interface implementation. Callers that go through IGeometrieObjekt get the
            // base Objektart value.
            get { return base.Objektart; }
        }

        #endregion

        #region Datenbank

        protected override bool ResultOutput
        {
            // Together with ResultTable below, this enables result output into the table
            // "Flurstueck".
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Flurstueck"; }
        }

        protected override bool ModelOutput
        {
            // Enables model (master-data) output. That path is served by ExecuteDbCommandStamm.
            get { return true; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            // The geometry is stored as a BLOB produced by BLOBConverter. A null geometry is
            // handed to the converter as-is.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Haltung"].Value = Haltung;
            // A reference is stored as the Id of the resolved object, or DBNull when it is
            // unresolved. The name column is written separately, so an unresolved name is still
            // kept.
            command.Parameters["@HaltungRef"].Value = HaltungRef != null ? (object)HaltungRef.Id : DBNull.Value;
            command.Parameters["@Regenschreiber"].Value = Regenschreiber;
            command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef != null ? (object)RegenschreiberRef.Id : DBNull.Value;
            command.Parameters["@Regenwasserbehandlung"].Value = Regenwasserbehandlung;
            command.Parameters["@RegenwasserbehandlungRef"].Value = RegenwasserbehandlungRef != null ? (object)RegenwasserbehandlungRef.Id : DBNull.Value;
            command.Parameters["@Groesse"].Value = Groesse;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            command.Parameters["@AlkisId"].Value = AlkisId;
            // A null percentage is assigned as a plain null here, not as DBNull, unlike the
            // reference columns above.
            command.Parameters["@BefestigteFlaecheProzent"].Value = BefestigteFlaecheProzent;
            command.Parameters["@Befestigungsgrad2"].Value = Befestigungsgrad2;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Only commands that declare @Original_Id receive it. It is set to the current Id, the
            // same value as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Fills the full master-data parameter set: the result columns plus GeomChanged,
        /// Flurstuecknummer, both runoff parameters, the two percentages and the colour fields from
        /// the base class.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@GeomChanged"].Value = GeomChanged;
            command.Parameters["@Haltung"].Value = Haltung;
            command.Parameters["@HaltungRef"].Value = HaltungRef != null ? (object)HaltungRef.Id : DBNull.Value;
            command.Parameters["@Regenschreiber"].Value = Regenschreiber;
            command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef != null ? (object)RegenschreiberRef.Id : DBNull.Value;
            command.Parameters["@Regenwasserbehandlung"].Value = Regenwasserbehandlung;
            command.Parameters["@RegenwasserbehandlungRef"].Value = RegenwasserbehandlungRef != null ? (object)RegenwasserbehandlungRef.Id : DBNull.Value;
            command.Parameters["@Groesse"].Value = Groesse;
            command.Parameters["@Flurstuecknummer"].Value = Flurstuecknummer;
            command.Parameters["@AbflussparameterBef"].Value = AbflussparameterBef;
            // The runoff parameter references follow the same Id-or-DBNull scheme as the other
            // references.
            command.Parameters["@AbflussparameterBefRef"].Value = AbflussparameterBefRef != null ? (object)AbflussparameterBefRef.Id : DBNull.Value;
            command.Parameters["@AbflussparameterUnbef"].Value = AbflussparameterUnbef;
            command.Parameters["@AbflussparameterUnbefRef"].Value = AbflussparameterUnbefRef != null ? (object)AbflussparameterUnbefRef.Id : DBNull.Value;
            command.Parameters["@BefestigterAufschlag"].Value = BefestigterAufschlag;
            command.Parameters["@Befestigungsgrad"].Value = Befestigungsgrad;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            command.Parameters["@AlkisId"].Value = AlkisId;
            command.Parameters["@BefestigteFlaecheProzent"].Value = BefestigteFlaecheProzent;
            command.Parameters["@Befestigungsgrad2"].Value = Befestigungsgrad2;
            // Colour values come from the base class. Copy2Old and CopyFromOld cover them as well.
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Takes a snapshot of every persisted plain field. References are not copied, since
        /// restoring the names re-resolves them.
        /// </summary>
        protected override void Copy2Old()
        {
            m_GeometryOld = m_Geometry;
            m_GeomChangedOld = m_GeomChanged;
            m_HaltungOld = m_Haltung;
            m_RegenschreiberOld = m_Regenschreiber;
            m_RegenwasserbehandlungOld = m_Regenwasserbehandlung;
            m_GroesseOld = m_Groesse;
            m_FlurstuecknummerOld = m_Flurstuecknummer;
            m_AbflussparameterBefOld = m_AbflussparameterBef;
            m_AbflussparameterUnbefOld = m_AbflussparameterUnbef;
            m_BefestigterAufschlagOld = m_BefestigterAufschlag;
            m_BefestigungsgradOld = m_Befestigungsgrad;
            m_TypOld = m_Typ;
            m_Zusatztext1Old = m_Zusatztext1;
            m_Zusatztext2Old = m_Zusatztext2;
            m_AlkisIdOld = m_AlkisId;
            m_BefestigteFlaecheProzentOld = m_BefestigteFlaecheProzent;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restores through the public setters rather than the fields. Each restored value
        /// therefore runs its rounding, trimming, rule checks and notifications. Restoring the
        /// names also re-resolves their references.
        /// </summary>
        protected override void CopyFromOld()
        {
            Geometry = m_GeometryOld;
            GeomChanged = m_GeomChangedOld;
            Haltung = m_HaltungOld;
            Regenschreiber = m_RegenschreiberOld;
            Regenwasserbehandlung = m_RegenwasserbehandlungOld;
            Groesse = m_GroesseOld;
            Flurstuecknummer = m_FlurstuecknummerOld;
            AbflussparameterBef = m_AbflussparameterBefOld;
            AbflussparameterUnbef = m_AbflussparameterUnbefOld;
            // BefestigterAufschlag is restored before Befestigungsgrad and
            // BefestigteFlaecheProzent. The mirroring between those two in InternalPropertyChanged
            // can run while they are restored.
            BefestigterAufschlag = m_BefestigterAufschlagOld;
            Befestigungsgrad = m_BefestigungsgradOld;
            Typ = m_TypOld;
            Zusatztext1 = m_Zusatztext1Old;
            Zusatztext2 = m_Zusatztext2Old;
            AlkisId = m_AlkisIdOld;
            BefestigteFlaecheProzent = m_BefestigteFlaecheProzentOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Dispatches on the generic attribute type. ResultOutputAttribute selects the result
            // parameter set, and any other attribute type falls through to the master-data set.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

        #endregion

        #region Validierungsregeln

        public override bool Validate()
        {
            // Uses &= rather than &&, so every rule is evaluated and reports its messages even
            // after an earlier rule failed. The reference rules are not listed here; they run in
            // the setters and in CheckReferences.
            bool valid = base.Validate();
            valid &= ruleFlurstueckGroesseGeom.IsValid(this);
            valid &= ruleFlurstueckAbflussparameterBef.IsValid(this);
            valid &= ruleFlurstueckAbflussparameterUnbef.IsValid(this);
            valid &= ruleFlurstueckBefestigterAufschlag.IsValid(this);
            valid &= ruleFlurstueckZusatztext1.IsValid(this);
            valid &= ruleFlurstueckZusatztext2.IsValid(this);
            valid &= ruleFlurstueckAlkisId.IsValid(this);
            valid &= ruleFlurstueckBefestigteFlaecheProzent.IsValid(this);
            // The class rule runs here as well as in ValidateClass. Through
            // CheckDifferenzflaecheUngleich0 it can recompute Groesse as a side effect of
            // validating.
            valid &= ruleFlurstueck.IsValid(this);
            return valid;
        }

        public override bool ValidateClass()
        {
            bool valid = base.ValidateClass();
            // Runs only the class-level rule on top of the base class checks.
            valid &= ruleFlurstueck.IsValid(this);
            return valid;
        }

        public override void CheckReferences()
        {
            base.CheckReferences();
            // Re-resolves each of the five references from its stored name and then checks its
            // rule. This covers objects that became resolvable after the name was set.
            this.SetReferenceName<RohrDO>(ref m_HaltungRef, m_Haltung);
            ruleFlurstueckHaltungRef.IsValid(this);
            this.SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber);
            ruleFlurstueckRegenschreiberRef.IsValid(this);
            this.SetReferenceName<RegenwasserbehandlungDO>(ref m_RegenwasserbehandlungRef, m_Regenwasserbehandlung);
            ruleFlurstueckRegenwasserbehandlungRef.IsValid(this);
            this.SetReferenceName<AbflussParameterDO>(ref m_AbflussparameterBefRef, m_AbflussparameterBef);
            ruleFlurstueckAbflussparameterBefRef.IsValid(this);
            this.SetReferenceName<AbflussParameterDO>(ref m_AbflussparameterUnbefRef, m_AbflussparameterUnbef);
            ruleFlurstueckAbflussparameterUnbefRef.IsValid(this);
        }

        static FlurstueckDO()
        {
            // Each lambda reads the field it is being assigned to. That works because the lambda
            // runs only when IsValid is called later, after the static constructor has stored the
            // rule.
            ruleFlurstueckHaltungRef = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckHaltungRef.Validate<RohrDO>(entity, entity.m_HaltungRef),
                new CheckElement[]
                {
                    new CheckReference { Reference = "Haltung", Typ = ValidationType.Warning, Optional = true, Category = "Gips", ErrorNumber = "" }
                },
                "ruleFlurstueckHaltungRef".GetHashCode(), "Haltung");

            ruleFlurstueckRegenschreiberRef = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckRegenschreiberRef.Validate<RegenschreiberDO>(entity, entity.m_RegenschreiberRef),
                new CheckElement[]
                {
                    new CheckReference { Reference = "Regenschreiber", Typ = ValidationType.Warning, Optional = false, Category = "Gips", ErrorNumber = "" }
                },
                "ruleFlurstueckRegenschreiberRef".GetHashCode(), "Regenschreiber");

            ruleFlurstueckRegenwasserbehandlungRef = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckRegenwasserbehandlungRef.Validate<RegenwasserbehandlungDO>(entity, entity.m_RegenwasserbehandlungRef),
                new CheckElement[]
                {
                    new CheckReference { Reference = "Regenwasserbehandlung", Typ = ValidationType.Warning, Optional = true, Category = "Gips", ErrorNumber = "" }
                },
                "ruleFlurstueckRegenwasserbehandlungRef".GetHashCode(), "Regenwasserbehandlung");

            // The lower bound 0.0001 ha equals 1 m² and is inclusive. A parcel without geometry
            // yields 0 and gets this warning.
            ruleFlurstueckGroesseGeom = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckGroesseGeom.Validate<double>(entity, entity.GroesseGeom),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0.0001, IncludeBoundaries = true, Typ = ValidationType.Warning }
                },
                "ruleFlurstueckGroesseGeom".GetHashCode(), "GroesseGeom");

            ruleFlurstueckAbflussparameterBef = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckAbflussparameterBef.Validate<string>(entity, entity.AbflussparameterBef),
                new CheckElement[]
                {
                    new CheckCondition<FlurstueckDO>
                    {
                        // Fails only for Befestigungsgrad parcels that have a helper but no
                        // resolved paved parameter reference (see CheckAbflussparamBefNull).
                        Condition = Me => Me.CheckAbflussparamBefNull(),
                        Message = GetResourceString("FlurstueckDO_AbflussparameterBef_ConditionValidator1"),
                        Typ = ValidationType.Warning,
                        Category = "Gips"
                    }
                },
                "ruleFlurstueckAbflussparameterBef".GetHashCode(), "AbflussparameterBef");

            // Reported as an error in an empty category, unlike the GIPS warning used for the rain
            // gauge and pipe references.
            ruleFlurstueckAbflussparameterBefRef = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckAbflussparameterBefRef.Validate<AbflussParameterDO>(entity, entity.m_AbflussparameterBefRef),
                new CheckElement[]
                {
                    new CheckReference { Reference = "AbflussparameterBef", Typ = ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" }
                },
                "ruleFlurstueckAbflussparameterBefRef".GetHashCode(), "AbflussparameterBef");

            ruleFlurstueckAbflussparameterUnbef = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckAbflussparameterUnbef.Validate<string>(entity, entity.AbflussparameterUnbef),
                new CheckElement[]
                {
                    new CheckCondition<FlurstueckDO>
                    {
                        // Same condition as the paved case, checked against the unpaved parameter
                        // reference.
                        Condition = Me => Me.CheckAbflussparamUnbefNull(),
                        Message = GetResourceString("FlurstueckDO_AbflussparameterUnbef_ConditionValidator1"),
                        Typ = ValidationType.Warning,
                        Category = "Gips"
                    }
                },
                "ruleFlurstueckAbflussparameterUnbef".GetHashCode(), "AbflussparameterUnbef");

            ruleFlurstueckAbflussparameterUnbefRef = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckAbflussparameterUnbefRef.Validate<AbflussParameterDO>(entity, entity.m_AbflussparameterUnbefRef),
                new CheckElement[]
                {
                    new CheckReference { Reference = "AbflussparameterUnbef", Typ = ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" }
                },
                "ruleFlurstueckAbflussparameterUnbefRef".GetHashCode(), "AbflussparameterUnbef");

            // Two checks run on the same value. A range violation is a warning, while a surcharge
            // that lifts the paved share above 100 % is an error.
            ruleFlurstueckBefestigterAufschlag = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckBefestigterAufschlag.Validate<double?>(entity, entity.BefestigterAufschlag),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0, Upper = 100, IncludeBoundaries = true, Typ = ValidationType.Warning, Category = "Gips" },
                    new CheckCondition<FlurstueckDO>
                    {
                        Condition = Me => Me.CheckBefestigterAufschlag(),
                        Message = GetResourceString("FlurstueckDO_BefestigterAufschlag_ConditionValidator1"),
                        Typ = ValidationType.Error,
                        Category = "Gips"
                    }
                },
                "ruleFlurstueckBefestigterAufschlag".GetHashCode(), "BefestigterAufschlag");

            ruleFlurstueckZusatztext1 = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckZusatztext1.Validate<string>(entity, entity.Zusatztext1),
                new CheckElement[]
                {
                    new CheckLength { Laenge = 255, Typ = ValidationType.Warning, Category = "Gips" }
                },
                "ruleFlurstueckZusatztext1".GetHashCode(), "Zusatztext1");

            ruleFlurstueckZusatztext2 = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckZusatztext2.Validate<string>(entity, entity.Zusatztext2),
                new CheckElement[]
                {
                    new CheckLength { Laenge = 255, Typ = ValidationType.Warning, Category = "Gips" }
                },
                "ruleFlurstueckZusatztext2".GetHashCode(), "Zusatztext2");

            // Checks only the length. The category "Flurstueck" differs from the GIPS category
            // used by the text rules above.
            ruleFlurstueckAlkisId = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckAlkisId.Validate<string>(entity, entity.AlkisId),
                new CheckElement[]
                {
                    new CheckLength { Laenge = 50, Typ = ValidationType.Warning, Category = "Flurstueck" }
                },
                "ruleFlurstueckAlkisId".GetHashCode(), "AlkisId");

            // Here a range violation is an error, unlike the warning used for
            // BefestigterAufschlag, and the missing-value case is a separate warning.
            ruleFlurstueckBefestigteFlaecheProzent = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueckBefestigteFlaecheProzent.Validate<double?>(entity, entity.BefestigteFlaecheProzent),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0, Upper = 100, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Flurstück" },
                    new CheckCondition<FlurstueckDO>
                    {
                        Condition = Me => Me.CheckBefGradNull(),
                        Message = GetResourceString("FlurstueckDO_BefestigteFlaecheProzent_ConditionValidator1"),
                        Typ = ValidationType.Warning,
                        Category = "Gips"
                    }
                },
                "ruleFlurstueckBefestigteFlaecheProzent".GetHashCode(), "BefestigteFlaecheProzent");

            // The class rule is keyed on Name. It bundles four conditions and a uniqueness check
            // among FlurstueckDO objects, which yields only a warning.
            ruleFlurstueck = new ValidationRule<FlurstueckDO>(
                entity => ruleFlurstueck.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<FlurstueckDO>
                    {
                        // XOR passes only when exactly one side is set: the resolved Haltung
                        // reference or the Regenwasserbehandlung name string. With both set or
                        // both missing the condition is false, which is an error.
                        Condition = Me => Me.m_HaltungRef != null ^ Me.m_Regenwasserbehandlung != null,
                        Message = GetResourceString("FlurstueckDO_CV_ConditionClassValidator1"),
                        Typ = ValidationType.Error,
                        Category = "Gips"
                    },
                    new CheckCondition<FlurstueckDO>
                    {
                        Condition = Me => Me.CheckBefGradTeilflaechen(),
                        Message = GetResourceString("FlurstueckDO_CV_ConditionClassValidator2"),
                        Typ = ValidationType.Warning,
                        Category = "Gips"
                    },
                    new CheckCondition<FlurstueckDO>
                    {
                        Condition = Me => Me.CheckDifferenzflaecheUngleich0(),
                        Message = GetResourceString("FlurstueckDO_CV_ConditionClassValidator3"),
                        Typ = ValidationType.Error,
                        Category = "Gips"
                    },
                    new CheckCondition<FlurstueckDO>
                    {
                        Condition = Me => Me.CheckZuordnungAbfluss(),
                        Message = GetResourceString("FlurstueckDO_CV_ConditionClassValidator4"),
                        Typ = ValidationType.Error,
                        Category = "HYSTEM"
                    },
                    new CheckUnique<FlurstueckDO> { Typ = ValidationType.Warning }
                },
                "ruleFlurstueck".GetHashCode(), "");

            GIPSNO = 25;
        }

        #endregion

        #region Zuordnung/Validierung
        public int AnzahlFlaechen
        {
            // Counts a freshly filtered list on every call (see Flaechen), so sub-areas in the
            // Deleted state are not counted.
            get { return Flaechen.Count; }
        }

        /// <summary>
        /// Summe der befestigten Teilfl&#228;chen mit Regenschreiber und Parametersatz
        /// </summary>
        public double CalcBefestigteFlaeche()
        {
            // Sums the Groesse of the Befestigt sub-areas that have both a rain gauge and a
            // parameter set. For example, with paved areas of 0.2 ha (no rain gauge) and 0.3 ha
            // (complete), the result is 0.3. An empty list gives 0.
            double x = 0.0;
            foreach (FlaecheDO ent in Flaechen)
            {
                if (ent.RegenschreiberRef != null && ent.ParametersatzRef != null && ent.Typ == ETypFlaechenArt2.Befestigt)
                    x = x + ent.Groesse;
            }

            return x;
        }

        public double CalcBefestigteFlaecheRaw()
        {
            // Same sum without the reference filter. For the example above it gives 0.5 ha.
            double x = 0.0;
            foreach (FlaecheDO ent in Flaechen)
            {
                if (ent.Typ == ETypFlaechenArt2.Befestigt)
                    x = x + ent.Groesse;
            }

            return x;
        }

        public double CalcBefestigungsgrad2()
        {
            // Delegates to the simulated share calculation. Befestigungsgrad2,
            // AnteilBefestigteTeilflaechenSimulation and the database commands all route through
            // it.
            return GetAnteilBefestigteTeilflaechenSimulation();
        }

        /// <summary>
        /// Summe der unbefestigten Teilfl&#228;chen mit Regenschreiber und Parametersatz
        /// </summary>
        public double CalcUnbefestigteFlaeche()
        {
            // Counterpart of CalcBefestigteFlaeche for Unbefestigt sub-areas, with the same
            // requirement for both a rain gauge and a parameter set.
            double x = 0.0;
            foreach (FlaecheDO ent in Flaechen)
            {
                if (ent.RegenschreiberRef != null && ent.ParametersatzRef != null && ent.Typ == ETypFlaechenArt2.Unbefestigt)
                    x = x + ent.Groesse;
            }

            return x;
        }

        /// <summary>
        /// Liefert den Restanteil maximal bis zur H&#246;he der Gesamtgr&#246;&#223;e zur&#252;ck
        /// </summary>
        public double CalcRestflaeche()
        {
            // Without a helper (no system attached) the remainder is reported as 0.
            return _flaeche?.CalcRestflaeche() ?? 0.0;
        }

        /// <summary>
        /// &#220;berpr&#252;ft, ob ein Abflu&#223;parameter f&#252;r einen befestigten Anteil angegeben ist.
        /// </summary>
        public bool CheckAbflussparameterBef()
        {
            // Parcels built from single areas need no parcel-level parameter. Otherwise the name
            // must be non-empty and resolvable through the system's GetByName.
            if (Typ == EFlurstueckTyp.Einzelflaechen) { return true; }

            if (!String.IsNullOrEmpty(AbflussparameterBef) && this.evdaniaSystem.GetByName(AbflussparameterBef) != null) { return true; }
            return false;
        }

        /// <summary>
        /// &#220;berpr&#252;ft, ob ein Abflu&#223;parameter f&#252;r einen unbefestigten Anteil angegeben ist.
        /// </summary>
        public bool CheckAbflussparameterUnbef()
        {
            // Same test as CheckAbflussparameterBef, applied to the unpaved parameter name.
            if (Typ == EFlurstueckTyp.Einzelflaechen) { return true; }

            if (!String.IsNullOrEmpty(AbflussparameterUnbef) && this.evdaniaSystem.GetByName(AbflussparameterUnbef) != null) { return true; }
            return false;
        }

        public bool CheckDifferenzflaecheUngleich0()
        {
            // Befestigungsgrad parcels always pass. For the others the check applies only when the
            // system's error criteria enable the area-difference test.
            if (Typ == EFlurstueckTyp.Befestigungsgrad) { return true; }

            if (((ExtranSystem)this.EvdaniaSystem).Fehlerkriterien.FlaechendifferenzBeiFlurstueck)
            {
                // Recomputes Groesse from the sub-areas before the remainder is read, so
                // validating can modify the object.
                CalcGroesse();
                // Tolerance is 0.0001 ha (1 m²). A remainder of 0.00005 passes, while -0.0002
                // fails, because the absolute value is compared.
                if (Math.Abs(this.Restflaeche) > 0.0001)
                    return false;
            }
            return true;
        }
        #endregion

        #region weitere Berechnungen

        public Geometry GetGeometry()
        {
            // Returns the geometry only if the shared helper considers it valid, and null
            // otherwise. The raw Geometry property is not filtered this way.
            return EvdaniaObjektDO.GetValidGeometryOrNull(Geometry);
        }

        /// <summary>
        /// Flaechengroesse
        /// </summary>
        /// <returns></returns>
        public double CalcGroesseGeom()
        {
            // Divides the area by 10 000 to give hectares, so an area of 25 000 becomes 2.5.
            // Without geometry the result is 0.
            if (this.Geometry != null)
            {
                return this.Geometry.Area / 10000;
            }
            return 0.0;
        }

        #endregion

        #region Fl&#228;chenberechnung

        public virtual List<FlaecheDO> Flaechen
        {
            get
            {
                // Rebuilt from ListRefs on every access. It keeps FlaecheDO entries whose
                // FlurstueckRef equals this parcel and whose model state is not Deleted. The
                // returned list is a new copy, so changing it does not change ListRefs.
                return this.ListRefs.Where(ent => ent is FlaecheDO && this.Equals((ent as FlaecheDO).FlurstueckRef) && !(ent is FlaecheDO && ((FlaecheDO)ent).StateModelDB == ERecordState.Deleted)).Cast<FlaecheDO>().ToList();
            }
        }

        /// <summary>
        /// Gr&#246;&#223;e des Flurst&#252;cks als Summe der Teilfl&#228;chen.
        /// </summary>
        public void CalcGroesse()
        {
            // Sums all sub-areas regardless of type or references and assigns the sum through the
            // setter, which rounds it to 4 decimals. With no sub-areas Groesse becomes 0.
            double gr = 0.0;
            foreach (FlaecheDO fl in Flaechen)
                gr = gr + fl.Groesse;

            this.Groesse = gr;
        }

        /// <summary>
        /// Neue Fl&#228;che.
        /// </summary>
        public void AddFlaeche(FlaecheDO neu)
        {
            // The new sub-area inherits this parcel's three links before it is attached, so it
            // starts out with the same pipe, rain gauge and treatment as the parcel.
            neu.HaltungRef = HaltungRef;
            neu.RegenschreiberRef = RegenschreiberRef;
            neu.RegenwasserbehandlungRef = RegenwasserbehandlungRef;
            neu.FlurstueckRef = this;
            neu.GipsFlaechentyp = global::Gips.Interface.EFlaechentyp.Teilflaeche;

            // References are resolved and the area values recomputed before the sub-area is added
            // to HierList.
            neu.CheckReferences();
            BerechneFlaechenwerte();

            // The Contains check keeps a sub-area from being listed twice. "HierList" is announced
            // only when something was actually added.
            if (!HierList.Contains(neu))
            {
                HierList.Add(neu);
                NotifyPropertyChanged("HierList");
            }
        }

        public void BerechneFlaechenwerte()
        {
            // Does nothing while no helper exists.
            _flaeche?.BerechneFlaechenwerte();
        }

        #endregion

        #region Ereignisse

        private void SetFlurstueckInternal()
        {
            // Without a system no helper is built, and any existing helper is kept.
            if (this.EvdaniaSystem == null) return;
            // Only the two known types build a helper. Any other Typ value leaves the current
            // helper in place.
            switch (Typ)
            {
                case EFlurstueckTyp.Einzelflaechen:
                _flaeche = new FlaecheFlurstueck(this, this.EvdaniaSystem);
                break;
                case EFlurstueckTyp.Befestigungsgrad:
                _flaeche = new FlaecheBefGrad(this, this.EvdaniaSystem);
                break;
            }
        }

        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            // The helper is rebuilt on a Typ change or built lazily on the first event after a
            // system became available, so it matches the current type before the event is
            // forwarded.
            if (property == "Typ" || _flaeche == null)
            {
                SetFlurstueckInternal();
            }

            switch (property)
            {
                case "HaltungRef":
                // Link changes are pushed down to every current sub-area, which keeps the parcel
                // and its sub-areas on the same pipe, treatment and rain gauge.
                foreach (FlaecheDO flaeche in Flaechen)
                    flaeche.HaltungRef = this.HaltungRef;
                break;
                case "RegenwasserbehandlungRef":
                foreach (FlaecheDO flaeche in Flaechen)
                    flaeche.RegenwasserbehandlungRef = this.RegenwasserbehandlungRef;
                break;
                case "RegenschreiberRef":
                foreach (FlaecheDO flaeche in Flaechen)
                    flaeche.RegenschreiberRef = this.RegenschreiberRef;
                break;
                case "Haltung":
                foreach (FlaecheDO flaeche in Flaechen)
                    flaeche.Haltung = this.Haltung;
                break;
                case "Regenwasserbehandlung":
                foreach (FlaecheDO flaeche in Flaechen)
                    flaeche.Regenwasserbehandlung = this.Regenwasserbehandlung;
                break;
                case "Regenschreiber":
                foreach (FlaecheDO flaeche in Flaechen)
                    flaeche.Regenschreiber = this.Regenschreiber;
                break;
                case "Geometry":
                // A new geometry makes the helper recompute its area values.
                BerechneFlaechenwerte();
                break;
                case "Befestigungsgrad":
                // The two percentages mirror each other outside database loading. This cannot
                // loop, because assigning an equal value leaves changed false and raises no
                // further notification.
                if (!evdaniaSystem.FillingFromDatabase)
                    this.BefestigteFlaecheProzent = this.Befestigungsgrad;
                break;
                case "BefestigteFlaecheProzent":
                if (!evdaniaSystem.FillingFromDatabase)
                    this.Befestigungsgrad = this.BefestigteFlaecheProzent;
                break;
            }

            // The paved percentage and the surcharge both feed the helper's area split, so either
            // one triggers a recalculation.
            if (property == "BefestigteFlaecheProzent" || property == "BefestigterAufschlag")
            {
                BerechneFlaechenwerte();
            }

            // Remembers the name at the start of a rename so that a duplicate can be rolled back
            // below.
            if (property == "$StartRename$")
                this.name = this.Name;
            #region Unique Name
            if (property == "Name")
            {
                if (!String.IsNullOrEmpty(Name) && this.EvdaniaSystem != null)
                {
                    // Counts every FlurstueckDO with the new name, including this one. For
                    // example, renaming to "F1" while another "F1" exists gives 2 and restores the
                    // remembered name. Without a captured name no revert happens.
                    int count = evdaniaSystem.GetList<FlurstueckDO>().FindAll(delegate (FlurstueckDO ent) { return ent.Name == this.Name; }).Count;
                    if (count > 1 && !String.IsNullOrEmpty(this.name))
                    {
                        Name = this.name;
                    }
                }
            }
            #endregion

            // The helper sees every event last, after the parcel's own propagation and after it
            // was rebuilt for the current Typ.
            _flaeche?.InternalPropertyChanged(property);
        }

        public override void Delete()
        {
            // Set first, so FlaecheDeleted returns early while the children are removed instead of
            // recalculating the parcel being deleted.
            this.IsBeingDeleted = true;
            // Found through the system list rather than Flaechen, so children in any record state
            // are deleted.
            List<FlaecheDO> flaechenUntergeordnet = evdaniaSystem.GetList<FlaecheDO>(delegate (FlaecheDO gz) { return gz.FlurstueckRef != null && gz.FlurstueckRef.Equals(this); });
            foreach (FlaecheDO fl in flaechenUntergeordnet)
            {
                if (this.ListRefs.Contains(fl))
                {
                    // Each child is unlinked from ListRefs before the system deletes it, and the
                    // parcel itself is deleted only after all children.
                    this.ListRefs.Remove(fl);
                }
                evdaniaSystem.Delete(fl);
            }
            base.Delete();
        }

        #endregion

        #region Validatierung

        protected override void ValidateCalculation()
        {
            base.ValidateCalculation();

            // Rebuilds the helper, recomputes Groesse and then brings every sub-area whose links
            // differ into line with the parcel.
            SetFlurstueckInternal();

            CalcGroesse();
            Flaechen.ForEach(ent =>
            {
                // Only sub-areas with at least one differing link are updated and revalidated.
                // Matching ones are left untouched.
                if (ent.HaltungRef != this.HaltungRef
                || ent.RegenwasserbehandlungRef != this.RegenwasserbehandlungRef
                || ent.RegenschreiberRef != this.RegenschreiberRef)
                {
                    ent.HaltungRef = this.HaltungRef;
                    ent.RegenwasserbehandlungRef = this.RegenwasserbehandlungRef;
                    ent.RegenschreiberRef = this.RegenschreiberRef;
                    ent.Validate();
                }
            });
        }

        public void FlaecheDeleted(FlaecheDO deleted)
        {
            // Ignored while the parcel itself is being deleted. Otherwise the area values are
            // recomputed and the sub-area is removed from the bound list.
            if (IsBeingDeleted) return;

            BerechneFlaechenwerte();

            if (HierList.Contains(deleted))
            {
                HierList.Remove(deleted);
                NotifyPropertyChanged("HierList");
            }
        }

        #region Hierarchie-Hilfsfunktionen

        public void UpdateTeilgroessen()
        {
            // Alias for CalcGroesse, used by the hierarchy handling.
            CalcGroesse();
        }

        public void CreateRestflaeche(AbflussParameterDO parameter)
        {
            (_flaeche as FlaecheFlurstueck)?.CreateRestflaeche(parameter);
        }

        public FlurstueckDO ConvertFlurstueckType()
        {
            // Toggles the type. Switching to Einzelflaechen clears the percentage and both
            // parameter references, because those describe the Befestigungsgrad mode.
            if (Typ == EFlurstueckTyp.Befestigungsgrad)
            {
                this.Typ = EFlurstueckTyp.Einzelflaechen;
                this.BefestigteFlaecheProzent = null;
                this.AbflussparameterBefRef = null;
                this.AbflussparameterUnbefRef = null;
            }
            else
            {
                // Any type other than Befestigungsgrad becomes Befestigungsgrad. The sub-areas are
                // reinitialised only if _flaeche is already a FlaecheBefGrad at this point.
                this.Typ = EFlurstueckTyp.Befestigungsgrad;

                (_flaeche as FlaecheBefGrad)?.ReInitTeilflaechen();
            }

            return this;
        }

        public static List<IFlaeche> GetFlurstueckeFuerVerschneidung(ExtranSystem extransystem)
        {
            // Collects parcels for intersection. A parcel qualifies only when it has a resolved
            // pipe, and a Befestigungsgrad parcel must also have a percentage.
            List<FlurstueckDO> list = extransystem.GetList<FlurstueckDO>();
            List<FlurstueckDO> befList = new List<FlurstueckDO>();
            foreach (FlurstueckDO ent in list)
            {
                if (ent.HaltungRef != null)
                {
                    if (ent.Typ == EFlurstueckTyp.Befestigungsgrad)
                    {
                        if (ent.BefestigteFlaecheProzent == null) { continue; }
                    }

                    befList.Add(ent);
                }
            }
            
            // Each parcel is returned as IFlaeche, which FlurstueckDO implements.
            return befList.Cast<IFlaeche>().ToList();
        }

        public double GetSollAnteilBefestigteFlaeche()
        {
            if (Typ == EFlurstueckTyp.Befestigungsgrad)
            {
                // Target shares exist only for Befestigungsgrad parcels with a FlaecheBefGrad
                // helper. In every other case the result is 0.
                return (_flaeche as FlaecheBefGrad)?.SollAnteilBefFlaeche ?? 0;
            }
            return 0;
        }

        public double GetSollAnteilUnbefestigteFlaeche()
        {
            if (Typ == EFlurstueckTyp.Befestigungsgrad)
            {
                // Unpaved counterpart of GetSollAnteilBefestigteFlaeche, with the same fallback to
                // 0.
                return (_flaeche as FlaecheBefGrad)?.SollAnteilUnbefFlaeche ?? 0;
            }
            return 0;
        }

        #endregion

        #region Hierarchie

        public Type HierarchicalObjectType
        {
            get
            {
                // Children in the hierarchy are always FlaecheDO.
                return typeof(FlaecheDO);
            }
        }

        private BindingList<FlaecheDO> _FlaechenBindingList;

        public void SetHierList()
        {
            // Builds a fresh snapshot of the current sub-areas. AllowNew is false so bound grids
            // cannot create rows themselves, and later sub-areas appear only through AddFlaeche or
            // another SetHierList call.
            _FlaechenBindingList = new BindingList<FlaecheDO>();
            _FlaechenBindingList.AllowNew = false;

            Flaechen.ForEach(ent => _FlaechenBindingList.Add(ent));
            NotifyPropertyChanged("HierList");
        }

        public BindingList<FlaecheDO> HierList
        {
            get
            {
                // Built lazily on first access. The setter replaces the list without notifying.
                if (_FlaechenBindingList == null)
                {
                    SetHierList();
                }
                return _FlaechenBindingList;
            }
            set
            {
                _FlaechenBindingList = value;
            }
        }

        public object GetListKindTabelle(EvdaniaSystem system)
        {
            // Returns every FlaecheDO that is linked to any parcel, not only to this one.
            EvdaniaBindingList<FlaecheDO> flups = system.GetBindingList<FlaecheDO>(delegate (FlaecheDO ent)
            {
                return ent.FlurstueckRef != null;
            });
            return flups;
        }

        ParentEntity meAsParent;
        public ParentEntity GetParentEntity()
        {
            // Created once per instance and cached. Children link to their parent through the
            // "FlurstueckRef" property.
            if (meAsParent == null)
                meAsParent = new ParentEntity { Parent = this.GetType(), PropertyInChildEntity = "FlurstueckRef" };
            return meAsParent;
        }

        public override bool CanBePartOfGroup()
        {
            // Parcels may always join groups.
            return true;
        }
        #endregion Hierarchie
        #endregion Validatierung

        #region Berechnungen

        #region Mapping

        #region AbflussparameterBefRef

        public bool CheckBefGradTeilflaechen()
        {
            // Always returns true, so it never reports a problem. For Befestigungsgrad parcels it
            // rebuilds the sub-areas unless IsReInitBefGradTeilflaechenRunning is set.
            if (_flaeche == null || Typ == EFlurstueckTyp.Einzelflaechen) return true;

            if (_flaeche is FlaecheBefGrad fl && !IsReInitBefGradTeilflaechenRunning)
            {
                fl.ReInitTeilflaechen();
            }
            return true;
        }

        public bool CheckBefGradNull()
        {
            // Passes when there is no helper or the type is Einzelflaechen. Otherwise a
            // Befestigungsgrad parcel needs a percentage.
            if (_flaeche == null || Typ == EFlurstueckTyp.Einzelflaechen) return true;

            return BefestigteFlaecheProzent != null;
        }

        private bool CheckZuordnungAbfluss()
        {
            // Fails only when both the treatment and the pipe name are non-empty. If either one is
            // empty it passes.
            if (!string.IsNullOrEmpty(this.Regenwasserbehandlung) && !string.IsNullOrEmpty(this.Haltung)) return false;
            return true;
        }

        public bool CheckAbflussparamBefNull()
        {
            // Checks the resolved reference, not the name. An unresolvable name therefore fails
            // for a Befestigungsgrad parcel with a helper.
            if (_flaeche == null || Typ == EFlurstueckTyp.Einzelflaechen) return true;
            return AbflussparameterBefRef != null;
        }

        public bool CheckAbflussparamUnbefNull()
        {
            // Same rule for the unpaved parameter reference.
            if (_flaeche == null || Typ == EFlurstueckTyp.Einzelflaechen) return true;
            return AbflussparameterUnbefRef != null;
        }

        public bool CheckBefestigterAufschlag()
        {
            bool erg = true;
            // Applies only to Befestigungsgrad parcels with both values present and a percentage
            // within 0–100. Every other case passes, leaving range errors to the range check.
            if (this.Typ != EFlurstueckTyp.Befestigungsgrad) { return true; }
            if (BefestigterAufschlag == null) { return true; }
            if (BefestigteFlaecheProzent == null) { return true; }
            if (BefestigteFlaecheProzent > 100 || BefestigteFlaecheProzent < 0) { return true; }

            // The surcharge is a percentage of the paved share. For example, 80 % with a 30 %
            // surcharge adds 24 and gives 104, which fails, while 70 % with 30 % adds 21 and gives
            // 91, which passes.
            double? MaxAufschlag = BefestigteFlaecheProzent * BefestigterAufschlag / 100;
            double? BefGradMitAufschlag = BefestigteFlaecheProzent + MaxAufschlag;
            erg = BefGradMitAufschlag <= 100;

            return erg;
        }
        #endregion
        #endregion

        public void ReInitTeilflaechen()
        {
            // For Befestigungsgrad parcels a missing helper is created on demand before the
            // rebuild. Other parcels only recompute their area values.
            if (Typ == EFlurstueckTyp.Befestigungsgrad)
            {
                if (_flaeche == null)
                    _flaeche = new FlaecheBefGrad(this, this.EvdaniaSystem);

                (_flaeche as FlaecheBefGrad)?.ReInitTeilflaechen();
            }
            else
            {
                BerechneFlaechenwerte();
            }
        }

        /// <summary>
        /// Expression-bodied alias of GetAnteilBefestigteTeilflaechenSimulation.
        /// </summary>
        public double AnteilBefestigteTeilflaechenSimulation => GetAnteilBefestigteTeilflaechenSimulation();

        /// <summary>
        /// berechnet den tats&#228;chlich simulierten Befestigungsgrad
        /// entspr&#228;chen die Teilfl&#228;chen nicht dem Sollsatz ^= 2 Fl&#228;chen, 1*befestigt, 1*unbefestigt
        /// tats&#228;chlich k&#246;nnen aber auch 2* befestigt gebildet werden
        /// </summary>
        /// <returns></returns>
        public Double GetAnteilBefestigteTeilflaechenSimulation()
        {
            // Returns the paved share in percent, from 0 to 100.
            double ret = 0;

            bool fallSpezialZuordnungUndEinstellung = false;

            if (Typ == EFlurstueckTyp.Befestigungsgrad)
            {
                // erstmal pr&#252;fen, ob eine &#252;bliche Zusammensetzung entsteht -> anderfalls ist ein SZ notwendig
                List<FlaecheDO> liste = Flaechen;
                // Regular case: at most two sub-areas, all with a rain gauge and a parameter set,
                // none of them a remainder. With two, one must be paved and the other unpaved. One
                // or even zero sub-areas also count as regular.
                if (liste.Count <= 2)
                {
                    if (!liste.Any(ent => ent.RegenschreiberRef == null || ent.ParametersatzRef == null))
                    {
                        if (!liste.Any(ent => ent.Typ == ETypFlaechenArt2.Restflaeche))
                        {
                            if (liste.Count == 2)
                            {
                                if (liste[0].Typ != liste[1].Typ)
                                {
                                    fallSpezialZuordnungUndEinstellung = true;
                                }
                            }
                            else
                            {
                                fallSpezialZuordnungUndEinstellung = true;
                            }
                        }
                    }
                }

                if (HaltungRef != null)
                {
                    // In the regular case with a resolved pipe, an in-range percentage and no
                    // surcharge (null or 0), the entered percentage is returned directly. For
                    // example, 60 gives 60.
                    if (BefestigteFlaecheProzent != null
                        && BefestigteFlaecheProzent >= 0 && BefestigteFlaecheProzent <= 100
                        && (BefestigterAufschlag == null || BefestigterAufschlag == 0)
                        && fallSpezialZuordnungUndEinstellung)
                    {
                        return (double)BefestigteFlaecheProzent;
                    }
                }
            }

            // Otherwise the share is computed from the counted areas. For example, 0.3 ha paved
            // and 0.7 ha unpaved give 0.3 * 100 / 1.0 = 30.
            var befF = CalcBefestigteFlaeche();
            var unbefF = CalcUnbefestigteFlaeche();
            double summe = befF + unbefF;

            // Guards against dividing by zero. Without counted areas the share stays 0.
            if (summe > 0)
            {
                ret = befF * 100 / summe;
            }

            return ret;
        }

        #endregion

        #region Gips

        #region partielle Properties

        /// <summary>
        /// While true, CheckBefGradTeilflaechen does not start another rebuild of the sub-areas.
        /// </summary>
        internal bool IsReInitBefGradTeilflaechenRunning;

        #endregion
        public double? SchwerpunktXKoordinate
        {
            get
            {
                return CalcSchwerpunktXKoordinate();
            }
        }
        public double? SchwerpunktYKoordinate
        {
            get
            {
                return CalcSchwerpunktYKoordinate();
            }
        }
        /// <summary>
        /// Uses the geometry centroid, falls back to the midpoint of the linked pipe, and returns
        /// null when neither is available.
        /// </summary>
        private double? CalcSchwerpunktXKoordinate()
        {
            if (Geometry?.Centroid != null)
            {
                return Geometry.Centroid.X;
            }
            else if (m_HaltungRef != null)
            {
                var hPunkt = m_HaltungRef.GetMittelpunktKoordinate();
                return hPunkt.X;
            }
            return null;
        }
        /// <summary>
        /// Same fallback order as the X coordinate: centroid first, then pipe midpoint, then null.
        /// </summary>
        private double? CalcSchwerpunktYKoordinate()
        {
            if (Geometry?.Centroid != null)
            {
                return Geometry.Centroid.Y;
            }
            else if (m_HaltungRef != null)
            {
                var hPunkt = m_HaltungRef.GetMittelpunktKoordinate();
                return hPunkt.Y;
            }
            return null;
        }
        /// <summary>
        /// Flattens text for map labels: outer whitespace is trimmed, line feeds become spaces and
        /// carriage returns are removed, so "a\r\nb" becomes "a b". Null stays null.
        /// </summary>
        public string Zusatztext1forMap => Zusatztext1?.Trim().Replace("\n", " ").Replace("\r", "");
        public string Zusatztext2forMap => Zusatztext2?.Trim().Replace("\n", " ").Replace("\r", "");

        /// <summary>
        /// Maps a GIPS label key to formatted text. Unknown keys yield an empty string.
        /// </summary>
        public override string GetGipsProperty(string content)
        {
            switch (content)
            {
                #region allgemein
                case "name":
                return this.Name;
                case "kommentar":
                return this.Kommentar;

                case "fnr":
                return this.Flurstuecknummer;
                case "h":
                return this.Haltung;
                case "rwb":
                return this.Regenwasserbehandlung;

                case "Am2":
                // Areas are stored in hectares, and the m² variants multiply by 10 000. A Groesse
                // of 1.2346 gives "12346", "1.2346" under "Aha" and "1.23" under "Aha2n", with
                // separators taken from nfiNetzplan.
                return (Groesse * 10000).ToString("0", nfiNetzplan);
                case "Aha":
                return Groesse.ToString("0.0000", nfiNetzplan);
                case "Aha2n":
                return Groesse.ToString("0.00", nfiNetzplan);

                case "bAm2":
                return (BefestigteFlaeche * 10000).ToString("0", nfiNetzplan);
                case "bAha":
                return BefestigteFlaeche.ToString("0.0000", nfiNetzplan);
                case "bAha2n":
                return BefestigteFlaeche.ToString("0.00", nfiNetzplan);

                case "uAm2":
                return (UnbefestigteFlaeche * 10000).ToString("0", nfiNetzplan);
                case "uAha":
                return UnbefestigteFlaeche.ToString("0.0000", nfiNetzplan);
                case "uAha2n":
                return UnbefestigteFlaeche.ToString("0.00", nfiNetzplan);

                // Empty when no percentage is set. Otherwise the value is rounded to a whole
                // number, so 59.5 becomes "60" under midpoint-to-even rounding.
                case "befG":
                if (BefestigteFlaecheProzent != null)
                {
                    return Math.Round((double)BefestigteFlaecheProzent).ToString("0", nfiNetzplan);
                }
                else
                {
                    return "";
                }

                case "befC0":
                // The simulated share comes with zero or one decimal, for example "30" or "30.0".
                return Befestigungsgrad2.ToString("0", nfiNetzplan);
                case "befC1":
                return Befestigungsgrad2.ToString("0.0", nfiNetzplan);

                // The surcharge is shown with two decimals, or as an empty string when it is
                // missing.
                case "bAuf":
                if (BefestigterAufschlag != null)
                {
                    return ((double)BefestigterAufschlag).ToString("0.00", nfiNetzplan);
                }
                else
                {
                    return "";
                }

                case "r":
                return Regenschreiber;
                case "zt1":
                return Zusatztext1forMap;
                case "zt2":
                return Zusatztext2forMap;
                case "k":
                return AlkisId;
                default:
                return "";
                #endregion
            }
        }

        #endregion Gips

        #region Import

        public override bool CanBeCreatedFrom(Type geometryType)
        {
            // Only Polygon geometries are accepted for creation. Every other geometry type,
            // including MultiPolygon, returns false.
            if (geometryType == typeof(Polygon)) return true;

            return false;
        }

        /// <summary>
        /// Achtung: unit in ha; muss noch skaliert werden
        /// </summary>
        public override void OnShapeImportGeometrySet()
        {
            if (Geometry != null)
            {
                // Converts the imported area to hectares via * 0.0001. The setter then rounds to 4
                // decimals, so 12 345.678 becomes 1.2346.
                Groesse = Geometry.Area * 0.0001;
            }
        }


        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            // Without geometry, or when reprojection yields null, there is nothing to apply and
            // null is returned.
            if (Geometry == null) return null;

            MultiPolygon geom = ReprojectGeometryHelper.MultiPolygon(this.Geometry, pSource, pTarget, dt, ignore0Coords);
            if (geom == null) return null;
            // The reprojected geometry is computed now but applied only when the returned action
            // runs. The caller decides when, and applying it also flags GeomChanged.
            Action act = () =>
                {
                    this.Geometry = geom;
                    this.GeomChanged = true;
                };

            return act;
        }

        #endregion Import

        #region Importdefinitionen
        /// <summary>
        /// Returns the static number set in the static constructor.
        /// </summary>
        public override short GipsNo => GIPSNO;

        #endregion Importdefinitionen
    }
}
