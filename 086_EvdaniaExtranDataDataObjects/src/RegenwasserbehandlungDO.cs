/*
 * Holds a rainwater-treatment element of the network model: input parameters such as type,
 * volumes, seepage areas, conductivities and throttle and emptying settings; name-linked
 * references to a street, a pipe and a time pattern; a point geometry; and simulation result
 * values. Most setters compare with the stored field, call SetModified when it differs, and
 * bracket the change with Started/Changed/Finished notifications. A handler set up in the
 * constructor keeps hectare and square-metre areas in step, and InternalPropertyChanged recomputes
 * the throttle output for the automatic type. ExecuteDbCommand fills a DbCommand with master data
 * or with master plus result data, and Copy2Old/CopyFromOld snapshot and restore editable fields.
 */
using System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
    using System;
    using System.Linq;
    using Evdania.Business.Framework;
    using Evdania.Extran.Database;
    using Evdania.Extran.Simulation;
    using System.Collections.Generic;
    using Evdania.Extran.Data.HECDataObjects;
    using System.Data;
    using System.Data.Common;
    using NetTopologySuite.Geometries;
    using Evdania.Gis.Interfaces;
    using DotSpatial.Projections;

    /// <summary>
    /// Implements the GIS interfaces through a single NetTopologySuite Point. IPunctualGeometry and
    /// IProjectableGeometry go through XKoordinate, YKoordinate and ReprojectGeometry.
    /// IGetListRefsFlaechen goes through GetListRefsFlaechen. IGeometrieObjekt's Objektart is
    /// forwarded explicitly to the base class. The GipsObjectExt_* properties expose a separate
    /// extension object used for the GIPS display, while the remaining properties are model data
    /// and results. Both class attributes name the table Regenwasserbehandlung, the same string as
    /// s_constDBModelType and ResultTable.
    /// </summary>
    [System.Serializable]
    [HEConnectAttribute(true)]
    [Description("")]
    [ResultOutputAttribute("Regenwasserbehandlung", true)]
    [DBModelAttribute("Regenwasserbehandlung", true)]
    public class RegenwasserbehandlungDO : ElementDO, Evdania.Gis.Interfaces.IGeometrieObjekt, Evdania.Gis.Interfaces.IMapObjekt, IGipsObjectExt, IExtendedObject, IProjectableGeometry, IPunctualGeometry, IGetListRefsFlaechen
    {
        /// <summary>Name des DB-Modelltyps (wie im DBModel-Attribut der Klasse)</summary>
        public const string s_constDBModelType = "Regenwasserbehandlung";

        /// <summary>
        /// Rebuilds the GIPS extension from the preloaded extension tables after the base class has
        /// filled its own extensions. The lookup is keyed first by table name and then by this
        /// object's Id. If either key is missing, the current extension and m_GipsObjectExt stay
        /// exactly as they were, and no new object is created.
        /// </summary>
        public override void FillExtensionsFromDB(Dictionary<string,Dictionary<int,DataRow>> myExtTables)
        {
            base.FillExtensionsFromDB(myExtTables);
                
            if (myExtTables.ContainsKey("GipsObjectExt") && myExtTables["GipsObjectExt"].ContainsKey(this.Id))
            {
                DataRow extensionRow = myExtTables["GipsObjectExt"][this.Id];

                // An earlier extension instance is taken out of Extensions before the field is
                // replaced, so the list does not keep the old object next to the one created
                // below.
                if (m_GipsObjectExt != null)
                {
                    this.Extensions.Remove(m_GipsObjectExt);
                }

                m_GipsObjectExt = new GipsObjectExt(this);
                // A key that maps to a null row still yields a fresh extension with its default
                // values instead of keeping the previous one, because the new object is created
                // before this test.
                if (extensionRow != null)
                {
                    m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(extensionRow);
                }
            }
        }

        /// <summary>
        /// Installs an extension supplied from outside. The previous instance is removed from
        /// Extensions only if it is really in the list, and the new one is added only if absent.
        /// Calling this twice with the same object therefore leaves one entry for it, and
        /// m_GipsObjectExt always ends up pointing at the supplied instance.
        /// </summary>
        public void SetGipsObjectExt(GipsObjectExt ext)
        {
            if (this.m_GipsObjectExt != null && this.Extensions.Contains(m_GipsObjectExt))
            {
                this.Extensions.Remove(m_GipsObjectExt);
            }
            if (this.Extensions.Contains(ext) == false)
            {
                this.Extensions.Add(ext);
            }
            m_GipsObjectExt = ext;
        }

        /// <summary>
        /// Null until the extension is loaded, set or first read. The getters below point it at the
        /// shared GipsObjectExt.StandardObjekt when it is null, so a non-null value does not mean
        /// this object has its own extension. The setters detect that shared instance by reference
        /// comparison before writing anything.
        /// </summary>
        protected GipsObjectExt m_GipsObjectExt;

        /// <summary>
        /// Every GipsObjectExt_* property follows one pattern: reads fall back to the shared
        /// standard object, and writes first give this object its own GipsObjectExt. Reading the
        /// handle of an object without an extension therefore returns whatever the standard object
        /// holds, and it also leaves the field pointing at that shared instance.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
        public long? GipsObjectExt_Handle
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.Handle;
            }
            set
            {
                // Copy-on-write: while the field is null or still the shared StandardObjekt, a new
                // GipsObjectExt owned by this object is created. The value below is therefore
                // never written into the standard instance that the getters of every other object
                // without an extension read from.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                // Nullable comparison: assigning null when the handle is already null, or the same
                // number again, changes nothing and sends no notification. The copy-on-write step
                // above may still have replaced the shared object first.
                if (m_GipsObjectExt.Handle != value)
                {
                    SetModified();
                    m_GipsObjectExt.Handle = value;
                    // The explicit cast expects EvdaniaSystem to be an ExtranSystem or null. The
                    // property-changed notification goes out only when that system reports IsGips,
                    // while SetModified above runs in every system.
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_Handle");
                    }
                }
            }
        }

        /// <summary>
        /// Read-only here, because there is no setter. The configuration name therefore comes only
        /// from the extension object itself, for example as read by FillExtensionsFromDB. With no
        /// extension of its own, the object shows the standard object's value.
        /// </summary>
        [Description("Name der Konfiguration zur Darstellung in GIPS")]
        [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
        public string GipsObjectExt_Configuration
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.Configuration;
            }
        }
        /// <summary>
        /// Same read fallback and copy-on-write setter as GipsObjectExt_Handle. A changed flag is
        /// reported under the name GipsObjectExt_Redraw, and only in a GIPS system.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Redraw", -1, false, true, false, false, false, -1, true)]
        public bool GipsObjectExt_Redraw
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.Redraw;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.Redraw != value)
                {
                    SetModified();
                    m_GipsObjectExt.Redraw = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_Redraw");
                    }
                }
            }
        }
        /// <summary>
        /// The id is stored next to ConfigurationObj in the extension. The two are set through
        /// separate properties, and nothing in this class derives one from the other.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1, true, false, true, false, false, -1, false)]
        public int? GipsObjectExt_ConfigurationId
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ConfigurationId;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.ConfigurationId != value)
                {
                    SetModified();
                    m_GipsObjectExt.ConfigurationId = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
                    }
                }
            }
        }
        /// <summary>
        /// Swaps the configuration object on this object's own extension, after the same detaching
        /// step from the shared standard object. The notification goes out under
        /// GipsObjectExt_ConfigurationObj and only in a GIPS system.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1, true, false, true, false, false, -1, false)]
        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ConfigurationObj;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.ConfigurationObj != value)
                {
                    m_GipsObjectExt.ConfigurationObj = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
                    }
                }
            }
        }
        /// <summary>
        /// Nullable short: null and 0 count as different values, so switching between them calls
        /// SetModified and notifies like any other change.
        /// </summary>
        [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
        [EvdaniaMetaData("GipsObjectExt_ColorIndex", -1, true, false, false, false, false, -1, false)]
        public short? GipsObjectExt_ColorIndex
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ColorIndex;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.ColorIndex!= value)
                {
                    SetModified();
                    m_GipsObjectExt.ColorIndex= value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                    }
                }
            }
        }
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", -1, false, false, false, false, false, -1, false)]
        public bool GipsObjectExt_ZusatzInfo
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ZusatzInfo;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.ZusatzInfo!= value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo= value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                    }
                }
            }
        }
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, -1, false)]
        public string GipsObjectExt_ZusatzInfo2
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ZusatzInfo2;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                // String comparison is by value, so an equal string leaves the object unmodified.
                // The copy-on-write step above may nevertheless have already replaced the shared
                // standard object by a private one.
                if (m_GipsObjectExt.ZusatzInfo2!= value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo2= value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                    }
                }
            }
        }
        /// <summary>
        /// Stored beside Handle in the same extension. The two are independent properties here, and
        /// nothing in this class copies one into the other.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_LastHandle", -1, true, false, false, false, false, -1, false)]
        public long? GipsObjectExt_LastHandle
        {
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.LastHandle;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.LastHandle != value)
                {
                    m_GipsObjectExt.LastHandle = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_LastHandle");
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns 0 for every instance, whatever its type.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }
        

        /// <summary>
        /// Typ der Regenwasserbehandlung
        /// </summary>
        [ResultOutputAttribute("ERegenwasserbehandlungTyp")]
        [DBModelAttribute("ERegenwasserbehandlungTyp")]
        [Description("Typ der Regenwasserbehandlung")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Typ", -1, false, true, false, false, false, -1, true)]
        public ERegenwasserbehandlungTyp Typ
        {
            get
            {
                return this.m_Typ;
            }
            set
            {
                // Typ drives behaviour elsewhere. It selects which CheckRange_* conditions apply.
                // For Autom_Drosselabfluss, InternalPropertyChanged recalculates Drosselleistung
                // when it receives Typ. Assigning the current value does nothing at all; otherwise
                // the order is Started, then the plain notification, then Finished.
                bool changed = false;
                if (value != this.m_Typ)
                {
                    this.SetModified();
                    this.m_Typ = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Typ");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Typ");
                    this.NotifyPropertyChangedFinished("Typ");
                }
            }
        }
        protected ERegenwasserbehandlungTyp m_Typ;
        /// <summary>
        /// The *Old fields hold the snapshot taken by Copy2Old. CopyFromOld writes them back
        /// through the public setters, so restoring goes through the same checks and notifications
        /// as editing.
        /// </summary>
        protected ERegenwasserbehandlungTyp m_TypOld;

        /// <summary>
        /// Street name limited to 80 characters, the same limit used by the metadata, the DB
        /// attributes and the CheckLength rule. The name is what gets persisted for the street
        /// link. StrasseRef is the resolved object kept in step with it.
        /// </summary>
        [ResultOutputAttribute(80)]
        [DBModelAttribute(80)]
        [Description("")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Strasse", -1, true, true, false, false, true, 80, true)]
        public string Strasse
        {
            get
            {
                return this.m_Strasse;
            }
            set
            {
                bool changed = false;
                // With the system's TrimEnd option on, trailing blanks are removed before
                // comparing. "Nord  " and a stored "Nord" then count as the same value and trigger
                // no change, modification or notification.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                { 
                    value = value.TrimEnd(); 
                }
                if (value != this.m_Strasse)
                {
                    this.SetModified();
                    this.m_Strasse = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Strasse");
                }
                // Runs even when the name did not change. The cached StrasseDO is passed by ref so
                // the call can replace it to match the name, and both street rules are
                // re-evaluated right after.
                SetReferenceName(ref m_StrasseRef, m_Strasse);
                // Validierungsregel: RegenwasserbehandlungStrasse
                ruleRegenwasserbehandlungStrasse.IsValid(this);
                // Validierungsregel: RegenwasserbehandlungStrasseRef
                ruleRegenwasserbehandlungStrasseRef.IsValid(this);
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Strasse");
                    // StrasseRef is announced as well, because re-linking by name can change the
                    // referenced object without its own setter running.
                    this.NotifyPropertyChanged("StrasseRef");
                    this.NotifyPropertyChangedFinished("Strasse");
                }
            }
        }
        protected string m_Strasse;
        protected string m_StrasseOld;
        /// <summary>
        /// Validierungsregel: RegenwasserbehandlungStrasse
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungStrasse = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungStrasse.Validate(entity,
                    entity.Strasse
                ),
            new CheckLength { Laenge = 80, Typ = Basestructures.Enums.ValidationType.Error },
            "ruleRegenwasserbehandlungStrasse".GetHashCode(), "Strasse");

        /// <summary>
        /// Resolved street for m_Strasse. The StrasseRef rule reads this field directly rather than
        /// the property, and a missing street is only an optional warning.
        /// </summary>
        private StrasseDO m_StrasseRef;
        /// <summary>
        /// Validierungsregel: RegenwasserbehandlungStrasseRef
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungStrasseRef = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungStrasseRef.Validate(entity,
                    entity.m_StrasseRef
                ),
            new CheckReference { Reference = "Strasse", Typ = Basestructures.Enums.ValidationType.Warning, Optional = true, Category = "", ErrorNumber = "ruleRegenwasserbehandlungStrasseRef" },
            "ruleRegenwasserbehandlungStrasseRef".GetHashCode(), "Strasse");
        /// <summary>
        /// Referenz
        /// </summary>
        [ResultOutputAttribute("int?")]
        [DBModelAttribute("int?")]
        [Description("Referenz")]
        public StrasseDO StrasseRef
        {
            get
            {
                return this.m_StrasseRef;
            }
            set
            {
                // changed is decided before SetReference runs. Afterwards the field already holds
                // the new value, and the same comparison would always be false.
                bool changed = value != this.m_StrasseRef;
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("StrasseRef");
                }
                // The old name is kept so that, after SetReference may have rewritten m_Strasse
                // from the new object, a Strasse notification is sent only if the name really
                // differs.
                var oldValue = this.m_Strasse;
                // Both fields are passed by ref so the call can update reference and name together
                // in one step.
                this.SetReference(ref m_StrasseRef, ref m_Strasse, value);
                // Validierungsregel: RegenwasserbehandlungStrasseRef
                ruleRegenwasserbehandlungStrasseRef.IsValid(this);
                if (changed)
                {
                    // SetModified is called only after a real change of the reference, and only
                    // after the reference rule has already run.
                    this.SetModified();
                    this.NotifyPropertyChanged("StrasseRef");
                    this.NotifyPropertyChangedFinished("StrasseRef");
                    if (oldValue != this.m_Strasse)
                    {
                        this.NotifyPropertyChanged("Strasse");
                    }
                }
            }
        }

        /// <summary>
        /// Plain enum value with no rule of its own. It takes part in persistence, the Copy2Old
        /// snapshot and the Hec transfer like the other model fields.
        /// </summary>
        [ResultOutputAttribute("EPlanungsstatus")]
        [DBModelAttribute("EPlanungsstatus")]
        [Description("")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Planungsstatus", -1, true, true, false, false, false, -1, true)]
        public EPlanungsstatus Planungsstatus
        {
            get
            {
                return this.m_Planungsstatus;
            }
            set
            {
                bool changed = false;
                if (value != this.m_Planungsstatus)
                {
                    this.SetModified();
                    this.m_Planungsstatus = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Planungsstatus");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Planungsstatus");
                    this.NotifyPropertyChangedFinished("Planungsstatus");
                }
            }
        }
        protected EPlanungsstatus m_Planungsstatus;
        protected EPlanungsstatus m_PlanungsstatusOld;

        /// <summary>
        /// Volumen des Versickerungsmuldensystems
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Volumen")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Volumen1", -1, false, true, false, false, false, -1, true)]
        public double Volumen1
        {
            get
            {
                return this.m_Volumen1;
            }
            set
            {
                // Compared exactly, with no rounding. For Versickerung, Rigole and
                // MuldenRigolenSystem the class rule demands a value above 0. The GIPS labels
                // vmulde and vvers print it rounded to whole numbers.
                bool changed = false;
                if (value != this.m_Volumen1)
                {
                    this.SetModified();
                    this.m_Volumen1 = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Volumen1");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Volumen1");
                    this.NotifyPropertyChangedFinished("Volumen1");
                }
            }
        }
        protected double m_Volumen1;
        protected double m_Volumen1Old;

        /// <summary>
        /// Mulden-Volumen des Mulden-Rigolen-Systems
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Volumen2", -1, false, true, false, false, false, -1, true)]
        public double Volumen2
        {
            get
            {
                return this.m_Volumen2;
            }
            set
            {
                // Required above 0 for Rigole, MuldenRigolenSystem and Einleitbegrenzung. The GIPS
                // labels vret, vrigole and vdrosab all print this value without decimals.
                bool changed = false;
                if (value != this.m_Volumen2)
                {
                    this.SetModified();
                    this.m_Volumen2 = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Volumen2");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Volumen2");
                    this.NotifyPropertyChangedFinished("Volumen2");
                }
            }
        }
        protected double m_Volumen2;
        protected double m_Volumen2Old;

        /// <summary>
        /// Versickerungsflächenanteil Mulde
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Fläche des o. g. Kantenelementes, auf der die Versickerung stattfindet")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Flaeche1", -1, false, true, false, false, false, -1, true)]
        public double Flaeche1
        {
            get
            {
                return this.m_Flaeche1;
            }
            set
            {
                // Stored and persisted in hectares. After a change, the constructor's
                // PropertyChanged handler sets Flaeche1qm to ten thousand times the value. For
                // example, 0.25 ha gives 2500.0 qm.
                bool changed = false;
                if (value != this.m_Flaeche1)
                {
                    this.SetModified();
                    this.m_Flaeche1 = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Flaeche1");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Flaeche1");
                    this.NotifyPropertyChangedFinished("Flaeche1");
                }
            }
        }
        protected double m_Flaeche1;
        protected double m_Flaeche1Old;

        /// <summary>
        /// Versickerungsflächenanteil Rigole
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Flaeche2", -1, false, true, false, false, false, -1, true)]
        public double Flaeche2
        {
            get
            {
                return this.m_Flaeche2;
            }
            set
            {
                // Second area in hectares, mirrored into Flaeche2qm the same way. The class rule
                // requires it above 0 for Rigole, Einleitbegrenzung and
                // Versickerung_via_Bodenpassage.
                bool changed = false;
                if (value != this.m_Flaeche2)
                {
                    this.SetModified();
                    this.m_Flaeche2 = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Flaeche2");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Flaeche2");
                    this.NotifyPropertyChangedFinished("Flaeche2");
                }
            }
        }
        protected double m_Flaeche2;
        protected double m_Flaeche2Old;

        /// <summary>
        /// Name of the assigned pipe, limited to 30 characters by the metadata and DB attributes.
        /// Unlike Strasse there is no length rule, only the two pipe conditions and the optional
        /// reference check.
        /// </summary>
        [ResultOutputAttribute(30)]
        [DBModelAttribute(30)]
        [Description("Name der Haltung, der die Regenwasserbehandlung zugeordnet ist")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Haltung", -1, false, true, false, false, true, 30, true)]
        public string Haltung
        {
            get
            {
                return this.m_Haltung;
            }
            set
            {
                bool changed = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                { 
                    value = value.TrimEnd(); 
                }
                if (value != this.m_Haltung)
                {
                    this.SetModified();
                    this.m_Haltung = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung");
                }
                // The pipe reference is re-synced from the name on every assignment, and both pipe
                // rules run afterwards. A warning about a missing pipe or one with two outlets is
                // therefore refreshed even when the same name is set again.
                SetReferenceName(ref m_HaltungRef, m_Haltung);
                // Validierungsregel: RegenwasserbehandlungHaltung
                ruleRegenwasserbehandlungHaltung.IsValid(this);
                // Validierungsregel: RegenwasserbehandlungHaltungRef
                ruleRegenwasserbehandlungHaltungRef.IsValid(this);
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Haltung");
                    this.NotifyPropertyChanged("HaltungRef");
                    this.NotifyPropertyChangedFinished("Haltung");
                }
            }
        }
        protected string m_Haltung;
        protected string m_HaltungOld;
        /// <summary>
        /// Validierungsregel: RegenwasserbehandlungHaltung
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungHaltung = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungHaltung.Validate(entity,
                    entity.Haltung
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckHaltungDoesNotHaveTwoOutlets(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_Haltung_ConditionValidator1"), Typ = Basestructures.Enums.ValidationType.Warning, Category="Hystem"},
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckHaltung(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_Haltung_ConditionValidator2"), Typ = Basestructures.Enums.ValidationType.Warning, Category="Hystem"},
            "ruleRegenwasserbehandlungHaltung".GetHashCode(), "Haltung");

        /// <summary>
        /// Resolved pipe. CheckHaltung and CheckHaltungDoesNotHaveTwoOutlets read it through
        /// HaltungRef, while the optional reference rule reads the field itself.
        /// </summary>
        private RohrDO m_HaltungRef;
        /// <summary>
        /// Validierungsregel: RegenwasserbehandlungHaltungRef
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungHaltungRef = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungHaltungRef.Validate(entity,
                    entity.m_HaltungRef
                ),
            new CheckReference { Reference = "Haltung", Typ = Basestructures.Enums.ValidationType.Warning, Optional = true, Category = "Hystem", ErrorNumber = "ruleRegenwasserbehandlungHaltungRef" },
            "ruleRegenwasserbehandlungHaltungRef".GetHashCode(), "Haltung");
        /// <summary>
        /// Referenz
        /// </summary>
        [ResultOutputAttribute("int?")]
        [DBModelAttribute("int?")]
        [Description("Referenz")]
        public RohrDO HaltungRef
        {
            get
            {
                return this.m_HaltungRef;
            }
            set
            {
                // Same sequence as StrasseRef. The change is decided before SetReference, the old
                // name is remembered, and Haltung is announced only when the name changed along
                // with the object.
                bool changed = value != this.m_HaltungRef;
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("HaltungRef");
                }
                var oldValue = this.m_Haltung;
                this.SetReference(ref m_HaltungRef, ref m_Haltung, value);
                // Validierungsregel: RegenwasserbehandlungHaltungRef
                ruleRegenwasserbehandlungHaltungRef.IsValid(this);
                if (changed)
                {
                    this.SetModified();
                    this.NotifyPropertyChanged("HaltungRef");
                    this.NotifyPropertyChangedFinished("HaltungRef");
                    if (oldValue != this.m_Haltung)
                    {
                        this.NotifyPropertyChanged("Haltung");
                    }
                }
            }
        }

        /// <summary>
        /// kff-Wert. Notwendig für das Berechnen der Versickerung.
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Hydraulische Leitfähigkeit kf des umgebenden Bodens")]
        [Unit("m_s", "m/s", "Meter pro Sekunde")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_HydrLeitfaehigkeit1", -1, false, true, false, false, false, -1, true)]
        public double HydrLeitfaehigkeit1
        {
            get
            {
                return this.m_HydrLeitfaehigkeit1;
            }
            set
            {
                // Exact comparison, no rounding. For Versickerung, Rigole and MuldenRigolenSystem,
                // the class rule accepts only values from 1e-12 to 0.1 m/s. For example, 1e-5
                // passes and 0.5 fails.
                bool changed = false;
                if (value != this.m_HydrLeitfaehigkeit1)
                {
                    this.SetModified();
                    this.m_HydrLeitfaehigkeit1 = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("HydrLeitfaehigkeit1");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("HydrLeitfaehigkeit1");
                    this.NotifyPropertyChangedFinished("HydrLeitfaehigkeit1");
                }
            }
        }
        protected double m_HydrLeitfaehigkeit1;
        protected double m_HydrLeitfaehigkeit1Old;

        /// <summary>
        /// Hydraulische Leitfähigkeit kf des umgebenden Bodens
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Hydraulische Leitfähigkeit kf des umgebenden Bodens")]
        [Unit("m_s", "m/s", "Meter pro Sekunde")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_HydrLeitfaehigkeit2", -1, false, true, false, false, false, -1, true)]
        public double HydrLeitfaehigkeit2
        {
            get
            {
                return this.m_HydrLeitfaehigkeit2;
            }
            set
            {
                // For Einleitbegrenzung and Rigole, the same window of 1e-12 to 0.1 m/s applies to
                // this value. For any other type the value is not range-checked.
                bool changed = false;
                if (value != this.m_HydrLeitfaehigkeit2)
                {
                    this.SetModified();
                    this.m_HydrLeitfaehigkeit2 = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("HydrLeitfaehigkeit2");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("HydrLeitfaehigkeit2");
                    this.NotifyPropertyChangedFinished("HydrLeitfaehigkeit2");
                }
            }
        }
        protected double m_HydrLeitfaehigkeit2;
        protected double m_HydrLeitfaehigkeit2Old;
        
        /// <summary>
        /// Variabler Drosselmassstab.
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("")]
        [Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Drosselleistung", -1, false, true, false, false, false, -1, true)]
        public double Drosselleistung
        {
            get
            {
                return this.m_Drosselleistung;
            }
            set
            {
                // Entered by hand except for type Autom_Drosselabfluss. There, CalcDrosseLeistung
                // overwrites it whenever InternalPropertyChanged receives AngeschlFlaeche,
                // MaxAbflussspende, MinDrosselleistung or Typ. Negative values are an error for
                // Einleitbegrenzung, Rigole and MuldenRigolenSystem.
                bool changed = false;
                if (value != this.m_Drosselleistung)
                {
                    this.SetModified();
                    this.m_Drosselleistung = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Drosselleistung");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Drosselleistung");
                    this.NotifyPropertyChangedFinished("Drosselleistung");
                }
            }
        }
        protected double m_Drosselleistung;
        protected double m_DrosselleistungOld;

        /// <summary>
        /// Wenn wahr, entspricht die max. Versickerungsleistung dem Anteil des Volumenstroms, der den Überlauf-Rohrquerschnitt durchfließt.
        /// </summary>
        [ResultOutputAttribute("bool")]
        [DBModelAttribute("bool")]
        [Description("")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_UeberlaufInKanalnetz", -1, false, true, false, false, false, -1, true)]
        public bool UeberlaufInKanalnetz
        {
            get
            {
                return this.m_UeberlaufInKanalnetz;
            }
            set
            {
                // Plain flag that is persisted, snapshotted and transferred to the Hec object. No
                // rule or derived value is attached to it here.
                bool changed = false;
                if (value != this.m_UeberlaufInKanalnetz)
                {
                    this.SetModified();
                    this.m_UeberlaufInKanalnetz = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("UeberlaufInKanalnetz");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("UeberlaufInKanalnetz");
                    this.NotifyPropertyChangedFinished("UeberlaufInKanalnetz");
                }
            }
        }
        protected bool m_UeberlaufInKanalnetz;
        protected bool m_UeberlaufInKanalnetzOld;

        /// <summary>
        /// Wenn wahr, wird ein aktiver Überlauf vom Mulden- in das Rigolensystem simuliert, d.h. Intervall-Versickerungsmenge versucht auf 100 Prozent zu steigen.
        /// </summary>
        [ResultOutputAttribute("bool")]
        [DBModelAttribute("bool")]
        [Description("")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_UeberlaufMuldeRigole", -1, false, true, false, false, false, -1, true)]
        public bool UeberlaufMuldeRigole
        {
            get
            {
                return this.m_UeberlaufMuldeRigole;
            }
            set
            {
                bool changed = false;
                if (value != this.m_UeberlaufMuldeRigole)
                {
                    this.SetModified();
                    this.m_UeberlaufMuldeRigole = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("UeberlaufMuldeRigole");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("UeberlaufMuldeRigole");
                    this.NotifyPropertyChangedFinished("UeberlaufMuldeRigole");
                }
            }
        }
        protected bool m_UeberlaufMuldeRigole;
        protected bool m_UeberlaufMuldeRigoleOld;

        /// <summary>
        /// Anteil am Überlaufvolumen (in Prozent), der an diesem Tu-Element in den Drosselabfluss gelangt.
        /// </summary>
        [ResultOutputAttribute("short")]
        [DBModelAttribute("short")]
        [Description("")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Drainage", -1, false, true, false, false, false, -1, true)]
        public short Drainage
        {
            get
            {
                return this.m_Drainage;
            }
            set
            {
                // A percentage stored as short. Only type Versickerung is checked for the range 0
                // to 100, so 120 is an error there but accepted for any other type.
                bool changed = false;
                if (value != this.m_Drainage)
                {
                    this.SetModified();
                    this.m_Drainage = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Drainage");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Drainage");
                    this.NotifyPropertyChangedFinished("Drainage");
                }
            }
        }
        protected short m_Drainage;
        protected short m_DrainageOld;

        /// <summary>
        /// Fläche in qm
        /// </summary>
        [Description("Fläche")]
        [Unit("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Flaeche1qm", 1, false, true, false, false, false, -1, true)]
        public double Flaeche1qm
        {
            get
            {
                return m_Flaeche1qm;
            }
            set
            {
                bool changed = false;
                // Rounded to one decimal before comparing, matching the metadata's decimal count.
                // 1234.56 becomes 1234.6, and setting 1234.64 afterwards counts as no change. The
                // constructor's handler then writes the value divided by 10000 into Flaeche1.
                value = Math.Round(value, 1);
                if (value != m_Flaeche1qm)
                {
                    m_Flaeche1qm = Math.Round(value, 1);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    NotifyPropertyChangedStarted("Flaeche1qm");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    NotifyPropertyChanged("Flaeche1qm");
                    NotifyPropertyChangedFinished("Flaeche1qm");
                }
            }
        }
        /// <summary>
        /// Carries no ResultOutput or DBModel attribute, so the square-metre value is not among the
        /// command parameters. Flaeche1 holds the stored figure in hectares.
        /// </summary>
        protected double m_Flaeche1qm;

        /// <summary>
        /// Fläche in qm
        /// </summary>
        [Description("Fläche")]
        [Unit("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Flaeche2qm", 1, false, true, false, false, false, -1, true)]
        public double Flaeche2qm
        {
            get
            {
                return m_Flaeche2qm;
            }
            set
            {
                bool changed = false;
                // Same one-decimal rounding. Flaeche2qm is the form used when exchanging data with
                // RegenwasserbehandlungHec, and the handler turns it back into hectares for
                // Flaeche2.
                value = Math.Round(value, 1);
                if (value != m_Flaeche2qm)
                {
                    m_Flaeche2qm = Math.Round(value, 1);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    NotifyPropertyChangedStarted("Flaeche2qm");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    NotifyPropertyChanged("Flaeche2qm");
                    NotifyPropertyChangedFinished("Flaeche2qm");
                }
            }
        }
        protected double m_Flaeche2qm;

        /// <summary>
        /// Angeschlossene befestigte Fläche
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Angeschlossene befestigte Fläche in (ha)")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_AbefAngeschlossen", 4, false, true, false, false, false, -1, true)]
        public double AbefAngeschlossen
        {
            get
            {
                return this.m_AbefAngeschlossen;
            }
            set
            {
                // Result value filled by CalclFlaechenGroessen and reset by ClearResultFields. It
                // carries only ResultOutputAttribute and is written by the result command, not by
                // the master-data command. Rounded to four decimals, so 1.23456 ha becomes 1.2346.
                bool changed = false;
                value = Math.Round(value, 4);
                if (value != this.m_AbefAngeschlossen)
                {
                    this.SetModified();
                    this.m_AbefAngeschlossen = Math.Round(value, 4);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("AbefAngeschlossen");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("AbefAngeschlossen");
                    this.NotifyPropertyChangedFinished("AbefAngeschlossen");
                }
            }
        }
        protected double m_AbefAngeschlossen;

        /// <summary>
        /// Angeschlossene unbefestigte Fläche
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Angeschlossene unbefestigte Fläche in (ha)")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_AunbefAngeschlossen", 4, false, true, false, false, false, -1, true)]
        public double AunbefAngeschlossen
        {
            get
            {
                return this.m_AunbefAngeschlossen;
            }
            set
            {
                // Unsealed counterpart of AbefAngeschlossen, with the same four-decimal rounding
                // and the same result-only output.
                bool changed = false;
                value = Math.Round(value, 4);
                if (value != this.m_AunbefAngeschlossen)
                {
                    this.SetModified();
                    this.m_AunbefAngeschlossen = Math.Round(value, 4);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("AunbefAngeschlossen");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("AunbefAngeschlossen");
                    this.NotifyPropertyChangedFinished("AunbefAngeschlossen");
                }
            }
        }
        protected double m_AunbefAngeschlossen;

        /// <summary>
        /// Zufluss
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Zufluss")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Zufluss", 3, false, true, false, false, false, -1, true)]
        public double Zufluss
        {
            get
            {
                return this.m_Zufluss;
            }
            set
            {
                // Simulation result in cubic metres, rounded to three decimals before comparing.
                // Values differing only in the fourth decimal, such as 10.0004 and 10.0001, both
                // become 10.0 and count as equal.
                bool changed = false;
                value = Math.Round(value, 3);
                if (value != this.m_Zufluss)
                {
                    this.SetModified();
                    this.m_Zufluss = Math.Round(value, 3);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Zufluss");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Zufluss");
                    this.NotifyPropertyChangedFinished("Zufluss");
                }
            }
        }
        protected double m_Zufluss;

        /// <summary>
        /// Abfluss ins Kanalnetz
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Abfluss ins Kanalnetz")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_AbflussKanal", 3, false, true, false, false, false, -1, true)]
        public double AbflussKanal
        {
            get
            {
                return this.m_AbflussKanal;
            }
            set
            {
                // Result value with three-decimal rounding. ClearResultFields sets it to 0, and
                // the result command writes it.
                bool changed = false;
                value = Math.Round(value, 3);
                if (value != this.m_AbflussKanal)
                {
                    this.SetModified();
                    this.m_AbflussKanal = Math.Round(value, 3);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("AbflussKanal");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("AbflussKanal");
                    this.NotifyPropertyChangedFinished("AbflussKanal");
                }
            }
        }
        protected double m_AbflussKanal;

        /// <summary>
        /// Versickerung
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Versickerung")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Versickerung", 3, false, true, false, false, false, -1, true)]
        public double Versickerung
        {
            get
            {
                return this.m_Versickerung;
            }
            set
            {
                // Result value with three-decimal rounding. It is cleared together with the other
                // flow results in ClearResultFields.
                bool changed = false;
                value = Math.Round(value, 3);
                if (value != this.m_Versickerung)
                {
                    this.SetModified();
                    this.m_Versickerung = Math.Round(value, 3);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Versickerung");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Versickerung");
                    this.NotifyPropertyChangedFinished("Versickerung");
                }
            }
        }
        protected double m_Versickerung;

        /// <summary>
        /// Abfluss auf die Oberfläche
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Abfluss auf die Oberfläche")]
        [Unit("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_AbflussOberflaeche", 3, false, true, false, false, false, -1, true)]
        public double AbflussOberflaeche
        {
            get
            {
                return this.m_AbflussOberflaeche;
            }
            set
            {
                bool changed = false;
                value = Math.Round(value, 3);
                if (value != this.m_AbflussOberflaeche)
                {
                    this.SetModified();
                    this.m_AbflussOberflaeche = Math.Round(value, 3);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("AbflussOberflaeche");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("AbflussOberflaeche");
                    this.NotifyPropertyChangedFinished("AbflussOberflaeche");
                }
            }
        }
        protected double m_AbflussOberflaeche;

        /// <summary>
        /// Point geometry of the element, persisted as a BLOB through BLOBConverter. XKoordinate,
        /// YKoordinate and SetCoords each build a new Point and assign it here rather than changing
        /// the existing point.
        /// </summary>
        [ResultOutputAttribute("NetTopologySuite.Geometries.Point")]
        [DBModelAttribute("NetTopologySuite.Geometries.Point")]
        [Description("")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Geometry", -1, true, true, false, false, false, -1, true)]
        public Point Geometry
        {
            get
            {
                return this.m_Geometry;
            }
            set
            {
                bool changed = false;
                // The inequality test decides whether the geometry counts as changed. Assigning
                // the same instance again does nothing.
                if (value != this.m_Geometry)
                {
                    this.SetModified();
                    this.m_Geometry = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Geometry");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Geometry");
                    this.NotifyPropertyChangedFinished("Geometry");
                }
            }
        }
        protected Point m_Geometry;
        /// <summary>
        /// The snapshot holds the same Point instance. The setters replace the point rather than
        /// alter it, so that instance keeps its coordinates.
        /// </summary>
        protected Point m_GeometryOld;

        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Restvolumen", -1, false, true, false, false, false, -1, true)]
        public double Restvolumen
        {
            get
            {
                return this.m_Restvolumen;
            }
            set
            {
                // Result-only value without rounding. The result command writes it, but
                // ClearResultFields leaves it untouched.
                bool changed = false;
                if (value != this.m_Restvolumen)
                {
                    this.SetModified();
                    this.m_Restvolumen = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Restvolumen");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Restvolumen");
                    this.NotifyPropertyChangedFinished("Restvolumen");
                }
            }
        }
        protected double m_Restvolumen;

        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_MaxVolumen", -1, false, true, false, false, false, -1, true)]
        public double MaxVolumen
        {
            get
            {
                return this.m_MaxVolumen;
            }
            set
            {
                // Written only by the result command. Like Restvolumen, it is not cleared by
                // ClearResultFields and is not part of the Copy2Old snapshot.
                bool changed = false;
                if (value != this.m_MaxVolumen)
                {
                    this.SetModified();
                    this.m_MaxVolumen = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("MaxVolumen");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("MaxVolumen");
                    this.NotifyPropertyChangedFinished("MaxVolumen");
                }
            }
        }
        protected double m_MaxVolumen;

        /// <summary>
        /// Registers one PropertyChanged handler that converts areas both ways between hectares and
        /// square metres, with factor 10000. The setters' equality checks end the back-and-forth.
        /// Setting Flaeche1 to 0.25 leads to Flaeche1qm 2500.0, whose event computes 0.25 again for
        /// Flaeche1; that value is unchanged and raises nothing further.
        /// </summary>
        public RegenwasserbehandlungDO()
        {
            PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == "Flaeche1")
                    {
                        // The qm rounding can feed back into the hectares. Flaeche1 = 0.123456
                        // gives 1234.56, stored as 1234.6. The qm event then sets Flaeche1 to
                        // 0.12346, whose product 1234.6 is already stored, so the chain stops with
                        // Flaeche1 at 0.12346.
                        Flaeche1qm = Flaeche1 * 10000; //ha --> qm
                    }
                    else if (args.PropertyName == "Flaeche2")
                    {
                        Flaeche2qm = Flaeche2 * 10000; //ha --> qm
                    }
                    else if (args.PropertyName == "Flaeche1qm")
                    {
                        Flaeche1 = Flaeche1qm / 10000; //qm --> ha
                    }
                    else if (args.PropertyName == "Flaeche2qm")
                    {
                        Flaeche2 = Flaeche2qm / 10000; //qm --> ha
                    }
                };
        }

        /// <summary>
        /// Angeschlossene Fläche aus der Liste aller benachbarten Flächen (wird u.a. über HystemItem.GetListReferenced gefüllt) summieren, keine direkte Anbindung!
        /// </summary>        
        public bool GetFlaechen(out double bef, out double unbef, out double ohneAbfluss)
        {
            // The outputs are set to zero before the try, so they are defined on every return.
            // After an exception they hold the sums gathered up to that point, and the method
            // returns false.
            bef = 0;
            unbef = 0;
            ohneAbfluss = 0;
            try
            {
                // With no ListRefs list there are no areas: all three outputs stay 0 and the
                // result is true.
                if (ListRefs != null)
                {
                    foreach (FlaecheDO flaeche in ListRefs.Where(s => s is FlaecheDO))
                    {
                        // Only areas without a pipe of their own are counted here. A FlaecheDO
                        // with HaltungRef set is skipped entirely, including for the runoff-free
                        // sum.
                        if (flaeche.HaltungRef == null)
                        {
                            flaeche.PrepareCollectionValues(false); //Versiegelungsart in Bef und Unbef aufteilen und Unbef ggf. auf Null setzen
                            bef += flaeche.GetRelatedFlaeche(true, false);
                            unbef += flaeche.GetRelatedFlaeche(false, true);
                            // Areas without runoff are collected in their own output through a
                            // separate call, in the same pass as the sealed and unsealed sums.
                            ohneAbfluss += flaeche.GetRelatedFlaecheOhneAbflus();
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exposes the point's X rounded to four decimals. It returns null when there is no
        /// geometry, the point is empty, or X is NaN. For example, a stored 3512345.67891 reads as
        /// 3512345.6789.
        /// </summary>
        [Description("X-Koordinate")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_XKoordinate", 4, true, true, false, false, false, -1, true)]
        public double? XKoordinate
        {
            get
            {
                if (Geometry == null || Geometry.IsEmpty || Double.IsNaN(Geometry.X))
                    return null;
                return Math.Round(Geometry.X,4);
            }
            set
            {
                // Compares the rounded current X with the new value exactly. Assigning
                // 3512345.6789 to a point at 3512345.67891 is ignored, while assigning the
                // unrounded 3512345.67891 again builds a new point.
                if (XKoordinate.Equals(value))
                    return;
                double longitude = value ?? Double.NaN;
                // The other coordinate comes from the rounded getter, so writing X also cuts Y to
                // four decimals. A null X, or a missing Y, is handed to CreatePoint as NaN.
                double latitude = YKoordinate ?? Double.NaN;
                Geometry = Geometry = Evdania.Gis.Base.GeometryUtils.CreatePoint(longitude, latitude);
                // Sent directly because the Geometry setter announces Geometry, not XKoordinate.
                NotifyPropertyChanged("XKoordinate");
            }
        }

        [Description("Y-Koordinate")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_YKoordinate", 4, true, true, false, false, false, -1, true)]
        public double? YKoordinate
        {
            get
            {
                if (Geometry == null || Geometry.IsEmpty || Double.IsNaN(Geometry.Y))
                    return null;
                return Math.Round(Geometry.Y, 4);
            }
            set
            {
                // Mirror of the X setter. XKoordinate supplies the other coordinate, so the new
                // point again carries a four-decimal X.
                if (YKoordinate.Equals(value))
                    return;
                double latitude = value ?? Double.NaN;
                double longitude = XKoordinate ?? Double.NaN;
                Geometry = Geometry = Evdania.Gis.Base.GeometryUtils.CreatePoint(longitude, latitude);
                NotifyPropertyChanged("YKoordinate");
            }
        }

        /// <summary>
        /// Liefert NULL wenn Geometrie leer ist oder NaN enthält.
        /// </summary>
        public Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(Geometry);
        }

        /// <summary>
        /// Computes reprojected coordinates now but applies them later. The returned Action writes
        /// X and Y back when invoked, so a caller can compute all targets before changing any
        /// geometry. Returns null when there is nothing to reproject.
        /// </summary>
        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DotSpatial.Projections.DatumTransform dt, bool ignore0Coords)
        {
            if (XKoordinate == null || YKoordinate == null)
                return null;

            // With ignore0Coords set, a point with either coordinate exactly 0 is skipped. For
            // example, (0, 5650000) returns null.
            if (ignore0Coords)
            {
                if (XKoordinate.Equals(0d) || YKoordinate.Equals(0d))
                    return null;
            }

            // The input is the rounded getter values, at four decimals. They go into one x,y array
            // that ReprojectPoints overwrites in place.
            var xyCoords = new double[2];
            xyCoords[0] = XKoordinate.Value;
            xyCoords[1] = YKoordinate.Value;

            Reproject.ReprojectPoints(xyCoords,
                new double[1],
                pSource,
                0,
                pTarget,
                0,
                (IDatumTransform)dt,
                0, 1);

            // The closure captures xyCoords. X is set before Y, and each setter builds a new
            // point, so invoking it creates an intermediate point with the new X and the old Y
            // before the final one.
            return () =>
            {
                XKoordinate = xyCoords[0]; // ist bei Punkten so, ansonsten geom;
                YKoordinate = xyCoords[1]; // ist bei Punkten so, ansonsten geom;
            };
        }

        //Validierungsregeln

        private bool CheckRange_Versickerung_HydrLeitfaehigkeit1()
        {
            // Returns false only when Typ is one of the three listed types and the conductivity
            // lies outside 1e-12 to 0.1. For example, Rigole with 0.2 fails, while
            // Einleitbegrenzung with 0.2 passes this check.
            return (Typ == ERegenwasserbehandlungTyp.Versickerung || 
                Typ == ERegenwasserbehandlungTyp.Rigole|| 
                Typ == ERegenwasserbehandlungTyp.MuldenRigolenSystem) && (HydrLeitfaehigkeit1 < 1e-12 || HydrLeitfaehigkeit1 > 0.1) ? false : true;
        }
        /// <summary>
        /// Plain auto-property with no notification, modification flag or database parameter in
        /// this class.
        /// </summary>
        public int VirtualRigoleId { get; set; }
        private bool CheckRange_Versickerung_HydrLeitfaehigkeit2()
        {
            // Applies to Einleitbegrenzung and Rigole only. For MuldenRigolenSystem this method
            // returns true whatever HydrLeitfaehigkeit2 holds.
            return (Typ == ERegenwasserbehandlungTyp.Einleitbegrenzung || Typ ==  ERegenwasserbehandlungTyp.Rigole) && (HydrLeitfaehigkeit2 < 1e-12 || HydrLeitfaehigkeit2 > 0.1) ? false : true;
        }

        /// <summary>
        /// Versickerung: Eingabe nur von 0 bis 100 möglich.
        /// Drosselabfluss: keine Eingabe möglich, wird intern auf 0 gesetzt.
        /// </summary>
        private bool CheckRange_Drainage()
        {
            return (Typ == ERegenwasserbehandlungTyp.Versickerung && (Drainage < 0 || Drainage > 100)) ? false : true;
        }

        private bool CheckRange_Versickerung_Volumen1()
        {
            // A Volumen1 of 0 or below is rejected for Versickerung, Rigole and
            // MuldenRigolenSystem. For example, Versickerung with 0 fails, while Einleitbegrenzung
            // with 0 passes.
            return (Typ == ERegenwasserbehandlungTyp.Versickerung || Typ == ERegenwasserbehandlungTyp.Rigole || Typ == ERegenwasserbehandlungTyp.MuldenRigolenSystem) && Volumen1 <= 0 ? false : true;
        }
        private bool CheckRange_Versickerung_Volumen2()
        {
            // Same test on Volumen2 for Rigole, MuldenRigolenSystem and Einleitbegrenzung.
            // Versickerung with Volumen2 = 0 passes.
            return (Typ == ERegenwasserbehandlungTyp.Rigole || Typ == ERegenwasserbehandlungTyp.MuldenRigolenSystem || Typ == ERegenwasserbehandlungTyp.Einleitbegrenzung) && Volumen2 <= 0 ? false : true;
        }
        private bool CheckRange_Versickerung_Flaeche1()
        {
            // Checks the hectare value, while its rule reports under Flaeche1qm. Since both are
            // kept in step by the constructor's handler, 0 ha and 0.0 qm fail together.
            return (Typ == ERegenwasserbehandlungTyp.Versickerung || Typ == ERegenwasserbehandlungTyp.Rigole || Typ == ERegenwasserbehandlungTyp.MuldenRigolenSystem) && Flaeche1 <= 0 ? false : true;
        }
        private bool CheckRange_Versickerung_Flaeche2()
        {
            return (Typ == ERegenwasserbehandlungTyp.Rigole || Typ == ERegenwasserbehandlungTyp.Einleitbegrenzung || Typ == ERegenwasserbehandlungTyp.Versickerung_via_Bodenpassage) && Flaeche2 <= 0 ? false : true;
        }
        private bool CheckRange_Versickerung_Drainage()
        {
            // This is the method the Drainage rule calls. For any type other than Versickerung,
            // every short value passes.
            return (Typ == ERegenwasserbehandlungTyp.Versickerung && (Drainage < 0 || Drainage > 100)) ? false : true;
        }
        /// <summary>
        /// A missing pipe passes here. CheckHaltung reports that case instead, so each problem
        /// yields its own warning.
        /// </summary>
        public bool CheckHaltungDoesNotHaveTwoOutlets()
        {
            if (HaltungRef != null && HaltungRef.HasTwoOutlets == true)
                return false;
            return true;
        }
        /// <summary>
        /// Fails whenever HaltungRef is null. The rule using it is set to Warning, so saving is not
        /// blocked by this result alone.
        /// </summary>
        public bool CheckHaltung()
        {
            if (HaltungRef == null)
                return false;
            return true;
        }
        private bool CheckRange_Drosselleistung()
        {
            // A Drosselleistung of exactly 0 passes. Only negative values fail, and only for the
            // three listed types.
            return (Typ == ERegenwasserbehandlungTyp.Einleitbegrenzung || Typ == ERegenwasserbehandlungTyp.Rigole || Typ == ERegenwasserbehandlungTyp.MuldenRigolenSystem) && Drosselleistung < 0 ? false : true;
        }

        /// <summary>
        /// When PlanungsstatusAktiv is false, any connected FlaecheDO in ListRefs makes the check
        /// fail. With the status active, or with no areas attached, it passes.
        /// </summary>
        private bool CkeckPlanungsstatusFlaechen()
        {
            if (PlanungsstatusAktiv == false)
            {
                var flaechenCount = ListRefs.Where(s => s is FlaecheDO).Count();
                return flaechenCount == 0 ? true : false;
            }
            return true;
        }
        /// <summary>
        /// Sums every FlaecheDO in ListRefs, without the HaltungRef filter used in GetFlaechen.
        /// Each target setter rounds to four decimals on its own. For example, 0.12344 and 0.00004
        /// store 0.1234 and 0.0, but their sum 0.12348 stores AngeschlFlaeche as 0.1235.
        /// </summary>
        public void CalclFlaechenGroessen()
        {
            double angeschlBefFlaeche = 0;
            double angeschlUnbefFlaeche = 0;
            foreach (FlaecheDO flaeche in ListRefs.Where(s => s is FlaecheDO))
            {
                flaeche.PrepareCollectionValues(false); //Versiegelungsart in Bef und Unbef aufteilen und Unbef ggf. auf Null setzen
                angeschlBefFlaeche += flaeche.GetRelatedFlaeche(true, false);
                angeschlUnbefFlaeche += flaeche.GetRelatedFlaeche(false, true);
            }
            AbefAngeschlossen = angeschlBefFlaeche;
            AunbefAngeschlossen = angeschlUnbefFlaeche;
            // For type Autom_Drosselabfluss, InternalPropertyChanged recalculates Drosselleistung
            // when it receives AngeschlFlaeche.
            AngeschlFlaeche = angeschlBefFlaeche + angeschlUnbefFlaeche;
        }
        /// <summary>
        /// Resets six result values to 0. Restvolumen, MaxVolumen, Verdunstung, EntnahmeVolumen and
        /// AngeschlFlaeche keep their values.
        /// </summary>
        public void ClearResultFields()
        {
            Zufluss = 0;
            Versickerung = 0;
            AbflussKanal = 0;
            AunbefAngeschlossen = 0;
            AbefAngeschlossen = 0;
            AbflussOberflaeche = 0;
        }
        /// <summary>
        /// Only defers to the base class.
        /// </summary>
        public override void ValidationFailed(ValidateResult result)
        {
            base.ValidationFailed(result);
        }

        /// <summary>
        /// Sums FlaecheDO.GetFlaeche over every area in ListRefs, passing the filters through
        /// unchanged; an empty list gives 0. The overload below does the same without the area-type
        /// filter.
        /// </summary>
        public double GetFlaeche(bool nurMitGeometrie, bool nurMitAbfluss, ETypFlaechenArt2 typ)
        {
            var flaeche = 0d;
            var myFlaechen = ListRefs.OfType<FlaecheDO>();
            foreach (var flaecheDo in myFlaechen)
            {
                 flaeche += flaecheDo.GetFlaeche(nurMitGeometrie, nurMitAbfluss, typ);               
            }
            return flaeche;
        }
        public double GetFlaeche(bool nurMitGeometrie, bool nurMitAbfluss)
        {
            var flaeche = 0d;
            var myFlaechen = ListRefs.OfType<FlaecheDO>();
            foreach (var flaecheDo in myFlaechen)
            {
                 flaeche += flaecheDo.GetFlaeche(nurMitGeometrie, nurMitAbfluss);               
            }
            return flaeche;
        }

        /// <summary>
        /// Maps a short GIPS label key to display text, and any key not listed returns an empty
        /// string. Numbers use the nfiNetzplan format info. The format "0" prints whole numbers, so
        /// 12.6 gives 13, and "0.000" prints three decimals, so 0.1234 gives 0.123.
        /// </summary>
        public override string GetGipsProperty(string content)
        {
            var result = "";
            switch (content)
            {
                case "name":
                    result = Name;
                    break;

                case "halt":
                    result = Haltung;
                    break;

                // The keys vret, vrigole and vdrosab print Volumen2, and vmulde and vvers print
                // Volumen1.
                case "vret":
                    result = Volumen2.ToString("0", nfiNetzplan);
                    break;

                case "vmulde":
                    result = Volumen1.ToString("0", nfiNetzplan);
                    break;

                case "druers":
                    result = DraenrohrsohleUeberRigolensohle.ToString("0.000", nfiNetzplan);
                    break;

                case "vrigole":
                    result = Volumen2.ToString("0", nfiNetzplan);
                    break;

                case "vdrosab":
                    result = Volumen2.ToString("0", nfiNetzplan);
                    break;

                case "drosl":
                    result = Drosselleistung.ToString("0", nfiNetzplan);
                    break;

                case "vvers":
                    result = Volumen1.ToString("0", nfiNetzplan);
                    break;

                case "vf":
                    result = FaktorVerdunstung.ToString("0.00", nfiNetzplan);
                    break;

                case "ed":
                    result = EntleerungDirekt.ToString("0.00", nfiNetzplan);
                    break;

                case "wv":
                    result = EntleerungWasserverbrauch.ToString("0", nfiNetzplan);
                    break;

                case "elt":
                    // Uses GetDisplayName for EntleerungTyp rather than the raw enum name.
                    result = this.GetDisplayName("EntleerungTyp");
                    break;

                case "ezm":
                    result = Zeitmuster;
                    break;

                case "ebr":
                    // The yes/no text comes from the resources, so the label follows the resource
                    // language.
                    result = EntleerungBeiRegen ? Properties.Resources.Ja : Properties.Resources.Nein;
                    break;

                case "eae":
                    // Formatted with the current culture, not with nfiNetzplan.
                    var anzEinwohner = EntleerungAnzEinwohner;
                    result = anzEinwohner.ToString();
                    break;

                case "kommentar":
                    result = Kommentar;
                    break;
            }

            return result;
        }
        
        /// <summary>
        /// Receives the name of a changed property. During a simulation nothing happens at all, not
        /// even the base handling, so values written then do not trigger a throttle recalculation.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            if (evdaniaSystem != null && evdaniaSystem.Simulation)
                return;
            base.InternalPropertyChanged(property);
            if (Typ == ERegenwasserbehandlungTyp.Autom_Drosselabfluss)
            {
                // For Autom_Drosselabfluss these four inputs recalculate Drosselleistung.
                // Drosselleistung itself is not in the list, so the recalculated value does not
                // start another round.
                if (property == "AngeschlFlaeche" || property == "MaxAbflussspende" || property == "MinDrosselleistung" || property == "Typ")
                {
                    CalcDrosseLeistung();
                }
            }
            else if (property == "Geometry")
            {
                NotifyPropertyChanged("XKoordinate");
                NotifyPropertyChanged("YKoordinate");
            }
        }

        /// <summary>
        /// Drosselleistung = max(MinDrosselleistung, AngeschlFlaeche × MaxAbflussspende), with a
        /// null spende counted as 0. For example, 2.5 ha × 10 l/(s·ha) gives 25 l/s, which is
        /// raised to 30 if MinDrosselleistung is 30. With MaxAbflussspende null, the result equals
        /// MinDrosselleistung.
        /// </summary>
        protected void CalcDrosseLeistung()
        {
            Drosselleistung = Math.Max(MinDrosselleistung, AngeschlFlaeche * MaxAbflussspende.GetValueOrDefault());
        }

        /// <summary>
        /// Replaces the geometry with a new point built from both given coordinates at full
        /// precision. The X/Y setters, by contrast, each combine one new value with the other,
        /// rounded coordinate.
        /// </summary>
        public void SetCoords(double xCoord, double yCoord)
        {
            Geometry = Evdania.Gis.Base.GeometryUtils.CreatePoint(xCoord, yCoord);
        }

        /// <summary>
        /// Accepts points and polygons as source geometry, while the stored property is typed
        /// Point.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            return geometryType == typeof(Point) || geometryType == typeof(Polygon);
        }

        /// <summary>
        /// Returns the object's FlaecheDO list from GetListOf, typed as the interface's entity
        /// list. The summing methods in this class read ListRefs instead.
        /// </summary>
        public IEntityList<IBusinessEntity> GetListRefsFlaechen()
        {
            IEntityList<IBusinessEntity> flaechen = this.GetListOf<FlaecheDO>();
            return flaechen;
        }
        
        /// <summary>
        /// Starts at 0, not null, so a new object contributes 0 l/(s·ha) to CalcDrosseLeistung
        /// until a value is set.
        /// </summary>
        protected System.Nullable<double> m_MaxAbflussspende = 0d;
        protected System.Nullable<double> m_MaxAbflussspendeOld;
        
        /// <summary>
        /// Maximal zulässiger Abflussspende 
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Maximale Abflussspende")]
        [Unit("l_pro_s_ha", "l/(s*ha)", "Liter pro Sekunde und Hektar")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_MaxAbflussspende", 1, true, true, false, false, false, -1, true)]
        public System.Nullable<double> MaxAbflussspende
        {
            get
            {
                return this.m_MaxAbflussspende;
            }
            set
            {
                bool changed = false;
                // Null is kept as null, and numbers are rounded to one decimal first. 12.34
                // becomes 12.3 and counts as unchanged when 12.3 is stored. The non-negative rule
                // then runs whether or not the value changed.
                if (value != null)
                    value = Math.Round(value.Value, 1);
                if (value != this.m_MaxAbflussspende)
                {
                    this.SetModified();
                    if (value == null)
                        this.m_MaxAbflussspende = value;
                    else
                        this.m_MaxAbflussspende = Math.Round(value.Value, 1);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("MaxAbflussspende");
                }
                // Validierungsregel: RegenwasserbehandlungMaxAbflussspende
                ruleRegenwasserbehandlungMaxAbflussspende.IsValid(this);
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("MaxAbflussspende");
                    this.NotifyPropertyChangedFinished("MaxAbflussspende");
                }
            }
        }

        /// <summary>
        /// Validierungsregel: RegenwasserbehandlungMaxAbflussspende
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungMaxAbflussspende = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungMaxAbflussspende.Validate(entity,
                    entity.MaxAbflussspende
                ),
            new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = Basestructures.Enums.ValidationType.Error },
            "ruleRegenwasserbehandlungMaxAbflussspende".GetHashCode(), "MaxAbflussspende");
        /// <summary>
        /// Validierungsregel: RegenwasserbehandlungMinDrosselleistung
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungMinDrosselleistung = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungMinDrosselleistung.Validate(entity,
                    entity.MinDrosselleistung
                ),
            new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = Basestructures.Enums.ValidationType.Error },
            "ruleRegenwasserbehandlungMinDrosselleistung".GetHashCode(), "MinDrosselleistung");

        /// <summary>
        /// Lower bound for the automatic throttle output in l/s. Its rule requires 0 or more at
        /// Error level.
        /// </summary>
        protected double m_MinDrosselleistung;

        protected double m_MinDrosselleistungOld;

        /// <summary>
        /// Minimal zulässige Drosselleistung
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Minimale Drosselleistung")]
        [Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_MinDrosselleistung", 1, false, true, false, false, false, -1, true)]
        public double MinDrosselleistung
        {
            get
            {
                return this.m_MinDrosselleistung;
            }
            set
            {
                bool changed = false;
                // One-decimal rounding before comparison, so 4.96 becomes 5.0 and 4.95 versus 4.96
                // can still differ.
                value = Math.Round(value, 1);
                if (value != this.m_MinDrosselleistung)
                {
                    this.SetModified();
                    this.m_MinDrosselleistung = Math.Round(value, 1);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("MinDrosselleistung");
                }
                // Validierungsregel: RegenwasserbehandlungMinDrosselleistung
                ruleRegenwasserbehandlungMinDrosselleistung.IsValid(this);
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("MinDrosselleistung");
                    this.NotifyPropertyChangedFinished("MinDrosselleistung");
                }
            }
        }
        /// <summary>
        /// Sum of sealed and unsealed connected area in hectares. CalclFlaechenGroessen writes it
        /// and CalcDrosseLeistung reads it, and it is persisted with the shared parameters.
        /// </summary>
        protected double m_AngeschlFlaeche;
        protected double m_AngeschlFlaecheOld;
        
        /// <summary>
        /// Summe der bef. + unbef. Flächen, die an dieses RWB-Element angeschlossen sind
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Angeschlossene Fläche")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_AngeschlFlaeche", 4, false, true, true, false, false, -1, true)]
        public double AngeschlFlaeche
        {
            get
            {
                return this.m_AngeschlFlaeche;
            }
            set
            {
                bool changed = false;
                // Four-decimal rounding like the other hectare sums, so 2.50004 becomes 2.5.
                value = Math.Round(value, 4);
                if (value != this.m_AngeschlFlaeche)
                {
                    this.SetModified();
                    this.m_AngeschlFlaeche = Math.Round(value, 4);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("AngeschlFlaeche");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("AngeschlFlaeche");
                    this.NotifyPropertyChangedFinished("AngeschlFlaeche");
                }
            }
        }
        /// <summary>
        /// Defaults to 1. Its rule accepts any value of 0 or more and reports violations only as a
        /// warning in category HYSTEM.
        /// </summary>
        protected double m_FaktorVerdunstung = 1;
        protected double m_FaktorVerdunstungOld;

        /// <summary>
        /// Validierungsregel: RegenwasserbehandlungFaktorVerdunstung
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungFaktorVerdunstung = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungFaktorVerdunstung.Validate(entity,
                    entity.FaktorVerdunstung
                ),
            new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = Basestructures.Enums.ValidationType.Warning, Category="HYSTEM" },
            "ruleRegenwasserbehandlungFaktorVerdunstung".GetHashCode(), "FaktorVerdunstung");
        /// <summary>
        /// Faktor für die Erhöhung der Standardverdunstung
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Faktor für die Erhöhung der Standardverdunstung")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_FaktorVerdunstung", 2, false, true, false, false, false, -1, true)]
        public double FaktorVerdunstung
        {
            get
            {
                return this.m_FaktorVerdunstung;
            }
            set
            {
                bool changed = false;
                // Two-decimal rounding, matching the vf GIPS label format "0.00", so 1.234 is
                // stored as 1.23.
                value = Math.Round(value, 2);
                if (value != this.m_FaktorVerdunstung)
                {
                    this.SetModified();
                    this.m_FaktorVerdunstung = Math.Round(value, 2);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("FaktorVerdunstung");
                }
                // Validierungsregel: RegenwasserbehandlungFaktorVerdunstung
                ruleRegenwasserbehandlungFaktorVerdunstung.IsValid(this);
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("FaktorVerdunstung");
                    this.NotifyPropertyChangedFinished("FaktorVerdunstung");
                }
            }
        }

        /// <summary>
        /// Verdunstung 
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Verdunstung")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Verdunstung", 3, false, true, false, false, false, -1, true)]
        public double Verdunstung
        {
            get
            {
                return this.m_Verdunstung;
            }
            set
            {
                bool changed = false;
                // Result value with three decimals. The result command writes it, but
                // ClearResultFields does not reset it.
                value = Math.Round(value, 3);
                if (value != this.m_Verdunstung)
                {
                    this.SetModified();
                    this.m_Verdunstung = Math.Round(value, 3);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Verdunstung");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Verdunstung");
                    this.NotifyPropertyChangedFinished("Verdunstung");
                }
            }
        }
        protected double m_Verdunstung;

        /// <summary>
        /// Entleerung
        /// </summary>
        [ResultOutputAttribute("bool")]
        [DBModelAttribute("bool")]
        [Description("Findet bei Regen Entleerung statt")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_EntleerungBeiRegen", -1, false, true, false, false, false, -1, true)]
        public bool EntleerungBeiRegen
        {
            get
            {
                return this.m_EntleerungBeiRegen;
            }
            set
            {
                bool changed = false;
                // The ebr label shows this flag as the resource texts for yes and no.
                if (value != this.m_EntleerungBeiRegen)
                {
                    this.SetModified();
                    this.m_EntleerungBeiRegen = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("EntleerungBeiRegen");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("EntleerungBeiRegen");
                    this.NotifyPropertyChangedFinished("EntleerungBeiRegen");
                }
            }
        }
        protected bool m_EntleerungBeiRegen;
        protected bool m_EntleerungBeiRegenOld;

        /// <summary>
        /// Entleerung
        /// </summary>
        [ResultOutputAttribute("EEntleerungRWN")]
        [DBModelAttribute("EEntleerungRWN")]
        [Description("Typ der Entleerung")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_EntleerungTyp", -1, false, true, false, false, false, -1, true)]
        public EEntleerungRWN EntleerungTyp
        {
            get
            {
                return this.m_EntleerungTyp;
            }
            set
            {
                bool changed = false;
                // Enum persisted as such. The elt label shows its display name through
                // GetDisplayName.
                if (value != this.m_EntleerungTyp)
                {
                    this.SetModified();
                    this.m_EntleerungTyp = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("EntleerungTyp");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("EntleerungTyp");
                    this.NotifyPropertyChangedFinished("EntleerungTyp");
                }
            }
        }
        protected EEntleerungRWN m_EntleerungTyp;
        protected EEntleerungRWN m_EntleerungTypOld;

        /// <summary>
        /// Mittlerer Direktzufluss in l/d
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Entleerung Direkt")]
        [Unit("l_pro_d", "l/d", "Liter pro Tag")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_EntleerungDirekt", 2, false, true, false, false, false, -1, true)]
        public double EntleerungDirekt
        {
            get
            {
                return this.m_EntleerungDirekt;
            }
            set
            {
                bool changed = false;
                // Two-decimal rounding, matching the ed label format "0.00", so 3.456 is stored as
                // 3.46.
                value = Math.Round(value, 2);
                if (value != this.m_EntleerungDirekt)
                {
                    this.SetModified();
                    this.m_EntleerungDirekt = Math.Round(value, 2);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("EntleerungDirekt");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("EntleerungDirekt");
                    this.NotifyPropertyChangedFinished("EntleerungDirekt");
                }
            }
        }
        protected double m_EntleerungDirekt;
        protected double m_EntleerungDirektOld;

        /// <summary>
        /// Anzahl der Einwohner
        /// </summary>
        [ResultOutputAttribute("int")]
        [DBModelAttribute("int")]
        [Description("Einwohner")]
        [Unit("E_ha", "E/ha", "Einwohnerdichte")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_EntleerungAnzEinwohner", -1, false, true, false, false, false, -1, true)]
        public int EntleerungAnzEinwohner
        {
            get
            {
                return this.m_EntleerungAnzEinwohner;
            }
            set
            {
                bool changed = false;
                // Whole number with no rounding, printed as is by the eae label.
                if (value != this.m_EntleerungAnzEinwohner)
                {
                    this.SetModified();
                    this.m_EntleerungAnzEinwohner = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("EntleerungAnzEinwohner");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("EntleerungAnzEinwohner");
                    this.NotifyPropertyChangedFinished("EntleerungAnzEinwohner");
                }
            }
        }
        protected int m_EntleerungAnzEinwohner;
        protected int m_EntleerungAnzEinwohnerOld;

        /// <summary>
        /// Wasserverbrauch der Einwohner
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("Wasserverbrauch der Einwohner")]
        [Unit("l_pro_E_d", "l/(E*d)", "Liter pro Einwohner und Tag")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_EntleerungWasserverbrauch", -1, false, true, false, false, false, -1, true)]
        public double EntleerungWasserverbrauch
        {
            get
            {
                return this.m_EntleerungWasserverbrauch;
            }
            set
            {
                bool changed = false;
                // Stored unrounded, while the wv label prints it without decimals.
                if (value != this.m_EntleerungWasserverbrauch)
                {
                    this.SetModified();
                    this.m_EntleerungWasserverbrauch = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("EntleerungWasserverbrauch");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("EntleerungWasserverbrauch");
                    this.NotifyPropertyChangedFinished("EntleerungWasserverbrauch");
                }
            }
        }
        protected double m_EntleerungWasserverbrauch;
        protected double m_EntleerungWasserverbrauchOld;
        
        /// <summary>
        /// Entleerung
        /// </summary>
        [ResultOutputAttribute(30)]
        [DBModelAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_Zeitmuster", -1, true, true, false, false, true, 30, true)]
        public string Zeitmuster
        {
            get
            {
                return this.m_Zeitmuster;
            }
            set
            {
                bool changed = false;
                // Time-pattern name, limited to 30 characters by its attributes, and trimmed like
                // the other names when the system's TrimEnd option is on.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                { 
                    value = value.TrimEnd(); 
                }
                if (value != this.m_Zeitmuster)
                {
                    this.SetModified();
                    this.m_Zeitmuster = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Zeitmuster");
                }
                // Only the reference rule runs here. A missing time pattern is optional and
                // reported at Information level.
                SetReferenceName(ref m_ZeitmusterRef, m_Zeitmuster);
                // Validierungsregel: RegenwasserbehandlungZeitmusterRef
                ruleRegenwasserbehandlungZeitmusterRef.IsValid(this);
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("Zeitmuster");
                    this.NotifyPropertyChanged("ZeitmusterRef");
                    this.NotifyPropertyChangedFinished("Zeitmuster");
                }
            }
        }
        protected string m_Zeitmuster;
        protected string m_ZeitmusterOld;
        private ZeitmusterDO m_ZeitmusterRef;
        /// <summary>
        /// Validierungsregel: RegenwasserbehandlungZeitmusterRef
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungZeitmusterRef = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungZeitmusterRef.Validate(entity,
                    entity.m_ZeitmusterRef
                ),
            new CheckReference { Reference = "Zeitmuster", Typ = Basestructures.Enums.ValidationType.Information, Optional = true, Category = "", ErrorNumber = "ruleRegenwasserbehandlungZeitmusterRef" },
            "ruleRegenwasserbehandlungZeitmusterRef".GetHashCode(), "Zeitmuster");
        /// <summary>
        /// Referenz
        /// </summary>
        [ResultOutputAttribute("int?")]
        [DBModelAttribute("int?")]
        [Description("Referenz")]
        public ZeitmusterDO ZeitmusterRef
        {
            get
            {
                return this.m_ZeitmusterRef;
            }
            set
            {
                // Same order as the other reference setters. The change is decided first, the old
                // name is kept, and Zeitmuster is notified only if SetReference altered it.
                bool changed = value != this.m_ZeitmusterRef;
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("ZeitmusterRef");
                }
                var oldValue = this.m_Zeitmuster;
                this.SetReference(ref m_ZeitmusterRef, ref m_Zeitmuster, value);
                // Validierungsregel: RegenwasserbehandlungZeitmusterRef
                ruleRegenwasserbehandlungZeitmusterRef.IsValid(this);
                if (changed)
                {
                    this.SetModified();
                    this.NotifyPropertyChanged("ZeitmusterRef");
                    this.NotifyPropertyChangedFinished("ZeitmusterRef");
                    if (oldValue != this.m_Zeitmuster)
                    {
                        this.NotifyPropertyChanged("Zeitmuster");
                    }
                }
            }
        }

        /// <summary>
        /// Entnahme einmalig vor Simulation
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_EntnahmeVolumen", -1, false, true, false, false, false, -1, true)]
        public double EntnahmeVolumen
        {
            get
            {
                return this.m_EntnahmeVolumen;
            }
            set
            {
                bool changed = false;
                // Result-only value in cubic metres, without rounding. The result command writes
                // it, but it is not part of the Hec transfer or the Copy2Old snapshot.
                if (value != this.m_EntnahmeVolumen)
                {
                    this.SetModified();
                    this.m_EntnahmeVolumen = value;
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("EntnahmeVolumen");
                }
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("EntnahmeVolumen");
                    this.NotifyPropertyChangedFinished("EntnahmeVolumen");
                }
            }
        }
        protected double m_EntnahmeVolumen;

        /// <summary>
        /// Höhe Dränrohrsohle über Rigolensohle
        /// </summary>
        [ResultOutputAttribute("double")]
        [DBModelAttribute("double")]
        [Description("")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("RegenwasserbehandlungDO_DraenrohrsohleUeberRigolensohle", 3, false, true, false, false, false, -1, true)]
        public double DraenrohrsohleUeberRigolensohle
        {
            get
            {
                return this.m_DraenrohrsohleUeberRigolensohle;
            }
            set
            {
                bool changed = false;
                // Three-decimal rounding, as printed by the druers label with "0.000". The rule
                // then flags negative heights as errors.
                value = Math.Round(value, 3);
                if (value != this.m_DraenrohrsohleUeberRigolensohle)
                {
                    this.SetModified();
                    this.m_DraenrohrsohleUeberRigolensohle = Math.Round(value, 3);
                    changed = true;
                }
                // nur im 1. Aufruf feuern
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("DraenrohrsohleUeberRigolensohle");
                }
                // Validierungsregel: RegenwasserbehandlungDraenrohrsohleUeberRigolensohle
                ruleRegenwasserbehandlungDraenrohrsohleUeberRigolensohle.IsValid(this);
                // alle Aufrufe (inkl. Rekursiven) feuern
                if (changed)
                {
                    this.NotifyPropertyChanged("DraenrohrsohleUeberRigolensohle");
                    this.NotifyPropertyChangedFinished("DraenrohrsohleUeberRigolensohle");
                }
            }
        }
        protected double m_DraenrohrsohleUeberRigolensohle;
        protected double m_DraenrohrsohleUeberRigolensohleOld;

        /// <summary>
        /// Validierungsregel: RegenwasserbehandlungDraenrohrsohleUeberRigolensohle
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungDraenrohrsohleUeberRigolensohle = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungDraenrohrsohleUeberRigolensohle.Validate(entity,
                    entity.DraenrohrsohleUeberRigolensohle
                ),
            new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = Basestructures.Enums.ValidationType.Error, Category="HYSTEM" },
            "ruleRegenwasserbehandlungDraenrohrsohleUeberRigolensohle".GetHashCode(), "DraenrohrsohleUeberRigolensohle");

        /// <summary>
        /// Class-level rule without a property name. Name is the value passed to Validate, while
        /// the condition alone decides the outcome, reported as a warning in category EXTRAN.
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlung = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlung.Validate(entity,
                    entity.Name
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CkeckPlanungsstatusFlaechen(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_CV_ConditionClassValidator1"), Typ = Basestructures.Enums.ValidationType.Warning, Category="EXTRAN"},
            "ruleRegenwasserbehandlung".GetHashCode());

        /// <summary>
        /// Reported under Volumen1 although Name is the value handed to Validate. The verdict comes
        /// from CheckRange_Versickerung_Volumen1 at Error level.
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungVolumen1_1 = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungVolumen1_1.Validate(entity,
                    entity.Name
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckRange_Versickerung_Volumen1(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_Volumen1_ConditionValidator1"), Typ = Basestructures.Enums.ValidationType.Error, Category="Extran"},
            "ruleRegenwasserbehandlungVolumen1_1".GetHashCode(), "Volumen1");

        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungVolumen2_2 = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungVolumen2_2.Validate(entity,
                    entity.Name
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckRange_Versickerung_Volumen2(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_Volumen2_ConditionValidator1"), Typ = Basestructures.Enums.ValidationType.Error, Category="Extran"},
            "ruleRegenwasserbehandlungVolumen2_2".GetHashCode(), "Volumen2");

        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungHydrLeitfaehigkeit1_3 = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungHydrLeitfaehigkeit1_3.Validate(entity,
                    entity.Name
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckRange_Versickerung_HydrLeitfaehigkeit1(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_HydrLeitfaehigkeit1_ConditionValidator1"), Typ = Basestructures.Enums.ValidationType.Error, Category="Extran"},
            "ruleRegenwasserbehandlungHydrLeitfaehigkeit1_3".GetHashCode(), "HydrLeitfaehigkeit1");

        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungHydrLeitfaehigkeit2_4 = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungHydrLeitfaehigkeit2_4.Validate(entity,
                    entity.Name
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckRange_Versickerung_HydrLeitfaehigkeit2(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_HydrLeitfaehigkeit2_ConditionValidator1"), Typ = Basestructures.Enums.ValidationType.Error, Category="Extran"},
            "ruleRegenwasserbehandlungHydrLeitfaehigkeit2_4".GetHashCode(), "HydrLeitfaehigkeit2");

        /// <summary>
        /// The numbered class rules share one shape: Name as the checked value, a CheckCondition
        /// calling one CheckRange_* method, Error level, category Extran, and the property under
        /// which the message is shown.
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungDrosselleistung_5 = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungDrosselleistung_5.Validate(entity,
                    entity.Name
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckRange_Drosselleistung(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_Drosselleistung_ConditionValidator1"), Typ = Basestructures.Enums.ValidationType.Error, Category="Extran"},
            "ruleRegenwasserbehandlungDrosselleistung_5".GetHashCode(), "Drosselleistung");

        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungDrainage_6 = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungDrainage_6.Validate(entity,
                    entity.Name
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckRange_Versickerung_Drainage(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_Drainage_ConditionValidator1"), Typ = Basestructures.Enums.ValidationType.Error, Category="Extran"},
            "ruleRegenwasserbehandlungDrainage_6".GetHashCode(), "Drainage");

        /// <summary>
        /// Shown against the square-metre field Flaeche1qm, while the condition tests the hectare
        /// value Flaeche1.
        /// </summary>
        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungFlaeche1qm_7 = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungFlaeche1qm_7.Validate(entity,
                    entity.Name
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckRange_Versickerung_Flaeche1(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_Flaeche1qm_ConditionValidator1"), Typ = Basestructures.Enums.ValidationType.Error, Category="Extran"},
            "ruleRegenwasserbehandlungFlaeche1qm_7".GetHashCode(), "Flaeche1qm");

        public static ValidationRule<RegenwasserbehandlungDO> ruleRegenwasserbehandlungFlaeche2qm_8 = new ValidationRule<RegenwasserbehandlungDO>(
            entity =>
                RegenwasserbehandlungDO.ruleRegenwasserbehandlungFlaeche2qm_8.Validate(entity,
                    entity.Name
                ),
            new CheckCondition<RegenwasserbehandlungDO>{Condition = Me => Me.CheckRange_Versickerung_Flaeche2(), Message = EvdaniaObjektDO.GetResourceString("RegenwasserbehandlungDO_Flaeche2qm_ConditionValidator1"), Typ = Basestructures.Enums.ValidationType.Error, Category="Extran"},
            "ruleRegenwasserbehandlungFlaeche2qm_8".GetHashCode(), "Flaeche2qm");

        /// <summary>
        /// Both output kinds are switched on, and results go to the Regenwasserbehandlung table.
        /// </summary>
        protected override bool ResultOutput => true;

        protected override string ResultTable => "Regenwasserbehandlung";

        protected override bool ModelOutput => true;

        /// <summary>
        /// Writes into an existing named parameter. The indexer does not add missing ones, so every
        /// name used must already be present in the command.
        /// </summary>
        private static void SetParameter(DbCommand command, string name, object value)
        {
            command.Parameters[name].Value = value;
        }

        /// <summary>
        /// A null reference is stored as DBNull, otherwise the referenced object's Id.
        /// </summary>
        private static object GetReferenceId(BaseEntity reference)
        {
            if (reference == null)
                return DBNull.Value;
            return reference.Id;
        }

        /// <summary>
        /// Fills the parameters shared by both commands: model inputs, the three reference Ids,
        /// geometry, name, Id, comment and timestamp. Enum values are handed over as enum objects,
        /// and names and references are taken from the current field values.
        /// </summary>
        private void SetCommonParameters(DbCommand command)
        {
            SetParameter(command, "@Typ", Typ);
            SetParameter(command, "@Strasse", Strasse);
            SetParameter(command, "@StrasseRef", GetReferenceId(StrasseRef));
            SetParameter(command, "@Planungsstatus", Planungsstatus);
            SetParameter(command, "@Volumen1", Volumen1);
            SetParameter(command, "@Volumen2", Volumen2);
            SetParameter(command, "@Flaeche1", Flaeche1);
            SetParameter(command, "@Flaeche2", Flaeche2);
            SetParameter(command, "@Haltung", Haltung);
            SetParameter(command, "@HaltungRef", GetReferenceId(HaltungRef));
            SetParameter(command, "@HydrLeitfaehigkeit1", HydrLeitfaehigkeit1);
            SetParameter(command, "@HydrLeitfaehigkeit2", HydrLeitfaehigkeit2);
            SetParameter(command, "@Drosselleistung", Drosselleistung);
            SetParameter(command, "@UeberlaufInKanalnetz", UeberlaufInKanalnetz);
            SetParameter(command, "@UeberlaufMuldeRigole", UeberlaufMuldeRigole);
            SetParameter(command, "@Drainage", Drainage);
            // The geometry is passed as a BLOB produced by BLOBConverter.
            SetParameter(command, "@Geometry", BLOBConverter.ToBLOB(Geometry));
            SetParameter(command, "@MaxAbflussspende", MaxAbflussspende);
            SetParameter(command, "@MinDrosselleistung", MinDrosselleistung);
            SetParameter(command, "@AngeschlFlaeche", AngeschlFlaeche);
            SetParameter(command, "@FaktorVerdunstung", FaktorVerdunstung);
            SetParameter(command, "@EntleerungBeiRegen", EntleerungBeiRegen);
            SetParameter(command, "@EntleerungTyp", EntleerungTyp);
            SetParameter(command, "@EntleerungDirekt", EntleerungDirekt);
            SetParameter(command, "@EntleerungAnzEinwohner", EntleerungAnzEinwohner);
            SetParameter(command, "@EntleerungWasserverbrauch", EntleerungWasserverbrauch);
            SetParameter(command, "@Zeitmuster", Zeitmuster);
            SetParameter(command, "@ZeitmusterRef", GetReferenceId(ZeitmusterRef));
            SetParameter(command, "@DraenrohrsohleUeberRigolensohle", DraenrohrsohleUeberRigolensohle);
            SetParameter(command, "@Name", Name);
            SetParameter(command, "@Id", this.Id);
            SetParameter(command, "@Kommentar", Kommentar);
            // The timestamp goes through EvdaniaDateTimeConverter together with the command, so
            // its database form is chosen there.
            SetParameter(command, "@LastModified", EvdaniaDateTimeConverter.ToDbObject(command, LastModified));
            // @Original_Id exists only in some commands, so it is looked up first. All other names
            // are expected to be present.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                SetParameter(command, "@Original_Id", this.Id);
            }
        }

        /// <summary>
        /// Result command: the shared parameters plus the ten result values, then a single
        /// execution.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            SetCommonParameters(command);
            SetParameter(command, "@AbefAngeschlossen", AbefAngeschlossen);
            SetParameter(command, "@AunbefAngeschlossen", AunbefAngeschlossen);
            SetParameter(command, "@Zufluss", Zufluss);
            SetParameter(command, "@AbflussKanal", AbflussKanal);
            SetParameter(command, "@Versickerung", Versickerung);
            SetParameter(command, "@AbflussOberflaeche", AbflussOberflaeche);
            SetParameter(command, "@Restvolumen", Restvolumen);
            SetParameter(command, "@MaxVolumen", MaxVolumen);
            SetParameter(command, "@Verdunstung", Verdunstung);
            SetParameter(command, "@EntnahmeVolumen", EntnahmeVolumen);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Master-data command: the shared parameters plus the colour values, with no result
        /// fields.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            SetCommonParameters(command);
            SetParameter(command, "@Color", Color);
            SetParameter(command, "@ColorIndex", ColorIndex);
            SetParameter(command, "@ColorLayerName", ColorLayerName);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// The generic attribute type selects the command shape. ResultOutputAttribute means result
        /// columns, and any other type falls through to the master-data command.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// Snapshots the editable model values and base fields into the *Old fields. Result values,
        /// the qm areas and the resolved references are not part of it.
        /// </summary>
        protected override void Copy2Old()
        {
            m_TypOld = m_Typ;
            m_StrasseOld = m_Strasse;
            m_PlanungsstatusOld = m_Planungsstatus;
            m_Volumen1Old = m_Volumen1;
            m_Volumen2Old = m_Volumen2;
            m_Flaeche1Old = m_Flaeche1;
            m_Flaeche2Old = m_Flaeche2;
            m_HaltungOld = m_Haltung;
            m_HydrLeitfaehigkeit1Old = m_HydrLeitfaehigkeit1;
            m_HydrLeitfaehigkeit2Old = m_HydrLeitfaehigkeit2;
            m_DrosselleistungOld = m_Drosselleistung;
            m_UeberlaufInKanalnetzOld = m_UeberlaufInKanalnetz;
            m_UeberlaufMuldeRigoleOld = m_UeberlaufMuldeRigole;
            m_DrainageOld = m_Drainage;
            m_GeometryOld = m_Geometry;
            m_MaxAbflussspendeOld = m_MaxAbflussspende;
            m_MinDrosselleistungOld = m_MinDrosselleistung;
            m_AngeschlFlaecheOld = m_AngeschlFlaeche;
            m_FaktorVerdunstungOld = m_FaktorVerdunstung;
            m_EntleerungBeiRegenOld = m_EntleerungBeiRegen;
            m_EntleerungTypOld = m_EntleerungTyp;
            m_EntleerungDirektOld = m_EntleerungDirekt;
            m_EntleerungAnzEinwohnerOld = m_EntleerungAnzEinwohner;
            m_EntleerungWasserverbrauchOld = m_EntleerungWasserverbrauch;
            m_ZeitmusterOld = m_Zeitmuster;
            m_DraenrohrsohleUeberRigolensohleOld = m_DraenrohrsohleUeberRigolensohle;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restores through the public setters, not the fields. Each restored value that differs
        /// calls SetModified, sends notifications and runs its rules, and Strasse, Haltung and
        /// Zeitmuster re-sync their references the same way.
        /// </summary>
        protected override void CopyFromOld()
        {
            Typ = m_TypOld;
            Strasse = m_StrasseOld;
            Planungsstatus = m_PlanungsstatusOld;
            Volumen1 = m_Volumen1Old;
            Volumen2 = m_Volumen2Old;
            // Restoring the hectare areas lets the constructor's handler recompute Flaeche1qm and
            // Flaeche2qm.
            Flaeche1 = m_Flaeche1Old;
            Flaeche2 = m_Flaeche2Old;
            Haltung = m_HaltungOld;
            HydrLeitfaehigkeit1 = m_HydrLeitfaehigkeit1Old;
            HydrLeitfaehigkeit2 = m_HydrLeitfaehigkeit2Old;
            Drosselleistung = m_DrosselleistungOld;
            UeberlaufInKanalnetz = m_UeberlaufInKanalnetzOld;
            UeberlaufMuldeRigole = m_UeberlaufMuldeRigoleOld;
            Drainage = m_DrainageOld;
            Geometry = m_GeometryOld;
            MaxAbflussspende = m_MaxAbflussspendeOld;
            MinDrosselleistung = m_MinDrosselleistungOld;
            AngeschlFlaeche = m_AngeschlFlaecheOld;
            FaktorVerdunstung = m_FaktorVerdunstungOld;
            EntleerungBeiRegen = m_EntleerungBeiRegenOld;
            EntleerungTyp = m_EntleerungTypOld;
            EntleerungDirekt = m_EntleerungDirektOld;
            EntleerungAnzEinwohner = m_EntleerungAnzEinwohnerOld;
            EntleerungWasserverbrauch = m_EntleerungWasserverbrauchOld;
            Zeitmuster = m_ZeitmusterOld;
            DraenrohrsohleUeberRigolensohle = m_DraenrohrsohleUeberRigolensohleOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// Runs the base validation, then the property rules, then the class rules. The
        /// non-short-circuit &amp;= keeps evaluating after a failure, so every rule records its
        /// result.
        /// </summary>
        public override bool Validate()
        {
            bool valid = base.Validate();
            valid &= ruleRegenwasserbehandlungStrasse.IsValid(this);
            valid &= ruleRegenwasserbehandlungHaltung.IsValid(this);
            valid &= ruleRegenwasserbehandlungMaxAbflussspende.IsValid(this);
            valid &= ruleRegenwasserbehandlungMinDrosselleistung.IsValid(this);
            valid &= ruleRegenwasserbehandlungFaktorVerdunstung.IsValid(this);
            valid &= ruleRegenwasserbehandlungDraenrohrsohleUeberRigolensohle.IsValid(this);
            valid &= ValidateClassRules();
            return valid;
        }

        /// <summary>
        /// Runs only the base class validation and the class rules, without the property rules.
        /// </summary>
        public override bool ValidateClass()
        {
            bool valid = base.ValidateClass();
            valid &= ValidateClassRules();
            return valid;
        }

        /// <summary>
        /// Combines the planning-status rule with the eight range conditions, again using &amp;= so
        /// that each one is evaluated.
        /// </summary>
        private bool ValidateClassRules()
        {
            bool valid = ruleRegenwasserbehandlung.IsValid(this);
            valid &= ruleRegenwasserbehandlungVolumen1_1.IsValid(this);
            valid &= ruleRegenwasserbehandlungVolumen2_2.IsValid(this);
            valid &= ruleRegenwasserbehandlungHydrLeitfaehigkeit1_3.IsValid(this);
            valid &= ruleRegenwasserbehandlungHydrLeitfaehigkeit2_4.IsValid(this);
            valid &= ruleRegenwasserbehandlungDrosselleistung_5.IsValid(this);
            valid &= ruleRegenwasserbehandlungDrainage_6.IsValid(this);
            valid &= ruleRegenwasserbehandlungFlaeche1qm_7.IsValid(this);
            valid &= ruleRegenwasserbehandlungFlaeche2qm_8.IsValid(this);
            return valid;
        }

        /// <summary>
        /// Re-links all three name-based references from their stored names and re-runs their
        /// reference rules. The fields are passed directly, so the name setters are not invoked.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_StrasseRef, m_Strasse);
            ruleRegenwasserbehandlungStrasseRef.IsValid(this);
            SetReferenceName(ref m_HaltungRef, m_Haltung);
            ruleRegenwasserbehandlungHaltungRef.IsValid(this);
            SetReferenceName(ref m_ZeitmusterRef, m_Zeitmuster);
            ruleRegenwasserbehandlungZeitmusterRef.IsValid(this);
        }

        /// <summary>
        /// Copies values from a RegenwasserbehandlungHec, and any other Hec type returns false with
        /// nothing changed. Assignments go through the setters, so rounding, trimming,
        /// notifications and rules apply as in normal editing.
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            var hec = itwhhec as RegenwasserbehandlungHec;
            if (hec == null)
                return false;

            Typ = hec.Typ;
            Strasse = hec.Strasse;
            Planungsstatus = hec.Planungsstatus;
            Volumen1 = hec.Volumen1;
            Volumen2 = hec.Volumen2;
            Haltung = hec.Haltung;
            HydrLeitfaehigkeit1 = hec.HydrLeitfaehigkeit1;
            HydrLeitfaehigkeit2 = hec.HydrLeitfaehigkeit2;
            Drosselleistung = hec.Drosselleistung;
            UeberlaufInKanalnetz = hec.UeberlaufInKanalnetz;
            UeberlaufMuldeRigole = hec.UeberlaufMuldeRigole;
            Drainage = hec.Drainage;
            // Areas arrive in square metres, and the handler derives Flaeche1 and Flaeche2 in
            // hectares from them.
            Flaeche1qm = hec.Flaeche1qm;
            Flaeche2qm = hec.Flaeche2qm;
            MaxAbflussspende = hec.MaxAbflussspende;
            FaktorVerdunstung = hec.FaktorVerdunstung;
            EntleerungBeiRegen = hec.EntleerungBeiRegen;
            EntleerungTyp = hec.EntleerungTyp;
            EntleerungDirekt = hec.EntleerungDirekt;
            EntleerungAnzEinwohner = hec.EntleerungAnzEinwohner;
            EntleerungWasserverbrauch = hec.EntleerungWasserverbrauch;
            Zeitmuster = hec.Zeitmuster;
            DraenrohrsohleUeberRigolensohle = hec.DraenrohrsohleUeberRigolensohle;
            Name = hec.Name;
            // The Id is taken over from the Hec object as well, after Name.
            Id = hec.Id;
            Kommentar = hec.Kommentar;
            LastModified = hec.LastModified;

            // Coordinates come through the IPunctualGeometryHec view. X is set before Y, so the Y
            // setter combines the new Y with the X just written.
            IPunctualGeometryHec punctualHec = hec;
            XKoordinate = punctualHec.XKoordinate;
            YKoordinate = punctualHec.YKoordinate;
            return true;
        }

        /// <summary>
        /// Builds a new Hec object with the same fields as the reverse method. Areas are passed in
        /// square metres, and coordinates as the rounded X/Y values.
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            var hec = new RegenwasserbehandlungHec();
            hec.Typ = Typ;
            hec.Strasse = Strasse;
            hec.Planungsstatus = Planungsstatus;
            hec.Volumen1 = Volumen1;
            hec.Volumen2 = Volumen2;
            hec.Haltung = Haltung;
            hec.HydrLeitfaehigkeit1 = HydrLeitfaehigkeit1;
            hec.HydrLeitfaehigkeit2 = HydrLeitfaehigkeit2;
            hec.Drosselleistung = Drosselleistung;
            hec.UeberlaufInKanalnetz = UeberlaufInKanalnetz;
            hec.UeberlaufMuldeRigole = UeberlaufMuldeRigole;
            hec.Drainage = Drainage;
            hec.Flaeche1qm = Flaeche1qm;
            hec.Flaeche2qm = Flaeche2qm;
            hec.MaxAbflussspende = MaxAbflussspende;
            hec.FaktorVerdunstung = FaktorVerdunstung;
            hec.EntleerungBeiRegen = EntleerungBeiRegen;
            hec.EntleerungTyp = EntleerungTyp;
            hec.EntleerungDirekt = EntleerungDirekt;
            hec.EntleerungAnzEinwohner = EntleerungAnzEinwohner;
            hec.EntleerungWasserverbrauch = EntleerungWasserverbrauch;
            hec.Zeitmuster = Zeitmuster;
            hec.DraenrohrsohleUeberRigolensohle = DraenrohrsohleUeberRigolensohle;
            hec.Name = Name;
            hec.Id = Id;
            hec.Kommentar = Kommentar;
            hec.LastModified = LastModified;

            IPunctualGeometryHec punctualHec = hec;
            punctualHec.XKoordinate = XKoordinate;
            punctualHec.YKoordinate = YKoordinate;
            return hec;
        }

        /// <summary>
        /// Static and public, so a change affects the GipsNo of every instance.
        /// </summary>
        public static short GIPSNO = 24;

        public override short GipsNo => GIPSNO;

        /// <summary>
        /// Static prefix returned by GetNewNamePrefix. As a public mutable field, any change
        /// applies to all instances.
        /// </summary>
        public static string NewNamePrefix = "RWB";

        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class's Objektart.
        /// </summary>
        string IGeometrieObjekt.Objektart => base.Objektart;
    }
}
