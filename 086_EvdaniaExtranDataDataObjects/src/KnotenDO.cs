/*
 * Holds the state and behaviour shared by the node types derived from it: heights, inflows, text
 * fields, point geometry and an optional GIPS display extension. Most setters round the value,
 * mark the node modified, raise started/changed/finished notifications and run a matching static
 * validation rule. Topology queries read ListRefs to find connected edges, classify the node as
 * start, end, inner or single node, and derive crown height and connection counts. In a
 * simulation, InitStoff and then InitWelle size the per-wave buffers;
 * BerechneAktuellenOberflaechenzufluss interpolates each wave, StepWelle sums the interpolated
 * values and WelleNaechsterZeitschritt stores the running sum as the next wave value.
 * InternalPropertyChanged passes coordinate, geometry, height and name changes on to connected
 * edges, shafts and length sections, while ReprojectGeometry and TransformHeigth compute new
 * values at once but return actions that apply them later.
 */
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Text;
using DotSpatial.Projections;
using Point = NetTopologySuite.Geometries.Point;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Basisklasse für alle Knoten
    /// </summary>
    [Serializable]
    [HEConnect(true)]
    [global::System.ComponentModel.DescriptionAttribute("Basisklasse für alle Knoten")]
    public abstract class KnotenDO : ElementDO, IGipsObjectExt, IGeometrieObjekt, IHeigthTransformable, IProjectableGeometry, IPunctualGeometry
    {
        #region in Result Tabelle enthaltend

        // Definiert für welche Datenbanktabellen die Eigenschaft erfasst wird
        protected override bool ResultOutput
        {
            // The node base itself takes no part in result-table output; ResultTable below is left
            // empty to match.
            get { return false; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }

        protected override string ResultTable
        {
            get { return string.Empty; }
        }
        #endregion

        #region in Model Tabelle enthaltend

        // Definiert für welche Datenbanktabelle die Eigenschaft erfasst wird
        protected override bool ModelOutput
        {
            // Likewise no model-table output at this level.
            get { return false; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }
        #endregion

        #region GipsObjectExt

        /// <summary>
        /// Holds either an extension owned by this node or the shared GipsObjectExt.StandardObjekt.
        /// The getters in this region fall back to the shared default when the field is null, and
        /// each setter replaces that default with a new extension for this node before writing, so
        /// the shared default object is never changed through a node.
        /// </summary>
        protected GipsObjectExt m_GipsObjectExt;

        /// <summary>
        /// Runs the base loading first, then looks up this node's row by Id in the GipsObjectExt
        /// table. Only when such an entry exists is the previous extension taken out of Extensions
        /// and replaced by a fresh one; a null row leaves the fresh extension at its constructor
        /// values. Nodes with no entry keep whatever extension they had before.
        /// </summary>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, System.Data.DataRow>> myExtTables)
        {
            base.FillExtensionsFromDB(myExtTables);

            if ((myExtTables.ContainsKey("GipsObjectExt")) && myExtTables["GipsObjectExt"].ContainsKey(Id))
            {
                System.Data.DataRow rw = myExtTables["GipsObjectExt"][Id];
                if (m_GipsObjectExt != null)
                {
                    Extensions.Remove(m_GipsObjectExt);
                }
                m_GipsObjectExt = new GipsObjectExt(this);
                if (rw != null)
                {
                    m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(rw);
                }
            }
        }

        /// <summary>
        /// Swaps the extension in Extensions: the old one is removed only if it is listed, and ext
        /// is added only if it is not already there, so calling this twice with the same object
        /// still leaves a single entry.
        /// </summary>
        public void SetGipsObjectExt(GipsObjectExt ext)
        {
            if ((m_GipsObjectExt != null) && (Extensions.Contains(m_GipsObjectExt)))
            {
                Extensions.Remove(m_GipsObjectExt);
            }
            if (!Extensions.Contains(ext))
            {
                Extensions.Add(ext);
            }
            m_GipsObjectExt = ext;
        }

        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
        public long? GipsObjectExt_Handle
        {
            get
            {
                // Reading never creates a per-node extension; a node that was never written
                // reports the values of the shared default.
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.Handle;
            }
            set
            {
                // A write must not land on the shared default, so an extension owned by this node
                // is created first; its initial values come from the GipsObjectExt constructor,
                // not from the default.
                if ((m_GipsObjectExt == null) || (m_GipsObjectExt == GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                // Only a real change marks the node modified. The notification goes out only when
                // the system is in GIPS mode; with no system the null-conditional yields null and
                // the notification is skipped.
                if (m_GipsObjectExt.Handle != value)
                {
                    SetModified();
                    m_GipsObjectExt.Handle = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_Handle");
                    }
                }
            }
        }
        [global::System.ComponentModel.DescriptionAttribute("Name der Konfiguration zur Darstellung in GIPS")]
        [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
        public string GipsObjectExt_Configuration
        {
            // Read-only: the configuration name comes from whichever extension is current, the
            // shared default included.
            get
            {
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.Configuration;
            }
        }

        [global::System.ComponentModel.DescriptionAttribute("")]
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
            // Same pattern as the handle setter: own extension first, then modified flag, value
            // and GIPS-mode notification on a real change.
            set
            {
                if ((m_GipsObjectExt == null) || (m_GipsObjectExt == GipsObjectExt.StandardObjekt))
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

        [global::System.ComponentModel.DescriptionAttribute("")]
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
                if ((m_GipsObjectExt == null) || (m_GipsObjectExt == GipsObjectExt.StandardObjekt))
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

        [global::System.ComponentModel.DescriptionAttribute("")]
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
            // Assigns the configuration object on the node's own extension; the notification
            // follows the same GIPS-mode condition as the other setters in this region.
            set
            {
                if ((m_GipsObjectExt == null) || (m_GipsObjectExt == GipsObjectExt.StandardObjekt))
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

        [global::System.ComponentModel.DescriptionAttribute("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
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
                if ((m_GipsObjectExt == null) || (m_GipsObjectExt == GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.ColorIndex != value)
                {
                    SetModified();
                    m_GipsObjectExt.ColorIndex = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                    }
                }
            }
        }

        [global::System.ComponentModel.DescriptionAttribute("")]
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
                if ((m_GipsObjectExt == null) || (m_GipsObjectExt == GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.ZusatzInfo != value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                    }
                }
            }
        }

        [global::System.ComponentModel.DescriptionAttribute("")]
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
                if ((m_GipsObjectExt == null) || (m_GipsObjectExt == GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.ZusatzInfo2 != value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo2 = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips == true)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                    }
                }
            }
        }

        [global::System.ComponentModel.DescriptionAttribute("")]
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
            // Stores the last handle on the node's own extension and notifies in GIPS mode, using
            // the same fallback as the other setters.
            set
            {
                if ((m_GipsObjectExt == null) || (m_GipsObjectExt == GipsObjectExt.StandardObjekt))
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

        #endregion GipsObjectExt

        public override int GetHelpId()
        {
            // The node base reports help id 0.
            int helpId = 0;
            return helpId;
        }

        /// <summary>
        /// Double.MaxValue marks the sole height as not set; Sohlhoehe0 turns this placeholder into
        /// null and back.
        /// </summary>
        protected double m_Sohlhoehe = Double.MaxValue;
        protected double m_SohlhoeheOld;

        /// <summary>
		/// Sohlhöhe
		/// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [global::System.ComponentModel.DescriptionAttribute("Sohlhöhe")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KnotenDO_Sohlhoehe", 3, false, false, false, false, false, -1, true)]
        public double Sohlhoehe
        {
            get
            {
                return m_Sohlhoehe;
            }
            set
            {
                bool changed = false;
                // Rounding to three decimals before comparing means inputs that round alike, e.g.
                // 100.1234 and 100.1229 both giving 100.123, count as no change and raise nothing.
                value = Math.Round(value, 3);
                if (value != m_Sohlhoehe)
                {
                    this.SetModified();
                    m_Sohlhoehe = Math.Round(value, 3);
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Sohlhoehe");
                // The rule runs on every assignment, changed or not, between the started and the
                // changed notification. Its result is not used here, so the value is kept whatever
                // the rule reports; the rule only records its outcome.
                KnotenDO.ruleKnotenSohlhoehe.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("Sohlhoehe");
                    this.NotifyPropertyChangedFinished("Sohlhoehe");
                }
            }
        }
        /// <summary>
        /// Same placeholder as the sole height: Double.MaxValue means no ground level has been set,
        /// and Gelaendehoehe0 reports it as null.
        /// </summary>
        protected double m_Gelaendehoehe = Double.MaxValue;

        /// <summary>
		/// Geländehöhe
		/// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [global::System.ComponentModel.DescriptionAttribute("Geländehöhe")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KnotenDO_Gelaendehoehe", 3, false, false, false, false, false, -1, true)]
        public double Gelaendehoehe
        {
            get
            {
                return m_Gelaendehoehe;
            }
            set
            {
                bool changed = false;
                // Rounds to three decimals before comparing, exactly as the Sohlhoehe setter does;
                // no rule runs here, the ground-level checks run through Validate and
                // ValidateClass.
                value = Math.Round(value, 3);
                if (value != m_Gelaendehoehe)
                {
                    this.SetModified();
                    m_Gelaendehoehe = Math.Round(value, 3);
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Gelaendehoehe");
                if (changed)
                {
                    this.NotifyPropertyChanged("Gelaendehoehe");
                    this.NotifyPropertyChangedFinished("Gelaendehoehe");
                }
            }
        }
        /// <summary>
        /// Default threshold of 25 percent; the setter rounds to one decimal and the rule accepts 0
        /// to 100 inclusive.
        /// </summary>
        protected double m_RemobilisierungSchwelle = 25.0;

        /// <summary>
        /// Starts empty and is only reachable through AnfangswertStoffmenge, so callers fill and
        /// read it in place.
        /// </summary>
        private List<double> m_AnfangswertStoffmenge = new List<double>();

        /// <summary>
        /// A node with Kopplung2D set must not have whitespace in its name; an uncoupled node may.
        /// </summary>
        protected override bool WhiteSpaceInNameAllowed
        {
            get
            {
                return !this.Kopplung2D;
            }
        }

        /// <summary>
        /// Only a node with Kopplung2D set is required to have a valid geometry.
        /// </summary>
        protected override bool RequiresValidGeometry
        {
            get
            {
                return this.Kopplung2D;
            }
        }

        #region GIPS Metadaten

        /// <summary>
        /// Static, so the GIPS number is shared by all nodes that do not override GipsNo.
        /// </summary>
        public static short GIPSNO = 0;

        public override short GipsNo
        {
            get
            {
                return GIPSNO;
            }
        }

        /// <summary>
        /// Static hook used by ShowSchachtSchnitt; while it is null, ShowSchachtSchnitt does
        /// nothing.
        /// </summary>
        public static ShowSchachtSchnittDelegate ShowSchachtSchnittDel { get; set; }

        public Point GeometryOld { get { return m_GeometryOld; } }

        /// <summary>
        /// While true, coordinate and geometry changes no longer call KoordinatenVeraendert or
        /// UpdateGeometry on connected edges; ReprojectGeometry sets it around its deferred
        /// coordinate writes.
        /// </summary>
        public bool SkipUpdateDependantGeometries { get; set; }

        #endregion

        /// <summary>
        /// Per-substance buffers for the quality simulation. They stay null until InitStoff is
        /// called with a positive count; the per-wave arrays come from InitWelle, and their inner
        /// lists are only created if InitStoff ran before it.
        /// </summary>
        private List<double> m_AktuelleFrachtrate = null;
        private List<double> m_AktuelleTWKonzentration = null;
        private List<double>[] m_AktuelleFrachtrateWelle = null;
        private List<double>[] m_AktuelleFrachtrateWelleAlt = null;
        private List<double>[] m_AktuelleFrachtrateTransfer = null;

        public List<double> AktuelleFrachtrate
        {
            get
            {
                return m_AktuelleFrachtrate;
            }
        }

        public List<double>[] AktuelleFrachtrateWelle { get { return m_AktuelleFrachtrateWelle; } }

        public List<double>[] AktuelleFrachtrateWelleAlt { get { return m_AktuelleFrachtrateWelleAlt; } }

        public List<double>[] AktuelleFrachtrateTransfer { get { return m_AktuelleFrachtrateTransfer; } }

        /// <summary>
        /// The type tests run in this order, and any node that is neither SchachtDO,
        /// SpeicherschachtDO nor VersickerungselementDO is reported as Auslass. BerechneZufluss
        /// uses this to treat outlets differently.
        /// </summary>
        public EElementtypKnoten ElementTyp
        {
            get
            {
                if (this is SchachtDO) { return EElementtypKnoten.Schacht; }
                else if (this is SpeicherschachtDO) { return EElementtypKnoten.Speicherschacht; }
                else if (this is VersickerungselementDO) { return EElementtypKnoten.Versickerungselement; }
                else { return EElementtypKnoten.Auslass; }
            }
        }

        public AbweichungKnoten Abweichung;


        /// <summary>
        /// Nullable view of Sohlhoehe: the Double.MaxValue placeholder reads as null, and assigning
        /// null writes the placeholder back through the Sohlhoehe setter, so rounding,
        /// notifications and the sole-height rule still run. Math.Round leaves values as large as
        /// Double.MaxValue unchanged, so the placeholder survives the rounding.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("Sohlhöhe")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KnotenDO_Sohlhoehe", 3, true, true, false, false, false, -1, true)]
        public double? Sohlhoehe0
        {
            get
            {
                return (m_Sohlhoehe == Double.MaxValue) ? null : (double?)m_Sohlhoehe;
            }
            set
            {
                if (value.HasValue)
                {
                    Sohlhoehe = value.Value;
                }
                else
                {
                    Sohlhoehe = Double.MaxValue;
                }
            }
        }
        /// <summary>
        /// Indexed by wave number and sized by InitWelle: WelleAlt holds the inflow at the start of
        /// the current wave interval, Welle the inflow at its end, and Transfer the value
        /// interpolated for the current simulation step.
        /// </summary>
        private double?[] m_OberflaechenZuflussWelleAlt = null;
        private double?[] m_OberflaechenZuflussWelle = null;
        private double[] m_OberflaechenZuflussTransfer = null;

        private double m_MaxAussengebietZufluss;

        public double MaxAussengebietZufluss
        {
            get
            {
                return m_MaxAussengebietZufluss;
            }
            set
            {
                m_MaxAussengebietZufluss = value;
            }
        }


        /// <summary>
        /// Nullable view of Gelaendehoehe, with the same null-to-placeholder mapping as Sohlhoehe0.
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("Geländehöhe")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KnotenDO_Gelaendehoehe", 3, true, true, false, false, false, -1, true)]
        public double? Gelaendehoehe0
        {
            get
            {
                return (m_Gelaendehoehe == Double.MaxValue) ? null : (double?)m_Gelaendehoehe;
            }
            set
            {
                if (value.HasValue)
                {
                    Gelaendehoehe = value.Value;
                }
                else
                {
                    Gelaendehoehe = Double.MaxValue;
                }
            }
        }

        [global::System.ComponentModel.DescriptionAttribute("Deckel- bzw. Geländehöhe")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KnotenDO_ObereHoehe", 3, false, false, true, true, false, -1, true)]
        public double? ObereHoehe0
        {
            // With the default CalcObereHoehe this is null exactly when the ground level is unset;
            // overrides of CalcObereHoehe change what null means here.
            get
            {
                double obereHoehe = ObereHoehe;
                return (obereHoehe == Double.MaxValue) ? null : (double?)obereHoehe;
            }
        }

        /// <summary>
        /// Null means no initial water level is given; the rule accepts null and otherwise requires
        /// a level not below the sole.
        /// </summary>
        protected double? m_Anfangswasserstand;
        protected double? m_AnfangswasserstandOld;

        /// <summary>
		/// Anfangswasserstand
		/// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [global::System.ComponentModel.DescriptionAttribute("Anfangswasserstand")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KnotenDO_Anfangswasserstand", 3, true, false, false, false, false, -1, true)]
        public double? Anfangswasserstand
        {
            get
            {
                return m_Anfangswasserstand;
            }
            set
            {
                bool changed = false;
                if (value.HasValue)
                    value = Math.Round(value.Value, 3);
                double? nullable1 = value;
                double? nullable2 = this.m_Anfangswasserstand;
                // Two nullables count as equal only when both are null or both hold the same
                // value. For example null against 0.0 is a change, even though GetValueOrDefault
                // gives 0.0 for both.
                if (!(nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable1.HasValue == nullable2.HasValue))
                {
                    this.SetModified();
                    this.m_Anfangswasserstand = !value.HasValue ? value : new double?(Math.Round(value.Value, 3));
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Anfangswasserstand");
                // Checks a set initial level against Sohlhoehe, e.g. Sohlhoehe 99.0 with a level
                // of 98.9 fails, 99.0 passes.
                KnotenDO.ruleKnotenAnfangswasserstand.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("Anfangswasserstand");
                    this.NotifyPropertyChangedFinished("Anfangswasserstand");
                }
            }
        }
        /// <summary>
        /// StepWelle and WelleNaechsterZeitschritt write this field directly during a simulation,
        /// bypassing the setter, so those writes raise no notifications and run no rule.
        /// </summary>
        protected double? m_Oberflaechenzufluss = null;

        /// <summary>
		/// Oberflächenzufluss
		/// </summary>
        [global::System.ComponentModel.DescriptionAttribute("Oberflächenzufluss")]
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("KnotenDO_Oberflaechenzufluss", -1, true, false, false, false, false, -1, true)]
        public double? Oberflaechenzufluss
        {
            get
            {
                return m_Oberflaechenzufluss;
            }
            set
            {
                bool changed = false;
                // The lifted != on double? treats null and 0.0 as different values.
                if (value != m_Oberflaechenzufluss)
                {
                    m_Oberflaechenzufluss = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Oberflaechenzufluss");
                // Checks the value against a lower bound of 0.0 inclusive; null values are handed
                // to the rule as they are.
                KnotenDO.ruleKnotenOberflaechenzufluss.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("Oberflaechenzufluss");
                    this.NotifyPropertyChangedFinished("Oberflaechenzufluss");
                }
            }
        }
        /// <summary>
        /// BerechneZufluss resets this and adds each contribution through the property setter, so
        /// every partial sum marks the node modified, raises notifications and runs the
        /// non-negative rule.
        /// </summary>
        protected double m_KonstanterZufluss = 0.0;
        protected double m_KonstanterZuflussOld;

        /// <summary>
		/// konstanter Zufluss
		/// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [global::System.ComponentModel.DescriptionAttribute("konstanter Zufluss")]
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("KnotenDO_KonstanterZufluss", -1, false, false, false, false, false, -1, true)]
        public double KonstanterZufluss
        {
            get
            {
                return m_KonstanterZufluss;
            }
            set
            {
                bool changed = false;
                if (value != m_KonstanterZufluss)
                {
                    this.SetModified();
                    m_KonstanterZufluss = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("KonstanterZufluss");
                KnotenDO.ruleKnotenKonstanterZufluss.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("KonstanterZufluss");
                    this.NotifyPropertyChangedFinished("KonstanterZufluss");
                }
            }
        }
        protected bool m_Oberflaechenanschluss = false;

        /// <summary>
		/// Oberflächenanschluss
		/// </summary>
        [global::System.ComponentModel.DescriptionAttribute("Oberflächenanschluss")]
        [EvdaniaMetaData("KnotenDO_Oberflaechenanschluss", -1, false, false, false, false, false, -1, true)]
        public bool Oberflaechenanschluss
        {
            get
            {
                return m_Oberflaechenanschluss;
            }
            set
            {
                // Plain change test on a bool; the flag is stored and notified without marking the
                // node modified.
                bool changed = false;
                if (value != m_Oberflaechenanschluss)
                {
                    m_Oberflaechenanschluss = value;
                    changed = true;
                }
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Oberflaechenanschluss");
                }
                if (changed)
                {
                    this.NotifyPropertyChanged("Oberflaechenanschluss");
                    this.NotifyPropertyChangedFinished("Oberflaechenanschluss");
                }
            }
        }
        protected double? m_WasserstandTrocken = null;

        /// <summary>
		/// Trockenwetterwasserstand
		/// </summary>
        [ResultOutput("double")]
        [global::System.ComponentModel.DescriptionAttribute("Trockenwetterwasserstand")]
        [EvdaniaMetaData("KnotenDO_WasserstandTrocken", -1, true, false, false, false, false, -1, true)]
        public double? WasserstandTrocken
        {
            get
            {
                return m_WasserstandTrocken;
            }
            set
            {
                bool changed = false;
                double? nullable1 = value;
                double? nullable2 = this.m_WasserstandTrocken;
                // Returns early when nothing changes, both null included, so everything after this
                // line runs only for a real change.
                if (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable1.HasValue == nullable2.HasValue)
                    return;
                this.SetModified();
                this.m_WasserstandTrocken = value;
                changed = true;
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("WasserstandTrocken");
                }
                if (changed)
                {
                    this.NotifyPropertyChanged("WasserstandTrocken");
                    this.NotifyPropertyChangedFinished("WasserstandTrocken");
                }
            }
        }
        protected double m_GelaendehoeheOld;
        protected double? m_Anfangsdurchfluss = null;

        /// <summary>
		/// Anfangsdurchfluss
		/// </summary>
        [global::System.ComponentModel.DescriptionAttribute("")]
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("KnotenDO_Anfangsdurchfluss", -1, true, false, false, false, false, -1, true)]
        public double? Anfangsdurchfluss
        {
            get
            {
                return m_Anfangsdurchfluss;
            }
            set
            {
                bool changed = false;
                // Lifted comparison on double?, as in Oberflaechenzufluss; a change is stored and
                // notified but does not mark the node modified.
                if (value != m_Anfangsdurchfluss)
                {
                    m_Anfangsdurchfluss = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Anfangsdurchfluss");
                if (changed)
                {
                    this.NotifyPropertyChanged("Anfangsdurchfluss");
                    this.NotifyPropertyChangedFinished("Anfangsdurchfluss");
                }
            }
        }
        protected double? m_Anfangsueberstauvolumen = null;

        /// <summary>
		/// Anfangsueberstauvolumen
		/// </summary>
        [global::System.ComponentModel.DescriptionAttribute("")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("KnotenDO_Anfangsueberstauvolumen", -1, true, false, false, false, false, -1, true)]
        public double? Anfangsueberstauvolumen
        {
            get
            {
                return m_Anfangsueberstauvolumen;
            }
            set
            {
                bool changed = false;
                if (value != m_Anfangsueberstauvolumen)
                {
                    m_Anfangsueberstauvolumen = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Anfangsueberstauvolumen");
                if (changed)
                {
                    this.NotifyPropertyChanged("Anfangsueberstauvolumen");
                    this.NotifyPropertyChangedFinished("Anfangsueberstauvolumen");
                }
            }
        }
        /// <summary>
        /// BerechneScheitelhoehe fills this from the connected pipes and gates; null means no such
        /// edge was found.
        /// </summary>
        protected double? m_Scheitelhoehe = null;
        protected double? m_ScheitelhoeheOld;

        /// <summary>
		/// Scheitelhoehe
		/// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [global::System.ComponentModel.DescriptionAttribute("Scheitelhöhe, d.h. Höhe des höchsten angeschlossenen Rohrscheitels")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KnotenDO_Scheitelhoehe", 3, true, true, true, false, false, -1, true)]
        public double? Scheitelhoehe
        {
            get
            {
                return m_Scheitelhoehe;
            }
            set
            {
                bool changed = false;
                // Rounds to three decimals before the equality test, so a recomputation giving the
                // same millimetre value leaves the node unmodified.
                if (value.HasValue)
                    value = new double?(Math.Round(value.Value, 3));
                var nullable1 = value;
                var nullable2 = m_Scheitelhoehe;
                if (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable1.HasValue == nullable2.HasValue)
                    return;
                this.SetModified();
                this.m_Scheitelhoehe = !value.HasValue ? value : new double?(Math.Round(value.Value, 3));
                changed = true;
                if (changed)
                    this.NotifyPropertyChangedStarted("Scheitelhoehe");
                if (changed)
                {
                    this.NotifyPropertyChanged("Scheitelhoehe");
                    this.NotifyPropertyChangedFinished("Scheitelhoehe");
                }
            }
        }
        protected bool? m_Exchange = null;

        /// <summary>
		/// Exchange
		/// </summary>
        [ResultOutput("bool")]
        [global::System.ComponentModel.DescriptionAttribute("Kommunikation mit Riso")]
        [EvdaniaMetaData("KnotenDO_Exchange", -1, true, false, false, false, false, -1, true)]
        public bool? Exchange
        {
            get
            {
                return m_Exchange;
            }
            set
            {
                bool changed = false;
                bool? nullable1 = value;
                bool? nullable2 = this.m_Exchange;
                // Same equality test as the other nullable setters; an unchanged value returns at
                // once.
                if (nullable1.GetValueOrDefault() == nullable2.GetValueOrDefault() & nullable1.HasValue == nullable2.HasValue)
                    return;
                this.SetModified();
                this.m_Exchange = value;
                changed = true;
                if (changed)
                    this.NotifyPropertyChangedStarted("Exchange");
                if (changed)
                {
                    this.NotifyPropertyChanged("Exchange");
                    this.NotifyPropertyChangedFinished("Exchange");
                }
            }
        }

        /// <summary>
        /// Obere Höhe zur Verarbeitung im HEC
        /// </summary>
        [ResultOutput("double")]
        [global::System.ComponentModel.DescriptionAttribute("Deckel- bzw. Geländehöhe")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KnotenDO_ObereHoehe", 3, false, false, true, true, false, -1, true)]
        public double ObereHoehe
        {
            get
            {
                // Goes through the virtual CalcObereHoehe, which in this class returns
                // Gelaendehoehe.
                return CalcObereHoehe();
            }
        }
        protected string m_Zusatztext1 = null;
        protected string m_Zusatztext1Old;

        /// <summary>
		/// Zusatztext1
		/// </summary>
        [ResultOutput(255)]
        [DBModel(255)]
        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("KnotenDO_Zusatztext1", -1, true, true, false, false, false, 255, true)]
        public string Zusatztext1
        {
            get
            {
                return m_Zusatztext1;
            }
            set
            {
                bool changed = false;
                if (value != m_Zusatztext1)
                {
                    this.SetModified();
                    m_Zusatztext1 = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Zusatztext1");
                // The length rule allows up to 255 characters; like the other rules called from
                // setters, its result is not used, so longer text is still stored.
                ruleKnotenZusatztext1.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("Zusatztext1");
                    this.NotifyPropertyChangedFinished("Zusatztext1");
                }
            }
        }
        protected string m_Zusatztext2 = null;
        protected string m_Zusatztext2Old;

        /// <summary>
		/// Zusatztext2
		/// </summary>
        [ResultOutput(255)]
        [DBModel(255)]
        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("KnotenDO_Zusatztext2", -1, true, true, false, false, false, 255, true)]
        public string Zusatztext2
        {
            get
            {
                return m_Zusatztext2;
            }
            set
            {
                bool changed = false;
                if (value != m_Zusatztext2)
                {
                    this.SetModified();
                    m_Zusatztext2 = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Zusatztext2");
                // Same 255-character rule and handling as Zusatztext1.
                ruleKnotenZusatztext2.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("Zusatztext2");
                    this.NotifyPropertyChangedFinished("Zusatztext2");
                }
            }
        }
        /// <summary>
        /// m_GeometryOld is only read through GeometryOld.
        /// </summary>
        protected Point m_Geometry = null;
        protected Point m_GeometryOld = null;

        /// <summary>
		/// Geometry
		/// </summary>
        [ResultOutput("NetTopologySuite.Geometries.Point")]
        [DBModel("NetTopologySuite.Geometries.Point")]
        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("KnotenDO_Geometry", -1, true, true, false, false, false, -1, true)]
        public Point Geometry
        {
            get
            {
                return m_Geometry;
            }
            set
            {
                bool changed = false;
                if (value != m_Geometry)
                {
                    this.SetModified();
                    m_Geometry = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Geometry");
                if (changed)
                {
                    this.NotifyPropertyChanged("Geometry");
                    this.NotifyPropertyChangedFinished("Geometry");
                }
            }
        }
        [global::System.ComponentModel.DescriptionAttribute("X-Koordinate")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("KnotenDO_XKoordinate", 4, true, true, false, false, false, -1, true)]
        public double? XKoordinate
        {
            get
            {
                // A missing, empty or NaN point reads as null; otherwise the value is rounded to
                // four decimals.
                if ((Geometry == null) || (Geometry.IsEmpty) || (Double.IsNaN(Geometry.X)))
                {
                    return null;
                }
                else
                {
                    return Math.Round(Geometry.X, 4);
                }
            }
            set
            {
                // The comparison uses the rounded getter value. If the stored X is 1234.56781 the
                // getter shows 1234.5678, so assigning 1234.5678 returns at once while assigning
                // 1234.56781 rebuilds the point.
                if (this.XKoordinate.Equals(value))
                {
                    return;
                }
                // When the pending-change handler returns true the geometry is left untouched and
                // only the XKoordinate notification is raised.
                if (RaiseAcceptPendingChange("XKoordinate", null))
                {
                    NotifyPropertyChanged("XKoordinate");
                }
                else
                {
                    // A null X becomes NaN in the new point, so the getter reports null while Y
                    // keeps its value; setting X while Y is still unset likewise yields a point
                    // whose Y is NaN.
                    double x = value ?? Double.NaN;
                    double y = this.YKoordinate ?? Double.NaN;
                    this.Geometry = GeometryUtils.CreatePoint(x, y);
                    this.NotifyPropertyChanged("XKoordinate");
                }
            }
        }
        [global::System.ComponentModel.DescriptionAttribute("Y-Koordinate")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("KnotenDO_YKoordinate", 4, true, true, false, false, false, -1, true)]
        public double? YKoordinate
        {
            get
            {
                if ((Geometry == null) || (Geometry.IsEmpty) || (Double.IsNaN(Geometry.Y)))
                {
                    return null;
                }
                else
                {
                    return Math.Round(Geometry.Y, 4);
                }
            }
            set
            {
                // Mirror of the XKoordinate setter: compared against the rounded getter value, and
                // a null Y is stored as NaN.
                if (this.YKoordinate.Equals(value))
                {
                    return;
                }
                if (RaiseAcceptPendingChange("YKoordinate", null))
                {
                    NotifyPropertyChanged("YKoordinate");
                }
                else
                {
                    double y = value ?? Double.NaN;
                    double x = this.XKoordinate ?? Double.NaN;
                    this.Geometry = GeometryUtils.CreatePoint(x, y);
                    this.NotifyPropertyChanged("YKoordinate");
                }
            }
        }

        /// <summary>
        /// Builds the point from both values at once, so no intermediate point mixing a new and an
        /// old coordinate is created as with two separate property writes. The pending-change
        /// handler is asked under the XKoordinate name only, and apart from what the Geometry
        /// setter raises, no coordinate notification is sent here.
        /// </summary>
        public void SetCoords(double xCoord, double yCoord)
        {
            if (RaiseAcceptPendingChange("XKoordinate", null))
            {
                return;
            }

            this.Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);
        }

        protected bool m_Sonderschacht = false;
        protected bool m_SonderschachtOld = false;

        /// <summary>
		/// Sonderschacht
		/// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("KnotenDO_Sonderschacht", -1, false, true, false, false, false, -1, true)]
        public bool Sonderschacht
        {
            get
            {
                return m_Sonderschacht;
            }
            set
            {
                bool changed = false;
                // The three bool flags below follow the same pattern: a change marks the node
                // modified and raises the three notifications, and no rule runs.
                if (value != m_Sonderschacht)
                {
                    this.SetModified();
                    m_Sonderschacht = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Sonderschacht");
                if (changed)
                {
                    this.NotifyPropertyChanged("Sonderschacht");
                    this.NotifyPropertyChangedFinished("Sonderschacht");
                }
            }
        }
        protected bool m_Behandlung = false;
        protected bool m_BehandlungOld = false;

        /// <summary>
		/// Behandlung
		/// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("KnotenDO_Behandlung", -1, false, true, false, false, false, -1, true)]
        public bool Behandlung
        {
            get
            {
                return m_Behandlung;
            }
            set
            {
                bool changed = false;
                if (value != m_Behandlung)
                {
                    this.SetModified();
                    m_Behandlung = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Behandlung");
                if (changed)
                {
                    this.NotifyPropertyChanged("Behandlung");
                    this.NotifyPropertyChangedFinished("Behandlung");
                }
            }
        }

        /// <summary>
        /// Turning this on makes the node subject to the whitespace-free name and valid-geometry
        /// requirements and to the two Kopplungsschacht checks in ruleKnoten.
        /// </summary>
        protected bool m_Kopplung2D = false;
        protected bool m_Kopplung2DOld = false;

        /// <summary>
		/// Kopplung2D
		/// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("KnotenDO_Kopplung2D", -1, false, true, false, false, false, -1, true)]
        public bool Kopplung2D
        {
            get
            {
                return m_Kopplung2D;
            }
            set
            {
                bool changed = false;
                if (value != m_Kopplung2D)
                {
                    this.SetModified();
                    m_Kopplung2D = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Kopplung2D");
                if (changed)
                {
                    this.NotifyPropertyChanged("Kopplung2D");
                    this.NotifyPropertyChangedFinished("Kopplung2D");
                }
            }
        }
        /// <summary>
        /// Unit is litres per second; the setter rounds to three decimals, and for a 2D-coupled
        /// node the Kopplungsschacht check requires a value of at least zero.
        /// </summary>
        protected double m_Schluckvermoegen = 0.0;
        protected double m_SchluckvermoegenOld = 0.0;

        /// <summary>
        /// Schluckvermoegen
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [global::System.ComponentModel.DescriptionAttribute("")]
        [Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
        [EvdaniaMetaData("KnotenDO_Schluckvermoegen", 3, false, true, false, false, false, -1, true)]
        public double Schluckvermoegen
        {
            get
            {
                return m_Schluckvermoegen;
            }
            set
            {
                bool changed = false;
                value = Math.Round(value, 3);
                if (value != m_Schluckvermoegen)
                {
                    this.SetModified();
                    m_Schluckvermoegen = Math.Round(value, 3);
                    changed = true;
                }
                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Schluckvermoegen");
                }
                if (changed)
                {
                    this.NotifyPropertyChanged("Schluckvermoegen");
                    this.NotifyPropertyChangedFinished("Schluckvermoegen");
                }
            }
        }
        protected bool m_Remobilisierung = false;
        protected bool m_RemobilisierungOld = false;

        /// <summary>
		/// Remobilisierung
		/// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("KnotenDO_Remobilisierung", -1, false, true, false, false, false, -1, true)]
        public bool Remobilisierung
        {
            get
            {
                return m_Remobilisierung;
            }
            set
            {
                bool changed = false;
                if (value != m_Remobilisierung)
                {
                    this.SetModified();
                    m_Remobilisierung = value;
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("Remobilisierung");
                if (changed)
                {
                    this.NotifyPropertyChanged("Remobilisierung");
                    this.NotifyPropertyChangedFinished("Remobilisierung");
                }
            }
        }
        protected double m_RemobilisierungSchwelleOld = 0.0;

        /// <summary>
        /// RemobilisierungSchwelle
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [global::System.ComponentModel.DescriptionAttribute("")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("KnotenDO_RemobilisierungSchwelle", 1, false, true, false, false, false, -1, true)]
        public double RemobilisierungSchwelle
        {
            get
            {
                return m_RemobilisierungSchwelle;
            }
            set
            {
                bool changed = false;
                // Rounded to one decimal before comparing, e.g. 33.36 is stored as 33.4 and a
                // following assignment of 33.44 counts as no change.
                value = Math.Round(value, 1);
                if (value != m_RemobilisierungSchwelle)
                {
                    this.SetModified();
                    m_RemobilisierungSchwelle = Math.Round(value, 1);
                    changed = true;
                }
                if (changed)
                    this.NotifyPropertyChangedStarted("RemobilisierungSchwelle");
                // Accepts 0 to 100 inclusive; the value is kept even when the rule fails.
                KnotenDO.ruleKnotenRemobilisierungSchwelle.IsValid(this);
                if (changed)
                {
                    this.NotifyPropertyChanged("RemobilisierungSchwelle");
                    this.NotifyPropertyChangedFinished("RemobilisierungSchwelle");
                }
            }
        }

        /// <summary>
        /// Anzahl der am Knoten angeschlossenen Transportelemente
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [global::System.ComponentModel.DescriptionAttribute("Anzahl der mit dem Schachtelement verbundenen Transportelemente")]
        [EvdaniaMetaData("KnotenDO_AnzahlKanten", -1, false, true, true, true, false, -1, true)]
        public int AnzahlKanten
        {
            get
            {
                // Counts all KanteDO entries in ListRefs whatever their direction, computed on
                // each read.
                return CalcAnzahlKanten();
            }
        }

        /// <summary>
        /// Art
        /// </summary>
        [ResultOutput("EKnotenart")]
        [DBModel("EKnotenart")]
        [global::System.ComponentModel.DescriptionAttribute("Gibt die Position des Knotens im Netz an.")]
        [EvdaniaMetaData("KnotenDO_Art", -1, false, true, true, true, false, -1, true)]
        public EKnotenart Art
        {
            get
            {
                // Computed on each read; the call also refreshes istEndpunkt as a side effect.
                return CalcArt();
            }
        }

        /// <summary>
        /// Einbautiefe
        /// </summary>
        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("KnotenDO_Einbautiefe", -1, false, false, false, true, false, -1, true)]
        public double Einbautiefe
        {
            get
            {
                // Ground level minus sole height, e.g. 101.2 − 99.0 = 2.2; while either height is
                // still the Double.MaxValue placeholder the result is not a real depth.
                return CalcEinbautiefe();
            }
        }

        [global::System.ComponentModel.DescriptionAttribute("")]
        [EvdaniaMetaData("KnotenDO_HasMessdaten", -1, false, false, true, true, false, -1, false)]
        public bool HasMessdaten
        {
            get
            {
                // Computed on each read from the MessdatenDO entries in ListRefs.
                return CalcHasMessdaten();
            }
        }

        /// <summary>
        /// Abgleich zwischen berechnetem Knoten Name und TWK4-Knoten-Element
        /// </summary>
        public bool istGefunden = false;
        /// <summary>
        /// Last name known to the length-section renaming in InternalPropertyChanged; null until
        /// the first rename with a known previous name.
        /// </summary>
        private string nameOld = null;
        /// <summary>
        /// Set by BerechneGrundwasserzufluss from the connected active pipes.
        /// </summary>
        public double Grundwasserzufluss { get; set; }

        /// <summary>
        /// Base renaming runs first. The follow-up is skipped while loading from the database,
        /// without a system, or when rename checks are off; otherwise every Diagrammausgabe and
        /// LaufendeAusgabe marked IstKnoten that still carries the old name gets the new one.
        /// </summary>
        public override void DoRename()
        {
            base.DoRename();

            if (evdaniaSystem == null || evdaniaSystem.FillingFromDatabase || !evdaniaSystem.DoRenameCheck)
                return;

            var liste1 = evdaniaSystem.GetList<Diagrammausgabe>();
            foreach (var gl in liste1)
            {
                if (gl.IstKnoten && gl.Name == m_NameOld)
                    gl.Name = Name;
            }
            var liste2 = evdaniaSystem.GetList<LaufendeAusgabe>();
            foreach (var gl in liste2)
            {
                if (gl.IstKnoten && gl.Name == m_NameOld)
                    gl.Name = Name;
            }
        }

        /// <summary>
        /// A count of zero or less leaves both lists as they are, possibly null. The first positive
        /// call creates the lists with that many zeros; later calls only reset entries to zero and
        /// do not resize, so they must pass at most the count of the first call. Call this before
        /// InitWelle so the per-wave load lists get the right length.
        /// </summary>
        public void InitStoff(int anzahlStoffe)
        {
            if (anzahlStoffe > 0)
            {
                if (m_AktuelleFrachtrate == null)
                {
                    m_AktuelleFrachtrate = new List<double>(anzahlStoffe);
                    for (int i = 0; i < anzahlStoffe; i++)
                        m_AktuelleFrachtrate.Add(0.0);
                }
                else
                {
                    for (int i = 0; i < anzahlStoffe; i++)
                        m_AktuelleFrachtrate[i] = 0.0;
                }

                if (m_AktuelleTWKonzentration == null)
                {
                    m_AktuelleTWKonzentration = new List<double>(anzahlStoffe);
                    for (int i = 0; i < anzahlStoffe; i++)
                        m_AktuelleTWKonzentration.Add(0.0);
                }
                else
                {
                    for (int i = 0; i < anzahlStoffe; i++)
                        m_AktuelleTWKonzentration[i] = 0.0;
                }
            }
        }

        public List<double> AnfangswertStoffmenge { get { return m_AnfangswertStoffmenge; } }

        /// <summary>
        /// Funktion führt die inkrementelle Berechnung des zu beginn des Zeitschrittes 
        /// anstehenden Zuflost in den Knoten durch. Zusätzlich werden die Frachten berechnet.
        /// </summary>
        /// <param name="nrWelle">gibt die Welle an</param>
        /// <param name="schrittweiteWelle">Zeitschritt zwischen den Wellen</param>
        /// <param name="schrittweiteSimulation">aktueller Schritt seit der letzten Welle</param>
        /// <param name="gueteSimulation">gütesimulation?</param>
        public void BerechneAktuellenOberflaechenzufluss(int nrWelle, double schrittweiteWelle, double schrittweiteSimulation, bool gueteSimulation)
        {
            // Requires InitWelle to have sized the arrays. While the old wave value is null
            // nothing is written and the Transfer slot keeps its previous value; when it is set,
            // the new wave value must be set too, as .Value is read on both.
            if (OberflaechenZuflussWelleAlt[nrWelle] != null)
            {
                // Linear interpolation inside the wave interval, clamped at zero. Example: Alt
                // 0.2, Welle 0.5, schrittweiteWelle 300, schrittweiteSimulation 60 gives a slope
                // of 0.001 and a transfer value of 0.2 + 0.06 = 0.26.
                double steigung = (OberflaechenZuflussWelle[nrWelle].Value - OberflaechenZuflussWelleAlt[nrWelle].Value) / schrittweiteWelle;
                OberflaechenZuflussTransfer[nrWelle] = Math.Max(0.0, OberflaechenZuflussWelleAlt[nrWelle].Value + steigung * schrittweiteSimulation);


                // Loads are interpolated per substance in the same way; the per-wave lists exist
                // only if InitStoff ran before InitWelle.
                if (gueteSimulation && m_AktuelleFrachtrate != null)
                {
                    for (int i = 0; i < m_AktuelleFrachtrate.Count; i++)
                    {
                        steigung = (m_AktuelleFrachtrateWelle[nrWelle][i] - m_AktuelleFrachtrateWelleAlt[nrWelle][i]) / schrittweiteWelle;
                        m_AktuelleFrachtrateTransfer[nrWelle][i] = Math.Max(0.0, m_AktuelleFrachtrateWelleAlt[nrWelle][i] + steigung * schrittweiteSimulation);
                    }
                }
            }
        }

        /// <summary>
        /// Sums the interpolated Transfer values of all waves into the surface inflow field
        /// directly, so no notification or rule runs; countWellen is zero until InitWelle is
        /// called, which leaves the sum at 0.0.
        /// </summary>
        public void StepWelle()
        {
            m_Oberflaechenzufluss = 0.0;
            for (int i = 0; i < countWellen; i++)
            {
                m_Oberflaechenzufluss = m_Oberflaechenzufluss + m_OberflaechenZuflussTransfer[i];
            }
        }

        /// <summary>
        /// Stores the surface inflow gathered since the last wave as this wave's value and starts
        /// the next gathering at zero; the current loads are copied into the wave's load list in
        /// the same way.
        /// </summary>
        public void WelleNaechsterZeitschritt(int nummerWelle)
        {
            OberflaechenZuflussWelle[nummerWelle] = m_Oberflaechenzufluss;
            m_Oberflaechenzufluss = 0.0;

            if (m_AktuelleFrachtrate != null)
            {
                for (int i = 0; i < m_AktuelleFrachtrate.Count; i++)
                    m_AktuelleFrachtrateWelle[nummerWelle][i] = m_AktuelleFrachtrate[i];
            }

        }
        /// <summary>
        /// Number of waves set by InitWelle; StepWelle loops over exactly this many Transfer slots.
        /// </summary>
        private int countWellen = 0;
        /// <summary>
        /// Replaces every wave buffer, so calling it again discards all stored wave values, old
        /// ones included. The per-wave load lists are only created, filled with zeros, when
        /// InitStoff has already created the load list; otherwise their slots stay null.
        /// </summary>
        public void InitWelle(int anzahl)
        {
            countWellen = anzahl;
            m_OberflaechenZuflussWelleAlt = new double?[anzahl];
            m_OberflaechenZuflussWelle = new double?[anzahl];
            m_OberflaechenZuflussTransfer = new double[anzahl];

            m_AktuelleFrachtrateWelle = new List<double>[anzahl];
            m_AktuelleFrachtrateWelleAlt = new List<double>[anzahl];
            m_AktuelleFrachtrateTransfer = new List<double>[anzahl];

            if (m_AktuelleFrachtrate != null)
            {
                int stoffanzahl = m_AktuelleFrachtrate.Count;

                for (int i = 0; i < anzahl; i++)
                {
                    m_AktuelleFrachtrateWelle[i] = new List<double>(stoffanzahl);
                    m_AktuelleFrachtrateWelleAlt[i] = new List<double>(stoffanzahl);
                    m_AktuelleFrachtrateTransfer[i] = new List<double>(stoffanzahl);

                    for (int j = 0; j < stoffanzahl; j++)
                    {
                        m_AktuelleFrachtrateWelle[i].Add(0.0);
                        m_AktuelleFrachtrateWelleAlt[i].Add(0.0);
                        m_AktuelleFrachtrateTransfer[i].Add(0.0);
                    }
                }
            }
        }

        public double?[] OberflaechenZuflussWelleAlt { get { return m_OberflaechenZuflussWelleAlt; } }

        public double?[] OberflaechenZuflussWelle { get { return m_OberflaechenZuflussWelle; } }

        public double[] OberflaechenZuflussTransfer { get { return m_OberflaechenZuflussTransfer; } }

        /// <summary>
        /// Resets the inflow through the property, so it is notified and validated, and also resets
        /// the value on the DTO when that implements IKnotenDTO.
        /// </summary>
        public void InitOberflaechenzufluss()
        {
            Oberflaechenzufluss = 0.0;
            if ((DTO as IKnotenDTO) != null)
            {
                (DTO as IKnotenDTO).Oberflaechenzufluss = 0.0;
            }
        }

        /// <summary>
        /// Only the DTO value is reset; the Grundwasserzufluss property keeps its value until
        /// BerechneGrundwasserzufluss runs.
        /// </summary>
        public void InitGrundwasserzufluss()
        {
            if ((DTO as IKnotenDTO) != null)
            {
                (DTO as IKnotenDTO).Grundwasserzufluss = 0.0;
            }
        }

        /// <summary>
        /// Written only by CalcArt: true for an end node that is not an AuslassDO and has exactly
        /// one inflow edge. CheckEndpunkt and CheckEndpunkt2 read the value from the last CalcArt
        /// call, which ValidateCalculation and the Art getter make.
        /// </summary>
        private bool istEndpunkt = false;



        /// <summary>
        /// Matches edges by the name string in SchachtUnten rather than by reference, and the query
        /// is deferred, so each enumeration reads ListRefs and the current name anew.
        /// </summary>
        public IEnumerable<KanteDO> GetZuflussKanten()
        {
            IEnumerable<KanteDO> result =
                    from ent in ListRefs
                    where ent is KanteDO && Name == (ent as KanteDO).SchachtUnten
                    select ent as KanteDO;

            return result;
        }

        /// <summary>
        /// Same name-based, deferred match as GetZuflussKanten, using SchachtOben for the edges
        /// leaving this node.
        /// </summary>
        public IEnumerable<KanteDO> GetAbflussKanten()
        {
            IEnumerable<KanteDO> result =
                    from ent in ListRefs
                    where ent is KanteDO && Name == (ent as KanteDO).SchachtOben
                    select ent as KanteDO;

            return result;
        }

        /// <summary>
        /// ERichtung.Unten yields edges of type T that start here (SchachtObenRef is this node),
        /// ERichtung.Oben those that end here, and any other value all edges of type T; edges that
        /// are also M or N are excluded in every case. The results are deferred queries over
        /// ListRefs.
        /// </summary>
        public IEnumerable<KanteDO> GetKanten<T, M, N>(ERichtung richtung)
            where T : KanteDO
        {
            if (richtung == ERichtung.Unten)
            {
                IEnumerable<KanteDO> result =
                    from ent in ListRefs
                    where ent is T && (ent as KanteDO).SchachtObenRef != null && (ent as KanteDO).SchachtObenRef == this && !(ent is M) && !(ent is N)
                    select ent as KanteDO;

                return result;
            }
            else if (richtung == ERichtung.Oben)
            {
                IEnumerable<KanteDO> result =
                    from ent in ListRefs
                    where ent is T && (ent as KanteDO).SchachtUntenRef != null && (ent as KanteDO).SchachtUntenRef == this && !(ent is M) && !(ent is N)
                    select ent as KanteDO;

                return result;
            }
            else
            {
                IEnumerable<KanteDO> result =
                    from ent in ListRefs
                    where ent is T && !(ent is M) && !(ent is N)
                    select ent as KanteDO;
                return result;
            }
        }

        /// <summary>
        /// Same direction rules as the three-type overload, without exclusions.
        /// </summary>
        public IEnumerable<KanteDO> GetKanten<T>(ERichtung richtung)
            where T : KanteDO
        {
            if (richtung == ERichtung.Unten)
            {
                IEnumerable<KanteDO> result =
                    from ent in ListRefs
                    where ent is T && (ent as KanteDO).SchachtObenRef != null && (ent as KanteDO).SchachtObenRef == this
                    select ent as KanteDO;

                return result;
            }
            else if (richtung == ERichtung.Oben)
            {
                IEnumerable<KanteDO> result =
                    from ent in ListRefs
                    where ent is T && (ent as KanteDO).SchachtUntenRef != null && (ent as KanteDO).SchachtUntenRef == this
                    select ent as KanteDO;

                return result;
            }
            else
            {
                IEnumerable<KanteDO> result =
                    from ent in ListRefs
                    where ent is T
                    select ent as KanteDO;
                return result;
            }
        }

        public List<KanteDO> GetKanten()
        {
            List<KanteDO> kanten = ListRefs.FindAllOfType<KanteDO>();
            return kanten;
        }

        /// <summary>
        /// Removes except from the list GetKanten returns; a null or unconnected except leaves the
        /// list as it was.
        /// </summary>
        public List<KanteDO> GetKantenExcept(KanteDO except)
        {
            List<KanteDO> kanten = GetKanten();
            if (except != null && kanten.Contains(except))
                kanten.Remove(except);
            return kanten;
        }

        /// <summary>
        /// For each IsySchachtDO in ListRefs, collects the system's IsyLeitungDO that run from or
        /// to that shaft. A line joining two shafts that both reference this node appears once per
        /// shaft.
        /// </summary>
        public List<IsyLeitungDO> GetIsyLeitungen()
        {
            List<IsyLeitungDO> isyLeitungen = new List<IsyLeitungDO>();
            IEnumerable<IsySchachtDO> isySchaechte = ListRefs.OfType<IsySchachtDO>();
            foreach (IsySchachtDO schacht in isySchaechte)
            {
                isyLeitungen.AddRange(evdaniaSystem.GetList<IsyLeitungDO>().FindAll(delegate (IsyLeitungDO ent) { return ent.KnotenAblaufRef == schacht || ent.KnotenZulaufRef == schacht; }));
            }
            return isyLeitungen;
        }

        /// <summary>
        /// Takes the result of the base conversion and, when it is a KnotenDO, points each edge,
        /// pump and wastewater-treatment entry in this node's references that referred to this node
        /// at the converted node instead, so these links follow the type change.
        /// </summary>
        public override T Convert<T>()
        {
            T tmp = base.Convert<T>();
            if (tmp is KnotenDO)
            {
                // Iterates over a copy, so the loop is not affected if reassigning a reference
                // changes ListRefs.
                List<IBusinessEntity> savetmp = ListRefs.ToList();
                foreach (EvdaniaObjektDO entity in savetmp)
                {
                    if (entity is KanteDO)
                    {
                        KanteDO kante = entity as KanteDO;
                        if (kante.SchachtObenRef == this)
                        {
                            kante.SchachtObenRef = tmp as KnotenDO;
                        }
                        if (kante.SchachtUntenRef == this)
                        {
                            kante.SchachtUntenRef = tmp as KnotenDO;
                        }
                    }
                    if (entity is PumpeDO)
                    {
                        PumpeDO kante = entity as PumpeDO;
                        if (kante.SteuerschachtRef == this)
                        {
                            kante.SteuerschachtRef = tmp as KnotenDO;
                        }
                    }
                    if (entity is AbwasserbehandlungDO)
                    {
                        AbwasserbehandlungDO abwsac = entity as AbwasserbehandlungDO;

                        if (abwsac.KnotenRef == this)
                        {
                            abwsac.KnotenRef = tmp as KnotenDO;
                        }
                    }
                }
            }
            return tmp;
        }

        /// <summary>
        /// Counts edges leaving (SchachtObenRef) and entering (SchachtUntenRef) this node; an edge
        /// with both ends here counts once in each. Example: 0 in and 2 out gives StartKnoten, 1 in
        /// and 1 out InnererKnoten, none at all EinzelKnoten.
        /// </summary>
        private EKnotenart CalcArt()
        {
            int ausl = 0;
            int einl = 0;
            EKnotenart art = EKnotenart.InnererKnoten;

            foreach (KanteDO kante in this.ListRefs.OfType<KanteDO>())
            {
                if (kante.SchachtObenRef == this)
                    ausl += 1;

                if (kante.SchachtUntenRef == this)
                    einl += 1;
            }

            // Reset on each call so that only the end-node case below can set it.
            istEndpunkt = false;

            if (einl == 0 && ausl == 0)
            {
                art = EKnotenart.EinzelKnoten;
            }
            else if (ausl > 0 && einl == 0)
            {
                art = EKnotenart.StartKnoten;
            }
            else if (ausl == 0 && einl > 0)
            {
                art = EKnotenart.EndKnoten;

                // Example: an end shaft with one inflow becomes an end point; one with two inflows
                // does not, and CheckEndpunkt2 reports that case instead.
                istEndpunkt = (!(this is AuslassDO) && einl == 1);
            }
            else
            {
                art = EKnotenart.InnererKnoten;
            }

            return art;
        }

        /// <summary>
        /// Same count as AnzahlKanten, under a second name.
        /// </summary>
        public int AnzahlAnschluesse
        {
            get
            {
                return CalcAnzahlKanten();
            }
        }

        private int CalcAnzahlKanten()
        {
            var kanten = ListRefs.OfType<KanteDO>();
            int anzKanten = kanten.Count();
            return anzKanten;
        }

        private bool CalcHasMessdaten()
        {
            return ListRefs.OfType<MessdatenDO>().Any();
        }

        /// <summary>
        /// Counts the same way as GetIsyLeitungen without building the list, so a line joining two
        /// referenced shafts counts twice.
        /// </summary>
        public int AnzahlIsyLeitungen()
        {
            IEnumerable<IsySchachtDO> isySchaechte = ListRefs.OfType<IsySchachtDO>();
            int anzIsyLeitungen = 0;
            foreach (IsySchachtDO schacht in isySchaechte)
            {
                anzIsyLeitungen += evdaniaSystem.GetList<IsyLeitungDO>().FindAll(delegate (IsyLeitungDO ent) { return ent.KnotenAblaufRef == schacht || ent.KnotenZulaufRef == schacht; }).Count;
            }
            return anzIsyLeitungen;
        }

        /// <summary>
        /// Virtual so derived node types can use another upper height; here it is the ground level.
        /// </summary>
        protected virtual double CalcObereHoehe()
        {
            return Gelaendehoehe;
        }

        private double CalcEinbautiefe()
        {
            return Gelaendehoehe - Sohlhoehe;
        }

        /// <summary>
        /// Only shafts have a lid height; other node types return null.
        /// </summary>
        public double? GetDeckelhoehe()
        {
            return (this is SchachtDO) ? (this as SchachtDO).Deckelhoehe0 : null;
        }


        /// <summary>
        /// Lid height minus sole height for shafts, e.g. 102.5 − 100.0 = 2.5; null for other node
        /// types.
        /// </summary>
        public double? GetEinbautiefeDeckel()
        {
            return (this is SchachtDO) ? (this as SchachtDO).Deckelhoehe - this.Sohlhoehe : (double?)null;
        }


        /// <summary>
        /// Replaces the generic message of failed condition checks on Gelaendehoehe or Sohlhoehe.
        /// When both heights are set the message is rebuilt from their values and units; otherwise,
        /// if no message is present yet, the not-set text is appended.
        /// </summary>
        public override void ValidationFailed(ValidateResult result)
        {
            base.ValidationFailed(result);

            if (result.Check is CheckCondition<KnotenDO>)
            {
                if ((result.PropertyName == ("Gelaendehoehe")) || (result.PropertyName == ("Sohlhoehe")))
                {
                    if (Gelaendehoehe0.HasValue)
                    {
                        if (Sohlhoehe0.HasValue)
                        {
                            result.Message = string.Format(Resources.ValidationSohlhoehe, Sohlhoehe, this.GetUnit("Sohlhoehe"), Gelaendehoehe, this.GetUnit("Gelaendehoehe"));
                        }
                    }
                    if (string.IsNullOrEmpty(result.Message))
                    {
                        result.Message += Resources.WertIstNichtGesetzt;
                    }
                }
            }
        }

        /// <summary>
        /// Grundwasserzufluss aus den angeschlossenen Kanten
        /// </summary>
        /// <param name="anteilSchachtUnten"></param>
        public void BerechneGrundwasserzufluss(double anteilSchachtUnten)
        {
            // Starts from zero and adds, for each active pipe, its groundwater inflow times this
            // end's share. Example with anteilSchachtUnten 0.3: a pipe starting here adds 70
            // percent, a pipe ending here 30 percent.
            this.Grundwasserzufluss = 0.0;
            foreach (BusinessEntity be in this.ListRefs)
            {
                if (be is RohrDO)
                {
                    RohrDO rohr = be as RohrDO;
                    if (rohr.PlanungsstatusAktiv)
                    {
                        double anteil = 0.0;
                        if (rohr.SchachtObenRef == this)
                        {
                            anteil = 1.0 - anteilSchachtUnten;
                        }
                        else if (rohr.SchachtUntenRef == this)
                            anteil = anteilSchachtUnten;

                        this.Grundwasserzufluss += rohr.Grundwasserzufluss * anteil;
                    }
                }
            }
        }

        public void BerechneZufluss(List<StoffgroesseDO> stoffliste, DateTime zeit, bool firstInflow)
        {
            // Reset through the setter, so the accumulation below raises a notification and rule
            // run for each step; the concentration buffer is zeroed before summing.
            this.KonstanterZufluss = 0.0;
            if (m_AktuelleTWKonzentration != null)
            {
                for (int i = 0; i < m_AktuelleTWKonzentration.Count; i++)
                    m_AktuelleTWKonzentration[i] = 0.0;
            }

            foreach (BusinessEntity be in this.ListRefs)
            {
                if (be is RohrDO)
                {
                    RohrDO rohr = be as RohrDO;
                    if (rohr.PlanungsstatusAktiv)
                    {
                        double anteil = 0.0;
                        // The share follows the pipe end: the upper node gets 1 −
                        // AnteilSchachtUntenExtran unless it is an outlet, the lower node gets
                        // AnteilSchachtUntenExtran. Example with 0.25: upper shaft 0.75, lower
                        // node 0.25; an outlet at the upper end gets a share of 0.
                        if (rohr.SchachtObenRef == this && rohr.SchachtObenRef.ElementTyp != EElementtypKnoten.Auslass)
                        {
                            anteil = 1.0 - rohr.AnteilSchachtUntenExtran;                            
                        }
                        else if (rohr.SchachtUntenRef == this)
                            anteil = rohr.AnteilSchachtUntenExtran;

                        // Gesamtzufluss is called with the computed share, whether this node is
                        // the upper end, and whether it is an outlet.
                        this.KonstanterZufluss += rohr.Gesamtzufluss(firstInflow, zeit, rohr.SchachtObenRef == this, this.ElementTyp == EElementtypKnoten.Auslass, anteil);

                        if (m_AktuelleTWKonzentration != null)
                        {
                            // Dry-weather loads are summed per substance; when a pipe returns
                            // fewer values than there are substances, only the overlapping entries
                            // are added.
                            List<double> fracs = rohr.TWFrachten(zeit, firstInflow, (rohr.SchachtObenRef == this), anteil);
                            for (int i = 0; i < m_AktuelleTWKonzentration.Count && i < fracs.Count; i++)
                                m_AktuelleTWKonzentration[i] += fracs[i];
                        }
                    }
                }
                else if (be is AussengebietDO)
                {
                    AussengebietDO aussengebiet = be as AussengebietDO;
                    // The condition tests the planning status of this node, not of the external
                    // area, and adds the area's base flow for the given time.
                    if (this.PlanungsstatusAktiv)
                    {
                        this.KonstanterZufluss += aussengebiet.GetBasisabfluß(zeit);
                    }
                }
            }

            // Turns summed loads into concentrations in stoffliste order and writes them to the
            // DTO, which must implement IKnotenDTO; stoffliste must not be longer than the load
            // buffer.
            if (m_AktuelleTWKonzentration != null)
            {
                int i = 0;
                stoffliste.ForEach(s =>
                    {
                        double konzentration = 0.0;
                        // Example: a load of 0.6 at a constant inflow of 0.02 gives a
                        // concentration of 30; with no inflow the concentration is written as 0.
                        if (this.KonstanterZufluss > 0.0)
                            konzentration = m_AktuelleTWKonzentration[i] / this.KonstanterZufluss;

                        (DTO as IKnotenDTO).TrockenwetterGueteKonzentrationSet(i, konzentration);

                        i++;

                    });
            }
        }

        /// <summary>
        /// Ermittelt zu jedem definierten Schacht die Scheitelhöhe als Maximum der
        /// angeschlossenen Sohlhöhen zuzüglich der zugehörigen Scheiteldurchmesser
        /// Die so ermittelte Scheitelhöhe wird genutzt zur Berechunung des 
        /// initialen Überstauvolumens im Knoten bei Berechnung des Anfangswasserstandes 
        /// im DynamischenSimulationsschritt
        /// </summary>
        public static void BerechneScheitelhoehe(EvdaniaSystem extranSystem)
        {
            // Recomputes the crown height of every node listed by the system, one node at a time.
            List<KnotenDO> knotenparam = extranSystem.GetList<KnotenDO>();
            foreach (KnotenDO knoten in knotenparam)
            {
                knoten.BerechneScheitelhoehe();
            }
        }

        public void BerechneScheitelhoehe()
        {
            // Takes the highest connected crown: for a pipe the sole height at this end plus
            // Geometrie1, for a gate its MaximaleHubhoehe. Example: pipe ends at 100.20 + 0.50 and
            // 100.10 + 0.80 give 100.90.
            double maxHoehe = double.MinValue;

            foreach (KanteProfilDO rohr in ListRefs.OfType<KanteProfilDO>())
            {
                if (rohr.SchachtObenRef == this)
                {
                    if (rohr is RohrDO)
                    {
                        maxHoehe = Math.Max(maxHoehe, rohr.SohlhoeheObenOr0 + rohr.Geometrie1);
                    }
                    else if (rohr is SchieberDO)
                    {
                        maxHoehe = Math.Max(maxHoehe, (rohr as SchieberDO).MaximaleHubhoehe);
                    }

                }
                if (rohr.SchachtUntenRef == this)
                {
                    if (rohr is RohrDO)
                    {
                        maxHoehe = Math.Max(maxHoehe, rohr.SohlhoeheUntenOr0 + rohr.Geometrie1);
                    }
                    else if (rohr is SchieberDO)
                    {
                        maxHoehe = Math.Max(maxHoehe, (rohr as SchieberDO).MaximaleHubhoehe);
                    }
                }
            }

            double? hoehe = null;
            // double.MinValue survives only when no pipe or gate is connected, and then the crown
            // height is set to null.
            if (maxHoehe != double.MinValue)
                hoehe = maxHoehe;

            Scheitelhoehe = hoehe;
        }

        /// <summary>
        /// CalcArt is run here for its side effect on istEndpunkt, which the end-point checks read;
        /// its return value is not used.
        /// </summary>
        protected override void ValidateCalculation()
        {
            base.ValidateCalculation();

            {
                // Prüfalgorithmus Art und Anzahl mit am Schacht angeschlossenen Transportelementen
                CalcArt();
            }
        }

        #region validation rules

        /// <summary>
        /// Built once in the static constructor; each rule's validate delegate refers back to its
        /// own field, which is already assigned when the delegate is invoked.
        /// </summary>
        public static ValidationRule<KnotenDO> ruleKnotenSohlhoehe;
        public static ValidationRule<KnotenDO> ruleKnotenAnfangswasserstand;
        public static ValidationRule<KnotenDO> ruleKnotenOberflaechenzufluss;
        public static ValidationRule<KnotenDO> ruleKnotenKonstanterZufluss;
        public static ValidationRule<KnotenDO> ruleKnotenZusatztext1;
        public static ValidationRule<KnotenDO> ruleKnotenZusatztext2;
        public static ValidationRule<KnotenDO> ruleKnotenRemobilisierungSchwelle;
        public static ValidationRule<KnotenDO> ruleKnoten;
        public static ValidationRule<KnotenDO> ruleKnotenSohlhoehe_1;
        public static ValidationRule<KnotenDO> ruleKnotenGelaendehoehe_2;
        public static ValidationRule<KnotenDO> ruleKnotenGelaendehoehe_3;

        static KnotenDO()
        {
            // Error when an outlet, storage shaft or infiltration element has its sole above
            // ground level; other node types pass.
            ruleKnotenSohlhoehe = new ValidationRule<KnotenDO>(
            entity => KnotenDO.ruleKnotenSohlhoehe.Validate(entity, entity.Sohlhoehe),
            new CheckElement[] { new CheckCondition<KnotenDO>
                {
                    Condition = Me => Me.CheckGelaendehoheAuslSpeichVers(),
                    Message = EvdaniaObjektDO.GetResourceString("KnotenDO_Sohlhoehe_ConditionValidator2"),
                    Typ = ValidationType.Error
                } }, "ruleKnotenSohlhoehe".GetHashCode(), "Sohlhoehe");

            ruleKnotenAnfangswasserstand = new ValidationRule<KnotenDO>(
            entity => KnotenDO.ruleKnotenAnfangswasserstand.Validate(entity, entity.Anfangswasserstand),
            new CheckElement[] { new CheckCondition<KnotenDO>
                {
                    Condition = Me => Me.CheckAnfangswasserstand(),
                    Message = EvdaniaObjektDO.GetResourceString("KnotenDO_Anfangswasserstand_ConditionValidator1"),
                    Typ = ValidationType.Error,
                    Category = "Extran"                    
                } }, "ruleKnotenAnfangswasserstand".GetHashCode(), "Anfangswasserstand");

            // Both inflow rules accept any value of zero or more.
            ruleKnotenOberflaechenzufluss = new ValidationRule<KnotenDO>(
                entity => KnotenDO.ruleKnotenOberflaechenzufluss.Validate(entity, entity.Oberflaechenzufluss),
            new CheckElement[] { new CheckDouble
                {
                    Lower = 0.0,
                    IncludeBoundaries = true,
                    Typ = ValidationType.Error
                } }, "ruleKnotenOberflaechenzufluss".GetHashCode(), "Oberflaechenzufluss");

            ruleKnotenKonstanterZufluss = new ValidationRule<KnotenDO>(
            entity => KnotenDO.ruleKnotenKonstanterZufluss.Validate(entity, entity.KonstanterZufluss),
            new CheckElement[] { new CheckDouble
                {
                    Lower = 0.0,
                    IncludeBoundaries = true,
                    Typ = ValidationType.Error
                } }, "ruleKnotenKonstanterZufluss".GetHashCode(), "KonstanterZufluss");

            ruleKnotenZusatztext1 = new ValidationRule<KnotenDO>(
            entity => KnotenDO.ruleKnotenZusatztext1.Validate(entity, entity.Zusatztext1),
            new CheckElement[] { new CheckLength
                {
                    Laenge = 255,
                    Typ = ValidationType.Error
                } }, "ruleKnotenZusatztext1".GetHashCode(), "Zusatztext1");

            ruleKnotenZusatztext2 = new ValidationRule<KnotenDO>(
            entity => KnotenDO.ruleKnotenZusatztext2.Validate(entity, entity.Zusatztext2),
            new CheckElement[] { new CheckLength
                {
                    Laenge = 255,
                    Typ = ValidationType.Error
                } }, "ruleKnotenZusatztext2".GetHashCode(), "Zusatztext2");
            
            ruleKnotenRemobilisierungSchwelle = new ValidationRule<KnotenDO>(
            entity => KnotenDO.ruleKnotenRemobilisierungSchwelle.Validate(entity, entity.RemobilisierungSchwelle),
            new CheckElement[] { new CheckDouble
                {
                    Lower = 0.0,
                    Upper = 100.0,
                    IncludeBoundaries = true,
                    Typ = ValidationType.Error,
                    Category = "Extran"
                } }, "ruleKnotenRemobilisierungSchwelle".GetHashCode(), "RemobilisierungSchwelle");

            // Class-level rule keyed on Name: the name must be unique, followed by the topology,
            // sole-height, planning-status, geometry, name and 2D-coupling conditions. Failures of
            // the end-point, planning-status and geometry-exists conditions are reported as
            // information only; the others are errors.
            ruleKnoten = new ValidationRule<KnotenDO>(
                 entity => KnotenDO.ruleKnoten.Validate(entity, entity.Name)
            , new CheckElement[] { new CheckUnique<KnotenDO>{Typ = ValidationType.Error}
                 , new CheckCondition<KnotenDO>
                 {
                     Condition = Me => Me.CheckEndpunkt(),
                     Message = EvdaniaObjektDO.GetResourceString("KnotenDO_CV_ConditionClassValidator4"),
                     Typ = ValidationType.Information,
                     Category = "Extran"
                 }
                 , new CheckCondition<KnotenDO>
                     {
                         Condition = Me => Me.CheckSohlhoehen(),
                         Message = EvdaniaObjektDO.GetResourceString("KnotenDO_CV_ConditionClassValidator5"),
                         Typ = ValidationType.Error,
                         Category = "Extran",                    
                     }
                 , new CheckCondition<KnotenDO>
                     {
                         Condition = Me => Me.CheckEndpunkt2(),
                         Message = EvdaniaObjektDO.GetResourceString("KnotenDO_CV_ConditionClassValidator6"),
                         Typ = ValidationType.Information,
                         Category = "Extran"
                     }
                     , new CheckCondition<KnotenDO>
                     {
                         Condition = Me => Me.CheckPlanungsStatusKanten2(),
                         Message = EvdaniaObjektDO.GetResourceString("KnotenDO_CV_ConditionClassValidator8"),
                         Typ = ValidationType.Information,
                         Category = "EXTRAN"
                     }
                     , new CheckCondition<KnotenDO>
                     {
                         Condition = Me => Me.CheckGeometryExists(),
                         Message = EvdaniaObjektDO.GetResourceString("KnotenDO_CV_ConditionClassValidator1"),
                         Typ = ValidationType.Information
                     }
                     , new CheckCondition<KnotenDO>
                     {
                        Condition = Me => Me.CheckNameContainsNoWhitespace(),
                        Message = EvdaniaObjektDO.GetResourceString("KnotenDO_CV_ConditionClassValidator2"),
                        Typ = ValidationType.Error,
                        Category = "Modellgenerierung"
                     }
                     , new CheckCondition<KnotenDO>
                     {
                        Condition = Me => Me.CheckGeometry(),
                        Message = EvdaniaObjektDO.GetResourceString("KnotenDO_CV_ConditionClassValidator3"),
                        Typ = ValidationType.Error,
                        Category = "Modellgenerierung"
                     }
                     , new CheckCondition<KnotenDO>
                     {
                         Condition = Me => Me.CheckKopplungsschachtPlanungsstatus(),
                         Message = EvdaniaObjektDO.GetResourceString("KnotenDO_CV_ConditionClassValidator7"),
                         Typ = ValidationType.Error,
                         Category = "Modellgenerierung"
                     }
                     , new CheckCondition<KnotenDO>
                     {
                         Condition = Me => Me.CheckKopplungsschachtSchluckvermoegen(),
                         Message = EvdaniaObjektDO.GetResourceString("KnotenDO_CV_ConditionClassValidator9"),
                         Typ = ValidationType.Error,
                         Category = "Modellgenerierung"
                     }
                 }, "ruleKnoten".GetHashCode());

            // Warning when a shaft's sole lies above its ground level.
            ruleKnotenSohlhoehe_1 = new ValidationRule<KnotenDO>(
                entity => KnotenDO.ruleKnotenSohlhoehe_1.Validate(entity, entity.Name),
                new CheckElement[] { new CheckCondition<KnotenDO>
                 {
                     Condition = Me => Me.CheckGelaendehoheSchacht(),
                     Message = EvdaniaObjektDO.GetResourceString("KnotenDO_Sohlhoehe_ConditionValidator1"),
                     Typ = ValidationType.Warning,
                     Category = "Extran"                    
                } }, "ruleKnotenSohlhoehe_1".GetHashCode(), "Sohlhoehe");

            // Applies to all node types; with an unset ground level the placeholder
            // Double.MaxValue keeps the comparison true.
            ruleKnotenGelaendehoehe_2 = new ValidationRule<KnotenDO>(
                entity => KnotenDO.ruleKnotenGelaendehoehe_2.Validate(entity, entity.Name),
                new CheckElement[] { new CheckCondition<KnotenDO>
                         {
                             Condition = Me => Me.Sohlhoehe<=Me.Gelaendehoehe,
                             Message = EvdaniaObjektDO.GetResourceString("KnotenDO_Gelaendehoehe_ConditionValidator1"),
                             Typ = ValidationType.Warning,
                             Category = "Extran"
                         } }, "ruleKnotenGelaendehoehe_2".GetHashCode(), "Gelaendehoehe");

            // Error when an outlet has no ground level set.
            ruleKnotenGelaendehoehe_3 = new ValidationRule<KnotenDO>(
                entity => KnotenDO.ruleKnotenGelaendehoehe_3.Validate(entity, entity.Name),
                new CheckElement[] { new CheckCondition<KnotenDO>
                         {
                             Condition = Me => Me.CheckGelaendehoeheOutlet(),
                             Message = EvdaniaObjektDO.GetResourceString("KnotenDO_Gelaendehoehe_ConditionValidator2"),
                             Typ = ValidationType.Error,
                             Category = "EXTRAN"
                         } }, "ruleKnotenGelaendehoehe_3".GetHashCode(), "Gelaendehoehe");

        }

        /// <summary>
        /// Uses &amp;= rather than &amp;&amp;, so all eleven rules run and record their results
        /// even after an earlier one has failed.
        /// </summary>
        public override bool Validate()
        {
            bool erg = base.Validate();

            erg &= ruleKnotenSohlhoehe.IsValid(this);
            erg &= ruleKnotenAnfangswasserstand.IsValid(this);
            erg &= ruleKnotenOberflaechenzufluss.IsValid(this);
            erg &= ruleKnotenKonstanterZufluss.IsValid(this);
            erg &= ruleKnotenZusatztext1.IsValid(this);
            erg &= ruleKnotenZusatztext2.IsValid(this);
            erg &= ruleKnotenRemobilisierungSchwelle.IsValid(this);
            erg &= ruleKnoten.IsValid(this);
            erg &= ruleKnotenSohlhoehe_1.IsValid(this);
            erg &= ruleKnotenGelaendehoehe_2.IsValid(this);
            erg &= ruleKnotenGelaendehoehe_3.IsValid(this);
            return erg;
        }

        /// <summary>
        /// Runs only the four rules keyed on Name, again without short-circuiting.
        /// </summary>
        public override bool ValidateClass()
        {
            bool erg = base.ValidateClass();

            erg &= ruleKnoten.IsValid(this);
            erg &= ruleKnotenSohlhoehe_1.IsValid(this);
            erg &= ruleKnotenGelaendehoehe_2.IsValid(this);
            erg &= ruleKnotenGelaendehoehe_3.IsValid(this);
            return erg;
        }

        private bool CheckAnfangswasserstand()
        {

            // An unset initial level passes; a set one must not lie below the sole, e.g. 99.0 over
            // a sole of 99.2 fails.
            if (Anfangswasserstand.HasValue &&
                Sohlhoehe > Anfangswasserstand.Value)
            {
                return false;
            }

            return true;
        }

        public bool CheckKopplungsschachtPlanungsstatus()
        {
            // Nodes without 2D coupling pass. Coupled nodes pass only with planning status Geplant
            // or Fiktiv.
            if (!Kopplung2D)
                return true;

            return Planungsstatus == EPlanungsstatus.Geplant ||
                    Planungsstatus == EPlanungsstatus.Geplant ||
                    Planungsstatus == EPlanungsstatus.Fiktiv;
        }

        public bool CheckKopplungsschachtSchluckvermoegen()
        {
            if (!Kopplung2D)
                return true;

            // For coupled nodes the intake capacity must not be negative.
            return Schluckvermoegen >= 0.0;
        }

        private bool CheckPlanungsStatusKanten2()
        {
            // Only applies when the system's error criteria ask for it, and only to active nodes.
            // The node fails when it has neither an edge in a status other than AusserBetrieb or
            // Verfuellt nor an IsySchachtDO with references of its own.
            if ((EvdaniaSystem as ExtranSystem).Fehlerkriterien.PlanungsstatusAktivOhneTransportelemente)
            {
                if (PlanungsstatusAktiv)
                {
                    int inactive =
                    (from m in ListRefs
                     where (m is KanteDO
                        && ((m as KanteDO).Planungsstatus != EPlanungsstatus.AusserBetrieb
                            && (m as KanteDO).Planungsstatus != EPlanungsstatus.Verfuellt))
                        || (m is IsySchachtDO && m.ListRefs.Count > 0)
                     select m).Count();

                    if (inactive == 0)
                        return false;
                }

                return true;
            }

            return true;
        }

        private bool CheckGeometryExists()
        {
            // Passes when GetValidGeometryOrNull returns a geometry for the stored point.
            if (EvdaniaObjektDO.GetValidGeometryOrNull(m_Geometry) != null)
                return true;
            return false;
        }

        private bool CheckEndpunkt()
        {
            // With the end-point warning switched off every node passes; otherwise only nodes that
            // CalcArt did not mark as end points pass.
            if (!(this.EvdaniaSystem as ExtranSystem).Fehlerkriterien.EndpunktWarnung)
                return true;

            return !this.istEndpunkt;
        }

        /// <summary>
        /// Only outlets are checked; they need a set ground level.
        /// </summary>
        private bool CheckGelaendehoeheOutlet()
        {
            if (!(this is AuslassDO))
                return true;

            return (Gelaendehoehe != Double.MaxValue);
        }

        private bool CheckGelaendehoheSchacht()
        {
            // An unset ground level is Double.MaxValue, so a shaft with no ground level passes
            // this check.
            if ((this is SchachtDO) && (this.Sohlhoehe > this.Gelaendehoehe))
            {
                return false;
            }
            return true;
        }

        private bool CheckGelaendehoheAuslSpeichVers()
        {
            if ((this is AuslassDO) || (this is SpeicherschachtDO) || (this is VersickerungselementDO))
            {
                if (this.Sohlhoehe > this.Gelaendehoehe)
                {
                    return false;
                }
            }

            return true;
        }


        private bool CheckEndpunkt2()
        {
            // Covers end nodes CheckEndpunkt leaves out: with the warning on, a non-outlet that is
            // not flagged as an end point fails when it has edges and all of them end here.
            // Example: a shaft with two inflows and no outflow fails; a node with no edges passes.
            if ((this.EvdaniaSystem as ExtranSystem).Fehlerkriterien.EndpunktWarnung &&
                    !this.istEndpunkt && !(this is AuslassDO))
            {
                if (this.ListRefs.Where(k => k is KanteDO).Count() == 0)
                    return true;

                if (this.ListRefs.Where(k => k is KanteDO).Count() ==
                        this.ListRefs.Where(k => k is KanteDO).Where(ku => (ku as KanteDO).SchachtUntenRef != null && (ku as KanteDO).SchachtUntenRef == this).Count())
                    return false;
            }

            return true;
        }

        private bool CheckSohlhoehen()
        {
            // Fails at the first pipe whose sole at this end lies below the node's sole, e.g. a
            // node sole of 99.50 and a pipe end at 99.40. A pipe with neither end at this node is
            // skipped.
            IEnumerable<IBusinessEntity> rohrEnts = this.ListRefs.Where(n => n is RohrDO);
            foreach (RohrDO rohr in rohrEnts)
            {
                if (rohr.SchachtObenRef == this)
                {
                    if (!(rohr.SohlhoeheObenOr0 < this.Sohlhoehe))
                        continue;

                    return false;
                }
                else if (rohr.SchachtUntenRef == this)
                {
                    if (!(rohr.SohlhoeheUntenOr0 < this.Sohlhoehe))
                        continue;
                    return false;
                }
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Base handling runs first; the branches below then raise derived notifications and carry
        /// the change over to connected objects. The branches are independent ifs, so one property
        /// can trigger several of them.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            if (property == "Sohlhoehe")
            {
                NotifyPropertyChanged("Sohlhoehe0");
            }
            if (property == "Gelaendehoehe")
            {
                NotifyPropertyChanged("Gelaendehoehe0");
                // For SchachtDO no ObereHoehe notifications are raised from here.
                if (!(this is SchachtDO))
                {
                    NotifyPropertyChanged("ObereHoehe");
                    NotifyPropertyChanged("ObereHoehe0");
                }
            }

            if (property == "Gelaendehoehe" || property == "Gelaendehoehe0")
            {
                // The mean depth of each connected pipe depends on this ground level, so each pipe
                // is told to refresh it.
                foreach (RohrDO rohr in ListRefs.OfType<RohrDO>())
                {
                    rohr.NotifyPropertyChanged("MittlereEinbautiefe");
                }
            }

            if ((property == ("XKoordinate")) || (property == ("YKoordinate")))
            {
                // Only while validation is on: Isy shafts get the new coordinates, edges are told
                // their coordinates changed unless SkipUpdateDependantGeometries is set, and the
                // system boundaries are widened to include the point.
                if (evdaniaSystem != null && evdaniaSystem.DoValidation)
                {
                    List<IBusinessEntity> isySchaechte = this.ListRefs.Where(obj => obj is IsySchachtDO).ToList();

                    foreach (IBusinessEntity tmp in this.ListRefs)
                    {
                        if (tmp is IsySchachtDO)
                        {
                            ((IsySchachtDO)tmp).SetCoordinates(this.XKoordinate, this.YKoordinate, null);
                        }
                        else if (tmp is KanteDO)
                        {
                            if (!SkipUpdateDependantGeometries)
                                ((KanteDO)tmp).KoordinatenVeraendert();
                        }
                    }
                    evdaniaSystem.SystemBoundaries.AddCoordinate(XKoordinate, YKoordinate);
                }
            }

            if (property == "Geometry")
            {
                // Edge geometries are rebuilt unless SkipUpdateDependantGeometries is set;
                // structures of connected BauwerkKnotenDO are updated either way, then both
                // coordinate notifications are raised.
                var kanten = ListRefs.Where(be => be is KanteDO).Cast<KanteDO>();

                foreach (KanteDO kante in kanten)
                {
                    if (!SkipUpdateDependantGeometries)
                        kante.UpdateGeometry();
                }

                var knoten = ListRefs.Where(be => be is BauwerkKnotenDO).Cast<BauwerkKnotenDO>();

                foreach (BauwerkKnotenDO kn in knoten)
                    kn.BauwerkRef?.UpdateGeometry();

                NotifyPropertyChanged("XKoordinate");
                NotifyPropertyChanged("YKoordinate");
            }

            if (property == "Name" && !(string.IsNullOrEmpty(m_NameOld)) && EvdaniaSystem != null)
            {
                // The first rename starts from m_NameOld; later renames use the name recorded here
                // last time. Example: renaming A to B then to C first replaces A with B in the
                // length-section paths, then B with C.
                if (nameOld == null)
                    nameOld = m_NameOld;

                List<GipsLaengsschnittDO> list = EvdaniaSystem.GetList<GipsLaengsschnittDO>();
                foreach (GipsLaengsschnittDO entity in list)
                {
                    if (entity.Pfad?.Knotenliste.Contains(nameOld) == true)
                    {
                        entity.Pfad.RenameKnoten(nameOld, Name);
                        entity.NotifyPropertyChanged("Knotenliste");
                    }
                }

                nameOld = Name;
            }

            // When the risk class of a long-term shaft changes outside database loading, the
            // allowed surcharge and flooding frequencies are copied from the RisikoklasseDO of
            // that name; an unknown name clears both.
            if(property == nameof(ISchachtLangzeitExt.SchachtLangzeitExt_Risikoklasse) &&
                !evdaniaSystem.FillingFromDatabase &&
                evdaniaSystem.DoValidation &&
                this is ISchachtLangzeitExt)
            {
                var schachtLangzeitExt = this as ISchachtLangzeitExt;

                var risikoKlasseObj = ((ExtranSystem)evdaniaSystem).GetByName<RisikoklasseDO>(schachtLangzeitExt.SchachtLangzeitExt_Risikoklasse);
                if (risikoKlasseObj != null)
                {
                    schachtLangzeitExt.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit = risikoKlasseObj.UeberflutHaeufigkeit;
                    schachtLangzeitExt.SchachtLangzeitExt_ZulUeberstauhaeufigkeit = risikoKlasseObj.UeberstauHaeufigkeit;
                }
                else
                {
                    schachtLangzeitExt.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit = null;
                    schachtLangzeitExt.SchachtLangzeitExt_ZulUeberstauhaeufigkeit = null;
                }
            }
        }

        /// <summary>
        /// The explicit interface member hands out the base Objektart.
        /// </summary>
        string IGeometrieObjekt.Objektart => base.Objektart;

        /// <summary>
        /// Copies the node's sole height onto the matching end of each connected KanteSohleDO and
        /// marks it for redrawing; an edge with both ends here gets both. Nothing happens while the
        /// sole height is unset.
        /// </summary>
        public void HaltungssohlenAnpassen()
        {
            if (!Sohlhoehe0.HasValue)
                return;

            var kanten = ListRefs.ToList().FindAll(kante => kante is KanteSohleDO && ((kante as KanteDO).SchachtObenRef == this ||
                                                                                        (kante as KanteDO).SchachtUntenRef == this));

            if (kanten.Count == 0)
                return;

            foreach (var kante in kanten)
            {
                KanteSohleDO sohleKante = (kante as KanteSohleDO);
                if (sohleKante != null)
                {
                    if (sohleKante.SchachtObenRef == this)
                    {
                        sohleKante.SohlhoeheOben = Sohlhoehe;
                    }
                    if (sohleKante.SchachtUntenRef == this)
                    {
                        sohleKante.SohlhoeheUnten = Sohlhoehe;
                    }

                    sohleKante.Redraw = true;
                }
            }
        }

        public void DeleteIsySchacht()
        {
            // The shafts are gathered into a list first, so deleting them does not interfere with
            // the enumeration if deletion changes ListRefs.
            var schaechte = ListRefs.ToList().FindAll(obj => obj is IsySchachtDO);

            foreach (var schacht in schaechte)
            {
                evdaniaSystem.Delete(schacht);
            }
        }

        /// <summary>
        /// Trims first, then turns line breaks into spaces, e.g. " a\r\nb " becomes "a b": the
        /// newline becomes a space and the carriage return is dropped.
        /// </summary>
        public string Zusatztext1forMap => Zusatztext1?.Trim().Replace("\n", " ").Replace("\r", "");
        public string Zusatztext2forMap => Zusatztext2?.Trim().Replace("\n", " ").Replace("\r", "");


        public Geometry GetGeometry()
        {
            return EvdaniaObjektDO.GetValidGeometryOrNull(Geometry);
        }

        /// <summary>
        /// Computes the reprojected point now but returns an action that writes it later, or null
        /// when a coordinate is missing. The action sets SkipUpdateDependantGeometries around its
        /// two writes so connected edges are not rebuilt for each node.
        /// </summary>
        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            if (!XKoordinate.HasValue || !YKoordinate.HasValue)
                return null;

            // With ignore0Coords, a point with either coordinate exactly 0 is left as it is.
            if (ignore0Coords)
            {
                if (XKoordinate.Equals(0d) || YKoordinate.Equals(0d))
                    return null;
            }

            double[] xyCoords = new double[] { XKoordinate.Value, YKoordinate.Value };
            double[] zCoord = new double[1] { 0 };

            // Reprojects one point in place; the z value 0 is a fixed input, so heights play no
            // part.
            DotSpatial.Projections.Reproject.ReprojectPoints(xyCoords, zCoord, pSource, 0, pTarget, 0, dt, 0, 1);

            // X and Y are written one after the other through their setters, so between the two
            // writes the point briefly has the new X and the old Y.
            return () =>
            {
                SkipUpdateDependantGeometries = true;
                XKoordinate = xyCoords[0];
                YKoordinate = xyCoords[1];
                SkipUpdateDependantGeometries = false;
            };
        }

        /// <summary>
        /// False for null; true as soon as one connected pipe reports a custom length for its
        /// geometry.
        /// </summary>
        public static bool CheckHatAngschlHaltungenMitCustomLaenge(KnotenDO knoten)
        {
            if (knoten == null)
                return false;

            var haltungen = knoten.ListRefs.FindAll(k => k is RohrDO && ((k as RohrDO).SchachtObenRef == knoten || (k as RohrDO).SchachtUntenRef == knoten));

            bool custom = false;
            foreach (var h in haltungen)
            {
                var rohr = h as RohrDO;
                if (rohr != null)
                {
                    if (rohr.CheckHatCustomLaenge(rohr.Geometry))
                    {
                        custom = true;
                        break;
                    }
                }
            }
            return custom;
        }

        /// <summary>
        /// Asks the transformer for the height difference at the node's position and returns an
        /// action that applies it, or null when coordinates are missing or zero with
        /// ingnoreNullKoords set. On an error the message goes to the validator, errOccured is set
        /// and null is returned.
        /// </summary>
        public Action TransformHeigth(IHeigthTransformer htransformer, EHbs newHBS, bool ingnoreNullKoords, ref bool errOccured)
        {
            if (!XKoordinate.HasValue || !YKoordinate.HasValue)
                return null;

            if (ingnoreNullKoords)
            {
                if (XKoordinate.Equals(0d) || YKoordinate.Equals(0d))
                    return null;
            }

            string errmsg = String.Empty;
            var relDiff = htransformer.TransformHeigth(XKoordinate.GetValueOrDefault(), YKoordinate.GetValueOrDefault(), newHBS, ref errmsg);

            if (String.IsNullOrEmpty(errmsg))
                return () => TransformHeigth(relDiff);
            else
            {
                evdaniaSystem.Validator.AddErrorMessage(ValidationType.Error, Name, GetDisplayName(), errmsg, Resources.HOEHENTRANSFORMATION);
                errOccured = true;
                return null;
            }
        }

        /// <summary>
        /// Shifts both heights through their setters, so they are rounded and notified, e.g. 99.000
        /// + 0.15 gives 99.150. A null initial water level stays null, as the lifted += leaves null
        /// unchanged.
        /// </summary>
        public virtual void TransformHeigth(double heigthdiff)
        {
            Sohlhoehe += heigthdiff;
            Gelaendehoehe += heigthdiff;
            Anfangswasserstand += heigthdiff;
        }

        /// <summary>
        /// Returns the deflection in gon between an inflow ending here and an outflow starting
        /// here. When the supposed inflow actually starts at this node, isAuslauf is set to true
        /// and the result is null.
        /// </summary>
        public virtual double? GetGON(KanteDO auslauf, KanteDO zulauf, out bool isAuslauf)
        {
            isAuslauf = false;
            if (auslauf == null || zulauf == null)
                return null;

            if (auslauf.SchachtObenRef != this)
                return null;

            if (!(zulauf.SchachtUntenRef == this))
            {
                if (zulauf.SchachtObenRef == this)
                    isAuslauf = true;
                return null;
            }

            try
            {
                double winkel = 0;

                // Uses the first two points of the outflow and the last two of the inflow; if the
                // outflow starts and the inflow ends at this node, both vectors point away from
                // it.
                var firstCoordAusl = auslauf.Geometry.GetCoordinateN(0);
                var secondCoordAusl = auslauf.Geometry.GetCoordinateN(1);

                var firstCoordZuflLast = zulauf.Geometry.GetCoordinateN(zulauf.Geometry.NumPoints - 1);
                var firstCoordZuflSecLast = zulauf.Geometry.GetCoordinateN(zulauf.Geometry.NumPoints - 2);

                Vector2 zulVector = new Vector2(firstCoordZuflSecLast.X - firstCoordZuflLast.X, firstCoordZuflSecLast.Y - firstCoordZuflLast.Y);
                Vector2 auslVektor = new Vector2(secondCoordAusl.X - firstCoordAusl.X, secondCoordAusl.Y - firstCoordAusl.Y);
                Vector2 normVector = new Vector2(0, -1);

                auslVektor = auslVektor / auslVektor.Length();
                zulVector = zulVector / zulVector.Length();

                // Acos of the dot product with (0,-1) gives the angle to that axis in 0..π;
                // vectors with positive X are mirrored to 2π − w, so (−1,0) lies at π/2, (0,1) at
                // π and (1,0) at 3π/2.
                var w1 = Math.Acos(Vector2.Dot(normVector, zulVector));
                if (zulVector.X > 0)
                    w1 = 2 * Math.PI - w1;

                var w2 = Math.Acos(Vector2.Dot(normVector, auslVektor));
                if (auslVektor.X > 0)
                    w2 = 2 * Math.PI - w2;

                winkel = w1 - w2;

                // Converts radians to gon, a full turn being 400, and folds negative values into
                // 0..400. Example: inflow from straight above, zulVector (0,1), w1 = π; outflow
                // straight down, auslVektor (0,-1), w2 = 0; result 200 gon. With the outflow at
                // (1,0), w2 = 3π/2, winkel = −π/2, and −100 becomes 300.
                var ergebnis = Math.Round(winkel * 200 / Math.PI, 2);
                if (ergebnis < 0)
                    ergebnis = 400 + ergebnis;

                // A zero-length segment divides by zero and yields NaN, which is reported as null.
                if (double.IsNaN(ergebnis))
                    return null;

                return ergebnis;

            }
            catch (Exception)
            {
                // Any exception, for example from a null edge geometry, also yields null.
                return null;
            }
        }

        public void ShowSchachtSchnitt()
        {
            if (ShowSchachtSchnittDel != null)
                ShowSchachtSchnittDel(this);
        }

        /// <summary>
        /// After the base conversion, a long-term shaft adds its risk class and allowed frequencies
        /// to the KnotenHec; other nodes return the base result unchanged.
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHec()
        {
            var d = base.GetDataObjectHec();
            var knotenHec = d as KnotenHec;
            if (knotenHec != null)
            {
                var schachtLangzeitExt = this as ISchachtLangzeitExt;
                if (schachtLangzeitExt != null)
                {
                    knotenHec.Risikoklasse = schachtLangzeitExt.SchachtLangzeitExt_Risikoklasse;
                    knotenHec.ZulUeberstauhaeufigkeit = schachtLangzeitExt.SchachtLangzeitExt_ZulUeberstauhaeufigkeit;
                    knotenHec.ZulUeberflutungshaeufigkeit = schachtLangzeitExt.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit;
                }
            }
            return d;
        }

        /// <summary>
        /// The reverse of GetDataObjectHec: risk class and allowed frequencies are read back only
        /// when this node is a long-term shaft and the input is a KnotenHec.
        /// </summary>
        public override bool SetFromDataObjectHec(EvdaniaObjektDOHec itwhhec)
        {
            var ret = base.SetFromDataObjectHec(itwhhec);
            var schachtLangzeitExt = this as ISchachtLangzeitExt;
            if (schachtLangzeitExt != null)
            {
                var knotenHec = itwhhec as KnotenHec;
                if (knotenHec != null)
                {
                    schachtLangzeitExt.SchachtLangzeitExt_Risikoklasse = knotenHec.Risikoklasse;
                    schachtLangzeitExt.SchachtLangzeitExt_ZulUeberstauhaeufigkeit = knotenHec.ZulUeberstauhaeufigkeit;
                    schachtLangzeitExt.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit = knotenHec.ZulUeberflutungshaeufigkeit;
                }
            }

            return ret;
        }
    }

}
