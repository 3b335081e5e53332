/*
 * Models one rain gauge as a change-tracked business object: a point with station code, number,
 * elevation, and area and runoff totals. Persisted setters round where needed, mark the object
 * modified, run their validation rule and raise started/changed/finished notifications. The Gips*
 * properties forward to a lazily created display extension. ExecuteDbCommand writes either the
 * result column set or the master column set, chosen by its attribute type, and
 * Copy2Old/CopyFromOld snapshot and restore the master fields. Area totals are rebuilt from
 * referenced area objects, and reprojection and height changes come back as deferred actions for
 * the caller to run.
 */
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using DotSpatial.Projections;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Data.HECDataObjects;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using IMapObjekt = Evdania.Gis.Interfaces.IMapObjekt;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// The attributes register the class for result output and for the database model under the
    /// table name Regenschreiber. The interface list adds extension data, map and point geometry,
    /// projection and height transformation; the coordinate, reprojection and height members
    /// further down serve the geometry-related ones.
    /// </summary>
    [Serializable]
    [HEConnect(true)]
    [Description("")]
    [ResultOutput("Regenschreiber", true)]
    [DBModel("Regenschreiber", true)]
    public class RegenschreiberDO : ModellObjektDO, IGipsObjectExt, IExtendedObject, IGeometrieObjekt, IMapObjekt, IProjectableGeometry, IPunctualGeometry, IHeigthTransformable
    {
        /// <summary>
        /// Backing extension for every Gips* property. While it is null or the shared
        /// GipsObjectExt.StandardObjekt, reads return the standard defaults. The first write
        /// through a Gips* setter replaces it with an instance created for this object, so writes
        /// do not go through to the shared standard instance.
        /// </summary>
        protected GipsObjectExt m_GipsObjectExt;
        
        /// <summary>
        /// Loads display extension data from preloaded extension tables, keyed first by table name
        /// and then by object Id. The base call runs first. When the GipsObjectExt table has an
        /// entry for this Id, any earlier extension is taken out of Extensions and a fresh one is
        /// built from the row. With no table or no entry for this Id, the current extension stays
        /// untouched.
        /// </summary>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            base.FillExtensionsFromDB(myExtTables);

            if (myExtTables.ContainsKey("GipsObjectExt"))
            {
                if (myExtTables["GipsObjectExt"].ContainsKey(this.Id))
                {
                    var row = myExtTables["GipsObjectExt"][this.Id];

                    // Taking the old instance out keeps Extensions from still holding the replaced
                    // extension after a reload.
                    if (m_GipsObjectExt != null)
                    {
                        Extensions.Remove(m_GipsObjectExt);
                    }
                    m_GipsObjectExt = new GipsObjectExt(this);

                    // A null row still leaves a fresh extension with default values in place of
                    // the old one.
                    if (row != null)
                    {
                        m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(row);
                    }
                }
            }
        }

        /// <summary>
        /// Installs an externally built extension. The previous one leaves Extensions, and the new
        /// one is added only if it is not already there. Calling this twice with the same instance
        /// therefore ends with a single entry: the second call removes it and adds it back.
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
        /// Reads fall back to the shared standard extension. The setter first swaps in an own
        /// instance, compares, and only on a real change calls SetModified and writes. A change
        /// notification is raised only when the system is an ExtranSystem with IsGips set. If
        /// EvdaniaSystem is null, ?. yields null and ?? false suppresses the notification. The
        /// other Gips* properties repeat this pattern.
        /// </summary>
        [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
        [Description("")]
        public long? GipsObjectExt_Handle
        {
            get
            {
                // Caching StandardObjekt in the field lets later setters recognise it by reference
                // and replace it before writing.
                if (m_GipsObjectExt == null)
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.Handle;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.Handle != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.Handle = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_Handle");
                    }
                }
            }
        }

        /// <summary>
        /// Read-only here. The name comes from whichever extension is current, which is the
        /// standard one if nothing was loaded or set.
        /// </summary>
        [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
        [Description("Name der Konfiguration zur Darstellung in GIPS")]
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

        [EvdaniaMetaData("GipsObjectExt_Redraw", -1, false, true, false, false, false)]
        [Description("")]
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
                    this.SetModified();
                    m_GipsObjectExt.Redraw = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_Redraw");
                    }
                }
            }
        }

        [EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1, true, false, true, false, false, -1, false)]
        [Description("")]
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
                    this.SetModified();
                    m_GipsObjectExt.ConfigurationId = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
                    }
                }
            }
        }

        [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1, true, false, true, false, false, -1, false)]
        [Description("")]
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
                // Unlike most Gips* setters, this one stores the new object without calling
                // SetModified.
                if (m_GipsObjectExt.ConfigurationObj != value)
                {
                    m_GipsObjectExt.ConfigurationObj = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
                    }
                }
            }
        }

        [EvdaniaMetaData("GipsObjectExt_ColorIndex", -1, true, false, false, false, false, -1, false)]
        [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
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
                if (m_GipsObjectExt.ColorIndex != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.ColorIndex = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                    }
                }
            }
        }

        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", -1, false, false, false, false, false, -1, false)]
        [Description("")]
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
                if (m_GipsObjectExt.ZusatzInfo != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.ZusatzInfo = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                    }
                }
            }
        }

        /// <summary>
        /// String != compares by value, so assigning an equal string counts as no change and raises
        /// nothing.
        /// </summary>
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, -1, false)]
        [Description("")]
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
                if (m_GipsObjectExt.ZusatzInfo2 != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.ZusatzInfo2 = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                    }
                }
            }
        }

        [EvdaniaMetaData("GipsObjectExt_LastHandle", -1, true, false, false, false, false, -1, false)]
        [Description("")]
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
                // Like the ConfigurationObj setter, this one changes the value without calling
                // SetModified.
                if (m_GipsObjectExt.LastHandle != value)
                {
                    m_GipsObjectExt.LastHandle = value;
                    if (((ExtranSystem)EvdaniaSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_LastHandle");
                    }
                }
            }
        }

        public override Int32 GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// Gauge number. Anzahl below counts only gauges whose Nummer is above zero.
        /// </summary>
        protected short m_Nummer;

        [ResultOutput("short")]
        [DBModel("short")]
        [Description("Nummer des Regenschreibers (für die Zuordnung von Flächen bei Extran)")]
        [EvdaniaMetaData("RegenschreiberDO_Nummer", -1, false, false, false, false, false)]
        public short Nummer
        {
            get
            {
                return m_Nummer;
            }
            set
            {
                // The setter pattern shared by the persisted properties: compare with the stored
                // value, and only on a change call SetModified and store. Then raise
                // PropertyChangedStarted, PropertyChanged and PropertyChangedFinished in that
                // order. Assigning the current value does nothing.
                bool lChanged = false;
                if (value != m_Nummer)
                {
                    SetModified();
                    m_Nummer = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("Nummer");
                if (lChanged)
                {
                    NotifyPropertyChanged("Nummer");
                    NotifyPropertyChangedFinished("Nummer");
                }
            }
        }
        /// <summary>
        /// Snapshot written by Copy2Old and restored by CopyFromOld. The other *Old fields work the
        /// same way for the master fields.
        /// </summary>
        protected short m_NummerOld;

        protected double m_FlaecheGesamt;

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RegenschreiberDO_FlaecheGesamt", 4, false, true, true, false, false, -1, true)]
        public double FlaecheGesamt
        {
            get
            {
                return m_FlaecheGesamt;
            }
            set
            {
                bool lChanged = false;
                // Rounding before the comparison makes values that agree to four decimals count as
                // unchanged. With 2.5 stored, setting 2.50004 rounds to 2.5 and nothing fires.
                value = Math.Round(value, 4);
                if (value != m_FlaecheGesamt)
                {
                    SetModified();
                    m_FlaecheGesamt = Math.Round(value, 4);

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("FlaecheGesamt");
                // The rule runs on every assignment, changed or not, and its boolean result is not
                // used here. Its fatal lower bound of zero is the check that flags a negative
                // area.
                ruleRegenschreiberFlaecheGesamt.IsValid(this);
                if (lChanged)
                {
                    NotifyPropertyChanged("FlaecheGesamt");
                    NotifyPropertyChangedFinished("FlaecheGesamt");
                }
            }
        }
        protected double m_FlaecheGesamtOld;
        /// <summary>
        /// Static rule built in the static constructor. Validate also runs it.
        /// </summary>
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiberFlaecheGesamt;

        protected double m_FlaecheDurchlaessig;

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Nicht befestigte Fläche")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RegenschreiberDO_FlaecheDurchlaessig", 4, false, true, true, false, false, -1, true)]
        public double FlaecheDurchlaessig
        {
            get
            {
                return m_FlaecheDurchlaessig;
            }
            set
            {
                bool lChanged = false;
                // Same four-decimal rounding as FlaecheGesamt, so this value and the total compare
                // at equal precision.
                value = Math.Round(value, 4);
                if (value != m_FlaecheDurchlaessig)
                {
                    SetModified();
                    m_FlaecheDurchlaessig = Math.Round(value, 4);

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("FlaecheDurchlaessig");
                ruleRegenschreiberFlaecheDurchlaessig.IsValid(this);
                if (lChanged)
                {
                    NotifyPropertyChanged("FlaecheDurchlaessig");
                    NotifyPropertyChangedFinished("FlaecheDurchlaessig");
                }
            }
        }
        protected double m_FlaecheDurchlaessigOld;
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiberFlaecheDurchlaessig;

        protected double m_FlaecheUndurchlaessig;

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Befestigte Fläche")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RegenschreiberDO_FlaecheUndurchlaessig", 4, false, true, true, false, false, -1, true)]
        public double FlaecheUndurchlaessig
        {
            get
            {
                return m_FlaecheUndurchlaessig;
            }
            set
            {
                bool lChanged = false;
                value = Math.Round(value, 4);
                if (value != m_FlaecheUndurchlaessig)
                {
                    SetModified();
                    m_FlaecheUndurchlaessig = Math.Round(value, 4);

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("FlaecheUndurchlaessig");
                ruleRegenschreiberFlaecheUndurchlaessig.IsValid(this);
                if (lChanged)
                {
                    NotifyPropertyChanged("FlaecheUndurchlaessig");
                    NotifyPropertyChangedFinished("FlaecheUndurchlaessig");
                }
            }
        }
        protected double m_FlaecheUndurchlaessigOld;
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiberFlaecheUndurchlaessig;

        /// <summary>
        /// The runoff values carry ResultOutput but no DBModel, so only ExecuteDbCommandResult
        /// writes them. They are stored without rounding, and the cross-field rule compares them at
        /// four decimals.
        /// </summary>
        protected double m_AbflussGesamt;

        [ResultOutput("double")]
        [Description("Abfluss von der Gesamtfläche")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenschreiberDO_AbflussGesamt", -1, false, false, false, false, false)]
        public double AbflussGesamt
        {
            get
            {
                return m_AbflussGesamt;
            }
            set
            {
                bool lChanged = false;
                if (value != m_AbflussGesamt)
                {
                    SetModified();
                    m_AbflussGesamt = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("AbflussGesamt");
                ruleRegenschreiberAbflussGesamt.IsValid(this);
                if (lChanged)
                {
                    NotifyPropertyChanged("AbflussGesamt");
                    NotifyPropertyChangedFinished("AbflussGesamt");
                }
            }
        }
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiberAbflussGesamt;

        /// <summary>
        /// Runoff from pervious areas. The class rule requires it to be no larger than
        /// AbflussGesamt.
        /// </summary>
        protected double m_AbflussDurchlaessig;

        [ResultOutput("double")]
        [Description("Abfluss von nicht befestigten Flächen")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenschreiberDO_AbflussDurchlaessig", -1, false, false, false, false, false)]
        public double AbflussDurchlaessig
        {
            get
            {
                return m_AbflussDurchlaessig;
            }
            set
            {
                bool lChanged = false;
                if (value != m_AbflussDurchlaessig)
                {
                    SetModified();
                    m_AbflussDurchlaessig = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("AbflussDurchlaessig");
                ruleRegenschreiberAbflussDurchlaessig.IsValid(this);
                if (lChanged)
                {
                    NotifyPropertyChanged("AbflussDurchlaessig");
                    NotifyPropertyChangedFinished("AbflussDurchlaessig");
                }
            }
        }
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiberAbflussDurchlaessig;

        /// <summary>
        /// Runoff from sealed areas. The class rule requires it, plus the pervious runoff, to match
        /// AbflussGesamt at four decimals.
        /// </summary>
        protected double m_AbflussUndurchlaessig;

        [ResultOutput("double")]
        [Description("Abfluss von befestigten Flächen")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenschreiberDO_AbflussUndurchlaessig", -1, false, false, false, false, false)]
        public double AbflussUndurchlaessig
        {
            get
            {
                return m_AbflussUndurchlaessig;
            }
            set
            {
                bool lChanged = false;
                if (value != m_AbflussUndurchlaessig)
                {
                    SetModified();
                    m_AbflussUndurchlaessig = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("AbflussUndurchlaessig");
                ruleRegenschreiberAbflussUndurchlaessig.IsValid(this);
                if (lChanged)
                {
                    NotifyPropertyChanged("AbflussUndurchlaessig");
                    NotifyPropertyChangedFinished("AbflussUndurchlaessig");
                }
            }
        }
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiberAbflussUndurchlaessig;

        /// <summary>
        /// Rain sum in millimetres. It is result-only and must not be negative.
        /// </summary>
        protected double m_Regensumme;

        [ResultOutput("double")]
        [Description("")]
        [Unit("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("RegenschreiberDO_Regensumme", -1, false, true, false, false, false)]
        public double Regensumme
        {
            get
            {
                return m_Regensumme;
            }
            set
            {
                bool lChanged = false;
                if (value != m_Regensumme)
                {
                    SetModified();
                    m_Regensumme = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("Regensumme");
                ruleRegenschreiberRegensumme.IsValid(this);
                if (lChanged)
                {
                    NotifyPropertyChanged("Regensumme");
                    NotifyPropertyChangedFinished("Regensumme");
                }
            }
        }
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiberRegensumme;

        /// <summary>
        /// Begin and end of rain have no validation rule. ExecuteDbCommandResult passes them,
        /// together with the command, through EvdaniaDateTimeConverter instead of assigning them
        /// directly.
        /// </summary>
        protected DateTime m_RegenBeginn;

        [ResultOutput("DateTime")]
        [Description("Beginn des Regens")]
        [EvdaniaMetaData("RegenschreiberDO_RegenBeginn", -1, false, true, false, false, false)]
        public DateTime RegenBeginn
        {
            get
            {
                return m_RegenBeginn;
            }
            set
            {
                bool lChanged = false;
                if (value != m_RegenBeginn)
                {
                    SetModified();
                    m_RegenBeginn = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("RegenBeginn");
                if (lChanged)
                {
                    NotifyPropertyChanged("RegenBeginn");
                    NotifyPropertyChangedFinished("RegenBeginn");
                }
            }
        }

        protected DateTime m_RegenEnde;

        [ResultOutput("DateTime")]
        [Description("Ende des Regens")]
        [EvdaniaMetaData("RegenschreiberDO_RegenEnde", -1, false, true, false, false, false)]
        public DateTime RegenEnde
        {
            get
            {
                return m_RegenEnde;
            }
            set
            {
                bool lChanged = false;
                if (value != m_RegenEnde)
                {
                    SetModified();
                    m_RegenEnde = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("RegenEnde");
                if (lChanged)
                {
                    NotifyPropertyChanged("RegenEnde");
                    NotifyPropertyChangedFinished("RegenEnde");
                }
            }
        }

        /// <summary>
        /// Station code, sized to five characters in the metadata, the database model and the
        /// result model. Its rule combines the CheckStation warning with a fatal length check of 5.
        /// </summary>
        protected string m_Station;

        [ResultOutput(5)]
        [DBModel(5)]
        [Description("Bezeichnung der Station")]
        [EvdaniaMetaData("RegenschreiberDO_Station", -1, false, true, false, false, false, 5)]
        public string Station
        {
            get
            {
                return m_Station;
            }
            set
            {
                bool lChanged = false;
                if (value != m_Station)
                {
                    SetModified();
                    m_Station = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("Station");
                ruleRegenschreiberStation.IsValid(this);
                if (lChanged)
                {
                    NotifyPropertyChanged("Station");
                    NotifyPropertyChangedFinished("Station");
                }
            }
        }
        protected string m_StationOld;
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiberStation;

        /// <summary>
        /// Interval width in minutes. It is written only by the result command and has no rule.
        /// </summary>
        protected int m_Intervallbreite;

        [ResultOutput("int")]
        [Description("Intervallbreite für die Daten")]
        [Unit("min", "min", "Minute")]
        [EvdaniaMetaData("RegenschreiberDO_Intervallbreite", -1, false, true, false, false, false)]
        public int Intervallbreite
        {
            get
            {
                return m_Intervallbreite;
            }
            set
            {
                bool lChanged = false;
                if (value != m_Intervallbreite)
                {
                    SetModified();
                    m_Intervallbreite = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("Intervallbreite");
                if (lChanged)
                {
                    NotifyPropertyChanged("Intervallbreite");
                    NotifyPropertyChangedFinished("Intervallbreite");
                }
            }
        }

        /// <summary>
        /// Precipitation series as time/value pairs with nullable values. The constructor creates
        /// it as an empty list. The setter compares list references, so changing the list's
        /// contents raises nothing, and it never calls SetModified. Neither database writer reads
        /// it.
        /// </summary>
        protected List<EvdaniaKeyValuePair<DateTime, double?>> m_Niederschlag;

        [Description("")]
        [EvdaniaMetaData("RegenschreiberDO_Niederschlag", -1, false, true, false, false, false)]
        public List<EvdaniaKeyValuePair<DateTime, double?>> Niederschlag
        {
            get
            {
                return m_Niederschlag;
            }
            set
            {
                bool lChanged = false;
                if (value != m_Niederschlag)
                {
                    m_Niederschlag = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("Niederschlag");
                if (lChanged)
                {
                    NotifyPropertyChanged("Niederschlag");
                    NotifyPropertyChangedFinished("Niederschlag");
                }
            }
        }

        /// <summary>
        /// Count of distinct Haltung values among the attached areas. InitStatistik normally fills
        /// it from AnzahlHaltungenTemp.
        /// </summary>
        protected int m_AnzahlHaltungen;

        [ResultOutput("int")]
        [DBModel("int")]
        [Description("")]
        [EvdaniaMetaData("RegenschreiberDO_AnzahlHaltungen", -1, false, true, true, false, false)]
        public int AnzahlHaltungen
        {
            get
            {
                return m_AnzahlHaltungen;
            }
            set
            {
                bool lChanged = false;
                if (value != m_AnzahlHaltungen)
                {
                    SetModified();
                    m_AnzahlHaltungen = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("AnzahlHaltungen");
                if (lChanged)
                {
                    NotifyPropertyChanged("AnzahlHaltungen");
                    NotifyPropertyChangedFinished("AnzahlHaltungen");
                }
            }
        }
        protected int m_AnzahlHaltungenOld;

        /// <summary>
        /// Written only by the master command and kept in the snapshot. The result command leaves
        /// it out.
        /// </summary>
        protected short m_InterneNummer;

        [DBModel("short")]
        [Description("Diese Nr. wird nur beim Einlesen alter Hystem-CSV-Dateien benötigt.")]
        [EvdaniaMetaData("RegenschreiberDO_InterneNummer", -1, false, false, false, false, false)]
        public short InterneNummer
        {
            get
            {
                return m_InterneNummer;
            }
            set
            {
                bool lChanged = false;
                if (value != m_InterneNummer)
                {
                    SetModified();
                    m_InterneNummer = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("InterneNummer");
                if (lChanged)
                {
                    NotifyPropertyChanged("InterneNummer");
                    NotifyPropertyChangedFinished("InterneNummer");
                }
            }
        }
        protected short m_InterneNummerOld;

        /// <summary>
        /// Elevation, rounded to two decimals; for example, 101.236 is stored as 101.24. Null is
        /// allowed and stays null. TransformHeigth adds height differences to it.
        /// </summary>
        protected double? m_ZKoordinate;

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("RegenschreiberDO_ZKoordinate", 2, true, true, false, false, false)]
        public double? ZKoordinate
        {
            get { return m_ZKoordinate; }
            set
            {
                bool lChanged = false;
                // Rounding first lets values that agree to two decimals count as unchanged, for
                // example setting 101.244 when 101.24 is stored.
                if (value.HasValue) value = Math.Round(value.Value, 2);
                if (value != m_ZKoordinate)
                {
                    SetModified();
                    m_ZKoordinate = (value.HasValue) ? (double?)Math.Round(value.Value, 2) : value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("ZKoordinate");
                if (lChanged)
                {
                    NotifyPropertyChanged("ZKoordinate");
                    NotifyPropertyChangedFinished("ZKoordinate");
                }
            }
        }
        protected double? m_ZKoordinateOld;

        /// <summary>
        /// Runoff from outer catchments. It is written only by the result command and has no
        /// validation rule.
        /// </summary>
        protected double m_AbflussAussengebiete;

        [ResultOutput("double")]
        [Description("Abfluss von Außengebieten")]
        [Unit("cbm", "cbm", "Kubikmeter ")]
        [EvdaniaMetaData("RegenschreiberDO_AbflussAussengebiete", -1, false, false, false, false, false)]
        public double AbflussAussengebiete
        {
            get
            {
                return m_AbflussAussengebiete;
            }
            set
            {
                bool lChanged = false;
                if (value != m_AbflussAussengebiete)
                {
                    SetModified();
                    m_AbflussAussengebiete = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("AbflussAussengebiete");
                if (lChanged)
                {
                    NotifyPropertyChanged("AbflussAussengebiete");
                    NotifyPropertyChangedFinished("AbflussAussengebiete");
                }
            }
        }

        /// <summary>
        /// Outer catchment area in hectares. Statistics fill it from the Gesamtflaeche of the
        /// referenced AussengebietDO objects, and it is rounded to four decimals like the other
        /// areas.
        /// </summary>
        protected double m_FlaecheAussengebiete;

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Fläche der Außengebiete")]
        [Unit("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("RegenschreiberDO_FlaecheAussengebiete", 4, false, true, true, false, false, -1, true)]
        public double FlaecheAussengebiete
        {
            get
            {
                return m_FlaecheAussengebiete;
            }
            set
            {
                bool lChanged = false;
                value = Math.Round(value, 4);
                if (value != m_FlaecheAussengebiete)
                {
                    SetModified();
                    m_FlaecheAussengebiete = Math.Round(value, 4);

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("FlaecheAussengebiete");
                ruleRegenschreiberFlaecheAussengebiete.IsValid(this);
                if (lChanged)
                {
                    NotifyPropertyChanged("FlaecheAussengebiete");
                    NotifyPropertyChangedFinished("FlaecheAussengebiete");
                }
            }
        }
        protected double m_FlaecheAussengebieteOld;
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiberFlaecheAussengebiete;

        /// <summary>
        /// The single point that holds this gauge's X and Y. XKoordinate and YKoordinate read from
        /// it, and their setters replace it with a new point.
        /// </summary>
        protected Point m_Geometry;

        [ResultOutput("NetTopologySuite.Geometries.Point")]
        [DBModel("NetTopologySuite.Geometries.Point")]
        [Description("")]
        [EvdaniaMetaData("RegenschreiberDO_Geometry", -1, true, true, false, false, false)]
        public Point Geometry
        {
            get
            {
                return m_Geometry;
            }
            set
            {
                bool lChanged = false;
                if (value != m_Geometry)
                {
                    SetModified();
                    m_Geometry = value;

                    lChanged = true;
                }
                if (lChanged)
                    NotifyPropertyChangedStarted("Geometry");
                if (lChanged)
                {
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }
        /// <summary>
        /// Snapshot of the point reference taken by Copy2Old. CopyFromOld assigns the same
        /// reference back.
        /// </summary>
        protected Point m_GeometryOld;

        /// <summary>
        /// Cross-field rule, used by both Validate and ValidateClass.
        /// </summary>
        public static ValidationRule<RegenschreiberDO> ruleRegenschreiber;

        /// <summary>
        /// Turns on result output for this class. ResultTable names the table used for it.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        protected override string ResultTable
        {
            get
            {
                return "Regenschreiber";
            }
        }


        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Nummer"].Value = Nummer;
            command.Parameters["@FlaecheGesamt"].Value = FlaecheGesamt;
            command.Parameters["@FlaecheDurchlaessig"].Value = FlaecheDurchlaessig;
            command.Parameters["@FlaecheUndurchlaessig"].Value = FlaecheUndurchlaessig;
            command.Parameters["@AbflussGesamt"].Value = AbflussGesamt;
            command.Parameters["@AbflussDurchlaessig"].Value = AbflussDurchlaessig;
            command.Parameters["@AbflussUndurchlaessig"].Value = AbflussUndurchlaessig;
            command.Parameters["@Regensumme"].Value = Regensumme;
            command.Parameters["@RegenBeginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenBeginn);
            command.Parameters["@RegenEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenEnde);
            command.Parameters["@Station"].Value = Station;
            command.Parameters["@Intervallbreite"].Value = Intervallbreite;
            command.Parameters["@AnzahlHaltungen"].Value = AnzahlHaltungen;
            // A null elevation is passed through as the nullable value as it stands.
            command.Parameters["@ZKoordinate"].Value = ZKoordinate;
            command.Parameters["@AbflussAussengebiete"].Value = AbflussAussengebiete;
            command.Parameters["@FlaecheAussengebiete"].Value = FlaecheAussengebiete;
            // The point is stored as a BLOB produced by BLOBConverter.
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Turns on model (master) output alongside the result output.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Fills the master command: areas, station, count, InterneNummer, elevation, geometry,
        /// colour fields, name, Id, comment and timestamp. It holds none of the runoff, rain or
        /// interval values, which exist only on the result side.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Nummer"].Value = Nummer;
            command.Parameters["@FlaecheGesamt"].Value = FlaecheGesamt;
            command.Parameters["@FlaecheDurchlaessig"].Value = FlaecheDurchlaessig;
            command.Parameters["@FlaecheUndurchlaessig"].Value = FlaecheUndurchlaessig;
            command.Parameters["@Station"].Value = Station;
            command.Parameters["@AnzahlHaltungen"].Value = AnzahlHaltungen;
            command.Parameters["@InterneNummer"].Value = InterneNummer;
            command.Parameters["@ZKoordinate"].Value = ZKoordinate;
            command.Parameters["@FlaecheAussengebiete"].Value = FlaecheAussengebiete;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Snapshots the master field values, including colour, name and comment. Runoff, rain and
        /// date fields are not part of the snapshot.
        /// </summary>
        protected override void Copy2Old()
        {
            m_NummerOld = m_Nummer;
            m_FlaecheGesamtOld = m_FlaecheGesamt;
            m_FlaecheDurchlaessigOld = m_FlaecheDurchlaessig;
            m_FlaecheUndurchlaessigOld = m_FlaecheUndurchlaessig;
            m_StationOld = m_Station;
            m_AnzahlHaltungenOld = m_AnzahlHaltungen;
            m_InterneNummerOld = m_InterneNummer;
            m_ZKoordinateOld = m_ZKoordinate;
            m_FlaecheAussengebieteOld = m_FlaecheAussengebiete;
            m_GeometryOld = m_Geometry;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restores through the public setters, so each field that differs from its current value
        /// marks the object modified, runs its rule and raises notifications. Values that are
        /// already rounded come back unchanged from the rounding setters.
        /// </summary>
        protected override void CopyFromOld()
        {
            Nummer = m_NummerOld;
            FlaecheGesamt = m_FlaecheGesamtOld;
            FlaecheDurchlaessig = m_FlaecheDurchlaessigOld;
            FlaecheUndurchlaessig = m_FlaecheUndurchlaessigOld;
            Station = m_StationOld;
            AnzahlHaltungen = m_AnzahlHaltungenOld;
            InterneNummer = m_InterneNummerOld;
            ZKoordinate = m_ZKoordinateOld;
            FlaecheAussengebiete = m_FlaecheAussengebieteOld;
            Geometry = m_GeometryOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }


        /// <summary>
        /// Chooses the column set by the attribute type argument. ResultOutputAttribute selects the
        /// result writer, and any other type falls to the master writer.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }

        /// <summary>
        /// Uses &amp; instead of &amp;&amp;, so every rule runs even after one fails. The result is
        /// true only when the base check and all ten rules pass. Dates, interval width, counts and
        /// elevation have no rule here.
        /// </summary>
        public override Boolean Validate()
        {
            Boolean isOk = base.Validate();
            isOk &= ruleRegenschreiberFlaecheGesamt.IsValid(this);
            isOk &= ruleRegenschreiberFlaecheDurchlaessig.IsValid(this);
            isOk &= ruleRegenschreiberFlaecheUndurchlaessig.IsValid(this);
            isOk &= ruleRegenschreiberAbflussGesamt.IsValid(this);
            isOk &= ruleRegenschreiberAbflussDurchlaessig.IsValid(this);
            isOk &= ruleRegenschreiberAbflussUndurchlaessig.IsValid(this);
            isOk &= ruleRegenschreiberRegensumme.IsValid(this);
            isOk &= ruleRegenschreiberStation.IsValid(this);
            isOk &= ruleRegenschreiberFlaecheAussengebiete.IsValid(this);
            isOk &= ruleRegenschreiber.IsValid(this);
            return isOk;
        }

        /// <summary>
        /// Checks only the base class-level checks and the cross-field rule. The single-field rules
        /// are left to Validate and the setters.
        /// </summary>
        public override Boolean ValidateClass()
        {
            Boolean isOk = base.ValidateClass();
            isOk &= ruleRegenschreiber.IsValid(this);
            return isOk;
        }


        /// <summary>
        /// Copies station, elevation, name, Id, comment and timestamp from a RegenschreiberHec. Any
        /// other type returns false without touching this object. Geometry is then copied through
        /// the first interface pair that both sides implement. Every path after the type check
        /// returns true, even when no geometry pair matched.
        /// </summary>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            var ot = itwhhec as RegenschreiberHec;
            if (ot == null) return false;

            Station = ot.Station;
            ZKoordinate = ot.ZKoordinate;
            Name = ot.Name;
            // The Id is overwritten from the exchange object as well.
            Id = ot.Id;
            Kommentar = ot.Kommentar;
            LastModified = ot.LastModified;
            IPunctualGeometry ipgeo = this as IPunctualGeometry;
            IPunctualGeometryHec ipghec;
            if (ipgeo != null)
            {
                ipghec = itwhhec as IPunctualGeometryHec;
                if (ipghec != null)
                {
                    // Each coordinate setter rebuilds the point. Between these two lines, the new
                    // X is paired with the old Y.
                    ipgeo.XKoordinate = ipghec.XKoordinate;
                    ipgeo.YKoordinate = ipghec.YKoordinate;
                    return true;
                }
            }
            ILineGeometry ilgeo = this as ILineGeometry;
            ILineGeometryHec ilghec;
            if (ilgeo != null)
            {
                ilghec = ot as ILineGeometryHec;
                if (ilghec != null)
                {
                    HECConverterLineGeometry.Set(ilgeo, ilghec);
                    return true;
                }
            }
            IMultiPolygonGeometry imgeo = this as IMultiPolygonGeometry;
            if (imgeo != null)
            {
                IMultiPolygonGeometryHec imghec = itwhhec as IMultiPolygonGeometryHec;
                if (imghec != null)
                {
                    HECConverterMultiPolygonGeometry.Set(imgeo, imghec);
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Mirror of SetFromDataObjectHecGenerated. It fills a new exchange object from the same
        /// fields and copies the geometry through the first matching interface pair. The object is
        /// returned whether or not a pair matched.
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            var ot = new RegenschreiberHec();
            ot.Station = Station;
            ot.ZKoordinate = ZKoordinate;
            ot.Name = Name;
            ot.Id = this.Id;
            ot.Kommentar = Kommentar;
            ot.LastModified = LastModified;
            IPunctualGeometry ipgeo = this as IPunctualGeometry;
            IPunctualGeometryHec ipghec;
            if (ipgeo != null)
            {
                ipghec = ot as IPunctualGeometryHec;
                if (ipghec != null)
                {
                    // The coordinates are the four-decimal values reported by the getters, not the
                    // raw point values.
                    ipghec.XKoordinate = ipgeo.XKoordinate;
                    ipghec.YKoordinate = ipgeo.YKoordinate;
                    return ot;
                }
            }
            ILineGeometry ilgeo = this as ILineGeometry;
            ILineGeometryHec ilghec;
            if (ilgeo != null)
            {
                ilghec = ot as ILineGeometryHec;
                if (ilghec != null)
                {
                    HECConverterLineGeometry.Get(ilgeo, ilghec);
                    return ot;
                }
            }
            IMultiPolygonGeometry imgeo = this as IMultiPolygonGeometry;
            if (imgeo != null)
            {
                IMultiPolygonGeometryHec imghec = ot as IMultiPolygonGeometryHec;
                if (imghec != null)
                {
                    HECConverterMultiPolygonGeometry.Get(imgeo, imghec);
                    return ot;
                }
            }

            return ot;
        }

        /// <summary>
        /// GipsNo returns the static GIPSNO, which is the same for every instance.
        /// </summary>
        public override Int16 GipsNo { get { return GIPSNO; } }
        public static Int16 GIPSNO = 14;
        /// <summary>
        /// Prefix returned by GetNewNamePrefix.
        /// </summary>
        public static string NewNamePrefix = "RS";

        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }

        public RegenschreiberDO()
        {
            // Starts every gauge with an empty precipitation list, so Niederschlag is not null
            // until someone assigns null.
            Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
        }

        /// <summary>
        /// Builds the static validation rules once for the type. Each rule's lambda refers to its
        /// own static field, which has already been assigned by the time the lambda runs. Every
        /// single-field rule passes the property value and name to Validate, and its id is the hash
        /// code of the rule's name string.
        /// </summary>
        static RegenschreiberDO()
        {
            // Areas, runoffs and the rain sum share one check: a fatal lower bound of zero that
            // includes the bound itself. So 0 passes and -0.0001 fails.
            ruleRegenschreiberFlaecheGesamt = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiberFlaecheGesamt.Validate<double>(entity, entity.FlaecheGesamt),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0d, IncludeBoundaries = true, Typ = ValidationType.Fatal }
                },
                "ruleRegenschreiberFlaecheGesamt".GetHashCode(), "FlaecheGesamt");

            ruleRegenschreiberFlaecheDurchlaessig = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiberFlaecheDurchlaessig.Validate<double>(entity, entity.FlaecheDurchlaessig),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0d, IncludeBoundaries = true, Typ = ValidationType.Fatal }
                },
                "ruleRegenschreiberFlaecheDurchlaessig".GetHashCode(), "FlaecheDurchlaessig");

            ruleRegenschreiberFlaecheUndurchlaessig = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiberFlaecheUndurchlaessig.Validate<double>(entity, entity.FlaecheUndurchlaessig),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0d, IncludeBoundaries = true, Typ = ValidationType.Fatal }
                },
                "ruleRegenschreiberFlaecheUndurchlaessig".GetHashCode(), "FlaecheUndurchlaessig");

            ruleRegenschreiberAbflussGesamt = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiberAbflussGesamt.Validate<double>(entity, entity.AbflussGesamt),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0d, IncludeBoundaries = true, Typ = ValidationType.Fatal }
                },
                "ruleRegenschreiberAbflussGesamt".GetHashCode(), "AbflussGesamt");

            ruleRegenschreiberAbflussDurchlaessig = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiberAbflussDurchlaessig.Validate<double>(entity, entity.AbflussDurchlaessig),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0d, IncludeBoundaries = true, Typ = ValidationType.Fatal }
                },
                "ruleRegenschreiberAbflussDurchlaessig".GetHashCode(), "AbflussDurchlaessig");

            ruleRegenschreiberAbflussUndurchlaessig = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiberAbflussUndurchlaessig.Validate<double>(entity, entity.AbflussUndurchlaessig),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0d, IncludeBoundaries = true, Typ = ValidationType.Fatal }
                },
                "ruleRegenschreiberAbflussUndurchlaessig".GetHashCode(), "AbflussUndurchlaessig");

            ruleRegenschreiberRegensumme = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiberRegensumme.Validate<double>(entity, entity.Regensumme),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0d, IncludeBoundaries = true, Typ = ValidationType.Fatal }
                },
                "ruleRegenschreiberRegensumme".GetHashCode(), "Regensumme");

            ruleRegenschreiberStation = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiberStation.Validate<string>(entity, entity.Station),
                new CheckElement[]
                {
                    new CheckCondition<RegenschreiberDO>
                    {
                        // A failed CheckStation only raises a warning with the resource message.
                        // The length check beside it is fatal.
                        Condition = Me => Me.CheckStation(),
                        Message = GetResourceString("RegenschreiberDO_Station_ConditionValidator1"),
                        Typ = ValidationType.Warning
                    },
                    new CheckLength { Laenge = 5, Typ = ValidationType.Fatal }
                },
                "ruleRegenschreiberStation".GetHashCode(), "Station");

            ruleRegenschreiberFlaecheAussengebiete = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiberFlaecheAussengebiete.Validate<double>(entity, entity.FlaecheAussengebiete),
                new CheckElement[]
                {
                    new CheckDouble { Lower = 0d, IncludeBoundaries = true, Typ = ValidationType.Fatal }
                },
                "ruleRegenschreiberFlaecheAussengebiete".GetHashCode(), "FlaecheAussengebiete");

            // Rule bound to Name, in category Hystem, with every check fatal. Each partial runoff
            // must not exceed the total, the two parts must add up to the total at four decimals,
            // and a CheckUnique check is included.
            ruleRegenschreiber = new ValidationRule<RegenschreiberDO>(
                entity => ruleRegenschreiber.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<RegenschreiberDO>
                    {
                        // Example for the sum check: 1.20004 + 0.8 gives 2.00004, which rounds to
                        // 2.0 and matches a total of 2.0. A pair 1.2 + 0.9 against the same total
                        // fails.
                        Condition = Me => Me.AbflussDurchlaessig <= Me.AbflussGesamt,
                        Message = GetResourceString("RegenschreiberDO_CV_ConditionClassValidator1"),
                        Typ = ValidationType.Fatal,
                        Category = "Hystem"
                    },
                    new CheckCondition<RegenschreiberDO>
                    {
                        Condition = Me => Me.AbflussUndurchlaessig <= Me.AbflussGesamt,
                        Message = GetResourceString("RegenschreiberDO_CV_ConditionClassValidator2"),
                        Typ = ValidationType.Fatal,
                        Category = "Hystem"
                    },
                    new CheckCondition<RegenschreiberDO>
                    {
                        Condition = Me => Math.Round(Me.AbflussDurchlaessig + Me.AbflussUndurchlaessig, 4) == Math.Round(Me.AbflussGesamt, 4),
                        Message = GetResourceString("RegenschreiberDO_CV_ConditionClassValidator3"),
                        Typ = ValidationType.Fatal,
                        Category = "Hystem"
                    },
                    new CheckUnique<RegenschreiberDO> { Typ = ValidationType.Fatal, Category = "Hystem" }
                },
                "ruleRegenschreiber".GetHashCode(), "");
        }

        /// <summary>
        /// The explicit interface member forwards to the inherited Objektart.
        /// </summary>
        string IGeometrieObjekt.Objektart
        {
            get { return base.Objektart; }
        }

        public override Boolean CanBePartOfGroup()
        {
            return true;
        }

        /// <summary>
        /// Plain flag with no logic in this class. It is not written to the database and not part
        /// of the snapshot.
        /// </summary>
        private bool temporaer = false;

        public bool Temporaer
        {
            get { return temporaer; }
            set { temporaer = value; }
        }

        /// <summary>
        /// Returns null when there is no point, the point is empty, or X is NaN. Otherwise X is
        /// rounded to four decimals, so 10.00001 reads as 10.0.
        /// </summary>
        [Description("X-Koordinate")]
        [EvdaniaMetaData("RegenschreiberDO_XKoordinate", 4, true, true, false, false, false)]
        [Unit("m", "m", "Meter ")]
        public double? XKoordinate
        {
            get
            {
                if (Geometry == null || Geometry.IsEmpty || double.IsNaN(Geometry.X))
                    return null;
                else
                    return Math.Round(Geometry.X, 4);
            }
            set
            {
                // Compares with the rounded value. With 10.00001 held, setting 10.0 returns early
                // and leaves the point as it is.
                if (XKoordinate.Equals(value)) return;
                // A null X, or a Y that is currently missing, becomes NaN in the new point, and
                // the getter then reports null for that axis.
                double x = value ?? Double.NaN;
                double y = YKoordinate ?? Double.NaN;
                // The point is rebuilt instead of changed in place. The Geometry setter therefore
                // sees a new reference, marks the object modified and raises its notifications.
                this.Geometry = Geometry = GeometryUtils.CreatePoint(x, y);
                NotifyPropertyChanged("XKoordinate");
            }
        }

        [Description("Y-Koordinate")]
        [EvdaniaMetaData("RegenschreiberDO_YKoordinate", 4, true, true, false, false, false)]
        [Unit("m", "m", "Meter ")]
        public double? YKoordinate
        {
            get
            {
                if (Geometry == null || Geometry.IsEmpty || double.IsNaN(Geometry.Y))
                    return null;
                else
                    return Math.Round(Geometry.Y, 4);
            }
            set
            {
                if (YKoordinate.Equals(value)) return;
                // The locals are swapped: x holds the new Y and y the current X. CreatePoint(y, x)
                // therefore yields (current X, new Y).
                double x = value ?? Double.NaN;
                double y = XKoordinate ?? Double.NaN;
                this.Geometry = Geometry = GeometryUtils.CreatePoint(y, x);
                NotifyPropertyChanged("YKoordinate");
            }
        }

        /// <summary>
        /// Rain series linked to this gauge, read by GetGebietMittelwert. Neither database writer
        /// stores it.
        /// </summary>
        public RegenreiheDO Regenreihe { get; set; }

        /// <summary>
        /// Scratch totals filled by InitStatistikTemp or InitGruppenStatistikTemp. They reuse the
        /// metadata keys of the stored properties but have no rounding, rule, notification or
        /// change tracking.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("RegenschreiberDO_AnzahlHaltungen", -1, false, true, true)]
        public int AnzahlHaltungenTemp { get; set; }
        
        [Description("")]
        [EvdaniaMetaData("RegenschreiberDO_FlaecheGesamt", 4, false, true, true, false, false, -1, true)]
        [Unit("ha", "ha", "Hektar ")]
        public double FlaecheGesamtTemp { get; set; }

        [Description("Befestigte Fläche")]
        [EvdaniaMetaData("RegenschreiberDO_FlaecheUndurchlaessig", 4, false, true, true, false, false, -1, true)]
        [Unit("ha", "ha", "Hektar ")]
        public double FlaecheUndurchlaessigTemp { get; set; }

        [Description("Nicht befestigte Fläche")]
        [EvdaniaMetaData("RegenschreiberDO_FlaecheDurchlaessig", 4, false, true, true, false, false, -1, true)]
        [Unit("ha", "ha", "Hektar ")]
        public double FlaecheDurchlaessigTemp { get; set; }

        [Description("Fläche der Außengebiete")]
        [EvdaniaMetaData("RegenschreiberDO_FlaecheAussengebiete", 4, false, true, true, false, false, -1, true)]
        [Unit("ha", "ha", "Hektar ")]
        public double FlaecheAussengebieteTemp { get; set; }

        /// <summary>
        /// Recomputes the totals from ListRefs and assigns them through the stored setters. Those
        /// setters round the areas to four decimals, run the rules and raise notifications for
        /// values that changed. SetModified is then called even if nothing changed.
        /// </summary>
        public void InitStatistik()
        {
            InitStatistikTemp();

            FlaecheDurchlaessig = FlaecheDurchlaessigTemp;
            FlaecheGesamt = FlaecheGesamtTemp;
            FlaecheUndurchlaessig = FlaecheUndurchlaessigTemp;
            FlaecheAussengebiete = FlaecheAussengebieteTemp;
            AnzahlHaltungen = AnzahlHaltungenTemp;

            this.SetModified();
        }

        /// <summary>
        /// Sums the referenced areas into the scratch properties only. Example: sealed 0.5 ha on
        /// H1, pervious 0.3 ha on H1, and 0.2 ha without ParametersatzRef on H2 give a total of
        /// 1.0, sealed 0.5, pervious 0.3 and two Haltungen.
        /// </summary>
        public void InitStatistikTemp()
        {
            double flaecheDurchlaessig = 0;
            double flaecheUndurchlaessig = 0;
            double flaecheGesamt = 0;
            double flaecheAussengebiete = 0;
            HashSet<string> gezaehlteHaltungen = new HashSet<string>();
            foreach (BusinessEntity i in this.ListRefs)
            {
                if (i is FlaecheDO)
                {
                    FlaecheDO flaeche = i as FlaecheDO;
                    flaecheGesamt += flaeche.Groesse;
                    // Areas without a parameter set, or with a type other than Befestigt or
                    // Unbefestigt, still add to the total but to neither split. So the split can
                    // sum to less than the total.
                    if (flaeche.ParametersatzRef != null)
                    {
                        if (flaeche.Typ == ETypFlaechenArt2.Befestigt)
                            flaecheUndurchlaessig += flaeche.Groesse;
                        else if(flaeche.Typ == ETypFlaechenArt2.Unbefestigt)
                            flaecheDurchlaessig += flaeche.Groesse;
                    }

                    string tmpHaltung = flaeche.Haltung;
                    // A HashSet keeps the count distinct. Areas that share a Haltung count once,
                    // and an empty or null Haltung is not counted.
                    if (!string.IsNullOrEmpty(tmpHaltung) && !gezaehlteHaltungen.Contains(tmpHaltung))
                        gezaehlteHaltungen.Add(tmpHaltung);

                }
                else if (i is AussengebietDO)
                {
                    // Outer catchments add only to their own sum and not to the total area.
                    flaecheAussengebiete += ((AussengebietDO)i).Gesamtflaeche;
                }
            }
            FlaecheDurchlaessigTemp = flaecheDurchlaessig;
            FlaecheGesamtTemp = flaecheGesamt;
            FlaecheUndurchlaessigTemp = flaecheUndurchlaessig;
            FlaecheAussengebieteTemp = flaecheAussengebiete;
            AnzahlHaltungenTemp = gezaehlteHaltungen.Count;
        }

        /// <summary>
        /// Group variant: only areas whose Id is in elemente contribute. The scratch totals are
        /// overwritten just as in InitStatistikTemp.
        /// </summary>
        public void InitGruppenStatistikTemp(HashSet<int> elemente)
        {
            double flaecheDurchlaessig = 0;
            double flaecheUndurchlaessig = 0;
            double flaecheGesamt = 0;
            double flaecheAussengebiete = 0;

            HashSet<string> gezaehlteHaltungen = new HashSet<string>();

            foreach (BusinessEntity i in this.ListRefs)
            {
                // The elemente filter applies only to areas. Every AussengebietDO in ListRefs is
                // added regardless of its Id.
                if (i is FlaecheDO && elemente.Contains(i.Id) )
                {
                    FlaecheDO flaeche = i as FlaecheDO;
                    flaecheGesamt += flaeche.Groesse;
                    // This variant has no ParametersatzRef check, and every type other than
                    // Befestigt goes to the pervious sum. So sealed plus pervious here always
                    // equals the total.
                    if (flaeche.Typ == ETypFlaechenArt2.Befestigt)
                        flaecheUndurchlaessig += flaeche.Groesse;
                    else
                        flaecheDurchlaessig += flaeche.Groesse;

                    // There is no emptiness test here, so a null or empty Haltung is counted as
                    // one more distinct entry.
                    string tmpHaltung = flaeche.Haltung;
                    if (!gezaehlteHaltungen.Contains(tmpHaltung))
                        gezaehlteHaltungen.Add(tmpHaltung);
                }
                else if (i is AussengebietDO)
                {
                    flaecheAussengebiete += ((AussengebietDO) i).Gesamtflaeche;
                }
            }
            FlaecheDurchlaessigTemp = flaecheDurchlaessig;
            FlaecheGesamtTemp = flaecheGesamt;
            FlaecheUndurchlaessigTemp = flaecheUndurchlaessig;
            FlaecheAussengebieteTemp = flaecheAussengebiete;
            AnzahlHaltungenTemp = gezaehlteHaltungen.Count;
        }

        /// <summary>
        /// Updates the stored totals by one area without a full recount. Each += goes through a
        /// rounding setter. For example, a total of 1.2 plus a 0.35 sealed area gives 1.55, and the
        /// sealed total rises by 0.35. Every non-Befestigt type goes to the pervious total.
        /// </summary>
        public void AddFlaeche(FlaecheDO flaeche)
        {
            FlaecheGesamt += flaeche.Groesse;
            if (flaeche.Typ == ETypFlaechenArt2.Befestigt)
                FlaecheUndurchlaessig += flaeche.Groesse;
            else
                FlaecheDurchlaessig += flaeche.Groesse;
        }


        /// <summary>
        /// After the base handling, a change of X or Y widens the system's boundary with the new
        /// coordinates, but only while validation is on. A Geometry change is passed on as X and Y
        /// notifications, so listeners bound to the coordinates update.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            if (property == "XKoordinate" || property == "YKoordinate")
            {
                if (this.evdaniaSystem != null && this.evdaniaSystem.DoValidation)
                {
                    this.evdaniaSystem.SystemBoundaries.AddCoordinate(XKoordinate,YKoordinate);
                }
            }
            else if (property == "Geometry")
            {
                NotifyPropertyChanged("XKoordinate");
                NotifyPropertyChanged("YKoordinate");
            }
        }
        /// <summary>
        /// The reverse of AddFlaeche, with the same type split. If a total drops below zero, the
        /// setter's rule sees a value that fails its fatal lower bound.
        /// </summary>
        public void RemoveFlaeche(FlaecheDO flaeche)
        {
            FlaecheGesamt -= flaeche.Groesse;
            if (flaeche.Typ == ETypFlaechenArt2.Befestigt)
                FlaecheUndurchlaessig -= flaeche.Groesse;
            else
                FlaecheDurchlaessig -= flaeche.Groesse;
        }


        /// <summary>
        /// Counts the gauges in the system whose Nummer is above zero. A null list from GetList
        /// gives 0.
        /// </summary>
        public static int Anzahl(EvdaniaSystem system)
        {
            var liste = system.GetList<RegenschreiberDO>(r => r.Nummer > 0);
            if (liste != null)
                return liste.Count;
            else return 0;
        }

        /// <summary>
        /// An empty or null station is accepted. Otherwise the station needs 4 or 5 characters and
        /// must equal its own upper-case form. For example, "AB12" passes, "ab12" fails, and
        /// "ABC123" fails on length.
        /// </summary>
        public bool CheckStation()
        {
            if (string.IsNullOrEmpty(Station))
                return true;

            if (Station.Length < 4 || Station.Length > 5)
                return false;

            // ToUpper without a culture argument uses the current culture for this comparison.
            string uppStation = Station.ToUpper();
            if (uppStation != Station)
                return false;

            // Upper-case umlauts already match their upper-case form, and ß stays ß under ToUpper.
            // So these characters are rejected explicitly; "ÄB12" fails here.
            char[] backChars = {'Ä', 'Ü', 'Ö', 'ß'};
            if (uppStation.IndexOfAny(backChars) != -1)
                return false;

            return true;
        }

        /// <summary>
        /// Marks the object as being deleted first. It then deletes every referenced
        /// RegenschreiberZuordnungDO through the system before the base deletion runs.
        /// </summary>
        public override void Delete()
        {
            this.IsBeingDeleted = true;
            var zuordnungenToDelete = new List<RegenschreiberZuordnungDO>();
            // The assignments are collected into a separate list first, so the deletions do not
            // run while ListRefs is being enumerated.
            foreach (var e in ListRefs)
            {
                var tmpZuordnung = e as RegenschreiberZuordnungDO;
                if (tmpZuordnung != null)
                    zuordnungenToDelete.Add(tmpZuordnung);
            }

            foreach (var e in zuordnungenToDelete)
            {
                evdaniaSystem.Delete(e);
            }
            
            base.Delete();
        }

        /// <summary>
        /// Maps a label key to display text. Fixed keys cover name, comment, station and elevation.
        /// The result is an empty string when the elevation is null or the key matches nothing.
        /// </summary>
        public override string GetGipsProperty(string content)
        {
            var ret = "";
            switch (content)
            {
                case "name":
                    ret = Name;
                    break;
                case "kommentar":
                    ret = Kommentar;
                    break;
                // The elevation is formatted with nfiNetzplan. For example, 123.456 gives "123.46"
                // here and "123.456" under gelaendehoehe3.
                case "gelaendehoehe2":
                    if (ZKoordinate.HasValue)
                        ret = ZKoordinate.Value.ToString("0.00", nfiNetzplan);
                    break;
                case "gelaendehoehe3":
                    if (ZKoordinate.HasValue)
                        ret = ZKoordinate.Value.ToString("0.000", nfiNetzplan);
                    break;
                case "station":
                    ret = Station;
                    break;
                default:
                    // Any other key is read by reflection as a public property name; a property
                    // whose value is null gives an empty string.
                    var prop = this.GetType().GetProperty(content);
                    if (prop != null)
                    {
                        ret = prop.GetValue(this, null)?.ToString() ?? "";
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Passes the point through GetValidGeometryOrNull, so callers get either a point that
        /// check accepts or null.
        /// </summary>
        public Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(this.Geometry);
        }

        /// <summary>
        /// Returns this object unchanged when there is no ExtranSystem or reference system, when a
        /// coordinate is missing, or when the system already uses one of the four listed EPSG
        /// codes. Otherwise a clone is reprojected to EPSG 31467, and the original keeps its
        /// coordinates.
        /// </summary>
        public RegenschreiberDO GetProjectedCloneIfRequ()
        {
            var extranSystem = this.evdaniaSystem as ExtranSystem;
            if (extranSystem == null || extranSystem.Koordinatenbezugssystem == null) return this;
            if (XKoordinate == null || YKoordinate == null) return this;
            int[] aSystemKbs = { 31466, 31467, 31468, 31469 };
            foreach (int epsg in aSystemKbs)
            {
                ProjectionInfo pi = ProjectionInfo.FromEpsgCode(epsg);
                if (extranSystem.Koordinatenbezugssystem == pi)
                    return this;
            }
            var pBessel = ProjectionInfo.FromEpsgCode(31467);
            var clonedRegenschreiber = this.Clone<RegenschreiberDO>();
            var xyCoords = new[] { XKoordinate.Value, YKoordinate.Value };
            // A null elevation enters the reprojection as 0. The clone's ZKoordinate is then set
            // to the reprojected value instead of staying null.
            var z = new double[] { ZKoordinate ?? 0 };
            DotSpatial.Projections.Reproject.ReprojectPoints(xyCoords, z, extranSystem.Koordinatenbezugssystem, pBessel, 0, 1);
            clonedRegenschreiber.XKoordinate = xyCoords[0];
            clonedRegenschreiber.YKoordinate = xyCoords[1];
            clonedRegenschreiber.ZKoordinate = z[0];
            return clonedRegenschreiber;
        }

        /// <summary>
        /// Picks the source projection from the first character of X's default string form. For
        /// example, 3512345.67 starts with '3' and maps to EPSG 31467. Any other leading character,
        /// such as '-' or '1', leaves the coordinates unchanged.
        /// </summary>
        public void ProjectFromGKKToSystemKBS()
        {
            try
            {
                ProjectionInfo pBessel = null;
                // A null X makes .Value throw. The catch logs the exception, and nothing has been
                // changed by then.
                var tmpChar = XKoordinate.Value.ToString().ToCharArray()[0];
                switch (tmpChar)
                {
                    case '2':
                        pBessel = ProjectionInfo.FromEpsgCode(31466);
                        break;
                    case '3':
                        pBessel = ProjectionInfo.FromEpsgCode(31467);
                        break;
                    case '4':
                        pBessel = ProjectionInfo.FromEpsgCode(31468);
                        break;
                    case '5':
                        pBessel = ProjectionInfo.FromEpsgCode(31469);
                        break;
                }

                if (pBessel == null) return;

                var extranSystem = this.evdaniaSystem as ExtranSystem;
                if (extranSystem == null || extranSystem.Koordinatenbezugssystem == null) return;

                var xyCoords = new[] { XKoordinate.Value, YKoordinate.Value };
                // Unlike the clone method, this one requires an elevation. A null Z throws before
                // any coordinate is written, and the exception is logged.
                var z = new double[] { ZKoordinate.Value };
                DotSpatial.Projections.Reproject.ReprojectPoints(xyCoords, z, pBessel, extranSystem.Koordinatenbezugssystem, 0, 1);
                this.XKoordinate = xyCoords[0];
                this.YKoordinate = xyCoords[1];
                this.ZKoordinate = z[0];
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Computes the target coordinates now but returns the assignment as an action. The caller
        /// can compute all points first and apply the changes afterwards. The result is null when a
        /// coordinate is missing, or when ignore0Coords is set and X or Y is exactly 0.
        /// </summary>
        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            if (XKoordinate == null || YKoordinate == null) return null;
            if (ignore0Coords)
            {
                if (XKoordinate.Equals(0d) || YKoordinate.Equals(0d))
                    return null;
            }
            var xyCoords = new[] { XKoordinate.Value, YKoordinate.Value };
            // The height array stays at zero and is not written back, so only X and Y change when
            // the action runs.
            var z = new double[1];
            DotSpatial.Projections.Reproject.ReprojectPoints(xyCoords, z, pSource, 0, pTarget, 0, dt, 0, 1);
            Action mySetter = () =>
            {
                this.XKoordinate = xyCoords[0];
                this.YKoordinate = xyCoords[1];
            };
            return mySetter;
        }

        /// <summary>
        /// Replaces the point directly, without the rounding, equality check or coordinate
        /// notifications of the X/Y setters.
        /// </summary>
        public void SetCoords(double xCoord, double yCoord)
        {
            Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);

        }

        /// <summary>
        /// Averages precipitation at one point in time over the distinct rain series of the given
        /// gauges. A series linked to several gauges counts once. A series with no value at that
        /// time still counts in the divisor. For example, values 4.0 and none give 4.0 / 2 = 2.0.
        /// </summary>
        public static double GetGebietMittelwert(HashSet<RegenschreiberDO> liste, DateTime zeitpunkt)
        {
            double tmpRet = 0;
            var dictRegenreihen = new HashSet<RegenreiheDO>();
            foreach (var rschr in liste)
            {
                if (rschr.Regenreihe == null) continue;
                dictRegenreihen.Add(rschr.Regenreihe);
            }

            foreach (var reihe in dictRegenreihen)
            {
                double niederschlag;
                if (reihe.TryGetValueByTime(zeitpunkt, out niederschlag))
                {
                    tmpRet += niederschlag;
                }
            }

            // Without any series the result is 0 instead of a division by zero.
            if (dictRegenreihen.Count == 0)
                return 0;

            return tmpRet / dictRegenreihen.Count;
        }

        /// <summary>
        /// Only a point geometry can create a rain gauge. Every other geometry type returns false.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            if (geometryType == typeof (Point))
                return true;

            return false;
        }

        /// <summary>
        /// Asks the transformer for the height difference at this X/Y for the new height system. On
        /// success, it returns an action that applies the difference later. On error, it records a
        /// fatal validation message, sets errOccured and returns null. Missing coordinates, or zero
        /// coordinates when ignoring them, also return null without an error.
        /// </summary>
        public Action TransformHeigth(IHeigthTransformer htransformer, global::EHbs newHBS, bool ingnoreNullKoords, ref bool errOccured)
        {
            if (XKoordinate == null || YKoordinate == null) return null;
            if (ingnoreNullKoords)
            {
                if (XKoordinate.Equals(0d) || YKoordinate.Equals(0d))
                    return null;
            }
            string errMessage = string.Empty;
            var heigthdiff = htransformer.TransformHeigth(this.XKoordinate ?? 0d, this.YKoordinate ?? 0d, newHBS, ref errMessage);
            if (string.IsNullOrEmpty(errMessage))
                return () => TransformHeigth(heigthdiff);

            this.evdaniaSystem.Validator.AddErrorMessage(ValidationType.Fatal, this.Name, this.GetDisplayName(), errMessage, Resources.HOEHENTRANSFORMATION);
            errOccured = true;
            return null;
        }
        
        /// <summary>
        /// Adds the difference to the elevation. A null elevation stays null, because lifted
        /// addition with null yields null. The setter rounds the sum to two decimals.
        /// </summary>
        public virtual void TransformHeigth(double heigthdiff)
        {
            this.ZKoordinate = ZKoordinate + heigthdiff;
        }
    }
}
