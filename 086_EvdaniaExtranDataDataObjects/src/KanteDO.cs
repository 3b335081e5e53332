/*
 * Base class for every edge between two nodes in the network. It stores the upper and lower node
 * both by name and by resolved KnotenDO reference, and it carries GIPS display values, initial
 * simulation values and event-balancing settings. Setting a node name resolves its reference
 * through SetReferenceName, and setting a reference writes the name back through SetReference. The
 * resulting change notifications reach InternalPropertyChanged, which rebuilds the line geometry
 * and its Z values. Static ValidationRule fields check node names, text lengths, name uniqueness
 * and parallel edges, and Validate runs them together. During a simulation CheckEreignistrennung
 * is called once per step and collects closed events, which BerechneEreignisHaeufigkeit later
 * counts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using DotSpatial.Projections;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.IO;
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.DataObjects
{
    //*ref* WAS-3633
    [Serializable]
    [HEConnect(true)]

    [Description("Basisklasse für alle Kanten")]

    public abstract class KanteDO : 
        ElementDO,
        Evdania.Extran.Data.DataObjects.IGipsObjectExt,
        IExtendedObject,
        IGeometrieObjekt,
        IMapObjekt,
        Evdania.Extran.Simulation.Netzobjekte.IEreignisbilanzierung,
        IProjectableGeometry,
        IHeigthTransformable,
        ILineGeometry
    {
        /// <summary>
        /// Die Namen der Eigenschaften, deren Änderung eine Kante meldet.
        /// </summary>
        public static class KanteDOPropertyNames
        {
            /// <summary>
            /// Each value equals the literal passed to NotifyPropertyChanged in the matching setter
            /// below, so a listener comparing against these constants sees those events.
            /// </summary>
            public const string SchachtOben = "SchachtOben";
            public const string SchachtUnten = "SchachtUnten";
        }

        /// <summary>
        /// Stays null until it is loaded, set through SetGipsObjectExt, or read through a
        /// GipsObjectExt_ accessor. Those getters fall back to the shared StandardObjekt. Those
        /// setters first replace the shared object with one owned by this edge and only then write.
        /// </summary>
        protected GipsObjectExt m_GipsObjectExt = null;
        /// <summary>
        /// Looks up the row for this element's Id in the "GipsObjectExt" table of the loaded
        /// extension tables. If the table or the Id is missing, the current extension stays as it
        /// is. A matching key always produces a fresh extension object, and that object is filled
        /// only when the row itself is non-null.
        /// </summary>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            base.FillExtensionsFromDB(myExtTables);
            if (myExtTables.ContainsKey("GipsObjectExt") && myExtTables["GipsObjectExt"].ContainsKey(Id))
            {
                DataRow currentRow = myExtTables["GipsObjectExt"][Id];
                if (m_GipsObjectExt != null)
                {
                    // The previous instance is taken out of Extensions before it is replaced, so
                    // the list does not keep it next to its successor.
                    Extensions.Remove(m_GipsObjectExt);
                }
                m_GipsObjectExt = new GipsObjectExt(this);
                if (currentRow != null)
                {
                    m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(currentRow);
                }
            }
        }
        /// <summary>
        /// Installs an extension that was built elsewhere. The old one leaves Extensions, the new
        /// one is added only if not already present, and the field then points to it. Unlike the
        /// property setters, this neither calls SetModified nor raises a notification.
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

        /* Erweiterung als Part-Member */ 
        [Description("")] 
        [EvdaniaMetaData("GipsObjectExt_Handle", SortIndex = -1, ReadOnly = true, Validate = true, NotifyActive = true, ModelOutput = false)]
        public long? GipsObjectExt_Handle
        {
            // Reading with no extension assigns the shared StandardObjekt to the field. Later
            // reads therefore return its values until a setter gives this edge its own extension.
            get
            {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.Handle;
            }
            set
            {
                // A setter never writes into the shared StandardObjekt. If the field is null or
                // still points to it, a new extension owned by this edge is created first, so the
                // defaults seen by other edges stay unchanged.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                // Only a real change calls SetModified and, in a GIPS system, raises the
                // notification. Assigning the same handle twice does nothing the second time.
                if (m_GipsObjectExt.Handle != value)
                {
                    SetModified();
                    m_GipsObjectExt.Handle = value;
                    // The null-conditional plus ?? false treats a missing system as non-GIPS, so
                    // an edge that is not attached to a system never raises this notification.
                    if (EvdaniaSystem?.IsGips ?? false)
                        NotifyPropertyChanged("GipsObjectExt_Handle");
                }
            }
        } 
         
        /* Erweiterung als Part-Member */ 
        [Description("Name der Konfiguration zur Darstellung in GIPS")] 
        [EvdaniaMetaData("GipsObjectExt_Configuration", SortIndex = -1, ReadOnly = false, Validate = true, NotifyActive = true, ModelOutput = false)]
        public string GipsObjectExt_Configuration
        {
            get
            {
                // This class gives no setter for the configuration name. The value is read from
                // whichever extension the field currently holds, which may be the shared default.
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.Configuration;
            }
        } 
         
        /* Erweiterung als Part-Member */ 
        [Description("")] 
        [EvdaniaMetaData("GipsObjectExt_Redraw", SortIndex = -1, ReadOnly = false, Validate = true, NotifyActive = false, ModelOutput = true, SaveModus = WriteMode.SaveIfDefaultValue)]
        public bool GipsObjectExt_Redraw
        {
            get
            {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.Redraw;
            }
            set
            {
                // Uses the same copy-before-write step as the handle. According to its metadata,
                // Redraw is part of model output and is saved even when it has its default value.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.Redraw != value)
                {
                    SetModified();
                    m_GipsObjectExt.Redraw = value;
                    if (EvdaniaSystem?.IsGips ?? false)
                        NotifyPropertyChanged("GipsObjectExt_Redraw");
                }
            }
        } 
         
        /* Erweiterung als Part-Member */ 
        [Description("")] 
        [EvdaniaMetaData("GipsObjectExt_ConfigurationId", SortIndex = -1, ReadOnly = true, Validate = false, NotifyActive = true, ModelOutput = false)]
        public int? GipsObjectExt_ConfigurationId
        {
            get
            {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ConfigurationId;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.ConfigurationId != value)
                {
                    SetModified();
                    m_GipsObjectExt.ConfigurationId = value;
                    if (EvdaniaSystem?.IsGips ?? false)
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
                }
            }
        } 
         
        /* Erweiterung als Part-Member */ 
        [Description("")] 
        [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", SortIndex = -1, ReadOnly = true, Validate = false, NotifyActive = true, ModelOutput = false)]
        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get
            {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ConfigurationObj;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                // Unlike most setters of this group, this one has no SetModified call. Assigning
                // only a configuration object therefore raises the GIPS notification but does not
                // flag the edge as modified.
                if (m_GipsObjectExt.ConfigurationObj != value)
                {
                    m_GipsObjectExt.ConfigurationObj = value;
                    if (EvdaniaSystem?.IsGips ?? false)
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
                }
            }
        } 
         
        /* Erweiterung als Part-Member */ 
        [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")] 
        [EvdaniaMetaData("GipsObjectExt_ColorIndex", SortIndex = -1, ReadOnly = true, Validate = false, NotifyActive = false, ModelOutput = false)]
        public short? GipsObjectExt_ColorIndex
        {
            get
            {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ColorIndex;
            }
            set
            {
                // Follows the same pattern as the other value setters: copy before write,
                // SetModified on change, then the GIPS-only notification.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.ColorIndex != value)
                {
                    SetModified();
                    m_GipsObjectExt.ColorIndex = value;
                    if (EvdaniaSystem?.IsGips ?? false)
                        NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                }
            }
        } 
         
        /* Erweiterung als Part-Member */ 
        [Description("")] 
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", SortIndex = -1, ReadOnly = false, Validate = false, NotifyActive = false, ModelOutput = false)]
        public bool GipsObjectExt_ZusatzInfo
        {
            get
            {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ZusatzInfo;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.ZusatzInfo != value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo = value;
                    if (EvdaniaSystem?.IsGips ?? false)
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                }
            }
        } 
         
        /* Erweiterung als Part-Member */ 
        [Description("")] 
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", SortIndex = -1, ReadOnly = false, Validate = false, NotifyActive = false, ModelOutput = false)]
        public string GipsObjectExt_ZusatzInfo2
        {
            get
            {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.ZusatzInfo2;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.ZusatzInfo2 != value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo2 = value;
                    if (EvdaniaSystem?.IsGips ?? false)
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                }
            }
        } 
         
        /* Erweiterung als Part-Member */ 
        [Description("")] 
        [EvdaniaMetaData("GipsObjectExt_LastHandle", SortIndex = -1, ReadOnly = true, Validate = false, NotifyActive = true, ModelOutput = false)]
        public long? GipsObjectExt_LastHandle
        {
            get
            {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.LastHandle;
            }
            set
            {
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                // As with ConfigurationObj, a change here raises the GIPS notification without
                // calling SetModified.
                if (m_GipsObjectExt.LastHandle != value)
                {
                    m_GipsObjectExt.LastHandle = value;
                    if (EvdaniaSystem?.IsGips ?? false)
                        NotifyPropertyChanged("GipsObjectExt_LastHandle");
                }
            }
        } 

        /// <summary>
        /// Returns 0 for every edge that does not override it.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// Referenz KnotenDO zu Object
        /// </summary>
        [Description("Name des oberen Schachts")]
        [ResultOutput(30)]            
        [DBModel(30)]        
        [EvdaniaMetaData("KanteDO_SchachtOben", GuiLabel = "SchachtOben", DataType = PropertyDataType.String, ReadOnly = false, Validate = true, Length = 30, NotifyActive = true, ModelOutput = true, SortIndex = 1)]
        public string SchachtOben
        {
            get
            {
                return m_SchachtOben;
            }
            set
            {
                bool changed = false;
                #region TrimEnd
                // When the system enables TrimEnd, trailing whitespace is removed before the
                // comparison. "S1 " and "S1" therefore count as the same name and do not mark a
                // change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                #endregion TrimEnd
                if (value != m_SchachtOben)
                {
                    SetModified();
                    m_SchachtOben = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("SchachtOben");
                // Resolution runs on every assignment, even when the name did not change.
                // Reassigning the same name therefore re-resolves the reference against the
                // current set of nodes.
                SetReferenceName<KnotenDO>(ref m_SchachtObenRef, m_SchachtOben);
                // Both the name rule and the reference rule are evaluated before the change
                // notifications go out.
                ruleKanteSchachtOben.IsValid(this);
                ruleKanteSchachtObenRef.IsValid(this);
                if (changed)
                {
                    // SchachtObenRef is announced together with the name because SetReferenceName
                    // may have replaced the reference. InternalPropertyChanged reacts to both
                    // names by rebuilding the geometry.
                    NotifyPropertyChanged("SchachtOben");
                    NotifyPropertyChanged("SchachtObenRef");
                    NotifyPropertyChangedFinished("SchachtOben");
                }
            }
        }
        /// <summary>
        /// Name of the upper node as stored and written out. m_SchachtObenRef holds the resolved
        /// node, and the setters keep the two in step through SetReferenceName and SetReference.
        /// </summary>
        protected string m_SchachtOben;

        private KnotenDO m_SchachtObenRef;
        /// <summary>
        /// The lambda refers to this static field itself. That works because the lambda runs only
        /// when IsValid is called, after the field has been initialised. The first condition
        /// reports error messages under the category "ExtranZebev", the second under "EXTRAN".
        /// </summary>
        public static ValidationRule<KanteDO> ruleKanteSchachtOben =
            new ValidationRule<KanteDO>(
                (entity) => { return ruleKanteSchachtOben.Validate(entity, entity.SchachtOben); },
                new CheckElement[]
                {
                    new CheckCondition<Evdania.Extran.Data.DataObjects.KanteDO>()
                    {
                        // Fails only when the upper node is an AuslassDO whose Typ is 0 or
                        // Zeitreihe. A missing node, any other node class, or an AuslassDO of
                        // another type passes.
                        Condition = delegate (Evdania.Extran.Data.DataObjects.KanteDO Me) { return Me.SchachtObenRef == null || (!(Me.SchachtObenRef is Evdania.Extran.Data.DataObjects.AuslassDO) || (((Evdania.Extran.Data.DataObjects.AuslassDO)Me.SchachtObenRef).Typ != 0 && ((Evdania.Extran.Data.DataObjects.AuslassDO)Me.SchachtObenRef).Typ != Evdania.Extran.Simulation.EAuslasstyp.Zeitreihe)); },
                        Message = EvdaniaObjektDO.GetResourceString("KanteDO_SchachtOben_ConditionValidator1"),
                        Typ = ValidationType.Error,
                        Category = "ExtranZebev"
                    },
                    new CheckCondition<Evdania.Extran.Data.DataObjects.KanteDO>()
                    {
                        Condition = delegate (Evdania.Extran.Data.DataObjects.KanteDO Me) { return Me.CheckPlanungsstatusOben(); },
                        Message = EvdaniaObjektDO.GetResourceString("KanteDO_SchachtOben_ConditionValidator2"),
                        Typ = ValidationType.Error,
                        Category = "EXTRAN"
                    },
                }, "ruleKanteSchachtOben".GetHashCode(), "SchachtOben");
        /// <summary>
        /// Validates the resolved field m_SchachtObenRef, not the name. It uses a CheckReference
        /// with Optional set to false, linked to the SchachtOben property name.
        /// </summary>
        public static ValidationRule<KanteDO> ruleKanteSchachtObenRef =
            new ValidationRule<KanteDO>(
                (entity) => { return ruleKanteSchachtObenRef.Validate(entity, entity.m_SchachtObenRef); },
                new CheckElement[]
                {
                    new CheckReference()
                    {
                        Reference = "SchachtOben",
                        Typ = ValidationType.Error,
                        Optional = false,
                        Category = "",
                        ErrorNumber = ""
                    },
                }, "ruleKanteSchachtObenRef".GetHashCode(), "SchachtOben");

        /// <summary>
        /// Referenz
        /// </summary>
        [Description("Referenz")]
        [ResultOutput("int?")]            
        [DBModel("int?")]        
        public KnotenDO SchachtObenRef
        {
            get
            {
                return this.m_SchachtObenRef;
            }
            set
            {
                // The change test compares the new reference with the stored one before
                // SetReference alters either field.
                bool changed = (value != m_SchachtObenRef);
                if (changed)
                    NotifyPropertyChangedStarted("SchachtObenRef");
                // alten Wert vor SetReference merken
                string oldValue = m_SchachtOben;
                SetReference<KnotenDO>(ref m_SchachtObenRef, ref m_SchachtOben, value);
                ruleKanteSchachtObenRef.IsValid(this);
                if (changed)
                {
                    // SetModified runs only for a real reference change and only after
                    // SetReference has finished. NotifyPropertyChangedStarted was raised earlier,
                    // while the old reference was still in place.
                    SetModified();
                    NotifyPropertyChanged("SchachtObenRef");
                    NotifyPropertyChangedFinished("SchachtObenRef");
                    // SchachtOben is raised only when SetReference actually altered the name.
                    // InternalPropertyChanged answers that event with a geometry update.
                    if (oldValue != m_SchachtOben)
                    {
                        NotifyPropertyChanged("SchachtOben");
                    }
                }
            }
        }

        /// <summary>
        /// Referenz KnotenDO zu Object
        /// </summary>
        [Description("Name des unteren Schachts")]
        [ResultOutput(30)]            
        [DBModel(30)]        
        [EvdaniaMetaData("KanteDO_SchachtUnten", GuiLabel = "SchachtUnten", DataType = PropertyDataType.String, ReadOnly = false, Validate = true, Length = 30, NotifyActive = true, ModelOutput = true, SortIndex = 4)]
        public string SchachtUnten
        {
            get
            {
                return m_SchachtUnten;
            }
            set
            {
                bool changed = false;
                #region TrimEnd
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                #endregion TrimEnd
                if (value != m_SchachtUnten)
                {
                    SetModified();
                    m_SchachtUnten = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("SchachtUnten");
                // Same resolution as for the upper node. The lower name rule checks only planning
                // status, with no outlet type check.
                SetReferenceName<KnotenDO>(ref m_SchachtUntenRef, m_SchachtUnten);
                ruleKanteSchachtUnten.IsValid(this);
                ruleKanteSchachtUntenRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("SchachtUnten");
                    NotifyPropertyChanged("SchachtUntenRef");
                    NotifyPropertyChangedFinished("SchachtUnten");
                }
            }
        }
        protected string m_SchachtUnten;

        private KnotenDO m_SchachtUntenRef;
        /// <summary>
        /// Has a single condition: a planning-active edge needs a planning-active lower node, or no
        /// lower node at all.
        /// </summary>
        public static ValidationRule<KanteDO> ruleKanteSchachtUnten =
            new ValidationRule<KanteDO>(
                (entity) => { return ruleKanteSchachtUnten.Validate(entity, entity.SchachtUnten); },
                new CheckElement[]
                {
                    new CheckCondition<KanteDO>()
                    {
                        Condition = delegate(KanteDO Me) { return Me.CheckPlanungsstatusUnten(); },
                        Message = EvdaniaObjektDO.GetResourceString("KanteDO_SchachtUnten_ConditionValidator1"),
                        Typ = ValidationType.Error,
                        Category = "EXTRAN"
                    },
                }, "ruleKanteSchachtUnten".GetHashCode(), "SchachtUnten");
        /// <summary>
        /// Mirrors the upper reference rule, checking the resolved field m_SchachtUntenRef.
        /// </summary>
        public static ValidationRule<KanteDO> ruleKanteSchachtUntenRef =
            new ValidationRule<KanteDO>(
                (entity) => { return ruleKanteSchachtUntenRef.Validate(entity, entity.m_SchachtUntenRef); },
                new CheckElement[]
                {
                    new CheckReference()
                    {
                        Reference = "SchachtUnten",
                        Typ = ValidationType.Error,
                        Optional = false,
                        Category = "",
                        ErrorNumber = ""
                    },
                }, "ruleKanteSchachtUntenRef".GetHashCode(), "SchachtUnten");

        /// <summary>
        /// Referenz
        /// </summary>
        [Description("Referenz")]
        [ResultOutput("int?")]            
        [DBModel("int?")]        
        public KnotenDO SchachtUntenRef
        {
            get
            {
                return this.m_SchachtUntenRef;
            }
            set
            {
                bool changed = (value != m_SchachtUntenRef);
                if (changed)
                    NotifyPropertyChangedStarted("SchachtUntenRef");
                // alten Wert vor SetReference merken
                string oldValue = m_SchachtUnten;
                // SetReference may rewrite m_SchachtUnten. The comparison with the captured
                // oldValue below decides whether SchachtUnten is announced as well.
                SetReference<KnotenDO>(ref m_SchachtUntenRef, ref m_SchachtUnten, value);
                ruleKanteSchachtUntenRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("SchachtUntenRef");
                    NotifyPropertyChangedFinished("SchachtUntenRef");
                    if (oldValue != m_SchachtUnten)
                    {
                        NotifyPropertyChanged("SchachtUnten");
                    }
                }
            }
        }

        /// <summary>
        /// Durchfluss am Anfang der Simulation
        /// </summary>
        [Description("Durchfluss am Anfang der Simulation")]
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("KanteDO_Anfangsdurchfluss", GuiLabel = "Anfangsdurchfluss", DataType = PropertyDataType.Float, ReadOnly = false, Validate = true, Format = "F3", SaveModus = WriteMode.MandatoryAlways, NotifyActive = true, ModelOutput = true, SortIndex = 9)]
        public double? Anfangsdurchfluss
        {
            get
            {
                return this.m_Anfangsdurchfluss;
            }
            set
            {
                // This setter has no SetModified call, unlike DurchflussTrocken and the event
                // settings. Changing only this value raises the three notifications but leaves the
                // object unmodified.
                bool changed = false;
                if (value != m_Anfangsdurchfluss)
                {
                    this.m_Anfangsdurchfluss = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Anfangsdurchfluss");
                if (changed)
                {
                    NotifyPropertyChanged("Anfangsdurchfluss");
                    NotifyPropertyChangedFinished("Anfangsdurchfluss");
                }
            }
        }
        protected double? m_Anfangsdurchfluss;
        /// <summary>
        /// Durchfluss bei Trockenwetter
        /// </summary>
        [Description("Durchfluss bei Trockenwetter")]
        [ResultOutput("double")]            
        [EvdaniaMetaData("KanteDO_DurchflussTrocken", GuiLabel = "Durchfluss Trocken", DataType = PropertyDataType.Float, ReadOnly = false, Validate = false, Format = "F3", SaveModus = WriteMode.MandatoryAlways, NotifyActive = true, ModelOutput = true, SortIndex = 15)]
        public double DurchflussTrocken
        {
            get
            {
                return this.m_DurchflussTrocken;
            }
            set
            {
                bool changed = false;
                // Plain != on double means a NaN is never equal to the stored NaN. Assigning NaN
                // repeatedly therefore counts as a change every time.
                if (value != m_DurchflussTrocken)
                {
                    SetModified();
                    this.m_DurchflussTrocken = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("DurchflussTrocken");
                if (changed)
                {
                    NotifyPropertyChanged("DurchflussTrocken");
                    NotifyPropertyChangedFinished("DurchflussTrocken");
                }
            }
        }
        protected double m_DurchflussTrocken;
        /// <summary>
        /// 
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("KanteDO_Anfangswasserstand", GuiLabel = "Anfangswasserstand", DataType = PropertyDataType.Float, ReadOnly = false, Validate = false, Format = "F3", SaveModus = WriteMode.MandatoryAlways, NotifyActive = true, ModelOutput = true, SortIndex = 11)]
        public double Anfangswasserstand
        {
            get
            {
                return this.m_Anfangswasserstand;
            }
            set
            {
                // Like Anfangsdurchfluss, this setter has no SetModified call. The height shift in
                // TransformHeigth writes through it.
                bool changed = false;
                if (value != m_Anfangswasserstand)
                {
                    this.m_Anfangswasserstand = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Anfangswasserstand");
                if (changed)
                {
                    NotifyPropertyChanged("Anfangswasserstand");
                    NotifyPropertyChangedFinished("Anfangswasserstand");
                }
            }
        }
        protected double m_Anfangswasserstand;
        /// <summary>
        /// 
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("KanteDO_Anfangszustand", GuiLabel = "Anfangszustand", DataType = PropertyDataType.Float, ReadOnly = false, Validate = false, Format = "F3", SaveModus = WriteMode.MandatoryAlways, NotifyActive = true, ModelOutput = true, SortIndex = 13)]
        public double Anfangszustand
        {
            get
            {
                return this.m_Anfangszustand;
            }
            set
            {
                // Same pattern without SetModified: only the notifications are raised on a change.
                bool changed = false;
                if (value != m_Anfangszustand)
                {
                    this.m_Anfangszustand = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Anfangszustand");
                if (changed)
                {
                    NotifyPropertyChanged("Anfangszustand");
                    NotifyPropertyChangedFinished("Anfangszustand");
                }
            }
        }
        protected double m_Anfangszustand;
        /// <summary>
        /// 
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("KanteDO_Anfangsvolumen", GuiLabel = "Anfangsvolumen", DataType = PropertyDataType.Double, ReadOnly = false, Validate = false, Format = "F3", SaveModus = WriteMode.MandatoryAlways, NotifyActive = true, ModelOutput = true, SortIndex = 14)]
        public double Anfangsvolumen
        {
            get
            {
                return this.m_Anfangsvolumen;
            }
            set
            {
                // Same pattern without SetModified: only the notifications are raised on a change.
                bool changed = false;
                if (value != m_Anfangsvolumen)
                {
                    this.m_Anfangsvolumen = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Anfangsvolumen");
                if (changed)
                {
                    NotifyPropertyChanged("Anfangsvolumen");
                    NotifyPropertyChangedFinished("Anfangsvolumen");
                }
            }
        }
        protected double m_Anfangsvolumen;
        /// <summary>
        /// Soll für diese Kante eine Ereignisbilanzierung erfolgen?
        /// </summary>
        [Description("Soll für diese Kante eine Ereignisbilanzierung erfolgen?")]
        [ResultOutput("bool")]            
        [DBModel("bool")]        
        [EvdaniaMetaData("KanteDO_Ereignisbilanzierung", GuiLabel = "Ereignisbilanzierung", DataType = PropertyDataType.Boolean, ReadOnly = false, Validate = true, NotifyActive = false, ModelOutput = true, SortIndex = 8)]
        public bool Ereignisbilanzierung
        {
            // When this is false, BerechneEreignisHaeufigkeit returns null instead of a summary.
            get
            {
                return this.m_Ereignisbilanzierung;
            }
            set
            {
                bool changed = false;
                if (value != m_Ereignisbilanzierung)
                {
                    SetModified();
                    this.m_Ereignisbilanzierung = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Ereignisbilanzierung");
                if (changed)
                {
                    NotifyPropertyChanged("Ereignisbilanzierung");
                    NotifyPropertyChangedFinished("Ereignisbilanzierung");
                }
            }
        }
        protected bool m_Ereignisbilanzierung;
        protected bool m_EreignisbilanzierungOld;
        /// <summary>
        /// Sobald ein Wert <= dem Endgrenzwert ist, hört ein Ereignis auf
        /// </summary>
        [Description("Sobald ein Wert <= dem Endgrenzwert ist, hört ein Ereignis auf")]
        [ResultOutput("double")]            
        [DBModel("double")]        
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("KanteDO_EreignisGrenzwertEnde", GuiLabel = "Grenzwert-Ende", DataType = PropertyDataType.Float, ReadOnly = false, Validate = true, Format = "F3", NotifyActive = false, ModelOutput = true, SortIndex = 19)]
        public double EreignisGrenzwertEnde
        {
            get
            {
                return this.m_EreignisGrenzwertEnde;
            }
            set
            {
                bool changed = false;
                // A value at or below this flow ends an event, as the attribute describes. The
                // comparison itself happens outside this class, on the simulation DTO.
                if (value != m_EreignisGrenzwertEnde)
                {
                    SetModified();
                    this.m_EreignisGrenzwertEnde = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("EreignisGrenzwertEnde");
                if (changed)
                {
                    NotifyPropertyChanged("EreignisGrenzwertEnde");
                    NotifyPropertyChangedFinished("EreignisGrenzwertEnde");
                }
            }
        }
        protected double m_EreignisGrenzwertEnde;
        protected double m_EreignisGrenzwertEndeOld;
        /// <summary>
        /// Sobald der Grenzwert überschritte wird, fängt ein Ereignis an.
        /// </summary>
        [Description("Sobald der Grenzwert überschritte wird, fängt ein Ereignis an.")]
        [ResultOutput("double")]            
        [DBModel("double")]        
        [Unit("cbm_s", "cbm/s", "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("KanteDO_EreignisGrenzwertAnfang", GuiLabel = "Grenzwert-Anfang", DataType = PropertyDataType.Float, ReadOnly = false, Validate = true, Format = "F3", NotifyActive = false, ModelOutput = true, SortIndex = 21)]
        public double EreignisGrenzwertAnfang
        {
            get
            {
                return this.m_EreignisGrenzwertAnfang;
            }
            set
            {
                bool changed = false;
                if (value != m_EreignisGrenzwertAnfang)
                {
                    SetModified();
                    this.m_EreignisGrenzwertAnfang = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("EreignisGrenzwertAnfang");
                if (changed)
                {
                    NotifyPropertyChanged("EreignisGrenzwertAnfang");
                    NotifyPropertyChangedFinished("EreignisGrenzwertAnfang");
                }
            }
        }
        protected double m_EreignisGrenzwertAnfang;
        protected double m_EreignisGrenzwertAnfangOld;
        /// <summary>
        /// Dauer, die der Endgrenzwert erreicht sein muss, damit das Ereignis beendet wird.
        /// </summary>
        [Description("Dauer, die der Endgrenzwert erreicht sein muss, damit das Ereignis beendet wird.")]
        [ResultOutput("double")]            
        [DBModel("double")]        
        [Unit("min", "min", "Minute")]
        [EvdaniaMetaData("KanteDO_EreignisTrenndauer", GuiLabel = "Trenndauer", DataType = PropertyDataType.Float, ReadOnly = false, Validate = true, Format = "F2", NotifyActive = false, ModelOutput = true, SortIndex = 20)]
        public double EreignisTrenndauer
        {
            get
            {
                return this.m_EreignisTrenndauer;
            }
            set
            {
                bool changed = false;
                if (value != m_EreignisTrenndauer)
                {
                    SetModified();
                    this.m_EreignisTrenndauer = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("EreignisTrenndauer");
                if (changed)
                {
                    NotifyPropertyChanged("EreignisTrenndauer");
                    NotifyPropertyChangedFinished("EreignisTrenndauer");
                }
            }
        }
        /// <summary>
        /// Defaults to 5, in minutes according to its unit attribute. SetEreignistrennung
        /// overwrites it from the global setting unless EreignisIndividuell is set.
        /// </summary>
        protected double m_EreignisTrenndauer = 5d;
        protected double m_EreignisTrenndauerOld;
        /// <summary>
        /// 
        /// </summary>
        [Description("")]
        [DBModel("string")]        
        [EvdaniaMetaData("KanteDO_Material", GuiLabel = "Material", DataType = PropertyDataType.String, ReadOnly = false, Validate = false, IsMandatory = true, SaveModus = WriteMode.Null, NotifyActive = false, ModelOutput = true, SortIndex = 42)]
        public string Material
        {
            get
            {
                return this.m_Material;
            }
            set
            {
                bool changed = false;
                if (value != m_Material)
                {
                    SetModified();
                    this.m_Material = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Material");
                if (changed)
                {
                    NotifyPropertyChanged("Material");
                    NotifyPropertyChangedFinished("Material");
                }
            }
        }
        protected string m_MaterialOld;
        /// <summary>
        /// Every new edge starts with this material code until a value is assigned or loaded.
        /// </summary>
        protected string m_Material = "W";

        /// <summary>
        /// 
        /// </summary>
        [Description("")]
        [ResultOutput("bool")]            
        [DBModel("bool")]        
        [EvdaniaMetaData("KanteDO_EreignisIndividuell", GuiLabel = "Ereignisbilanzierung individuell", DataType = PropertyDataType.Boolean, ReadOnly = false, Validate = false, NotifyActive = false, ModelOutput = true, SortIndex = 18)]
        public bool EreignisIndividuell
        {
            get
            {
                return this.m_EreignisIndividuell;
            }
            set
            {
                // When true, SetEreignistrennung leaves this edge's start threshold, end threshold
                // and separation time untouched.
                bool changed = false;
                if (value != m_EreignisIndividuell)
                {
                    SetModified();
                    this.m_EreignisIndividuell = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("EreignisIndividuell");
                if (changed)
                {
                    NotifyPropertyChanged("EreignisIndividuell");
                    NotifyPropertyChangedFinished("EreignisIndividuell");
                }
            }
        }
        protected bool m_EreignisIndividuell;
        protected bool m_EreignisIndividuellOld;
        /// <summary>
        /// Zusatztext1
        /// </summary>
        [Description("")]
        [ResultOutput(255)]            
        [DBModel(255)]        
        [EvdaniaMetaData("KanteDO_Zusatztext1", GuiLabel = "Zusatztext1", DataType = PropertyDataType.String, SortIndex = 46, ReadOnly = false, Validate = true, Length = 255, NotifyActive = false, ModelOutput = true)]
        public string Zusatztext1
        {
            get
            {
                return this.m_Zusatztext1;
            }
            set
            {
                bool changed = false;
                if (value != m_Zusatztext1)
                {
                    SetModified();
                    this.m_Zusatztext1 = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Zusatztext1");
                // The length rule runs on every assignment, even when the value is unchanged, and
                // before the notifications are raised.
                ruleKanteZusatztext1.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Zusatztext1");
                    NotifyPropertyChangedFinished("Zusatztext1");
                }
            }
        }
        protected string m_Zusatztext1;
        protected string m_Zusatztext1Old;
        /// <summary>
        /// Checks the text against a length of 255 with error severity. That is the same length
        /// declared in the metadata and database attributes.
        /// </summary>
        public static ValidationRule<KanteDO> ruleKanteZusatztext1 =
            new ValidationRule<KanteDO>(
                (entity) => { return ruleKanteZusatztext1.Validate(entity, entity.Zusatztext1); },
                new CheckElement[]
                {
                    new CheckLength()
                    {
                        Laenge = 255,
                        Typ = ValidationType.Error
                    },
                }, "ruleKanteZusatztext1".GetHashCode(), "Zusatztext1");

        /// <summary>
        /// Zusatztext2
        /// </summary>
        [Description("")]
        [ResultOutput(255)]            
        [DBModel(255)]        
        [EvdaniaMetaData("KanteDO_Zusatztext2", GuiLabel = "Zusatztext2", DataType = PropertyDataType.String, SortIndex = 47, ReadOnly = false, Validate = true, Length = 255, NotifyActive = false, ModelOutput = true)]
        public string Zusatztext2
        {
            get
            {
                return this.m_Zusatztext2;
            }
            set
            {
                bool changed = false;
                if (value != m_Zusatztext2)
                {
                    SetModified();
                    this.m_Zusatztext2 = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Zusatztext2");
                ruleKanteZusatztext2.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Zusatztext2");
                    NotifyPropertyChangedFinished("Zusatztext2");
                }
            }
        }
        protected string m_Zusatztext2;
        protected string m_Zusatztext2Old;
        /// <summary>
        /// Same 255-character length check for the second additional text.
        /// </summary>
        public static ValidationRule<KanteDO> ruleKanteZusatztext2 =
            new ValidationRule<KanteDO>(
                (entity) => { return ruleKanteZusatztext2.Validate(entity, entity.Zusatztext2); },
                new CheckElement[]
                {
                    new CheckLength()
                    {
                        Laenge = 255,
                        Typ = ValidationType.Error
                    },
                }, "ruleKanteZusatztext2".GetHashCode(), "Zusatztext2");

        /// <summary>
        /// Linestring
        /// </summary>
        [Description("")]
        [ResultOutput("NetTopologySuite.Geometries.LineString")]           
        [DBModel("NetTopologySuite.Geometries.LineString")]        
        [EvdaniaMetaData("KanteDO_Geometry", GuiLabel = "Geometry", DataType = PropertyDataType.Geometry, ReadOnly = false, Validate = true, NotifyActive = true, ModelOutput = true)]
        public NetTopologySuite.Geometries.LineString Geometry
        {
            get
            {
                return this.m_Geometry;
            }
            set
            {
                bool changed = false;
                // Assigning a different LineString object marks a change. The Geometry
                // notification then makes InternalPropertyChanged recompute Z values and update
                // the structures that reference this edge.
                if (value != m_Geometry)
                {
                    SetModified();
                    this.m_Geometry = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Geometry");
                if (changed)
                {
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }
        protected NetTopologySuite.Geometries.LineString m_Geometry;
        protected NetTopologySuite.Geometries.LineString m_GeometryOld;
        /// <summary>
        /// Read-only view of m_GeometryOld. WasHaltungMitKnick uses it to ask whether the previous
        /// line had intermediate vertices.
        /// </summary>
        public NetTopologySuite.Geometries.LineString GeometryOld
        {
            get
            {
                return m_GeometryOld;
            }
        }

        /// <summary>
        /// Class-level rule keyed on Name. It checks name uniqueness among edges with error
        /// severity, requires the two node names to differ, and adds a warning from CheckParallel.
        /// Example: an edge from S1 to S1 fails the second check, and so does an edge with neither
        /// name set, because null != null is false.
        /// </summary>
        public static ValidationRule<KanteDO> ruleKante =
            new ValidationRule<KanteDO>(
                (entity) => { return ruleKante.Validate(entity, entity.Name); },
                new CheckElement[]
                {
                    new CheckUnique<KanteDO>()
                    {
                        Typ = ValidationType.Error
                    },
                    new CheckCondition<KanteDO>()
                    {
                        Condition = delegate (KanteDO Me) { return Me.SchachtOben != Me.SchachtUnten; },
                        Message = EvdaniaObjektDO.GetResourceString("KanteDO_CV_ConditionClassValidator1"),
                        Typ = ValidationType.Error
                    },
                    new CheckCondition<KanteDO>()
                    {
                        Condition = delegate (KanteDO Me) { return Me.CheckParallel(); },
                        Message = EvdaniaObjektDO.GetResourceString("KanteDO_CV_ConditionClassValidator2"),
                        Typ = ValidationType.Warning,
                        Category = "Extran"
                    },
                }, "ruleKante".GetHashCode(), "");

        public AbweichungKante Abweichung;
        public KanteMaxZebev MaxZebev;

        /// <summary>
        /// 
        /// </summary>
        public string SchachtObenOld
        {
            // SchaechteTauschen fills this with the upper name as it was before the swap.
            get
            {
                return m_SchachtObenOld;
            }
        }
        protected string m_SchachtObenOld;

        /// <summary>
        /// 
        /// </summary>
        public string SchachtUntenOld
        {
            get
            {
                return m_SchachtUntenOld;
            }
        }
        protected string m_SchachtUntenOld;
        #region has Messdaten

        /// <summary>
        /// Gets the flag indicating that element has associated MessdatenDO objects.
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("KanteDO_HasMessdaten", GuiLabel = "Messdaten", ReadOnly = true, ViewOnly = true, NoColumn = true, SortIndex = 38)]
        public bool HasMessdaten
        {
            // Computed on every read by scanning ListRefs; nothing is cached.
            get
            {
                return CalcHasMessdaten();
            }
        }

        #endregion
        /// <summary>
        /// 
        /// </summary>
        protected override bool ResultOutput
        {
            // The edge base reports no result output at this level. A subclass can override this
            // again.
            get
            {
                return false;
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        protected override bool ModelOutput
        {
            // The edge base reports no model output at this level. A subclass can override this
            // again.
            get
            {
                return false;
            }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        protected override string ResultTable
        {
            // No result table is named at this level.
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Verarbeitung während der Validierung 
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // The non-short-circuit &= runs every rule even after an earlier failure, so all
            // messages are collected in one pass. The reference rules are not called here; they
            // run from the name setters and from CheckReferences.
            bool result = base.Validate();
            result &= ruleKanteSchachtOben.IsValid(this);
            result &= ruleKanteSchachtUnten.IsValid(this);
            result &= ruleKanteZusatztext1.IsValid(this);
            result &= ruleKanteZusatztext2.IsValid(this);
            result &= ruleKante.IsValid(this);
            return result;
        }
        /// <summary>
        /// Validierung der Rules mit ClassValidator-Eigenschaft
        /// </summary>
        /// <returns></returns>
        public override bool ValidateClass()
        {
            // Adds only the class-level ruleKante on top of the base checks.
            bool result = base.ValidateClass();
            result &= ruleKante.IsValid(this);
            return result;
        }

        /// <summary>
        /// 
        /// </summary>
        public override void CheckReferences()
        {
            // Re-resolves both node names and re-checks the reference rules. Unlike the name
            // setters, this raises no notifications and does not call SetModified.
            base.CheckReferences();
            SetReferenceName<KnotenDO>(ref m_SchachtObenRef, m_SchachtOben);
            ruleKanteSchachtObenRef.IsValid(this);
            SetReferenceName<KnotenDO>(ref m_SchachtUntenRef, m_SchachtUnten);
            ruleKanteSchachtUntenRef.IsValid(this);
        }
        #region GipsNo
        /// <summary>
        /// A static value shared by all edges. GipsNo returns it unless a subclass overrides
        /// GipsNo.
        /// </summary>
        public static Int16 GIPSNO = 4; // Kante
        public override Int16 GipsNo
        {
            get { return GIPSNO; }
        }
        #endregion
        /// <summary>
        /// This explicit interface implementation returns the base class's Objektart. Callers using
        /// IGeometrieObjekt therefore get that value even if a subclass hides Objektart with new.
        /// </summary>
        string IGeometrieObjekt.Objektart
        {
            get { return base.Objektart; }
        }
        /// <summary>
        /// Shifts the edge by the mean of the upper and lower height differences. The initial water
        /// level always moves, but the line's Z values move only if at least one coordinate is 3D.
        /// Example: hdiffO = 0.4 and hdiffU = 0.2 give avgHDiff = 0.3. A vertex at Z 101.0 then
        /// becomes 101.3, while 2D vertices are copied unchanged.
        /// </summary>
        public virtual void TransformHeigth(double hdiffO, double hdiffU)
        {
            var avgHDiff = (hdiffO + hdiffU) / 2;
            Anfangswasserstand += avgHDiff;

            if (Geometry == null)
                return;

            // transform coords
            var newCoord = new CoordinateList();
            var d = Geometry;

            // A purely 2D line has no Z to shift and is left as it is.
            if (!d.Coordinates.Any(c => c is CoordinateZ))
                // currently no 3d coords -> skip
                return;

            for (var g = 0; g < d.NumPoints; g++)
            {
                var coord = d.GetCoordinateN(g);
                var coordz = coord as CoordinateZ;
                // The += also writes the shifted Z back into the coordinate object of the current
                // geometry before the new coordinate is created.
                if (coordz != null)
                    newCoord.Add(GeometryUtils.CreateCoordinate(coordz.X, coordz.Y, coordz.Z += avgHDiff));
                else
                    newCoord.Add(coord);
            }
            // Assigning through the property raises Geometry, which in turn can recompute
            // CoordinatesZ through SetZValues.
            Geometry = GeometryUtils.CreateLineString(newCoord.ToCoordinateArray());
        }

        /// <summary>
        /// Computes height differences at the upper and lower node positions but applies nothing
        /// itself. On success it returns an action that calls the two-argument overload, so a
        /// caller can gather actions for many objects and run them later. A side whose node or
        /// coordinates are missing keeps a difference of 0.
        /// </summary>
        public virtual Action TransformHeigth(IHeigthTransformer htransformer, EHbs newHbs, bool ingnoreNullKoords, ref bool errOccured)
        {
            var errOben = string.Empty;
            var errUnten = string.Empty;
            var diffOben = 0d;
            var diffUnten = 0d;

            if (SchachtObenRef != null)
            {
                if (SchachtObenRef.XKoordinate != null)
                {
                    if (SchachtObenRef.YKoordinate != null)
                    {
                        // With ingnoreNullKoords true, a node at (0, 512.3) is skipped, because
                        // either coordinate being 0 is enough. With it false, every node that has
                        // both coordinates is transformed.
                        var calc = !ingnoreNullKoords || (!SchachtObenRef.XKoordinate.Equals(0.0d) && !SchachtObenRef.YKoordinate.Equals(0.0d));

                        if (calc)
                            diffOben = htransformer.TransformHeigth(SchachtObenRef.XKoordinate.Value, SchachtObenRef.YKoordinate.Value, newHbs, ref errOben);
                    }
                }
            }

            if (SchachtUntenRef != null)
            {
                if (SchachtUntenRef.XKoordinate != null)
                {
                    if (SchachtUntenRef.YKoordinate != null)
                    {
                        var calc = !ingnoreNullKoords || (!SchachtUntenRef.XKoordinate.Equals(0.0d) && !SchachtUntenRef.YKoordinate.Equals(0.0d));

                        if (calc)
                            diffUnten = htransformer.TransformHeigth(SchachtUntenRef.XKoordinate.Value, SchachtUntenRef.YKoordinate.Value, newHbs, ref errUnten);
                    }
                }
            }

            // Success means both error strings stayed empty. A side that was never transformed
            // never writes its string.
            if (string.IsNullOrEmpty(errOben) && string.IsNullOrEmpty(errUnten))
                return () => TransformHeigth(diffOben, diffUnten);

            // Only one message is logged: the upper error if present, otherwise the lower one.
            // errOccured is set and null is returned, so no shift is applied for this edge.
            evdaniaSystem.Validator.AddErrorMessage(ValidationType.Error, Name, GetDisplayName(""), string.IsNullOrEmpty(errOben) ? errUnten : errOben, Resources.HOEHENTRANSFORMATION);
            errOccured = true;
            return null;
        }

        /// <summary>
        /// The numeric values are fixed explicitly, so reordering the members keeps their numbers.
        /// </summary>
        public enum EElementtypKanten
        {
            Haltung = 0,
            Wehr = 1,
            Pumpe = 2,
            GrundSeitenauslass = 3,
            Schieber = 4,
            QRegler = 5,
            HRegler = 6,
            Drossel = 7
        }

        /// <summary>
        /// The type tests run in this order and the first match wins, so a class deriving from two
        /// of these types reports the earlier one. Any edge matching none of them counts as
        /// Haltung.
        /// </summary>
        public EElementtypKanten ElementTyp
        {
            get
            {
                if (this is QReglerDO)
                {
                    return EElementtypKanten.QRegler;
                }
                if (this is HReglerDO)
                {
                    return EElementtypKanten.HRegler;
                }
                if (this is PumpeDO)
                {
                    return EElementtypKanten.Pumpe;
                }
                if (this is WehrDO)
                {
                    return EElementtypKanten.Wehr;
                }
                if (this is SchieberDO)
                {
                    return EElementtypKanten.Schieber;
                }
                if (this is GrundSeitenauslassDO)
                {
                    return EElementtypKanten.GrundSeitenauslass;
                }
                if (this is DrosselDO)
                {
                    return EElementtypKanten.Drossel;
                }
                return EElementtypKanten.Haltung;
            }
        }
        /// <summary>
        /// Created once per instance and exposed without a setter, so callers fill and clear it in
        /// place.
        /// </summary>
        private List<double> m_AnfangswertStoffmenge = new List<double>();

        /// <summary>
        /// Liste mit den Anfangswerten der Gütegrößen.
        /// </summary>
        public List<double> AnfangswertStoffmenge
        {
            get { return m_AnfangswertStoffmenge; }
        }

        /// <summary>
        /// Prueft ob zwischen zwei Schaechten mehr als eine Haltung verlaeuft.
        /// </summary>
        /// <returns></returns>
        public bool CheckParallel()
        {
            // Requires evdaniaSystem to be an ExtranSystem. The check runs only when its error
            // criteria enable ParallelVerlaufendesTransportelement; otherwise it passes.
            if ((evdaniaSystem as ExtranSystem).Fehlerkriterien.ParallelVerlaufendesTransportelement)
            {
                // prüft nur, wenn beide Knoten immer festgelegt sind
                if (SchachtObenRef == null || SchachtUntenRef == null)
                    return true;

                // Holt sich alle Referenzen vom SchachtObenRef
                var referenzenVomKnoten = SchachtObenRef.ListRefs;
                // Only edges listed in the upper node's ListRefs are examined. An edge counts as
                // parallel if its two nodes are this edge's two nodes, in either direction.
                // Example: this edge S1→S2 and another edge S2→S1 give false.
                var result = true;

                foreach (var refOben in referenzenVomKnoten)
                {
                    // This edge itself is skipped, so only other edges can cause the warning.
                    if (refOben is KanteDO && refOben != this)
                    {
                        KanteDO KanteRef;
                        KanteRef = refOben as KanteDO;
                        if ((KanteRef.SchachtObenRef == SchachtObenRef || KanteRef.SchachtUntenRef == SchachtObenRef)
                            && (KanteRef.SchachtObenRef == SchachtUntenRef || KanteRef.SchachtUntenRef == SchachtUntenRef))
                        {
                            result = false;
                            break;
                        }
                    }
                }
                return result;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Only RohrDO edges require a value. Every other edge type passes even with null.
        /// </summary>
        public bool CheckSohlhoeheExists(double? hoehe)
        {
            if (this is RohrDO)
            {
                if (!hoehe.HasValue)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Passes when the height is null, the node is missing, or the node has no Sohlhoehe0.
        /// Otherwise a pipe fails when its height, rounded to four decimals, lies below the node's
        /// rounded Sohlhoehe. Example: 100.00004 rounds to 100.0 and passes against a node at
        /// 100.0, while 99.9999 fails.
        /// </summary>
        public bool CheckSohlhoehe(double? hoehe, KnotenDO knoten)
        {
            if (!hoehe.HasValue)
                return true;
            if (knoten == null || knoten.Sohlhoehe0 == null)
                return true;
            if (this is RohrDO)
            {
                double nHoehe = Math.Round(hoehe.Value, 4);
                if (nHoehe < Math.Round(knoten.Sohlhoehe, 4))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Only a pipe attached to a SchachtDO is checked, and only when that shaft returns a cover
        /// height. The height fails if it is above the cover after both values are rounded to four
        /// decimals.
        /// </summary>
        public bool CheckDeckelhoehe(double? hoehe, KnotenDO knoten)
        {
            if (!hoehe.HasValue)
            {
                return true;
            }
            if (knoten == null)
            {
                return true;
            }
            if (this is RohrDO && knoten is SchachtDO)
            {
                var deckelhoeheKnoten = knoten.GetDeckelhoehe();
                if (deckelhoeheKnoten != null && Math.Round(hoehe.Value, 4) > Math.Round(deckelhoeheKnoten.Value, 4))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckSteuerungMessdaten()
        {
            // Returns false as soon as any referencing MessdatenDO has MessdatenSteuernElement
            // set. An edge with no measurement data passes.
            return !ListRefs.Where(r => r is MessdatenDO && (r as MessdatenDO).MessdatenSteuernElement).Any();
        }
        /// <summary>
        /// Pipes fail when their rounded height lies above the node's rounded Gelaendehoehe. The
        /// check applies only when Gelaendehoehe0 has a value.
        /// </summary>
        public bool CheckGelaendehoehe(double? hoehe, KnotenDO knoten)
        {
            if (!hoehe.HasValue)
            {
                return true;
            }
            if (knoten == null)
            {
                return true;
            }
            if (this is RohrDO)
            {
                if (knoten.Gelaendehoehe0.HasValue && (Math.Round(hoehe.Value, 4) > Math.Round(knoten.Gelaendehoehe, 4)))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool CheckPlanungsstatusOben()
        {
            // Passes when this edge is not planning-active, has no upper node, or its upper node
            // is also planning-active. The second condition of ruleKanteSchachtOben uses it.
            return !PlanungsstatusAktiv || SchachtObenRef == null || SchachtObenRef.PlanungsstatusAktiv;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool CheckPlanungsstatusUnten()
        {
            // Same rule for the lower node, used by ruleKanteSchachtUnten.
            return !PlanungsstatusAktiv || SchachtUntenRef == null || SchachtUntenRef.PlanungsstatusAktiv;
        }

        /// <summary>
        /// Prüft, wenn anderes Kanteobjekt von diesem einen Nachbar ist,
        /// Aber nickt die Richtung prüft. 
        /// </summary>
        /// <param name="possibleNeighbour">Anderes Kanteobjekt</param>
        /// <returns></returns>
        public bool IsNeighbourOf(KanteDO possibleNeighbour)
        {
            //With x-coordinate
            if (SchachtObenRef.XKoordinate.Equals(possibleNeighbour.SchachtObenRef.XKoordinate))
            {
                // Two edges are neighbours when any of the four endpoint pairs (upper–upper,
                // upper–lower, lower–lower, lower–upper) has equal X and equal Y. Direction is
                // ignored. Both edges need both node references set, because they are used without
                // null checks. Nullable Equals treats two missing coordinates as equal.
                if (SchachtObenRef.YKoordinate.Equals(possibleNeighbour.SchachtObenRef.YKoordinate))
                {
                    return true;
                }
            }
            //With x-coordinate
            if (SchachtObenRef.XKoordinate.Equals(possibleNeighbour.SchachtUntenRef.XKoordinate))
            {
                if (SchachtObenRef.YKoordinate.Equals(possibleNeighbour.SchachtUntenRef.YKoordinate))
                {
                    return true;
                }
            }
            //With x-coordinate
            if (SchachtUntenRef.XKoordinate.Equals(possibleNeighbour.SchachtUntenRef.XKoordinate))
            {
                if (SchachtUntenRef.YKoordinate.Equals(possibleNeighbour.SchachtUntenRef.YKoordinate))
                {
                    return true;
                }
            }
            //With x-coordinate
            if (SchachtUntenRef.XKoordinate.Equals(possibleNeighbour.SchachtObenRef.XKoordinate))
            {
                if (SchachtUntenRef.YKoordinate.Equals(possibleNeighbour.SchachtObenRef.YKoordinate))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob es sich um einen Nachbarn handelt. 
        /// Nicht die Richtung wird geprüft. 
        /// </summary>
        /// <param name="possibleNeighbours">Eine Liste von Kanteobjekten</param>
        /// <returns></returns>
        public bool IsNeighbourOfAny(List<KanteDO> possibleNeighbours)
        {
            // Stops at the first neighbour found. An empty list gives false.
            foreach (var one in possibleNeighbours)
            {
                if (IsNeighbourOf(one))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 
        /// </summary>
        public override void DoRename()
        {
            // After the base rename, diagram outputs and running outputs that refer to an edge
            // (IstKnoten false) under the old name are switched to the new name. Nothing happens
            // without a system, while the system is filling from the database, or when
            // DoRenameCheck is off.
            base.DoRename();
            if (evdaniaSystem == null || evdaniaSystem.FillingFromDatabase || !evdaniaSystem.DoRenameCheck)
                return;
            List<Diagrammausgabe> diagrammausgabe = evdaniaSystem.GetList<Diagrammausgabe>();
            foreach (Diagrammausgabe auswahl in diagrammausgabe)
            {
                if (!auswahl.IstKnoten && auswahl.Name == m_NameOld)
                    auswahl.Name = Name;
            }
            var laufendeAusgaben = evdaniaSystem.GetList<LaufendeAusgabe>();
            foreach (var laufendeAuswahl in laufendeAusgaben)
            {
                if (!laufendeAuswahl.IstKnoten && laufendeAuswahl.Name == m_NameOld)
                    laufendeAuswahl.Name = Name;
            }
        }

        /// <summary>
        /// Gibt die Kotenhöhe/Sohlhöhe des Haltungsendes an einer Haltung zurück
        /// </summary>
        /// <param name="oben">true=obere Haltung, false=untere Haltung</param>
        /// <returns></returns>
        public double GetRohrSohle(bool oben)
        {
            // KanteProfilDO edges other than GrundSeitenauslassDO, WehrDO, SchieberDO and PumpeDO
            // use their own SohlhoeheObenOr0 or SohlhoeheUntenOr0. DrosselDO adds its Sohlabstand
            // to the node's Sohlhoehe, and every other edge takes the node's Sohlhoehe directly.
            // The branch order matters: a DrosselDO that is also a KanteProfilDO takes the first
            // branch.
            double hoehe = 0;
            if (this is KanteProfilDO &&
                !(this is GrundSeitenauslassDO) &&
                !(this is WehrDO) &&
                !(this is SchieberDO) &&
                !(this is PumpeDO))

            {
                hoehe = oben ? ((KanteProfilDO)this).SohlhoeheObenOr0 : ((KanteProfilDO)this).SohlhoeheUntenOr0;
            }
            else if (this is DrosselDO)
            {
                // Example: a node Sohlhoehe of 98.5 plus a Sohlabstand of 0.3 gives 98.8. This
                // branch and the next read the node directly, so the requested node must be set.
                hoehe = oben ? SchachtObenRef.Sohlhoehe : SchachtUntenRef.Sohlhoehe;
                hoehe += ((DrosselDO)this).Sohlabstand;
            }
            else
            {
                hoehe = oben ? SchachtObenRef.Sohlhoehe : SchachtUntenRef.Sohlhoehe;
            }
            return hoehe;
        }

        /// <summary>
        /// Tausch Oben und Untenschacht
        /// </summary>
        public virtual void SchaechteTauschen()
        {
            // Swaps the upper and lower node. Both references are first set to null and then
            // reassigned crosswise, each through its setter, so names, notifications and geometry
            // updates follow. A bent line is copied beforehand, because these reference changes
            // can make UpdateGeometry replace or clear Geometry.
            LineString GeometrieHaltungMitKnick = null;
            if (IsHaltungMitKnick)
            {
                GeometrieHaltungMitKnick = GeometryUtils.CreateLineString(Geometry.Coordinates);
            }
            string TempOben = SchachtOben;
            string TempUnten = SchachtUnten;
            KnotenDO TempOben2 = SchachtObenRef;
            SchachtObenRef = null;
            // Read from the field, which at this point still equals SchachtUntenRef.
            KnotenDO TempUnten2 = m_SchachtUntenRef;
            SchachtUntenRef = null;
            SchachtObenRef = TempUnten2;
            SchachtUntenRef = TempOben2;

            // The names captured before the swap are stored, so SchachtObenOld and SchachtUntenOld
            // describe the state before it.
            m_SchachtObenOld = TempOben;
            m_SchachtUntenOld = TempUnten;
            if (GeometrieHaltungMitKnick != null)
            {
                // Reversing the saved copy makes the vertices run from the new upper node to the
                // new lower node, keeping the intermediate points.
                Geometry = (LineString)(GeometrieHaltungMitKnick.Reverse());
            }

            // All rules run again, because node-dependent checks such as planning status and
            // outlet type change with the direction.
            Validate();
        }

        /// <summary>
        /// Objekt wird in andere Klasse umgewandelt.
        /// Objekt, bei dem es umgewandelt wird, geht verloren. 
        /// </summary>
        public override T Convert<T>()
        {
            // The base conversion produces the new instance. This edge is then removed from both
            // nodes' reference lists, since, as the summary says, the converted object is lost.
            T InstanceUntyped = base.Convert<T>();

            // Referenzen bereinigen
            if (SchachtObenRef != null)
            {
                SchachtObenRef.RemoveRef(this);
            }
            if (SchachtUntenRef != null)
            {
                SchachtUntenRef.RemoveRef(this);
            }

            //*ref* #2467 Bei Umwandlung in Rohr Länge bestimmen, nicht wie bei Kante üblich null setzen. 
            if (InstanceUntyped is RohrDO)
            {
                //Umgewandelte DO
                var rohr = InstanceUntyped as RohrDO;

                //EvdaniaSystem 
                var systen = evdaniaSystem as ExtranSystem;

                // The pipe is filled through the system's RohrFullCalculator only when the system
                // is an ExtranSystem and that calculator exists. Otherwise this step is skipped
                // without error.
                if(systen != null)
                {
                    var rohrPars = systen.RohrFullCalculator;

                    if (rohrPars != null)
                    {
                        rohrPars.CalcFull(rohr);
                    }
                }

                // Runs for every converted RohrDO, whether or not the calculator ran.
                rohr.BerechneKonstantenZuflussTezg(); //<= für Rohr auch T_EZ_g und K berechnen (ansonsten erst bei Berechnung neuer Rohre auf ALt(nicht umgewandelt, aber gerade berecnet), TEZG des Knoten nicht aktualisiert werden)
            }

            return InstanceUntyped;
        }
        /// <summary>
        /// Berechnet zum Mittelpunkt einer Haltung eine senkrecht liegende Koordinate mit der angegebenen Distanz in eine Richtung.
        /// Je nach Distanz liegt der errechnete Punkt also links oder rechts der Haltung.
        /// </summary>
        /// <param name="dDistanz">Angabe, wie groß die Distanz des errechneten Punktes zum Ausgang der Haltung ist.</param>
        /// <param name="bRight">Angabe, ob der Punkt rechts oder links der Haltung sein soll.</param>
        /// <returns></returns>
        public PointF GetKoordinateSenkrechtAufMittelpunkt(double dDistanz, bool bRight)
        {
            // Returns an empty PointF (0, 0) when there is no line or it has fewer than two
            // points.
            System.Drawing.PointF PtSenkrecht = new System.Drawing.PointF();
            LineString geometryObj = Geometry; //Kantengeometrie
            
            if (geometryObj == null || Geometry?.NumPoints < 2)
            {
                return PtSenkrecht;
            }
            // The longest segment is used, so on a bent line the point sits beside its longest
            // straight part. HelperClass computes the offset from that segment's two end points.
            int LongestPartIndex = LongestSegmentIndex(this); //längstes Segment ermitteln
            double x0 = geometryObj.GetPointN(LongestPartIndex).X;
            double y0 = geometryObj.GetPointN(LongestPartIndex).Y; //Vertex von längstem Segment
            double x1 = geometryObj.GetPointN(LongestPartIndex + 1).X;
            double y1 = geometryObj.GetPointN(LongestPartIndex + 1).Y; //folgender Vertex von längstem Segment

            PtSenkrecht = HelperClass.CalcKoordinateSenkrechtAufHaltungsMittelpunkt(dDistanz, bRight, x0, x1, y0, y1);
            return PtSenkrecht;
        }
         
        /// <summary>
        /// Prüft zunächst ob die Kante einen Knick aufweist und ob die aus der Datenbank eingelesene Geometrie mit
        /// der Bauwerksrichtung übereinstimmt.
        /// </summary>
        /// <param name="knoten">Knotenreferenz des entsprechenden Schachts</param>
        /// <param name="n">N-te Koordinate vom Schacht aus</param>
        /// <returns>(n+1) te Koordinate von jeweiligem Schacht aus gezählt</returns>
        public NetTopologySuite.Geometries.Coordinate GetNTeKoordinateFromSchacht(KnotenDO knoten, int n)
        {
            // Only for bent lines that have a geometry and a node belonging to this edge; any
            // other call throws InvalidOperationException. An n outside 0 to count−1 throws
            // IndexOutOfRangeException.
            if (!IsHaltungMitKnick)
                throw new InvalidOperationException();
            if (Geometry == null)
                throw new InvalidOperationException();
            //Wird nicht unterstützt, wenn Schacht gegeben ist der nicht zur Haltung gehört: 
            if (SchachtObenRef != knoten && SchachtUntenRef != knoten)
                throw new InvalidOperationException();
            int anzKoords = Geometry.Coordinates.Length;
            if (n >= anzKoords || n < 0)
                throw new IndexOutOfRangeException();


            double x, y;
            // Counting runs forwards from the upper node and backwards from the lower node.
            // Example: with 4 coordinates, n = 1 gives index 1 from the upper node and index 2
            // from the lower node. If both nodes are the same object, the upper branch wins. Z is
            // not copied.
            if (SchachtObenRef == knoten)
            {
                x = Geometry.Coordinates[n].X;
                y = Geometry.Coordinates[n].Y;
            }
            else
            {
                x = Geometry.Coordinates[anzKoords - 1 - n].X;
                y = Geometry.Coordinates[anzKoords - 1 - n].Y;
            }

            return new NetTopologySuite.Geometries.Coordinate(x, y);
        }


        /// <summary>
        /// Event-balancing state kept between simulation steps. Closed events accumulate here;
        /// laufendesEreignis marks an open event, and lastEreignisAnzahl holds the DTO event
        /// counter from when that event opened.
        /// </summary>
        private List<EreignisBilanz> bilanzListe = new List<EreignisBilanz>();
        private bool laufendesEreignis = false;
        private int lastEreignisAnzahl = 0;
        private EreignisBilanz aktuelleBilanz;
        private List<EreignisBilanzStoff> aktuelleBilanzStoff;

        /// <summary>
        /// Für die aktuelle Streckenbilanz. Wird erst befüllt, wenn das Ereignis am Ende des Zeitschritts geschlossen wird (wert in CheckEreignistrennung )
        /// </summary>
        public EreignisBilanz AktuelleBilanz
        {
            get
            {
                return aktuelleBilanz;
            }
        }
        /// <summary>
        /// Für die aktuellen Stoffbilanzen. Wird erst befüllt, wenn das Ereignis am Ende des Zeitschritts geschlossen wird (wert in CheckEreignistrennung)
        /// </summary>
        public List<EreignisBilanzStoff> AktuelleBilanzStoff
        {
            get
            {
                return aktuelleBilanzStoff;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public void SetEreignistrennung(EreignisbilanzierungEinstellungDO einstellung)
        {
            // Copies the global start threshold, end threshold and separation time unless the edge
            // has individual settings or no setting is given. Each assignment goes through its
            // setter, so a differing value marks the edge modified.
            if (!EreignisIndividuell && einstellung != null)
            {
                EreignisGrenzwertAnfang = einstellung.GrenzwertAnfang;
                EreignisGrenzwertEnde = einstellung.GrenzwertEnde;
                EreignisTrenndauer = einstellung.Trenndauer;
            }
        }

        /// <summary>
        /// Returns null when balancing is off. Otherwise it counts each closed event and the
        /// distinct calendar days touched by any event. Example: one event from 23:00 on day 1 to
        /// 01:00 on day 2, plus another on day 2, give 2 events and 2 calendar days.
        /// </summary>
        public EreignisBilanzHaeufigkeit BerechneEreignisHaeufigkeit()
        {
            EreignisBilanzHaeufigkeit haeufigkeit = null;
            if (Ereignisbilanzierung)
            {             
                haeufigkeit =  new EreignisBilanzHaeufigkeit();
                HashSet<DateTime> kalenderTage = new HashSet<DateTime>();
                foreach (var bilanz in bilanzListe)
                {
                    haeufigkeit.Ereignisse++;
                    var tag = bilanz.Anfang;
                    if (!kalenderTage.Contains(tag.Date))
                    {
                        kalenderTage.Add(tag.Date);
                    }
                    //Zerlegung des Ereignis pro Tag
                    while (tag.DayOfYear != bilanz.Ende.DayOfYear)
                    {
                        // An event spanning several days adds each day from start to end, stepping
                        // one day at a time until the day of year equals that of the end.
                        tag = tag.AddDays(1);
                        if (!kalenderTage.Contains(tag.Date))
                        {
                            kalenderTage.Add(tag.Date);
                        }
                    }
                }
                haeufigkeit.Kalendertage = kalenderTage.Count;
                // The summary is labelled with the edge name, as the individual balances are.
                haeufigkeit.Kante = Name;
            }
            return haeufigkeit;
        }
        /// <summary>
        /// Prüft, ob das resultierende Ereignis an dieser Kante beendet ist (Kann auch wiederum neues Ereignis beginnen)
        /// </summary>
        /// <param name="gueteSimulation"></param>
        /// <param name="stoffliste"></param>
        /// <param name="finish"></param>
        /// <returns></returns>
        public bool CheckEreignistrennung(bool gueteSimulation, List<StoffgroesseDO> stoffliste, bool finish)
        {
            // Called once per step, and requires DTO to implement IKanteDTO. The first block opens
            // a balance when the DTO reports an event and none is running. The second block closes
            // the running balance. altesEreignis stops an event opened in this same call from
            // being closed at once.
            bool trenner = false;
            bool altesEreignis = false; //begonnenes altes Ereignis
            var dto = this.DTO as Evdania.Extran.Simulation.IKanteDTO;    //aktuelles dto
            bool imEreignis = dto.ImEreignis; //Ist das Ereignis an einem der beiden return-Zeitpunkt
            int ereignisanzahl = dto.EreignisAnzahl;
            //Auftreten des Ereignis
            if (imEreignis && !laufendesEreignis) //Ereignis !== alt
            {
                laufendesEreignis = true;
                altesEreignis = true;
                lastEreignisAnzahl = ereignisanzahl;

                // A new balance starts with zero volume and Ende equal to Anfang. The real values
                // are copied only when it closes.
                aktuelleBilanz = new EreignisBilanz();
                aktuelleBilanz.Kante = Name;
                aktuelleBilanz.Anfang = dto.EreignisAnfang;
                aktuelleBilanz.Volumen = 0;
                aktuelleBilanz.Ende = aktuelleBilanz.Anfang;
                if (gueteSimulation)
                {
                    // One substance entry is created per item in stoffliste, in the same order.
                    // Closing reads masses by that same index through EreignisMasseGet, so the
                    // list must not change while the event runs.
                    aktuelleBilanzStoff = new List<EreignisBilanzStoff>();
                    var count = 0;
                    stoffliste.ForEach(s =>
                    {
                        aktuelleBilanzStoff.Add(new EreignisBilanzStoff());
                        aktuelleBilanzStoff[count].Stoff = s.Name;
                        aktuelleBilanzStoff[count].Kante = Name;
                        aktuelleBilanzStoff[count].Anfang = aktuelleBilanz.Anfang;
                        count++;
                    });
                }
            }
            //Abruch oder beenden 
            if (laufendesEreignis && !altesEreignis) //d.h. ein Ereignis läuft und das begonnene ist nicht das, was in d.h Zeitschritt beginnt.
            { 
                //wird abgebrochen 
                if (!imEreignis|| finish || (lastEreignisAnzahl < ereignisanzahl))
                {
                    //Das jetzige Ereignis endet
                    laufendesEreignis = false;
                    // A close happens when the DTO reports no event, when finish is set, or when
                    // the counter grew. Example: the event opened with EreignisAnzahl 3, and a
                    // later step reporting 4 closes it even though ImEreignis is still true.
                    aktuelleBilanz.Volumen = dto.EreignisVolumen;
                    aktuelleBilanz.MaxDurchfluss = dto.EreignisMaxDurchfluss;
                    aktuelleBilanz.Ende = dto.EreignisEnde;
                    // Duration in minutes: Anfang 10:00 and Ende 11:30 give 90.
                    aktuelleBilanz.Dauer = (aktuelleBilanz.Ende - aktuelleBilanz.Anfang).TotalMinutes;
                    //Abruch mit einschluss der Gütegrößen
                    if (gueteSimulation)
                    {
                        var count = 0;
                        stoffliste.ForEach(s =>
                        {
                            aktuelleBilanzStoff[count].Ende = aktuelleBilanz.Ende;
                            aktuelleBilanzStoff[count].Dauer = aktuelleBilanz.Dauer;
                            aktuelleBilanzStoff[count].Masse = dto.EreignisMasseGet(count);
                            count++;
                        });
                    }
                    // The closed balance is appended and stays reachable through AktuelleBilanz
                    // until the next opening replaces it.
                    bilanzListe.Add(aktuelleBilanz);
                    trenner = true;
                    // The DTO counter is reset after closing. If the DTO still reports an event,
                    // the next call opens a new balance and records the counter it finds then.
                    dto.EreignisAnzahl = 0; //d.h. das Ereignis innerhalb des ZHZ war bereits beendet, und ein neues wird begonnen
                }
            }
            return trenner;
        }
        public string Zusatztext1forMap
        {
            get
            {
                if (Zusatztext1 == null)
                    return Zusatztext1;
                // Null passes through. Otherwise the text is trimmed, line feeds become spaces and
                // carriage returns are dropped, so "a\r\nb" becomes "a b".
                return Zusatztext1.Trim().Replace("\n", " ").Replace("\r", "");
            }
        }
        public string Zusatztext2forMap
        {
            get
            {
                if (Zusatztext2 == null)
                    return Zusatztext2;
                // Same single-line conversion for the second additional text.
                return Zusatztext2.Trim().Replace("\n", " ").Replace("\r", "");
            }
        }


        /// <summary>
        /// <see cref="Evdania.Gis.Interfaces.IGeometrieObjekt.GetGeometry" />
        /// </summary>
        /// <returns>Geometry oder NULL</returns>
        public NetTopologySuite.Geometries.Geometry GetGeometry()
        {
            // Returns the line only when GetValidGeometryOrNull accepts it, otherwise null.
            return EvdaniaObjektDO.GetValidGeometryOrNull(Geometry);
        }
        
        public bool IsHaltungMitKnick
        {
            get
            {
                // More than two points means at least one intermediate vertex. A null geometry
                // gives false, because a lifted comparison with null is false.
                return Geometry?.NumPoints > 2;
            }
        }

        public bool WasHaltungMitKnick
        {
            get
            {
                return GeometryOld?.NumPoints > 2;
            }
        }

        public bool IsSonderbauwerk
        {
            get
            {
                // True for every edge that is not a RohrDO.
                return !(this is RohrDO);
            }
        }
        public bool KnotenHaveKoordinates
        {
            get
            {
                // True only when both nodes exist and each has both X and Y. Coordinates of 0
                // still count as present.
                if (SchachtUntenRef == null || SchachtObenRef == null)
                    return false;
                if (!SchachtUntenRef.XKoordinate.HasValue || !SchachtUntenRef.YKoordinate.HasValue)
                    return false;
                if (!SchachtObenRef.XKoordinate.HasValue || !SchachtObenRef.YKoordinate.HasValue)
                    return false;
                return true;
            }
        }
        
        public void KoordinatenVeraendert()
        {
            // Raises Geometry without changing the line, so handlers react as they would after a
            // geometry change.
            NotifyPropertyChanged("Geometry");
        }

        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            // A new node name rebuilds the straight line, except for pipes that have a bent line.
            if (property == "SchachtOben" || property == "SchachtUnten")
            {
                var thisRohr = this as RohrDO;
                if (thisRohr != null)
                {
                    //ignore Haltung mit Knick, Geometrie wird durch EHyd-Import bestimmt
                    if (!thisRohr.IsHaltungMitKnick)
                        UpdateGeometry();
                }
                else
                    UpdateGeometry();
            }
            // A new node reference rebuilds the line only for edges that are not pipes.
            if (property == "SchachtObenRef" || property == "SchachtUntenRef")
            {                
                if (!(this is RohrDO))
                    UpdateGeometry();
            }
            if (property == "Geometry")
            {
                // DoValidation counts as true when there is no system, so objects that are not
                // attached to a system still get their Z values.
                if (evdaniaSystem?.DoValidation ?? true)
                    SetZValues();

                // Each BauwerkKanteDO in ListRefs has its BauwerkRef rebuild its geometry. A null
                // BauwerkRef is skipped.
                var downstreamSobes = ListRefs.Where(be => be is BauwerkKanteDO).Cast<BauwerkKanteDO>();
                foreach (var sobe in downstreamSobes)
                {
                    sobe.BauwerkRef?.UpdateGeometry();
                }
            }

            if (property == "Name" && !string.IsNullOrEmpty(m_NameOld) && EvdaniaSystem != null)
            {
                // nameOld is taken from m_NameOld only the first time. After that it follows the
                // name last written into the sections, so a chain of renames A→B→C keeps finding
                // the entry.
                if (nameOld == null) //$msr id:ALL2188
                    nameOld = m_NameOld;

                var gipsLaengsschniteList = EvdaniaSystem.GetList<GipsLaengsschnittDO>();
                foreach (var gipsLaengsschnitt in gipsLaengsschniteList)
                {
                    // == true treats a missing Pfad as no match.
                    if (gipsLaengsschnitt.Pfad?.Kantenliste.Contains(nameOld) == true)
                    {
                        gipsLaengsschnitt.Pfad.RenameKante(nameOld, Name);
                        gipsLaengsschnitt.NotifyPropertyChanged("Kantenliste");
                    }
                }
                nameOld = Name;
            }

            if (property == "SohlhoeheOben" || property == "SohlhoeheUnten")
            {
                if (evdaniaSystem?.DoValidation ?? true)
                    SetZValues();
            }
        }
        

        /// <summary>
        /// Holds the name under which this edge currently appears in GIPS longitudinal sections.
        /// </summary>
        private string nameOld; //$msr id:ALL2188 umbenennung immer möglich obwohl Laengsschnitt in Gips erzeugt ist

        /// <summary>
        /// Anhand der Enpunkte der Haltung und der jeweiligen Schächte eine neues LineString erzeugen und diesen über die Property Geometry an die aktuelle Haltung weitergeben!
        /// </summary>
        public void UpdateGeometry()
        {
            // Builds a two-point line from the first coordinate of each node's geometry, with Z
            // set from HoeheOben and HoeheUnten. If either node or its geometry is missing or not
            // valid, the edge geometry is set to null. Any intermediate vertices are lost, which
            // is why InternalPropertyChanged skips bent pipes.
            if (EvdaniaObjektDO.GetValidGeometryOrNull(SchachtObenRef?.Geometry) != null && EvdaniaObjektDO.GetValidGeometryOrNull(SchachtUntenRef?.Geometry) != null)
            {
                Coordinate coordSchachtOben = GeometryUtils.CreateCoordinate(SchachtObenRef.Geometry.Coordinate.X, SchachtObenRef.Geometry.Coordinate.Y, HoeheOben);
                Coordinate coordSchachtUnten = GeometryUtils.CreateCoordinate(SchachtUntenRef.Geometry.Coordinate.X, SchachtUntenRef.Geometry.Coordinate.Y, HoeheUnten);

                Geometry = GeometryUtils.CreateLineString(new Coordinate[] { coordSchachtOben, coordSchachtUnten });
            }
            else
                Geometry = null;
        }

        /// <summary>
        /// Virtual so that a subclass can supply its own end heights. Here it is the node's
        /// Sohlhoehe, or null when there is no node; SetZValues and UpdateGeometry both read it.
        /// </summary>
        protected virtual double? HoeheUnten
        {
            get { return (SchachtUntenRef?.Sohlhoehe); }
        }

        protected virtual double? HoeheOben
        {
            get { return (SchachtObenRef?.Sohlhoehe); }
        }

        /// <summary>
        /// On top of the base condition, both nodes must exist and be able to simulate themselves.
        /// </summary>
        public override bool CanSimulate => base.CanSimulate
                                            && SchachtObenRef != null
                                            && SchachtUntenRef != null
                                            && SchachtObenRef.CanSimulate
                                            && SchachtUntenRef.CanSimulate;

        protected bool? _CanSimulate;

        /// <summary>
        /// Caches the first result in _CanSimulate. Later node or reference changes do not refresh
        /// it unless _CanSimulate is set back to null.
        /// </summary>
        public bool CanSimulateAskOnce
        {
            get
            {
                if (_CanSimulate == null)
                {
                    _CanSimulate = CanSimulate;
                }
                return _CanSimulate.Value;
            }
        }


        /// <summary>
        /// Gets the generic reprojection action for this instance.
        /// </summary>
        /// <param name="pSource">source projection</param>
        /// <param name="pTarget">target projection</param>
        /// <param name="dt">datum transformation to carry out</param>
        /// <param name="ignore0Coords">flag to indicate that transformation of (0, 0) coords should be ignored and treated as null</param>
        /// <returns>the reprojection action or null if reprojection is not applicable</returns>
        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt,
                                        bool ignore0Coords)
        {
            // Returns an action instead of changing the geometry directly, like the height
            // transform. Null means there is nothing to apply: either there is no geometry or the
            // helper returned no line.
            if (Geometry == null)
            {
                return null;
            }

            // The new line is computed now and captured by the closure. Running the action only
            // assigns it through the setter, which raises Geometry.
            var newLineString = ReprojectGeometryHelper.LineString(Geometry, pSource, pTarget, dt, ignore0Coords);

            if (newLineString == null)
            {
                return null;
            }

            return () =>
            {
                Geometry = newLineString;
            };
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private bool CheckGeometryExists() //$msr (Boolsche Hilfsmethode erzeugt, da diese mehrfach aufgerufen wird. HUN-255)
        {
            //Wenn Attribut 'Geometry' bereits eine Geometry zugeordnet wurde, so kann dies bereits geprüft werden und kann beendet werden - sonst muss weiter gegangen werden
            if (EvdaniaObjektDO.GetValidGeometryOrNull(m_Geometry) != null) //$msr (Indexer-Aufruf in if-Bedingungen vermeiden.)
                return true;
            // Sind mehr als einer der Schächte richtig gesetzt:
            if (SchachtObenRef == null || SchachtUntenRef == null)
                return true;
            // Wenn beide Schächte 'Schacht-Geometry' haben, dann entstehet eine LineString-Geometrie als neues Attribut, welche im Anschluss auf Richtigkeit zu prüfen ist - sonst muss weiter gegangen werden
            if (EvdaniaObjektDO.GetValidGeometryOrNull(SchachtObenRef.Geometry) != null && EvdaniaObjektDO.GetValidGeometryOrNull(SchachtUntenRef.Geometry) != null) //$msr (Indexer-Aufruf in if-Bedingungen vermeiden.)
                Geometry = GeometryUtils.CreateLineString(new Coordinate[] { SchachtObenRef.Geometry.Coordinate, SchachtUntenRef.Geometry.Coordinate } );
            //Nun kann das Attribut 'Geometry' der Haltung auf Existenz geprüft werden - und die Methode beendet werden
            if (EvdaniaObjektDO.GetValidGeometryOrNull(Geometry) != null) //$msr (Indexer-Aufruf in if-Bedingungen vermeiden.)
                return true;

            // wenn Schächte und Geometry nicht koplett gesetzt sind, dann wird bisher nichts unternommen und zurück gegeben. 
            return false;
        }

        /// <summary>
        /// With no geometry, a two-point line is built from the node coordinates when both nodes
        /// have geometry, and true is returned; otherwise false. With an existing geometry,
        /// vertices closer than 0.001 to their successor are dropped. Any exception in that step
        /// returns false.
        /// </summary>
        public bool CheckRepairGeometry()
        {
            //HUN-255_Ist die Geometry-Eigenschaft nicht mit Werten belegt, dann werden die Schächte geprüft und es wird eine Neue 'Geometry' erstellt
            if (this.Geometry == null)
            {
                if (SchachtObenRef != null && SchachtObenRef.Geometry != null && SchachtUntenRef != null && SchachtUntenRef.Geometry != null)
                {
                    Geometry = GeometryUtils.CreateLineString(new Coordinate[] { SchachtObenRef.Geometry.Coordinate, SchachtUntenRef.Geometry.Coordinate } );
                    return true;
                }
                else
                    return false;
            }

            try
            {
                var geom = Geometry.GetGeometryN(0);

                var nCoords = geom.Coordinates.Count();
                // A two-point line is accepted unchanged, without checking its length.
                if (nCoords == 2)
                    return true;

                // remove coords that have same xy as the following coord
                var newCoords = new CoordinateList();
                for (var n = 0; n < nCoords - 1; n++)
                {
                    // Example: (0,0), (0,0.0005), (10,0) becomes (0,0.0005), (10,0). The first
                    // point is dropped because its distance to the next point is only 0.0005.
                    if (geom.Coordinates.ElementAt(n).Distance(geom.Coordinates.ElementAt(n + 1)) > 0.001)
                        newCoords.Add(geom.Coordinates.ElementAt(n));
                }
                // The final vertex is always kept, so the line still ends at the same point even
                // if the vertex before it was a near duplicate.
                newCoords.Add(geom.Coordinates.Last());

                // The line is replaced only when something was removed, which avoids a needless
                // SetModified and geometry notification.
                if (geom.Coordinates.Count() > newCoords.Count())
                    Geometry = GeometryUtils.CreateLineString(newCoords.ToArray());
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the start index of the longest segment, so that index and index + 1 bound it;
        /// ties keep the earlier segment. A null line, a single point, or only zero-length segments
        /// give 0. Example: (0,0), (1,0), (1,5) have segment lengths 1 and 5, so the result is 1.
        /// </summary>
        public static int LongestSegmentIndex(KanteDO kante)
        {
            double maxLength = 0;
            int longestPartIndex = 0;
            LineString GeoKante = kante.Geometry;
            for (int i = 1; i < GeoKante?.NumPoints; i++)
            {
                NetTopologySuite.Geometries.Point p1 = GeoKante.GetPointN(i - 1);
                NetTopologySuite.Geometries.Point p2 = GeoKante.GetPointN(i);

                double length = p1.Distance(p2);
                if (length > maxLength)
                {
                    maxLength = length;
                    longestPartIndex = i - 1;
                }
            }
            return longestPartIndex;
        }
        /// <summary>
        /// Ermittelt die mittlere Koordinate des längsten Teilstückes einer Geometrie
        /// </summary>
        /// <returns></returns>
        public static double[] LongestSegmentMid(KanteDO kante)
        {
            // A null or empty line gives {0, 0} and a single point gives that point. Otherwise the
            // result is the midpoint of the longest segment; the example line (0,0), (1,0), (1,5)
            // gives (1, 2.5).
            LineString OriginalGeometry = kante.Geometry;
            if (OriginalGeometry == null)
            {
                return new double[2];
            }
            if (OriginalGeometry.NumPoints == 1)
            {
                return new double[] { OriginalGeometry.StartPoint.X, OriginalGeometry.StartPoint.Y };
            }
            if (OriginalGeometry.NumPoints == 0)
            {
                return new double[2];
            }
            int LongestPartIndex = KanteDO.LongestSegmentIndex(kante);
            double x1 = OriginalGeometry.GetPointN(LongestPartIndex).X;
            double y1 = OriginalGeometry.GetPointN(LongestPartIndex).Y;
            double x2 = OriginalGeometry.GetPointN(LongestPartIndex + 1).X;
            double y2 = OriginalGeometry.GetPointN(LongestPartIndex + 1).Y;
            return new double[] { (x1 + x2) / 2, (y1 + y2) / 2 };
        }
        /// <summary>
        /// Vector from the start to the end vertex of the longest segment, for example (0, 5) for
        /// that same line. A missing line, or one with fewer than two points, yields a
        /// three-element array of zeros, while a normal result has two elements.
        /// </summary>
        public static double[] LongestSegmentVector(KanteDO kante)
        {
            int maxIndex = LongestSegmentIndex(kante);
            LineString line = kante.GetGeometry() as LineString;
            if (line == null || (line != null && line.NumPoints < 2))
                return new double[3];
            var coordA = line.GetPointN(maxIndex);
            var coordB = line.GetPointN(maxIndex + 1);
            return new double[] { coordB.X - coordA.X, coordB.Y - coordA.Y, };
        }

        /// <summary>
        /// alle mit 3d-Koordinaten bekannten Koordinaten (welche nicht NULL sind) der Geometriekoordinaten
        /// </summary>
        public List<CoordinateZ> CoordinatesZ { get; private set; }
        /// <summary>
        /// Builds CoordinatesZ from the node heights rather than from any stored Z. The first
        /// vertex gets HoeheOben, the last gets HoeheUnten, and interior vertices fall linearly
        /// along the line. Without a line of at least two points or without either height,
        /// CoordinatesZ stays null.
        /// </summary>
        public void SetZValues()
        {
            CoordinatesZ = null;
            if (Geometry == null || Geometry.NumPoints < 2)
                return;

            if (HoeheOben == null)
                return;
            if (HoeheUnten == null)
                return;

            var coordsZ = new List<CoordinateZ>();
            for (var i = 0; i < Geometry.NumPoints; i++)
                coordsZ.Add(new CoordinateZ(Geometry.GetPointN(i).X, Geometry.GetPointN(i).Y, double.MaxValue));

            coordsZ[0].Z = (double)HoeheOben;
            coordsZ[coordsZ.Count - 1].Z = (double)HoeheUnten;

            if (coordsZ.Count > 2
                && Geometry.Length > 0)
            { // um Zwischenpunkte zu setzen muss es mindestens 3 Punkte geben und die Geometry länger als 0 sein (andernfalls z.b. division mit 0!)
                var maxZ = (double)HoeheOben;
                var minZ = (double)HoeheUnten;
                var sohlsteigung = (maxZ - minZ) / Geometry.Length;
                for (var i = 1; i < coordsZ.Count - 1; i++)
                {
                    var c1 = coordsZ[i - 1];
                    var c2 = coordsZ[i];
                    var dist = c1.Distance(c2);
                    c2.Z = c1.Z - dist * sohlsteigung;
                }
            }

            //set internal
            CoordinatesZ = coordsZ;
        }

        /// <summary>
        /// Hilfsmethode um die Länge eines Rohrs als Gesamtlänge über alle Koordinatenpunkte 
        /// aufzusummieren.
        /// --> Für ReIndizierung KnotenMitEntwässerungsanlage verwendet, siehe TFS Story 7015
        ///
        /// </summary>
        /// <param name="linestring">Geometry des Haltungsrohrs</param>
        internal static double GetGeometryLength(LineString linestring)
        {
            // Sums the planar distances between consecutive coordinates. Null, an empty sequence
            // or a single point gives 0.
            double geometryLength = 0;
            if (linestring != null && linestring.CoordinateSequence != null)
            {
                for (int i = 1; i < linestring.CoordinateSequence.Count; i++)
                {
                    Coordinate coordPrevious =  linestring.CoordinateSequence.GetCoordinate(i - 1);
                    Coordinate coordCurrent = linestring.CoordinateSequence.GetCoordinate(i);
                    double currentSegmentLength = coordPrevious.Distance(coordCurrent);
                    geometryLength += currentSegmentLength;
                }
            }
            return geometryLength;
        }

        private bool CalcHasMessdaten()
        {
            // True when at least one MessdatenDO is among this edge's references.
            return ListRefs.OfType<MessdatenDO>().Any();
        }
    }
}
