/*
 * Holds a map note: a point geometry with up to two text, date and editor entries, a note type and
 * a done flag, plus an optional link to another model object. The link is kept both as a name and
 * class name (Element, Elementtyp) and as a resolved object (ElementRef). The Element setter,
 * CheckReferences and the SetReferenceName override turn the name and class name into the object.
 * Choosing ElementRef goes the other way: InternalPropertyChanged copies the object's names into
 * the note and places the note next to it. The same values are written to database commands,
 * snapshotted for undo through the ...Old fields, and exchanged with a NotizHec transfer object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Simulation;
using Evdania.Extran.Database;
using NetTopologySuite.Geometries;
using Evdania.Basestructures.Enums;
using Evdania.Gis.Interfaces;
using System.ComponentModel;
using DotSpatial.Projections;
using Evdania.Gis.Base;
using System.Drawing;
using System.Data.Common;
using System.Data;
using Point = NetTopologySuite.Geometries.Point;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Notiz ElementIO
    /// </summary>
    [Database.ResultOutput("Notiz", true)]
    [Database.DBModel("Notiz", true)]
    [HEConnect(true)]
    [Serializable]
    [Description("")]
    public class NotizDO : ModellObjektDO, IGipsObjectExt, IExtendedObject, IPunctualGeometry, IGeometrieObjekt, IMapObjekt, IProjectableGeometry
    {
        #region Speichervariablen

        // GIPS-Erweiterung des Elements
        protected GipsObjectExt m_GipsObjectExt;

        // Punktgeometrie des Elements
        protected Point m_Geometry;
        /// <summary>
        /// Each ...Old field holds the value captured by Copy2Old and written back by CopyFromOld
        /// through the public setters. m_IstSchnelleNotiz, m_ElementRef and the GIPS extension have
        /// no Old twin, so they are not part of that snapshot.
        /// </summary>
        protected Point m_GeometryOld;

        // Klassenname des Elements, z.B. Schacht
        protected string m_Elementtyp;
        /// <summary>
        /// m_Elementtyp is more than a label: SetReferenceName appends it to the DataObjects
        /// namespace to find a class. It must hold an exact class name from that namespace, or no
        /// reference can be resolved.
        /// </summary>
        protected string m_ElementtypOld;

        // Name des Elements
        protected string m_Element;
        /// <summary>
        /// m_Element is the lookup key for m_ElementRef; together with m_Elementtyp it decides
        /// which object the note points at after loading or renaming.
        /// </summary>
        protected string m_ElementOld;

        /// <summary>
        /// Referenz zum Objekt, zu dem die Notiz gehört
        /// </summary>
        private EvdaniaObjektDO m_ElementRef;

        /// <summary>
        /// Regel für die Überprüfung der Referenz
        /// </summary>
        public static ValidationRule<NotizDO> ruleNotizElementRef = new ValidationRule<NotizDO>
            ((entity) => ruleNotizElementRef.Validate(entity, entity.m_ElementRef),
              new CheckReference { Reference = "Element", Typ = ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" },
             "ruleNotizElementRef".GetHashCode(),
             "Element");

        /// <summary>
        /// Anwenderfreundliche Bezeichnung des Elementtyps
        /// </summary>
        protected string m_ElementtypDisplay;
        protected string m_ElementtypDisplayOld;

        // Notiztyp
        protected ENotizTyp m_Typ;
        protected ENotizTyp m_TypOld;

        // Ist die Notiz erledigt?
        protected bool? m_Erledigt = false;
        /// <summary>
        /// Although nullable, m_Erledigt starts as false here and again in the constructor. Null
        /// can only arrive through the Erledigt setter, a HEC import or CopyFromOld.
        /// </summary>
        protected bool? m_ErledigtOld;

        // Ist diess eine schnelle (Standard) Notiz?
        protected bool m_IstSchnelleNotiz;

        // Notiztext1
        protected string m_TextKommentar1;
        protected string m_TextKommentar1Old;

        // Notiztext2
        protected string m_TextKommentar2;
        protected string m_TextKommentar2Old;

        // Erzeugungsdatum Notiz1
        protected DateTime m_DatumKommentar1;
        /// <summary>
        /// DatumKommentar1 and DatumKommentar2 use DateTime.MinValue for "no date"; the ...Nullable
        /// properties turn that value into null and back.
        /// </summary>
        protected DateTime m_DatumKommentar1Old;

        // Erzeugungsdatum Notiz2
        protected DateTime m_DatumKommentar2;
        protected DateTime m_DatumKommentar2Old;

        // Bearbeiter(Eigentümer) für die Notiz1
        protected string m_BearbeiterKommentar1;
        protected string m_BearbeiterKommentar1Old;

        // Bearbeiter(Eigentümer) für die Notiz2
        protected string m_BearbeiterKommentar2;
        protected string m_BearbeiterKommentar2Old;

        #endregion

        #region ElementIoExt

        /// <summary>
        /// Rebuilds the GIPS extension from a loaded row keyed by this object's Id. If the
        /// extension table or the row for this Id is missing, the current m_GipsObjectExt stays as
        /// it is.
        /// </summary>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            base.FillExtensionsFromDB(myExtTables);

            if (myExtTables.ContainsKey("GipsObjectExt") &&
                myExtTables["GipsObjectExt"].ContainsKey(this.Id))
            {
                DataRow dataRow = myExtTables["GipsObjectExt"][this.Id];
                // Drops the previous extension from Extensions before it is replaced, so the old
                // instance does not stay listed beside the new one.
                if (m_GipsObjectExt != null)
                    Extensions.Remove(m_GipsObjectExt);

                // A fresh instance bound to this object; its values come from the row when one is
                // present, otherwise it keeps its own defaults.
                m_GipsObjectExt = new GipsObjectExt(this);

                if (dataRow != null)
                    m_GipsObjectExt.ReadFromDataRow<Database.DBModelAttribute>(dataRow);
            }
        }

        /// <summary>
        /// Installs an extension built elsewhere. The old one leaves Extensions, and the new one is
        /// added only once, even when it was already listed. The field then points at it, so the
        /// GipsObjectExt_ properties read and write this instance.
        /// </summary>
        public void SetGipsObjectExt(GipsObjectExt ext)
        {
            if (m_GipsObjectExt != null && Extensions.Contains(m_GipsObjectExt))
                Extensions.Remove(m_GipsObjectExt);

            if (!Extensions.Contains(ext))
                Extensions.Add(ext);

            m_GipsObjectExt = ext;
        }

        [Business.Framework.EvdaniaMetaData("GipsObjectExt_Handle", true, true, true, false, false, -1, false)]
        [Description("")]
        public long? GipsObjectExt_Handle
        {
            get
            {
                // A missing extension falls back to the shared GipsObjectExt.StandardObjekt, so
                // reads never meet null. That shared instance is only read here; the setters below
                // swap it for an own instance before writing.
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.Handle;
            }
            set
            {
                // Writing to StandardObjekt would change every object that shares it. The setter
                // therefore creates a private GipsObjectExt(this) first and only writes once the
                // value differs.
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.Handle != value)
                {
                    // SetModified runs before the value changes, and the property notification
                    // goes out only when the system is an ExtranSystem with IsGips set.
                    this.SetModified();
                    m_GipsObjectExt.Handle = value;
                    if (EvdaniaSystem is ExtranSystem && (EvdaniaSystem as ExtranSystem).IsGips)
                        NotifyPropertyChanged("GipsObjectExt_Handle");
                }
            }
        }


        /// <summary>
        /// Read-only; the configuration name comes from the extension, and with no extension it
        /// comes from StandardObjekt.
        /// </summary>
        [Business.Framework.EvdaniaMetaData("GipsObjectExt_Configuration", false, true, true, true, false, -1, false)]
        [Description("Name der Konfiguration zur Darstellung in GIPS")]
        public string GipsObjectExt_Configuration
        {
            get
            {
                if (m_GipsObjectExt == null)
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                return m_GipsObjectExt.Configuration;
            }
        }

        [Business.Framework.EvdaniaMetaData("GipsObjectExt_Redraw", false, true, false, false, false, -1, true)]
        [Description("")]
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
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);
                if (m_GipsObjectExt.Redraw != value)
                {
                    this.SetModified();
                    m_GipsObjectExt.Redraw = value;
                    if (EvdaniaSystem is ExtranSystem && (EvdaniaSystem as ExtranSystem).IsGips)
                        NotifyPropertyChanged("GipsObjectExt_Redraw");
                }
            }
        }

        [Business.Framework.EvdaniaMetaData("GipsObjectExt_ConfigurationId", true, false, true, false, false, -1, false)]
        [Description("")]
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
                    this.SetModified();
                    m_GipsObjectExt.ConfigurationId = value;
                    if (EvdaniaSystem is ExtranSystem && (EvdaniaSystem as ExtranSystem).IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
                }
            }
        }

        [Business.Framework.EvdaniaMetaData("GipsObjectExt_ConfigurationObj", true, false, true, false, false, -1, false)]
        [Description("")]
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
                if (m_GipsObjectExt.ConfigurationObj != value)
                {
                    // Unlike most setters here, this one does not call SetModified, so changing
                    // only the configuration object does not mark the note modified.
                    m_GipsObjectExt.ConfigurationObj = value;
                    if (EvdaniaSystem is ExtranSystem && (EvdaniaSystem as ExtranSystem).IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
                }
            }
        }

        [Business.Framework.EvdaniaMetaData("GipsObjectExt_ColorIndex", true, false, false, false, false, -1, false)]
        [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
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
                if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                    m_GipsObjectExt = new GipsObjectExt(this);

                // Both sides are widened from short? to int? before comparing; null stays null. So
                // null against null counts as equal, and null against 0 counts as a change.
                int? valueInt;
                int? m_GipsObjectExtColor_IndexInt;

                valueInt = (int?)value;
                m_GipsObjectExtColor_IndexInt = (int?)m_GipsObjectExt.ColorIndex;

                if (valueInt != m_GipsObjectExtColor_IndexInt)
                {
                    this.SetModified();
                    m_GipsObjectExt.ColorIndex = value;
                    if (EvdaniaSystem is ExtranSystem && (EvdaniaSystem as ExtranSystem).IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                }
            }
        }

        [Business.Framework.EvdaniaMetaData("GipsObjectExt_ZusatzInfo", false, false, false, false, false, -1, false)]
        [Description("")]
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
                    this.SetModified();
                    m_GipsObjectExt.ZusatzInfo = value;
                    if (EvdaniaSystem is ExtranSystem && (EvdaniaSystem as ExtranSystem).IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                }
            }
        }

        [Business.Framework.EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", false, false, false, false, false, -1, false)]
        [Description("")]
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
                    this.SetModified();
                    m_GipsObjectExt.ZusatzInfo2 = value;
                    if (EvdaniaSystem is ExtranSystem && (EvdaniaSystem as ExtranSystem).IsGips)
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                }
            }
        }

        [Business.Framework.EvdaniaMetaData("GipsObjectExt_LastHandle", true, false, false, false, false, -1, false)]
        [Description("")]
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
                if (m_GipsObjectExt.LastHandle != value)
                {
                    // Like ConfigurationObj, LastHandle changes without SetModified; only the GIPS
                    // notification is raised.
                    m_GipsObjectExt.LastHandle = value;
                    if (EvdaniaSystem is ExtranSystem && (EvdaniaSystem as ExtranSystem).IsGips)
                        NotifyPropertyChanged("GipsObjectExt_LastHandle");
                }
            }
        }

        #endregion ElementIoExt

        #region ElementIoExtEnd

        /// <summary>
        /// Returns the fixed help id 0 for notes.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        #endregion ElementIoExtEnd

        #region Public Properties

        /// <summary>
        /// Punktgeometrie des Elements
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_Geometry", true, true, false, false, false, -1, true)]
        [Database.ResultOutput("NetTopologySuite.Geometries.Point")]
        [Database.DBModel("NetTopologySuite.Geometries.Point")]
        [Description("")]
        public Point Geometry
        {
            get { return m_Geometry; }
            set
            {
                var changed = false;
                // Compared with != on the geometry instance; only a differing value marks the note
                // modified and raises notifications.
                if (value != m_Geometry)
                {
                    SetModified();
                    m_Geometry = value;
                    changed = true;
                }

                // Each setter follows the same order: set the field, announce the start, then
                // raise the change and the finish. All three go out only when the value really
                // changed.
                if (changed)
                    NotifyPropertyChangedStarted("Geometry");
                if (changed)
                {
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }

        /// <summary>
        /// Klassenname des zugehörigen Elements
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_Elementtyp", false, false, true, false, false, 30, true)]
        [Database.ResultOutput(30)]
        [Database.DBModel(30)]
        [Description("Klassenname des Elementtyps")]
        public string Elementtyp
        {
            get { return m_Elementtyp; }
            set
            {
                var changed = false;
                if (value != m_Elementtyp)
                {
                    SetModified();
                    m_Elementtyp = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("Elementtyp");
                if (changed)
                {
                    NotifyPropertyChanged("Elementtyp");
                    NotifyPropertyChangedFinished("Elementtyp");
                }
            }
        }

        /// <summary>
        /// Name des Elements
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_Element", false, true, true, false, true, 30, true)]
        [Database.ResultOutput(30)]
        [Database.DBModel(30)]
        [Description("Name des Elements")]
        public string Element
        {
            get
            {
                return m_Element;
            }
            set
            {
                var changed = false;

                // If the system asks for it, trailing blanks are cut before comparing. For
                // example, "S1  " is stored as "S1", so setting it over an existing "S1" is no
                // change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();

                if (value != m_Element)
                {
                    SetModified();
                    m_Element = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("Element");

                // The reference is looked up again on every assignment, even when the name is
                // unchanged. This lets a note reconnect after the referenced object appears, and
                // the lookup uses the current Elementtyp.
                SetReferenceName<EvdaniaObjektDO>(ref m_ElementRef, m_Element);

                // Runs the reference check after the lookup, so an unresolved name is checked
                // against what the lookup has just stored.
                ruleNotizElementRef.IsValid(this);

                if (changed)
                {
                    NotifyPropertyChanged("Element");
                    // ElementRef is announced too, because the name lookup may have replaced the
                    // referenced object.
                    NotifyPropertyChanged("ElementRef");
                    NotifyPropertyChangedFinished("Element");
                }
            }
        }

        /// <summary>
        /// Zum Notizeintrag zugehöriges Objekt
        /// </summary>
        [Description("Referenz")]
        [Database.ResultOutput("int?")]
        [Database.DBModel("int?")]
        public EvdaniaObjektDO ElementRef
        {
            get
            {
                return m_ElementRef;
            }
            set
            {
                // Whether the reference changes is decided before SetReference runs. That call
                // rewrites both m_ElementRef and m_Element, so comparing afterwards would always
                // find them equal.
                var beginNotify = value != m_ElementRef;
                if (beginNotify)
                    NotifyPropertyChangedStarted("ElementRef");

                string oldValGetter = m_Element;

                // SetReference updates the object and the name together through the two ref
                // arguments.
                SetReference(ref m_ElementRef, ref m_Element, value);
                
                ruleNotizElementRef.IsValid(this);
                if (beginNotify)
                {
                    // SetModified and the notifications happen only when another object was
                    // chosen; assigning the same object again does nothing visible.
                    SetModified();
                    NotifyPropertyChanged("ElementRef");
                    NotifyPropertyChangedFinished("ElementRef");

                    // Element is announced only when the name really moved. For example, swapping
                    // one object named "S1" for another also named "S1" raises no Element change.
                    if (oldValGetter != m_Element)
                    {
                        NotifyPropertyChanged("Element");
                    }
                }
            }
        }


        /// <summary>
        /// Anwenderfreundliche Bezeichnung des Elementtyps
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_ElementtypDisplay", false, true, true, false, false, -1, true)]
        [Database.ResultOutput("string")]
        [Database.DBModel("string")]
        [Description("Anwenderfreundliche Bezeichnung des Elementtyps")]
        public string ElementtypDisplay
        {
            get { return m_ElementtypDisplay; }
            set
            {
                var changed = false;
                if (value != m_ElementtypDisplay)
                {
                    SetModified();
                    m_ElementtypDisplay = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("ElementtypDisplay");

                if (changed)
                {
                    NotifyPropertyChanged("ElementtypDisplay");
                    NotifyPropertyChangedFinished("ElementtypDisplay");
                }
            }
        }

        /// <summary>
        /// Typ der Notiz
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_Typ", false, true, false, false, false, -1, true)]
        [Database.ResultOutput("ENotizTyp")]
        [Database.DBModel("ENotizTyp")]
        [Description("")]
        public ENotizTyp Typ
        {
            get { return m_Typ; }
            set
            {
                var changed = false;
                if (value != m_Typ)
                {
                    SetModified();
                    m_Typ = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("Typ");
                if (changed)
                {
                    NotifyPropertyChanged("Typ");
                    NotifyPropertyChangedFinished("Typ");
                }
            }
        }

        /// <summary>
        /// Erledigt
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_Erledigt", true, true, false, false, false, -1, false)]
        [Database.ResultOutput("bool")]
        [Database.DBModel("bool")]
        [Description("")]
        public bool? Erledigt
        {
            get { return m_Erledigt; }
            set
            {
                var changed = false;
                // On bool? a change from null to false counts as a change, so assigning false to a
                // null value marks the note modified.
                if (value != m_Erledigt)
                {
                    SetModified();
                    m_Erledigt = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("Erledigt");
                if (changed)
                {
                    NotifyPropertyChanged("Erledigt");
                    NotifyPropertyChangedFinished("Erledigt");
                }
            }
        }

        /// <summary>
        /// Schnelle Notiz
        ///
        /// Bei "schnellen" (Standard) Notizen wird beim Anlegen der nächsten Notiz
        /// der Typ der zuletzt angelegten Notiz übernommen.
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_IstSchnelleNotiz", false, false, false, false, false, -1, false)]
        [Description("")]
        public bool IstSchnelleNotiz
        {
            get { return m_IstSchnelleNotiz; }
            set
            {
                // This flag is not marked modified, not snapshotted and not written to database
                // commands. It only steers SetDefaultValues, so it has to be set before that call.
                var changed = false;
                if (value != m_IstSchnelleNotiz)
                {
                    m_IstSchnelleNotiz = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("IstSchnelleNotiz");
                if (changed)
                {
                    NotifyPropertyChanged("IstSchnelleNotiz");
                    NotifyPropertyChangedFinished("IstSchnelleNotiz");
                }
            }
        }

        /// <summary>
        /// Notiz Text erster Eintrag
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_TextKommentar1", false, true, false, false, false, 32767, true)]
        [Database.ResultOutput(32767)]
        [Database.DBModel(32767)]
        [Description("Text 1")]
        public string TextKommentar1
        {
            get { return m_TextKommentar1; }
            set
            {
                var changed = false;
                if (value != m_TextKommentar1)
                {
                    SetModified();
                    m_TextKommentar1 = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("TextKommentar1");
                if (changed)
                {
                    NotifyPropertyChanged("TextKommentar1");
                    NotifyPropertyChangedFinished("TextKommentar1");
                }
            }
        }

        [System.ComponentModel.Description("Erledigt")]
        [Business.Framework.EvdaniaMetaData("NotizDO_Erledigt", true, true, false, false, false, -1, true)]
        public bool ErledigtNot0
        {
            // Shows the nullable flag as a plain bool, with null read as false.
            get => m_Erledigt.GetValueOrDefault(false);
            // Writes through Erledigt, so change tracking and notifications run as for a direct
            // assignment.
            set => Erledigt = value;
        }

        /// <summary>
        /// Notiz Text zweiter Eintrag
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_TextKommentar2", false, true, false, false, false, 32767, true)]
        [Database.ResultOutput(32767)]
        [Database.DBModel(32767)]
        [Description("Text 2")]
        public string TextKommentar2
        {
            get { return m_TextKommentar2; }
            set
            {
                var changed = false;
                if (value != m_TextKommentar2)
                {
                    SetModified();
                    m_TextKommentar2 = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("TextKommentar2");
                if (changed)
                {
                    NotifyPropertyChanged("TextKommentar2");
                    NotifyPropertyChangedFinished("TextKommentar2");
                }
            }
        }

        /// <summary>
        /// Datum der ersten Notiz
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_DatumKommentar1", false, true, false, false, false, -1, true)]
        [Database.ResultOutput("DateTime")]
        [Database.DBModel("DateTime")]
        [Description("Datum 1")]
        public DateTime DatumKommentar1
        {
            get { return m_DatumKommentar1; }
            set
            {
                var changed = false;
                if (value != m_DatumKommentar1)
                {
                    SetModified();
                    m_DatumKommentar1 = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("DatumKommentar1");
                if (changed)
                {
                    NotifyPropertyChanged("DatumKommentar1");
                    NotifyPropertyChangedFinished("DatumKommentar1");
                }
            }
        }

        [Business.Framework.EvdaniaMetaData("NotizDO_DatumKommentar1", false, true, false, false, false, -1, true)]
        [System.ComponentModel.Description("Datum 1")]
        public DateTime? DatumKommentar1Nullable
        {
            // Maps DateTime.MinValue to null for display, and null back to MinValue on write. For
            // example, assigning null stores MinValue, and reading it again gives null.
            get => DatumKommentar1 == DateTime.MinValue ? (DateTime?)null : DatumKommentar1;
            set => DatumKommentar1 = value ?? DateTime.MinValue;
        }

        /// <summary>
        /// Datum der zweiten Notiz
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_DatumKommentar2", false, true, false, false, false, -1, true)]
        [Database.ResultOutput("DateTime")]
        [Database.DBModel("DateTime")]
        [Description("Datum 2")]
        public DateTime DatumKommentar2
        {
            get { return m_DatumKommentar2; }
            set
            {
                var changed = false;
                if (value != m_DatumKommentar2)
                {
                    SetModified();
                    m_DatumKommentar2 = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("DatumKommentar2");
                if (changed)
                {
                    NotifyPropertyChanged("DatumKommentar2");
                    NotifyPropertyChangedFinished("DatumKommentar2");
                }
            }
        }

        [Business.Framework.EvdaniaMetaData("NotizDO_DatumKommentar2", false, true, false, false, false, -1, true)]
        [System.ComponentModel.Description("Datum 2")]
        public DateTime? DatumKommentar2Nullable
        {
            // Same mapping as for the first date, applied to the second entry.
            get => DatumKommentar2 == DateTime.MinValue ? (DateTime?)null : DatumKommentar2;
            set => DatumKommentar2 = value ?? DateTime.MinValue;
        }

        /// <summary>
        /// Bearbeiter im Kommentarfeld 1
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_BearbeiterKommentar1", false, true, false, false, false, 30, true)]
        [Database.ResultOutput(30)]
        [Database.DBModel(30)]
        [Description("Bearbeiter 1")]
        public string BearbeiterKommentar1
        {
            get { return m_BearbeiterKommentar1; }
            set
            {
                var changed = false;
                if (value != m_BearbeiterKommentar1)
                {
                    SetModified();
                    m_BearbeiterKommentar1 = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("BearbeiterKommentar1");
                if (changed)
                {
                    NotifyPropertyChanged("BearbeiterKommentar1");
                    NotifyPropertyChangedFinished("BearbeiterKommentar1");
                }
            }
        }

        /// <summary>
        /// Bearbeiter im Kommentarfeld 2
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_BearbeiterKommentar2", false, true, false, false, false, -1, true)]
        [Database.ResultOutput("string")]
        [Database.DBModel("string")]
        [Description("Bearbeiter 2")]
        public string BearbeiterKommentar2
        {
            get { return m_BearbeiterKommentar2; }
            set
            {
                var changed = false;
                if (value != m_BearbeiterKommentar2)
                {
                    SetModified();
                    m_BearbeiterKommentar2 = value;
                    changed = true;
                }

                if (changed)
                    NotifyPropertyChangedStarted("BearbeiterKommentar2");
                if (changed)
                {
                    NotifyPropertyChanged("BearbeiterKommentar2");
                    NotifyPropertyChangedFinished("BearbeiterKommentar2");
                }
            }
        }

        #endregion

        #region DB + HEC Interface

        public NotizDO()
            : base()
        {
            // Sets the done flag to false again after the base constructor has run.
            m_Erledigt = false;
        }

        /// <summary>
        /// Gibt an, ob dieses Element ausgegeben wird
        /// </summary>
        protected override bool ResultOutput
        {
            // Notes are always part of the result output, and they write to the table "Notiz".
            get { return true; }
        }

        /// <summary>
        /// Ergebnistabelle
        /// </summary>
        protected override string ResultTable
        {
            get { return "Notiz"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Elementtyp"].Value = Elementtyp;
            command.Parameters["@Element"].Value = Element;
            // A resolved reference is stored by its Id, and a missing one as DBNull. The name in
            // @Element is written either way.
            if (ElementRef != null)
                command.Parameters["@ElementRef"].Value = ElementRef.Id;
            else
                command.Parameters["@ElementRef"].Value = DBNull.Value;
            command.Parameters["@ElementtypDisplay"].Value = ElementtypDisplay;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Erledigt"].Value = Erledigt;
            command.Parameters["@TextKommentar1"].Value = TextKommentar1;
            command.Parameters["@TextKommentar2"].Value = TextKommentar2;
            // Dates go through EvdaniaDateTimeConverter with the command, so the stored form
            // depends on the command it is given.
            command.Parameters["@DatumKommentar1"].Value = EvdaniaDateTimeConverter.ToDbObject(command, DatumKommentar1);
            command.Parameters["@DatumKommentar2"].Value = EvdaniaDateTimeConverter.ToDbObject(command, DatumKommentar2);
            command.Parameters["@BearbeiterKommentar1"].Value = BearbeiterKommentar1;
            command.Parameters["@BearbeiterKommentar2"].Value = BearbeiterKommentar2;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is filled only when the command declares it, so commands with and
            // without that parameter both work here.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Gibt an, ob dieses Element ausgegeben wird
        /// </summary>
        protected override bool ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Master-data variant: it writes the same columns as the result command plus the three
        /// color columns.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Elementtyp"].Value = Elementtyp;
            command.Parameters["@Element"].Value = Element;
            if (ElementRef != null)
                command.Parameters["@ElementRef"].Value = ElementRef.Id;
            else
                command.Parameters["@ElementRef"].Value = DBNull.Value;
            command.Parameters["@ElementtypDisplay"].Value = ElementtypDisplay;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Erledigt"].Value = Erledigt;
            command.Parameters["@TextKommentar1"].Value = TextKommentar1;
            command.Parameters["@TextKommentar2"].Value = TextKommentar2;
            command.Parameters["@DatumKommentar1"].Value = EvdaniaDateTimeConverter.ToDbObject(command, DatumKommentar1);
            command.Parameters["@DatumKommentar2"].Value = EvdaniaDateTimeConverter.ToDbObject(command, DatumKommentar2);
            command.Parameters["@BearbeiterKommentar1"].Value = BearbeiterKommentar1;
            command.Parameters["@BearbeiterKommentar2"].Value = BearbeiterKommentar2;
            // Color, ColorIndex and ColorLayerName are taken from the base object and appear only
            // in this command, not in the result command.
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Erstellt von allen Eigenschaften eine Kopie und speichert diese in den jeweiligen sog_Old
        /// Eigenschaften. Achtung: Vorsicht bei Referenzen!
        /// </summary>
        protected override void Copy2Old()
        {
            // Plain field copies. The geometry and the strings are copied as references, not
            // cloned, so the snapshot shares the instances held at that moment.
            m_GeometryOld = m_Geometry;
            m_ElementtypOld = m_Elementtyp;
            m_ElementOld = m_Element;
            m_ElementtypDisplayOld = m_ElementtypDisplay;
            m_TypOld = m_Typ;
            m_ErledigtOld = m_Erledigt;
            m_TextKommentar1Old = m_TextKommentar1;
            m_TextKommentar2Old = m_TextKommentar2;
            m_DatumKommentar1Old = m_DatumKommentar1;
            m_DatumKommentar2Old = m_DatumKommentar2;
            m_BearbeiterKommentar1Old = m_BearbeiterKommentar1;
            m_BearbeiterKommentar2Old = m_BearbeiterKommentar2;

            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Erstellt von allen Eigenschaften eine Kopie und speichert diese in den jeweiligen
        /// Eigenschaften zurück. Achtung: Vorsicht bei Referenzen!
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restoring goes through the public setters, so every differing value marks the note
            // modified and raises its notifications.
            Geometry = m_GeometryOld;
            // Elementtyp is restored before Element, so the reference lookup triggered by the
            // Element setter already uses the restored class name. ElementRef itself is rebuilt
            // from that name, not copied.
            Elementtyp = m_ElementtypOld;
            Element = m_ElementOld;
            ElementtypDisplay = m_ElementtypDisplayOld;
            Typ = m_TypOld;
            Erledigt = m_ErledigtOld;
            TextKommentar1 = m_TextKommentar1Old;
            TextKommentar2 = m_TextKommentar2Old;
            DatumKommentar1 = m_DatumKommentar1Old;
            DatumKommentar2 = m_DatumKommentar2Old;
            BearbeiterKommentar1 = m_BearbeiterKommentar1Old;
            BearbeiterKommentar2 = m_BearbeiterKommentar2Old;

            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// The attribute type argument picks the command: ResultOutputAttribute writes the result
        /// form, and any other type writes the master form.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(Database.ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        #endregion

        /// <summary>
        /// After loading, the reference is resolved from the stored name and class name, then
        /// validated.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();

            SetReferenceName<EvdaniaObjektDO>(ref m_ElementRef, m_Element);
            ruleNotizElementRef.IsValid(this);
        }


        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            // Only a NotizHec is accepted; any other transfer object returns false without
            // changing anything.
            var hec = itwhhec as NotizHec;
            if (hec == null)
                return false;
            // Elementtyp is assigned before Element, so the lookup run by the Element setter sees
            // the incoming class name. Only the first text, date and editor are taken over.
            this.Elementtyp = hec.Elementtyp;
            this.Element = hec.Element;
            this.Typ = hec.Typ;
            this.Erledigt = hec.Erledigt;
            this.TextKommentar1 = hec.TextKommentar1;
            this.DatumKommentar1 = hec.DatumKommentar1;
            this.BearbeiterKommentar1 = hec.BearbeiterKommentar1;
            this.Name = hec.Name;
            // Id and LastModified are set directly from the transfer object after the properties.
            this.Id = hec.Id;
            this.Kommentar = hec.Kommentar;
            this.LastModified = hec.LastModified;

            {
                // Notes are IPunctualGeometry, so the point branch sets the coordinates when the
                // transfer object carries them.
                if (this is IPunctualGeometry @this)
                {
                    if (itwhhec is IPunctualGeometryHec hec1)
                    {
                        // X is set first, while Y is still read from the old geometry, then Y is
                        // set. For example, with no geometry, X=5 creates (5, NaN), and Y=7 then
                        // gives (5, 7).
                        @this.XKoordinate = hec1.XKoordinate;
                        @this.YKoordinate = hec1.YKoordinate;
                    }
                }
                else if (this is ILineGeometry @this0)
                {
                    if (hec is ILineGeometryHec hec0)
                    {
                        HECConverterLineGeometry.Set(@this0, hec0);
                    }
                }
                else if (this is IMultiPolygonGeometry @this1)
                {
                    if (hec is IMultiPolygonGeometryHec hec1)
                    {
                        HECConverterMultiPolygonGeometry.Set(@this1, hec1, false);
                    }
                }
            }

            return true;
        }


        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            // Mirrors SetFromDataObjectHecGenerated: it copies the same fields into a new NotizHec
            // and adds the point coordinates when the transfer type supports them.
            var hec = new NotizHec();
            hec.Elementtyp = this.Elementtyp;
            hec.Element = this.Element;
            hec.Typ = this.Typ;
            hec.Erledigt = this.Erledigt;
            hec.TextKommentar1 = this.TextKommentar1;
            hec.DatumKommentar1 = this.DatumKommentar1;
            hec.BearbeiterKommentar1 = this.BearbeiterKommentar1;
            hec.Name = this.Name;
            hec.Id = this.Id;
            hec.Kommentar = this.Kommentar;
            hec.LastModified = this.LastModified;
            {
                if (this is IPunctualGeometry @this && hec is IPunctualGeometryHec hec1)
                {
                    // These are the coordinates as the properties return them, rounded to four
                    // decimals or null.
                    hec1.XKoordinate = @this.XKoordinate;
                    hec1.YKoordinate = @this.YKoordinate;
                }
                else if (this is ILineGeometry @this0 && hec is ILineGeometryHec hec0)
                {
                    HECConverterLineGeometry.Get(@this0, hec0);
                }
                else if (this is IMultiPolygonGeometry @this1 && hec is IMultiPolygonGeometryHec hec2)
                {
                    HECConverterMultiPolygonGeometry.Get(@this1, hec2);
                }
            }

            return hec;
        }

        /// <summary>
        /// The instance value returns the shared static GIPSNO, so changing the static changes it
        /// for every note.
        /// </summary>
        public override Int16 GipsNo => GIPSNO;

        public static Int16 GIPSNO = 26;

        /// <summary>
        /// Prefix handed out through GetNewNamePrefix; FindUniqueName below does not use it and
        /// produces plain numbers.
        /// </summary>
        public static string NewNamePrefix = "N";

        public override string GetNewNamePrefix() => NewNamePrefix;

        /// <summary>
        /// Setzt die Standardwerte für neu erstellte Objekte
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults come first, then the note-specific ones may overwrite them.
            base.SetDefaultValues();

            // The first entry's date starts as today's date with no time part.
            DatumKommentar1 = DateTime.Today;
            // The name comes from the numbering across all notes of the system.
            Name = FindUniqueName();

            // Quick notes copy the type of the most recently created note, when the system is an
            // ExtranSystem and such a note exists. Otherwise Typ keeps its default.
            if (IstSchnelleNotiz)
            {
                var system = EvdaniaSystem as ExtranSystem;
                if (system is not null)
                {
                    NotizDO lastDO = system.GetLastObject<NotizDO>(GetType());
                    if (lastDO is not null)
                        Typ = lastDO.Typ;
                }
            }
        }

        /// <summary>
        /// Returns the smallest positive integer, as text, that no note uses as its name. For
        /// example, with names {"1","2","4"}, 1 and 2 are taken and the result is "3"; with no
        /// notes it is "1". Names such as "N1" never block a number.
        /// </summary>
        private string FindUniqueName()
        {
            var allNames = new HashSet<string>();
            foreach (var notiz in EvdaniaSystem.GetList<NotizDO>())
            {
                allNames.Add(notiz.Name);
            }

            var newNameNum = 0;
            var newName = "0";
            do
            {
                newNameNum++;
                newName = newNameNum.ToString();
            }
            while (allNames.Contains(newName));
            return newName;
        }

        /// <summary>
        /// Reacts after base handling: picking a referenced object fills the note's fields and
        /// position, and moving the geometry refreshes both coordinate properties.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            // Choosing a referenced object copies its name, class name and display name into this
            // note. Elementtyp is set here, after Element, so the name lookup started by the
            // Element setter still sees the previous type. If ElementRef is null, all three become
            // null and the geometry is kept. Not while the model loads: the element named may not be read yet.
            if (property == "ElementRef" && (evdaniaSystem == null || !evdaniaSystem.FillingFromDatabase))
            {
                Element = ElementRef?.Name;
                Elementtyp = ElementRef?.GetClassName();
                ElementtypDisplay = ElementRef?.GetDisplayName(null);

                // Only objects with a geometry move the note. Point-like objects get the note 10
                // units above them, edges get it beside their midpoint, and other shapes get it on
                // their centroid.
                if (ElementRef is IGeometrieObjekt)
                {
                    if (ElementRef is SchachtDO
                        || ElementRef is EinzeleinleiterDO
                        || ElementRef is AussengebietDO
                        || ElementRef is RegenschreiberDO
                        || ElementRef is RegenwasserbehandlungDO
                        )
                    {
                        // For example, a manhole at (100, 200) puts the note at (100, 210).
                        Geometry = GeometryUtils.CreatePoint(
                            (ElementRef as IGeometrieObjekt).GetGeometry().Coordinate.X,
                            (ElementRef as IGeometrieObjekt).GetGeometry().Coordinate.Y + 10);
                    }
                    else if (ElementRef is KanteDO)
                    {
                        var ke = ElementRef as KanteDO;
                        // Edges place the note at a point found from the edge midpoint with the
                        // arguments 10 and false, using KanteDO's own routine.
                        var offsetPoint = ke.GetKoordinateSenkrechtAufMittelpunkt(10, false);
                        Geometry = GeometryUtils.CreatePoint(offsetPoint.X, offsetPoint.Y);
                    }
                    else
                    {
                        // If the referenced object has no geometry, there is no centroid and the
                        // note keeps its position.
                        var point = (ElementRef as IGeometrieObjekt).GetGeometry()?.Centroid;
                        if (point != null)
                            Geometry = GeometryUtils.CreatePoint(point.X, point.Y);
                    }
                }
            }
            else if (property == nameof(Geometry))
            {
                // X and Y are derived from Geometry, so any geometry change announces both.
                NotifyPropertyChanged(nameof(XKoordinate));
                NotifyPropertyChanged(nameof(YKoordinate));
            }
        }

        /// <summary>
        /// Methode zum Setzen der Geometrie mit gegebenen Koordinaten
        /// </summary>
        /// <param name="xCoord">X-Koordinate</param>
        /// <param name="yCoord">Y-Koordinate</param>
        public void SetCoords(double xCoord, double yCoord)
        {
            // If RaiseAcceptPendingChange returns true, the call ends and the geometry is
            // unchanged. The same "XKoordinate" key is used for the whole point.
            if (RaiseAcceptPendingChange("XKoordinate"))
                return;

            Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);
        }

        /// <summary>
        /// X-Koordinate des Elements
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_XKoordinate", 4, true, true, false, false, false, -1, true)]
        [Database.Unit("m", "m", "Meter ")]
        [Description("X-Koordinate")]
        public double? XKoordinate
        {
            get
            {
                // Null stands for no point, an empty point, or an X of NaN.
                if (Geometry == null || Geometry.IsEmpty || double.IsNaN(Geometry.X))
                {
                    return null;
                }
                else
                {
                    // Rounded to four decimals. For example, 3512345.123456 reads as 3512345.1235,
                    // while the geometry keeps the full value.
                    return System.Math.Round(Geometry.X, 4);
                }
            }
            set
            {
                // The rounded current value is compared with the new one. If X is 1.00004, it
                // reads as 1.0, so setting 1.0 counts as no change and keeps 1.00004.
                if (XKoordinate.Equals(value))
                    return;

                // If RaiseAcceptPendingChange returns true, the value is not applied, but
                // XKoordinate is still announced so bound views read it again.
                if (RaiseAcceptPendingChange("XKoordinate"))
                {
                    NotifyPropertyChanged(nameof(XKoordinate));
                    return;
                }

                // Null becomes NaN, so the getter returns null afterwards. Y is taken from the
                // rounded getter, so setting X also rounds Y; for example, 5.123456 becomes
                // 5.1235.
                var xCoord = value ?? double.NaN;
                var yCoord = YKoordinate ?? double.NaN;
                Geometry = Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);
                NotifyPropertyChanged(nameof(XKoordinate));
            }
        }

        /// <summary>
        /// Y-Koordinate des Elements
        /// </summary>
        [Business.Framework.EvdaniaMetaData("NotizDO_YKoordinate", 4, true, true, false, false, false, -1, true)]
        [Database.Unit("m", "m", "Meter ")]
        [Description("Y-Koordinate")]
        public double? YKoordinate
        {
            get
            {
                // Same rules as XKoordinate, applied to the Y value.
                if (Geometry == null || Geometry.IsEmpty || double.IsNaN(Geometry.Y))
                {
                    return null;
                }
                else
                {
                    return System.Math.Round(Geometry.Y, 4);
                }
            }
            set
            {
                // As with X, equality is checked against the rounded value. Setting Y rebuilds the
                // point with X rounded to four decimals.
                if (YKoordinate.Equals(value))
                    return;

                if (RaiseAcceptPendingChange("YKoordinate"))
                {
                    NotifyPropertyChanged(nameof(YKoordinate));
                    return;
                }

                var yCoord = value ?? double.NaN;
                var xCoord = XKoordinate ?? double.NaN;
                Geometry = Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);
                NotifyPropertyChanged(nameof(YKoordinate));
            }
        }

        /// <summary>
        /// Setzt die angegebene Referenz auf das Objekt mit dem übergebenen Namen
        /// </summary>
        /// <param name="refVariable"></param>
        /// <param name="name"></param>
        public override void SetReferenceName<T>(ref T refVariable, string name)
        {
            // Nothing is resolved without a system, or while the system has SetReferences switched
            // off. The current reference is then kept as it is.
            if (evdaniaSystem == null)
            {
                return;
            }
            if (!evdaniaSystem.SetReferences)
            {
                return;
            }

            // Only the untyped EvdaniaObjektDO reference uses the name-plus-type lookup. Every
            // other reference type goes through the base resolution.
            if (typeof(T) != typeof(EvdaniaObjektDO))
            {
                base.SetReferenceName(ref refVariable, name);
                return;
            }

            // Vorhandene Referenz überprüfen und evtl. löschen
            if (refVariable != null && !refVariable.IsDeleted())
            {
                // The reference is kept when it still matches the name and belongs to this system.
                // Its back-link to this note is added only if missing, so the list gets no
                // duplicates.
                if (refVariable.Name == name && refVariable.EvdaniaSystem == evdaniaSystem)
                {
                    if (!refVariable.ListRefs.Contains(this))
                    {
                        refVariable.AddRef(this);
                    }
                    return;
                }
                else
                {
                    // A stale reference loses its back-link before a new one is looked up.
                    refVariable.RemoveRef(this);
                }

            }

            // Neue Referenz setzen
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(Elementtyp))
            {
                // Needs both a name and a class name. If either is empty, or no object has the
                // name, the reference becomes null.
                var referenzierteObjekte = evdaniaSystem.GetByName(name);
                if (referenzierteObjekte != null)
                {
                    // The class is found by full name in the executing assembly. If Elementtyp
                    // names no such class, type is null, no object matches, and the reference
                    // becomes null.
                    Type type = System.Reflection.Assembly.GetExecutingAssembly().GetType("Evdania.Extran.Data.DataObjects." + Elementtyp);
                    var refereneObjekteByType = referenzierteObjekte.Where((e) => e.GetType() == type).ToList();
                    // Exactly one object of exactly that class must carry the name; subclasses do
                    // not count. For example, with "S1" used by one SchachtDO and one KanteDO,
                    // Elementtyp "SchachtDO" picks the SchachtDO. Two SchachtDO named "S1" give
                    // null.
                    if (refereneObjekteByType.Count == 1)
                    {
                        refVariable = (T)refereneObjekteByType[0];
                    }
                    else
                    {
                        refVariable = null;
                    }

                }
                else
                {
                    refVariable = null;
                }

            }
            else
            {
                refVariable = null;
            }

            // Referenz eintragen
            if (refVariable != null)
            {
                // A found object is told that this note refers to it, so the reference appears in
                // its ListRefs.
                refVariable.AddRef(this);
            }
        }

        /// <summary>
        /// The interface member returns the base class's Objektart.
        /// </summary>
        string IGeometrieObjekt.Objektart => base.Objektart;

        /// <summary>
        /// Returns the point itself, which may be null.
        /// </summary>
        public Geometry GetGeometry() => Geometry;

        /// <summary>
        /// Computes the reprojected point now but writes it later: the returned action sets X and
        /// then Y. Null means there is nothing to do.
        /// </summary>
        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            // A missing or NaN coordinate skips the point.
            if (!XKoordinate.HasValue || !YKoordinate.HasValue)
                return null;
            // With ignore0Coords, a point is skipped when either coordinate is exactly 0, not only
            // when both are.
            if (ignore0Coords && (XKoordinate.Equals(0.0) || YKoordinate.Equals(0.0)))
                return null;

            var xyCoords = new double[] { XKoordinate.Value, YKoordinate.Value };
            var zs = new double[1];
            // Transforms one point in place in xyCoords, using the rounded coordinate values; the
            // single z value is an unused zero.
            Reproject.ReprojectPoints(xyCoords, zs, pSource, 0, pTarget, 0, dt, 0, 1);
            // The action captures xyCoords, so running it writes the transformed values through
            // the coordinate setters. Those setters apply the usual rounding and equality checks.
            return () =>
            {
                XKoordinate = xyCoords[0];
                YKoordinate = xyCoords[1];
            };
        }
    }
}
