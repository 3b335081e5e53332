using DotSpatial.Projections;
using Gips.Interface;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using Evdania.Extran.Database;

// ReSharper disable once CheckNamespace
namespace Evdania.Extran.Data.DataObjects;

/// <summary>
/// Container für Gips-Einzugsflächen
/// </summary>
[Serializable]
[Description("")]
[ResultOutput("GipsEinzugsflaeche", true)]
[DBModel("GipsEinzugsflaeche", true)]
public class GipsEinzugsflaecheDO : ModellObjektDO, IGipsObjectExt, IExtendedObject, IGeometrieObjekt,
    IMapObjekt, IFlaeche, IProjectableGeometry, IMultiPolygonGeometry
{
    #region GipsObjectExtension

    /// <summary>
    /// spezifische Erweiterungen für die Anwendung in GIPS
    /// </summary>
    protected GipsObjectExt m_GipsObjectExt;

    /// <summary>
    /// getGipsObjectExt - ggf. mit Standardobjekt ersetzt
    /// </summary>
    /// <param name="myExtTables"></param>
    public override void FillExtensionsFromDB(Dictionary<string, Dictionary<Int32, DataRow>> myExtTables)
    {
        // The base extensions are loaded first; this override only adds the GipsObjectExt row that
        // belongs to this object's Id.
        base.FillExtensionsFromDB(myExtTables);
        // Returns early when the extension table is missing or holds no row for this Id; in that
        // case any extension object already held in m_GipsObjectExt stays in place unchanged.
        if (!myExtTables.ContainsKey(nameof(GipsObjectExt)) ||
            !myExtTables[nameof(GipsObjectExt)].ContainsKey(Id)) return;
        // The row is looked up by Id, so each object picks out its own row from the shared table
        // dictionary.
        DataRow myExtDataRow = myExtTables[nameof(GipsObjectExt)][Id];
        // The previous extension is taken out of the Extensions list before the replacement is
        // created, so the list does not go on holding the superseded instance.
        if (m_GipsObjectExt != null)
            Extensions.Remove(m_GipsObjectExt);
        // A fresh instance bound to this object is created even if the row below turns out to be
        // null, so the object no longer points at the standard object after a load.
        m_GipsObjectExt = new GipsObjectExt(this);
        // The dictionary can hold a null row for the key; the new extension then keeps its
        // constructor defaults instead of values read from the database.
        if (myExtDataRow != null)
            m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(myExtDataRow);
    }

    /// <summary>
    /// getGipsObjectExt - Setzen vom übergebenen Controller
    /// </summary>
    /// <param name="ext"></param>
    public void SetGipsObjectExt(GipsObjectExt ext)
    {
        // Removal comes before the add so the Extensions list never holds both the old and the new
        // extension; if ext is the current instance, it is removed and then added back, leaving
        // one entry.
        if (m_GipsObjectExt != null && Extensions.Contains(m_GipsObjectExt))
            Extensions.Remove(m_GipsObjectExt);
        // The Contains check keeps the list free of duplicates when the same extension object is
        // set twice.
        if (!Extensions.Contains(ext))
            Extensions.Add(ext);
        // The field is updated last, so the GipsObjectExt_ properties read and write through the
        // passed controller object from here on.
        m_GipsObjectExt = ext;
    }

    /// <summary>
    /// GipsObjectExt_Handle
    /// </summary>
    [Description("")]
    [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
    public long? GipsObjectExt_Handle
    {
        // Reading never creates an own extension: without one, the value comes from
        // GipsObjectExt.StandardObjekt, which is also stored in the field.
        get
        {
            // Falling back here means a fresh object that has never been loaded or set reports the
            // standard object's Handle.
            if (m_GipsObjectExt == null)
                m_GipsObjectExt = GipsObjectExt.StandardObjekt;
            return m_GipsObjectExt.Handle;
        }
        // Writing always goes to an extension owned by this object, never to the standard object.
        set
        {
            // The standard object is replaced by a new GipsObjectExt bound to this object before
            // any write, so a value written here lands in this object's instance and not in
            // GipsObjectExt.StandardObjekt.
            if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                m_GipsObjectExt = new GipsObjectExt(this);
            // Only a real change marks the object modified; assigning the current Handle again
            // does nothing.
            if (m_GipsObjectExt.Handle != value)
            {
                // SetModified runs before the value is written, the same order the plain
                // properties of this class use.
                SetModified();
                m_GipsObjectExt.Handle = value;
                // The change notification is raised only when a system is attached and it is in
                // Gips mode; outside that mode the value changes silently apart from SetModified.
                if (EvdaniaSystem?.IsGips == true)
                    NotifyPropertyChanged("GipsObjectExt_Handle");
            }
        }
    }

    /// <summary>
    /// GipsObjectExt_Configuration
    /// </summary>
    [Description("Name der Konfiguration zur Darstellung in GIPS")]
    [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false,
        true, true, true, false, -1, false)]
    public string? GipsObjectExt_Configuration
    {
        // The configuration name is read-only here; it can only change through the extension
        // object itself, for example via ConfigurationId or ConfigurationObj.
        get
        {
            // Same fallback as the other extension getters: without an own extension, the standard
            // object answers.
            if (m_GipsObjectExt == null)
                m_GipsObjectExt = GipsObjectExt.StandardObjekt;
            return m_GipsObjectExt.Configuration;
        }
    }

    /// <summary>
    /// GipsObjectExt_Redraw
    /// </summary>
    [Description("")]
    [EvdaniaMetaData("GipsObjectExt_Redraw", -1, false,
        true, false, false, false, -1, true)]
    public bool GipsObjectExt_Redraw
    {
        // Reads the redraw flag from the own extension or, if none exists yet, from the standard
        // object.
        get
        {
            if (m_GipsObjectExt == null)
                m_GipsObjectExt = GipsObjectExt.StandardObjekt;
            return m_GipsObjectExt.Redraw;
        }
        // Same write pattern as Handle: an own extension is created before the first write, and
        // only a change marks the object modified and, in Gips mode, notifies.
        set
        {
            // Guards against writing the flag into GipsObjectExt.StandardObjekt.
            if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                m_GipsObjectExt = new GipsObjectExt(this);
            if (m_GipsObjectExt.Redraw != value)
            {
                SetModified();
                m_GipsObjectExt.Redraw = value;
                if (EvdaniaSystem?.IsGips == true)
                    NotifyPropertyChanged("GipsObjectExt_Redraw");
            }
        }
    }
    /// <summary>
    /// GipsObjectExt_ConfigurationId
    /// </summary>
    [Description("")]
    [EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1,
        true, false, true, false, false, -1, false)]
    public int? GipsObjectExt_ConfigurationId
    {
        // Reads the configuration id, falling back to the standard object like the other extension
        // getters.
        get
        {
            if (m_GipsObjectExt == null)
                m_GipsObjectExt = GipsObjectExt.StandardObjekt;
            return m_GipsObjectExt.ConfigurationId;
        }
        // Writes the id into an own extension; this setter does not update ConfigurationObj
        // itself.
        set
        {
            // An own extension is created before the first write so that the standard object is
            // left untouched.
            if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                m_GipsObjectExt = new GipsObjectExt(this);
            // Nullable comparison: going from null to a value, or from a value to null, counts as
            // a change.
            if (m_GipsObjectExt.ConfigurationId != value)
            {
                SetModified();
                m_GipsObjectExt.ConfigurationId = value;
                if (EvdaniaSystem?.IsGips == true)
                    NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
            }
        }
    }
    /// <summary>
    /// GipsObjectExt_ConfigurationObj
    /// </summary>
    [Description("")]
    [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1,
        true, false, true, false, false, -1, false)]
    public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
    {
        // Returns the configuration object held by the own extension or by the standard object.
        get
        {
            if (m_GipsObjectExt == null)
                m_GipsObjectExt = GipsObjectExt.StandardObjekt;
            return m_GipsObjectExt.ConfigurationObj;
        }
        // This setter returns early on an equal value and has no SetModified call, so assigning a
        // configuration object does not by itself mark this data object modified.
        set
        {
            // Creates an own extension first, as in the other setters.
            if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                m_GipsObjectExt = new GipsObjectExt(this);
            // The equality check covers both identical references and two nulls.
            if (m_GipsObjectExt.ConfigurationObj == value) return;
            m_GipsObjectExt.ConfigurationObj = value;
            // The notification follows the same Gips-mode condition as the other extension
            // properties.
            if (EvdaniaSystem?.IsGips == true)
                NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
        }
    }
    /// <summary>
    /// GipsObjectExt_ColorIndex
    /// </summary>
    [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
    [EvdaniaMetaData("GipsObjectExt_ColorIndex", -1,
        true, false, false, false, false, -1, false)]
    public short? GipsObjectExt_ColorIndex
    {
        // Reads the colour index from the own extension or from the standard object.
        get
        {
            if (m_GipsObjectExt == null)
                m_GipsObjectExt = GipsObjectExt.StandardObjekt;
            return m_GipsObjectExt.ColorIndex;
        }
        // Standard write pattern: own extension, change check, SetModified, Gips-mode
        // notification.
        set
        {
            // Ensures that ColorIndex is written into this object's own extension.
            if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                m_GipsObjectExt = new GipsObjectExt(this);
            if (m_GipsObjectExt.ColorIndex != value)
            {
                SetModified();
                m_GipsObjectExt.ColorIndex = value;
                if (EvdaniaSystem?.IsGips == true)
                    NotifyPropertyChanged("GipsObjectExt_ColorIndex");
            }
        }
    }
    /// <summary>
    /// GipsObjectExt_ZusatzInfo
    /// </summary>
    [Description("")]
    [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", -1, false,
        false, false, false, false, -1, false)]
    public bool GipsObjectExt_ZusatzInfo
    {
        // Reads the additional-information flag with the usual fallback to the standard object.
        get
        {
            if (m_GipsObjectExt == null)
                m_GipsObjectExt = GipsObjectExt.StandardObjekt;
            return m_GipsObjectExt.ZusatzInfo;
        }
        // Standard write pattern for the extension flag.
        set
        {
            // Replaces the standard object with an own extension before the write.
            if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                m_GipsObjectExt = new GipsObjectExt(this);
            if (m_GipsObjectExt.ZusatzInfo != value)
            {
                SetModified();
                m_GipsObjectExt.ZusatzInfo = value;
                if (EvdaniaSystem?.IsGips == true)
                    NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
            }
        }
    }
    /// <summary>
    /// GipsObjectExt_ZusatzInfo2
    /// </summary>
    [Description("")]
    [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false,
        false, false, false, false, -1, false)]
    public string GipsObjectExt_ZusatzInfo2
    {
        // Returns the second additional-information text; with no own extension, the standard
        // object's text is returned.
        get
        {
            if (m_GipsObjectExt == null)
                m_GipsObjectExt = GipsObjectExt.StandardObjekt;
            return m_GipsObjectExt.ZusatzInfo2;
        }
        // String comparison by value: assigning an equal string again does not mark the object
        // modified.
        set
        {
            // Ensures the text is stored in an own extension.
            if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                m_GipsObjectExt = new GipsObjectExt(this);
            if (m_GipsObjectExt.ZusatzInfo2 != value)
            {
                SetModified();
                m_GipsObjectExt.ZusatzInfo2 = value;
                if (EvdaniaSystem?.IsGips == true)
                    NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
            }
        }
    }
    /// <summary>
    /// GipsObjectExt_LastHandle
    /// </summary>
    [Description("")]
    [EvdaniaMetaData("GipsObjectExt_LastHandle", -1,
        true, false, false, false, false, -1, false)]
    public long? GipsObjectExt_LastHandle
    {
        // Reads LastHandle through the same fallback as Handle.
        get
        {
            if (m_GipsObjectExt == null)
                m_GipsObjectExt = GipsObjectExt.StandardObjekt;
            return m_GipsObjectExt.LastHandle;
        }
        // Unlike Handle, this setter never calls SetModified: a changed LastHandle is stored and,
        // in Gips mode, notified, but the object's modified state is left as it was.
        set
        {
            // An own extension is still created first, so the value does not go into the standard
            // object.
            if (m_GipsObjectExt == null || m_GipsObjectExt == GipsObjectExt.StandardObjekt)
                m_GipsObjectExt = new GipsObjectExt(this);
            if (m_GipsObjectExt.LastHandle != value)
            {
                m_GipsObjectExt.LastHandle = value;
                if (EvdaniaSystem?.IsGips == true)
                    NotifyPropertyChanged("GipsObjectExt_LastHandle");
            }
        }
    }
    #endregion GipsObjektExtension

    /// <summary>
    /// Hilfe-Id des Objektes
    /// </summary>
    /// <returns>Hilfe-Id</returns>
    public override int GetHelpId()
    {
        // This class reports help id 0.
        return 0;
    }

    #region Validationrules
    /// <summary>
    /// Validierung Attribut Haltung
    /// </summary>
    public static ValidationRule<GipsEinzugsflaecheDO> ruleGipsEinzugsflaecheHaltung =
        new ValidationRule<GipsEinzugsflaecheDO>(
            entity => ruleGipsEinzugsflaecheHaltung.Validate(entity, entity.Haltung),
            new CheckCondition<GipsEinzugsflaecheDO>
            {
                Condition = Me => Me.CheckHaltung(),
                Message = GetResourceString("GipsEinzugsflaecheDO_Haltung_ConditionValidator1"),
                Typ = ValidationType.Error, Category = "Gips"
            },
            new CheckCondition<GipsEinzugsflaecheDO>
            {
                Condition = Me => Me.CheckHaltungsreferenz(),
                Message = 
                    GetResourceString("GipsEinzugsflaecheDO_Haltung_ConditionValidator2"),
                Typ = ValidationType.Error, Category = "Gips"
            }
        );

    /// <summary>
    /// Verweis auf RohrDO.HaltungRef
    /// </summary>
    private RohrDO m_HaltungRef;

    /// <summary>
    /// Validierung Referenzattribut HaltungRef
    /// </summary>
    public static ValidationRule<GipsEinzugsflaecheDO> ruleGipsEinzugsflaecheHaltungRef =
        new ValidationRule<GipsEinzugsflaecheDO>(
            entity => ruleGipsEinzugsflaecheHaltungRef.ValidateReference(
                entity, entity.m_HaltungRef),
            new CheckReference
            {
                Reference = nameof(Haltung), 
                Typ = ValidationType.Warning, Optional = true, 
                Category = "Gips",
                ErrorNumber = ""
            }
    );

    /// <summary>
    /// Validierung Attribut Layer
    /// </summary>
    public static ValidationRule<GipsEinzugsflaecheDO> ruleGipsEinzugsflaecheLayer =
        new ValidationRule<GipsEinzugsflaecheDO>(
            entity => ruleGipsEinzugsflaecheLayer.Validate(entity, entity.Layer),
            new CheckLength
            {
                Laenge = 255,
                Typ = ValidationType.Warning,
                Category = "Gips"
            }
        );

    /// <summary>
    /// Verweis auf GipsLayerDO.GipsLayerRef
    /// </summary>
    private GipsLayerDO m_LayerRef;

    /// <summary>
    /// Validierung Referenzattribut LayerRef
    /// </summary>
    public static ValidationRule<GipsEinzugsflaecheDO> ruleGipsEinzugsflaecheLayerRef =
        new ValidationRule<GipsEinzugsflaecheDO>(
            entity => ruleGipsEinzugsflaecheLayerRef.ValidateReference(
                entity, entity.m_LayerRef),
            new CheckReference
            {
                Reference = nameof(Layer), 
                Typ = ValidationType.Error,
                Optional = false, Category = "Gips",
                ErrorNumber = ""
            }
        );

    /// <summary>
    /// Validierung Attribut Regenwasserbehandlung
    /// </summary>
    public static ValidationRule<GipsEinzugsflaecheDO> ruleGipsEinzugsflaecheRegenwasserbehandlungRef =
        new ValidationRule<GipsEinzugsflaecheDO>(
            entity => ruleGipsEinzugsflaecheRegenwasserbehandlungRef.ValidateReference(
                entity, entity.m_RegenwasserbehandlungRef),
            new CheckReference
            {
                Reference = nameof(Regenwasserbehandlung), 
                Typ = ValidationType.Warning, 
                Optional = true,
                Category = "Gips",
                ErrorNumber = ""
            }
    );

    /// <summary>
    /// Verweis auf RegenwasserbehandlungDO.RegenwasserbehandlungRef
    /// </summary>
    private RegenwasserbehandlungDO m_RegenwasserbehandlungRef;

    /// <summary>
    /// Validierung Attribut Zusatztext1
    /// </summary>
    public static ValidationRule<GipsEinzugsflaecheDO> ruleGipsEinzugsflaecheZusatztext1 =
        new ValidationRule<GipsEinzugsflaecheDO>(
            entity => ruleGipsEinzugsflaecheZusatztext1.Validate(entity, entity.Zusatztext1),
            new CheckLength
            {
                Laenge = 255,
                Typ = ValidationType.Error
            }
        );

    /// <summary>
    /// Validierung Attribut Zusatztext2
    /// </summary>
    public static ValidationRule<GipsEinzugsflaecheDO> ruleGipsEinzugsflaecheZusatztext2 =
        new ValidationRule<GipsEinzugsflaecheDO>(
            entity => ruleGipsEinzugsflaecheZusatztext2.Validate(entity, entity.Zusatztext2),
            new CheckLength
            {
                Laenge = 255,
                Typ = ValidationType.Error
            }
        );

    /// <summary>
    /// Validierung Attribut AlkisId
    /// </summary>
    public static ValidationRule<GipsEinzugsflaecheDO> ruleGipsEinzugsflaecheAlkisId =
        new ValidationRule<GipsEinzugsflaecheDO>(
            entity => ruleGipsEinzugsflaecheAlkisId.Validate(entity, entity.AlkisId),
            new CheckLength
            {
                Laenge = 50,
                Typ = ValidationType.Error,
                Category = "Einzugsflaeche"
            }
        );

    /// <summary>
    /// Klassenregeln
    /// </summary>
    public static ValidationRule<GipsEinzugsflaecheDO> ruleGipsEinzugsflaeche =
        new ValidationRule<GipsEinzugsflaecheDO>(
            entity => ruleGipsEinzugsflaeche.Validate(entity, entity.Name),
            new CheckCondition<GipsEinzugsflaecheDO>
            {
                Condition = Me => Me.CheckFlaechentyp(),
                Message = GetResourceString("GipsEinzugsflaecheDO_CV_ConditionClassValidator1"),
                Typ = ValidationType.Error,
                Category = "Gips"
            },
            new CheckCondition<GipsEinzugsflaecheDO>
            {
                Condition = Me => Me.GipsObjectExt_Handle.HasValue,
                Message = GetResourceString("GipsEinzugsflaecheDO_CV_ConditionClassValidator2"),
                Typ = ValidationType.Error,
                Category = "Gips"
            },
            new CheckUnique<GipsEinzugsflaecheDO> {Typ = ValidationType.Error},
            new CheckCondition<GipsEinzugsflaecheDO>
            {
                Condition = Me => Me.CheckDisjunkt(),
                Message = GetResourceString("GipsEinzugsflaecheDO_CV_ConditionClassValidator3"),
                Typ = ValidationType.Error,
                Category = "Gips"
            }
        );
    #endregion Validationrules

    #region Properties
    /// <summary>
    /// Haltung
    /// </summary>
    protected string? m_Haltung;
    /// <summary>
    /// Haltung - angeschlossene Haltung
    /// </summary>
    [ResultOutput(30)]
    [DBModel(30)]
    [Description("angeschlossene Haltung")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_Haltung", -1, false, true, false, false, 
        true, 30, true)]
    public string? Haltung
    {
        // Returns the stored name exactly as it was last set, after any trimming in the setter.
        get => m_Haltung;
        // The name is the persisted key; HaltungRef is resolved from it in this setter.
        set
        {
            // Tracks whether the stored name actually changed, which controls the notifications at
            // the end.
            bool hasChanged = false;
            // Trailing whitespace is cut only when the attached system has TrimEnd enabled, e.g.
            // "H 12  " becomes "H 12"; null passes through untouched.
            if (EvdaniaSystem is {TrimEnd: true} && value != null)
                value = value.TrimEnd();
            // The comparison uses the trimmed value, so a name that differs only by trailing
            // blanks counts as unchanged.
            if (value != m_Haltung)
            {
                SetModified();
                m_Haltung = value;
                hasChanged = true;
            }
            // The started notification is raised after the field already holds the new value.
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(Haltung));
            // The reference is resolved again on every assignment, even without a change, so
            // reassigning the same name retries a lookup that failed earlier.
            SetReferenceName(ref m_HaltungRef, m_Haltung);
            // Both rules run on every assignment so validation results follow the current name and
            // resolved pipe, whether or not the value changed.
            ruleGipsEinzugsflaecheHaltung.IsValid(this);
            ruleGipsEinzugsflaecheHaltungRef.IsValid(this);
            // Nothing further is raised when the name stayed the same, even if the re-resolution
            // above found a different object.
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(Haltung));
            // HaltungRef is announced too, because resolving the new name may have replaced the
            // referenced pipe.
            NotifyPropertyChanged(nameof(HaltungRef));
            NotifyPropertyChangedFinished(nameof(Haltung));
        }
    }
    /// <summary>
    /// HaltungRef - Referenz
    /// </summary>
    [ResultOutput("int?")]
    [DBModel("int?")]
    [Description("Referenz")]
    public RohrDO? HaltungRef
    {
        // Returns the pipe object resolved from Haltung, or null when no pipe with that name was
        // found or resolution is switched off.
        get => m_HaltungRef;
        set
        {
            // The change is measured on the object reference, not on the name; a different RohrDO
            // with the same name still counts as a change.
            bool hasChanged = value != m_HaltungRef;
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(HaltungRef));
            // The old name is kept so the method can tell afterwards whether the Haltung name was
            // rewritten.
            string? oldKeyVal = m_Haltung;
            // SetReference receives both fields by ref, so it updates the reference and the
            // Haltung key name together.
            SetReference(ref m_HaltungRef, ref m_Haltung, value);
            // The reference rule runs even when the assigned object is unchanged.
            ruleGipsEinzugsflaecheHaltungRef.IsValid(this);
            // Returns before SetModified when the same object is assigned again.
            if (!hasChanged) return;
            SetModified();
            NotifyPropertyChanged(nameof(HaltungRef));
            NotifyPropertyChangedFinished(nameof(HaltungRef));
            // Haltung is announced only if the key name really differs, e.g. swapping between two
            // pipes that share a name raises only the HaltungRef notifications.
            if (oldKeyVal != m_Haltung)
                NotifyPropertyChanged(nameof(Haltung));
        }
    }
    /// <summary>
    /// Layer
    /// </summary>
    protected string? m_Layer;
    /// <summary>
    /// Layer - Layer der Polygons
    /// </summary>
    [ResultOutput(255)]
    [DBModel(255)]
    [Description("Layer der Polygons")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_Layer", -1, false, true, false, false, 
        true, 255, true)]
    public string Layer
    {
        // Returns the stored layer name; it can be null even though the property type is not
        // nullable.
        get => m_Layer;
        // Same flow as Haltung: trimming, change check, reference resolution, both layer rules,
        // then notifications.
        set
        {
            bool hasChanged = false;
            // The null-conditional call trims only non-null values; null stays null.
            if (EvdaniaSystem is {TrimEnd: true})
                value = value?.TrimEnd();
            // A trimmed value equal to the stored one is not a change.
            if (value != m_Layer)
            {
                SetModified();
                m_Layer = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(Layer));
            // The layer object is resolved again on every assignment.
            SetReferenceName(ref m_LayerRef, m_Layer);
            // The length rule allows at most 255 characters, and the reference rule reports a
            // missing layer object as an error.
            ruleGipsEinzugsflaecheLayer.IsValid(this);
            ruleGipsEinzugsflaecheLayerRef.IsValid(this);
            // Without a change no notifications are raised, also not for LayerRef.
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(Layer));
            // LayerRef is announced because the resolved layer object follows the name.
            NotifyPropertyChanged(nameof(LayerRef));
            NotifyPropertyChangedFinished(nameof(Layer));
        }
    }
    /// <summary>
    /// LayerRef - Referenz
    /// </summary>
    [ResultOutput("int?")]
    [DBModel("int?")]
    [Description("Referenz")]
    public GipsLayerDO? LayerRef
    {
        // Returns the layer object resolved from Layer, or null if none was resolved.
        get => m_LayerRef;
        set
        {
            // Change detection uses the object reference, as in HaltungRef.
            bool hasChanged = value != m_LayerRef;
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(LayerRef));
            // The old layer name is kept to detect whether SetReference rewrote it.
            string? oldKeyVal = m_Layer;
            // Updates the layer reference and the Layer key name together.
            SetReference(ref m_LayerRef, ref m_Layer, value);
            ruleGipsEinzugsflaecheLayerRef.IsValid(this);
            // Re-assigning the same layer object only re-runs the rule and returns.
            if (!hasChanged) return;
            SetModified();
            NotifyPropertyChanged(nameof(LayerRef));
            NotifyPropertyChangedFinished(nameof(LayerRef));
            // Layer is announced only when the stored name changed as well.
            if (oldKeyVal != m_Layer)
                NotifyPropertyChanged(nameof(Layer));
        }
    }
    /// <summary>
    /// Typ - Typ der Einzugsfläche
    /// </summary>
    protected EGipsEinzugsflaechenTyp m_Typ = 
        EGipsEinzugsflaechenTyp.EF;
    /// <summary>Property Typ
    /// 
    /// </summary>
    /// <remarks>Property wird in der Datenbank persistent gehalten.</remarks>
    [DBModel("Gips.Interface.EGipsEinzugsflaechenTyp")]
    [Description("Typ der Einzugsfläche")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_Typ", -1, false, false, false, false, 
        false, -1, true)]
    public EGipsEinzugsflaechenTyp Typ
    {
        // The stored type; besides direct assignment it is set by SetTyp() from the three flags.
        get => m_Typ;
        // Plain setter without rule checks: change check, SetModified, notifications.
        set
        {
            bool hasChanged = false;
            // Enum comparison; assigning the current type again does nothing.
            if (value != m_Typ)
            {
                SetModified();
                m_Typ = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(Typ));
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(Typ));
            NotifyPropertyChangedFinished(nameof(Typ));
        }
    }
    /// <summary>
    /// Groesse
    /// </summary>
    protected double m_Groesse;
    /// <summary>
    /// Groesse - Flächengröße
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Flächengröße")]
    [Unit("ha", "ha", "Hektar ")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_Groesse", 4, false, true, true, 
        false, false, -1, true)]
    public double Groesse
    {
        // Returns the size in hectares, already rounded to four decimal places.
        get => m_Groesse;
        // The value is rounded before the comparison, so only changes visible at four decimals
        // count.
        set
        {
            bool hasChanged = false;
            // Example: 1.23456 is stored as 1.2346; assigning 1.23459 afterwards also rounds to
            // 1.2346 and counts as no change.
            value = Math.Round(value, 4);
            if (value != m_Groesse)
            {
                SetModified();
                // Rounding again here yields the same value as above, because rounding an already
                // rounded number does not change it.
                m_Groesse = Math.Round(value, 4);
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(Groesse));
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(Groesse));
            NotifyPropertyChangedFinished(nameof(Groesse));
        }
    }
    /// <summary>
    /// IsEinzugsflaeche
    /// </summary>
    protected bool m_IsEinzugsflaeche;
    /// <summary>
    /// IsEinzugsflaeche - Ist Einzugsfläche?
    /// </summary>
    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("Ist Einzugsfläche?")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_IsEinzugsflaeche", -1, false, true, 
        false, false, false, -1, true)]
    public bool IsEinzugsflaeche
    {
        // Flag for the EF type.
        get => m_IsEinzugsflaeche;
        // Plain flag setter; a change here is also handled by InternalPropertyChanged, which
        // recomputes Typ via SetTyp().
        set
        {
            bool hasChanged = false;
            // Only a real change marks the object modified and is announced.
            if (value != m_IsEinzugsflaeche)
            {
                SetModified();
                m_IsEinzugsflaeche = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(IsEinzugsflaeche));
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(IsEinzugsflaeche));
            NotifyPropertyChangedFinished(nameof(IsEinzugsflaeche));
        }
    }
    /// <summary>
    /// IsHaltungsflaeche
    /// </summary>
    protected bool m_IsHaltungsflaeche;
    /// <summary>
    /// IsHaltungsflaeche - Ist Haltungsfläche?
    /// </summary>
    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("Ist Haltungsfläche?")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_IsHaltungsflaeche", -1, false, true, 
        false, false, false, -1, true)]
    public bool IsHaltungsflaeche
    {
        // Flag for the HF type; it takes precedence over the other flags in SetTyp() and
        // GetNewNamePrefix().
        get => m_IsHaltungsflaeche;
        // Plain flag setter; Typ is derived afterwards in InternalPropertyChanged.
        set
        {
            bool hasChanged = false;
            // Only a real change marks the object modified and is announced.
            if (value != m_IsHaltungsflaeche)
            {
                SetModified();
                m_IsHaltungsflaeche = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(IsHaltungsflaeche));
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(IsHaltungsflaeche));
            NotifyPropertyChangedFinished(nameof(IsHaltungsflaeche));
        }
    }
    /// <summary>
    /// IsTwEinzugsflaeche
    /// </summary>
    protected bool m_IsTwEinzugsflaeche;
    /// <summary>
    /// IsTwEinzugsflaeche - Ist Trockenwettereinzugsfläche?
    /// </summary>
    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("Ist Trockenwettereinzugsfläche?")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_IsTwEinzugsflaeche", -1, false, true, 
        false, false, false, -1, true)]
    public bool IsTwEinzugsflaeche
    {
        // Flag for the TwEF type; it ranks between HF and EF in SetTyp().
        get => m_IsTwEinzugsflaeche;
        // Plain flag setter with the usual change check and notifications.
        set
        {
            bool hasChanged = false;
            // Only a real change marks the object modified and is announced.
            if (value != m_IsTwEinzugsflaeche)
            {
                SetModified();
                m_IsTwEinzugsflaeche = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(IsTwEinzugsflaeche));
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(IsTwEinzugsflaeche));
            NotifyPropertyChangedFinished(nameof(IsTwEinzugsflaeche));
        }
    }
    /// <summary>
    /// GeomChanged
    /// </summary>
    protected bool m_GeomChanged = true;
    /// <summary>Property GeomChanged
    /// 
    /// </summary>
    /// <remarks>Property wird in der Datenbank persistent gehalten.</remarks>
    [DBModel("bool")]
    [Description("")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_GeomChanged",
        -1, false, false, true, false, false, -1, true)]
    public bool GeomChanged
    {
        // Marker for a changed geometry; it starts as true for a newly created object, and a
        // database load can overwrite it with the stored value.
        get => m_GeomChanged;
        // Plain setter; InternalPropertyChanged and the action built by ReprojectGeometry set the
        // marker to true.
        set
        {
            bool hasChanged = false;
            // Assigning the current value again does not mark the object modified.
            if (value != m_GeomChanged)
            {
                SetModified();
                m_GeomChanged = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(GeomChanged));
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(GeomChanged));
            NotifyPropertyChangedFinished(nameof(GeomChanged));
        }
    }
    /// <summary>
    /// Geometry
    /// </summary>
    [ResultOutput("NetTopologySuite.Geometries.MultiPolygon")]
    [DBModel("NetTopologySuite.Geometries.MultiPolygon")]
    [Description("")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_Geometry",
        -1, true, true, false, false, false, -1, true)]
    public MultiPolygon? Geometry
    {
        // Returns the polygon held in m_Geometry, which is declared among the change-detection
        // fields.
        get => m_Geometry;
        // The setter only stores the polygon and notifies; Groesse is not recalculated here, only
        // in OnShapeImportGeometrySet.
        set
        {
            bool hasChanged = false;
            // Change detection uses the != operator on the geometry values.
            if (value != m_Geometry)
            {
                SetModified();
                m_Geometry = value;
                hasChanged = true;
            }
            // The started notification comes after the field holds the new polygon.
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(Geometry));
            // The GeomChanged marker is not set here; that happens in InternalPropertyChanged.
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(Geometry));
            NotifyPropertyChangedFinished(nameof(Geometry));
        }
    }
    /// <summary>
    /// BerechneterBefestigungsgrad
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [Unit("Prozent", "%", "Prozent")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_BerechneterBefestigungsgrad", -1, false, true, true, 
        true, false, -1, false)]
    public double BerechneterBefestigungsgrad => CalcBerechneterBefestigungsgrad();
    /// <summary>
    /// Regenwasserbehandlung
    /// </summary>
    protected string? m_Regenwasserbehandlung;
    /// <summary>
    /// Regenwasserbehandlung - Anschluss an Regenwasserbehandlung
    /// </summary>
    [ResultOutput(30)]
    [DBModel(30)]
    [Description("Anschluss an Regenwasserbehandlung")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_Regenwasserbehandlung", -1, false, true, false, 
        false, true, 30, true)]
    public string? Regenwasserbehandlung
    {
        // Returns the stored treatment name, after any trimming in the setter.
        get => m_Regenwasserbehandlung;
        // Same flow as Haltung, but with only the reference rule; RegenwasserbehandlungRef is
        // resolved from this name.
        set
        {
            bool hasChanged = false;
            // Trailing whitespace is cut only for non-null values when the system's TrimEnd option
            // is on.
            if (EvdaniaSystem is {TrimEnd: true} && value != null)
                value = value.TrimEnd();
            // The comparison uses the trimmed value.
            if (value != m_Regenwasserbehandlung)
            {
                SetModified();
                m_Regenwasserbehandlung = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(Regenwasserbehandlung));
            // Resolving the name can replace the referenced treatment object; the SetReferenceName
            // override then raises internal handling that copies that object's Haltung into this
            // area.
            SetReferenceName(ref m_RegenwasserbehandlungRef, m_Regenwasserbehandlung);
            // The rule is optional and only a warning, so an unresolved name does not block
            // saving.
            ruleGipsEinzugsflaecheRegenwasserbehandlungRef.IsValid(this);
            // The notifications below are raised only for an actual name change.
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(Regenwasserbehandlung));
            // RegenwasserbehandlungRef is announced because it follows the name.
            NotifyPropertyChanged(nameof(RegenwasserbehandlungRef));
            NotifyPropertyChangedFinished(nameof(Regenwasserbehandlung));
        }
    }
    /// <summary>
    /// RegenwasserbehandlungRef - Referenz
    /// </summary>
    [ResultOutput("int?")]
    [DBModel("int?")]
    [Description("Referenz")]
    public RegenwasserbehandlungDO? RegenwasserbehandlungRef
    {
        // Returns the resolved treatment object, or null.
        get => m_RegenwasserbehandlungRef;
        set
        {
            // Change detection on the object reference.
            bool hasChanged = value != m_RegenwasserbehandlungRef;
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(RegenwasserbehandlungRef));
            // The old name is kept to detect whether SetReference rewrote it.
            string? oldKeyVal = m_Regenwasserbehandlung;
            // Updates both the reference and the Regenwasserbehandlung key name.
            SetReference(ref m_RegenwasserbehandlungRef, ref m_Regenwasserbehandlung, value);
            ruleGipsEinzugsflaecheRegenwasserbehandlungRef.IsValid(this);
            // Returns without SetModified when the same object is assigned again.
            if (!hasChanged) return;
            SetModified();
            NotifyPropertyChanged(nameof(RegenwasserbehandlungRef));
            NotifyPropertyChangedFinished(nameof(RegenwasserbehandlungRef));
            // The name notification is raised only if the key name changed.
            if (oldKeyVal != m_Regenwasserbehandlung)
                NotifyPropertyChanged(nameof(Regenwasserbehandlung));
        }
    }
    /// <summary>
    /// Zusatztext1
    /// </summary>
    protected string? m_Zusatztext1;
    /// <summary>
    /// Zusatztext1
    /// </summary>
    [ResultOutput(255)]
    [DBModel(255)]
    [Description("")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_Zusatztext1", -1, true, true, false, 
        false, false, 255, true)]
    public string? Zusatztext1
    {
        // Free text, stored without trimming, unlike the referenced names.
        get => m_Zusatztext1;
        // The length rule (255 characters, error) runs on every assignment, also without a change.
        set
        {
            bool hasChanged = false;
            // String comparison by value.
            if (value != m_Zusatztext1)
            {
                SetModified();
                m_Zusatztext1 = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(Zusatztext1));
            // The rule result is not used here; IsValid is called for its validation side effect.
            ruleGipsEinzugsflaecheZusatztext1.IsValid(this);
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(Zusatztext1));
            NotifyPropertyChangedFinished(nameof(Zusatztext1));
        }
    }
    /// <summary>
    /// Zusatztext2
    /// </summary>
    protected string? m_Zusatztext2;
    /// <summary>
    /// Zusatztext2
    /// </summary>
    [ResultOutput(255)]
    [DBModel(255)]
    [Description("")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_Zusatztext2", -1, true, true, false, 
        false, false, 255, true)]
    public string? Zusatztext2
    {
        // Second free text, handled exactly like Zusatztext1.
        get => m_Zusatztext2;
        // The length rule (255 characters, error) runs on every assignment.
        set
        {
            bool hasChanged = false;
            // String comparison by value.
            if (value != m_Zusatztext2)
            {
                SetModified();
                m_Zusatztext2 = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(Zusatztext2));
            // As with Zusatztext1, the rule runs regardless of whether the value changed.
            ruleGipsEinzugsflaecheZusatztext2.IsValid(this);
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(Zusatztext2));
            NotifyPropertyChangedFinished(nameof(Zusatztext2));
        }
    }
    /// <summary>
    /// AlkisId
    /// </summary>
    protected string? m_AlkisId;
    /// <summary>
    /// AlkisId
    /// </summary>
    [ResultOutput(50)]
    [DBModel(50)]
    [Description("")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_AlkisId", -1, true, true, false, 
        false, false, 50, true)]
    public string? AlkisId
    {
        // Returns the stored identifier text without any trimming.
        get => m_AlkisId;
        // The length rule limits the value to 50 characters and reports an error in category
        // Einzugsflaeche.
        set
        {
            bool hasChanged = false;
            // String comparison by value.
            if (value != m_AlkisId)
            {
                SetModified();
                m_AlkisId = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(AlkisId));
            // The rule runs even when the value did not change.
            ruleGipsEinzugsflaecheAlkisId.IsValid(this);
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(AlkisId));
            NotifyPropertyChangedFinished(nameof(AlkisId));
        }
    }
    /// <summary>
    /// Befestigungsgrad
    /// </summary>
    protected double? m_Befestigungsgrad;
    /// <summary>
    /// Befestigungsgrad
    /// </summary>
    [DBModel("double")]
    [Description("Befestigungsgrad")]
    [Unit("Prozent", "%", "Prozent")]
    [EvdaniaMetaData("GipsEinzugsflaecheDO_Befestigungsgrad", -1, true, true, 
        false, false, false, -1, true)]
    public double? Befestigungsgrad
    {
        // Manually stored degree in percent, distinct from the computed
        // BerechneterBefestigungsgrad.
        get => m_Befestigungsgrad;
        // Plain setter without rounding or validation.
        set
        {
            bool hasChanged = false;
            // Nullable comparison: null and 0 are different values, so going from null to 0 is a
            // change.
            if (value != m_Befestigungsgrad)
            {
                SetModified();
                m_Befestigungsgrad = value;
                hasChanged = true;
            }
            if (hasChanged)
                NotifyPropertyChangedStarted(nameof(Befestigungsgrad));
            if (!hasChanged) return;
            NotifyPropertyChanged(nameof(Befestigungsgrad));
            NotifyPropertyChangedFinished(nameof(Befestigungsgrad));
        }
    }
    #endregion Properties

    /// <summary>
    /// Überschreiben der entsprechenden Methoden für die indirekten
    /// Oracle-Verbindungen
    /// </summary>
    protected override bool ResultOutput => true;

    /// <summary>
    /// Überschreiben der entsprechenden Methoden für die indirekten
    /// Oracle-Verbindungen
    /// </summary>
    // ReSharper disable once MemberHidesStaticFromOuterClass
    protected override string ResultTable => "GipsEinzugsflaeche";

    private void ExecuteDbCommandResult(DbCommand command)
    {
        // The name is written as is; the resolved reference goes into the separate @HaltungRef
        // parameter.
        command.Parameters["@Haltung"].Value =
            Haltung;
        // An unresolved pipe is written as a database null instead of an id.
        if (HaltungRef != null)
            command.Parameters["@HaltungRef"].Value =
                HaltungRef.Id;
        else
            command.Parameters["@HaltungRef"].Value =
                DBNull.Value;
        // Layer name and, below, the layer id follow the same pattern as Haltung.
        command.Parameters["@Layer"].Value =
            Layer;
        if (LayerRef != null)
            command.Parameters["@LayerRef"].Value =
                LayerRef.Id;
        else
            command.Parameters["@LayerRef"].Value =
                DBNull.Value;
        // The size is written in hectares as stored, rounded to four decimals.
        command.Parameters["@Groesse"].Value =
            Groesse;
        command.Parameters["@IsEinzugsflaeche"].Value =
            IsEinzugsflaeche;
        command.Parameters["@IsHaltungsflaeche"].Value =
            IsHaltungsflaeche;
        command.Parameters["@IsTwEinzugsflaeche"].Value =
            IsTwEinzugsflaeche;
        // The polygon goes into the database as a BLOB produced by ToBLOB().
        command.Parameters["@Geometry"].Value =
            Geometry.ToBLOB();
        // The computed degree is written as a snapshot of the pipe's values at the time of
        // writing; it is not updated later when the pipe changes.
        command.Parameters["@BerechneterBefestigungsgrad"].Value =
            BerechneterBefestigungsgrad;
        // Treatment name and, below, its resolved id, with a database null when none was resolved.
        command.Parameters["@Regenwasserbehandlung"].Value =
            Regenwasserbehandlung;
        if (RegenwasserbehandlungRef != null)
            command.Parameters["@RegenwasserbehandlungRef"].Value =
                RegenwasserbehandlungRef.Id;
        else
            command.Parameters["@RegenwasserbehandlungRef"].Value =
                DBNull.Value;
        // The result set contains no Typ, GeomChanged, Befestigungsgrad or colour values; those
        // are written only in the master-data command.
        command.Parameters["@Zusatztext1"].Value =
            Zusatztext1;
        command.Parameters["@Zusatztext2"].Value =
            Zusatztext2;
        command.Parameters["@AlkisId"].Value =
            AlkisId;
        // Name, Id and Kommentar are inherited values and are written in both commands.
        command.Parameters["@Name"].Value =
            Name;
        command.Parameters["@Id"].Value =
            Id;
        command.Parameters["@Kommentar"].Value =
            Kommentar;
        // The timestamp is converted with the command passed in, so the stored format can depend
        // on that command.
        command.Parameters["@LastModified"].Value =
            EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
        // @Original_Id is filled only when the command declares it; it receives the same Id as
        // @Id.
        if (command.Parameters.IndexOf("@Original_Id") >= 0)
            command.Parameters["@Original_Id"].Value = Id;
        // The command is executed here, so the caller only supplies a prepared command.
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Überschreiben der entsprechenden Methoden für die indirekten
    /// Oracle-Verbindungen
    /// </summary>
    protected override bool ModelOutput => true;

    /// <summary>
    /// Fills and executes the master-data command; it writes the result-output columns plus Typ,
    /// GeomChanged, Befestigungsgrad and the three colour values.
    /// </summary>
    private void ExecuteDbCommandStamm(DbCommand command)
    {
        // Name and resolved id of the pipe, with a database null for a missing reference.
        command.Parameters["@Haltung"].Value =
            Haltung;
        if (HaltungRef != null)
            command.Parameters["@HaltungRef"].Value =
                HaltungRef.Id;
        else
            command.Parameters["@HaltungRef"].Value =
                DBNull.Value;
        // Layer name and resolved layer id, with the same null handling.
        command.Parameters["@Layer"].Value =
            Layer;
        if (LayerRef != null)
            command.Parameters["@LayerRef"].Value =
                LayerRef.Id;
        else
            command.Parameters["@LayerRef"].Value =
                DBNull.Value;
        // The enum value is passed as is, leaving its conversion to the provider.
        command.Parameters["@Typ"].Value =
            Typ;
        command.Parameters["@Groesse"].Value =
            Groesse;
        command.Parameters["@IsEinzugsflaeche"].Value =
            IsEinzugsflaeche;
        command.Parameters["@IsHaltungsflaeche"].Value =
            IsHaltungsflaeche;
        command.Parameters["@IsTwEinzugsflaeche"].Value =
            IsTwEinzugsflaeche;
        // The stored GeomChanged marker keeps the geometry-changed state between sessions.
        command.Parameters["@GeomChanged"].Value =
            GeomChanged;
        command.Parameters["@Geometry"].Value =
            Geometry.ToBLOB();
        // The computed degree is stored here too, as a snapshot.
        command.Parameters["@BerechneterBefestigungsgrad"].Value =
            BerechneterBefestigungsgrad;
        command.Parameters["@Regenwasserbehandlung"].Value =
            Regenwasserbehandlung;
        // Resolved treatment id, or a database null.
        if (RegenwasserbehandlungRef != null)
            command.Parameters["@RegenwasserbehandlungRef"].Value =
                RegenwasserbehandlungRef.Id;
        else
            command.Parameters["@RegenwasserbehandlungRef"].Value =
                DBNull.Value;
        command.Parameters["@Zusatztext1"].Value =
            Zusatztext1;
        command.Parameters["@Zusatztext2"].Value =
            Zusatztext2;
        command.Parameters["@AlkisId"].Value =
            AlkisId;
        // The manual degree may be null; it is passed without conversion.
        command.Parameters["@Befestigungsgrad"].Value =
            Befestigungsgrad;
        // Colour values come from inherited members that this class does not declare.
        command.Parameters["@Color"].Value =
            Color;
        command.Parameters["@ColorIndex"].Value =
            ColorIndex;
        command.Parameters["@ColorLayerName"].Value =
            ColorLayerName;
        command.Parameters["@Name"].Value =
            Name;
        command.Parameters["@Id"].Value =
            Id;
        command.Parameters["@Kommentar"].Value =
            Kommentar;
        // The timestamp is converted per command, as in the result command.
        command.Parameters["@LastModified"].Value =
            EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
        // @Original_Id is filled only when the command declares it.
        if (command.Parameters.IndexOf("@Original_Id") >= 0)
            command.Parameters["@Original_Id"].Value = Id;
        // Executes the command right after filling it.
        command.ExecuteNonQuery();
    }

    #region Properties fuer Veränderungserkennung
    /// <summary>
    /// Haltung
    /// </summary>
    protected string? m_HaltungOld;

    /// <summary>
    /// Layer
    /// </summary>
    protected string? m_LayerOld;

    /// <summary>
    /// Typ
    /// </summary>
    protected EGipsEinzugsflaechenTyp m_TypOld;

    /// <summary>
    /// Groesse
    /// </summary>
    protected double m_GroesseOld;

    /// <summary>
    /// IsEinzugsflaeche
    /// </summary>
    protected bool m_IsEinzugsflaecheOld;

    /// <summary>
    /// IsHaltungsflaeche
    /// </summary>
    protected bool m_IsHaltungsflaecheOld;

    /// <summary>
    /// IsTwEinzugsflaeche
    /// </summary>
    protected bool m_IsTwEinzugsflaecheOld;

    /// <summary>
    /// GeomChanged
    /// </summary>
    protected bool m_GeomChangedOld;

    /// <summary>
    /// Geometry
    /// </summary>
    // ReSharper disable once InconsistentNaming
    protected MultiPolygon? m_Geometry;

    /// <summary>
    /// Geometry
    /// </summary>
    // ReSharper disable once InconsistentNaming
    protected MultiPolygon? m_GeometryOld;

    /// <summary>
    /// Regenwasserbehandlung
    /// </summary>
    protected string? m_RegenwasserbehandlungOld;

    /// <summary>
    /// Zusatztext1
    /// </summary>
    protected string? m_Zusatztext1Old;

    /// <summary>
    /// Zusatztext2
    /// </summary>
    protected string? m_Zusatztext2Old;

    /// <summary>
    /// AlkisId
    /// </summary>
    protected string? m_AlkisIdOld;

    /// <summary>
    /// Befestigungsgrad
    /// </summary>
    protected double? m_BefestigungsgradOld;
    #endregion Properties fuer Veränderungserkennung

    /// <summary>
    /// Überschreiben der entsprechenden Methoden für die indirekten
    /// Oracle-Verbindungen
    /// </summary>
    protected override void Copy2Old()
    {
        // Copies the current field values into the Old fields directly, with no setters,
        // notifications or SetModified.
        m_HaltungOld = m_Haltung;
        m_LayerOld = m_Layer;
        m_TypOld = m_Typ;
        m_GroesseOld = m_Groesse;
        m_IsEinzugsflaecheOld = m_IsEinzugsflaeche;
        m_IsHaltungsflaecheOld = m_IsHaltungsflaeche;
        m_IsTwEinzugsflaecheOld = m_IsTwEinzugsflaeche;
        m_GeomChangedOld = m_GeomChanged;
        // Only the geometry reference is copied, so a polygon changed in place afterwards also
        // changes the snapshot.
        m_GeometryOld = m_Geometry;
        m_RegenwasserbehandlungOld = m_Regenwasserbehandlung;
        m_Zusatztext1Old = m_Zusatztext1;
        m_Zusatztext2Old = m_Zusatztext2;
        m_AlkisIdOld = m_AlkisId;
        m_BefestigungsgradOld = m_Befestigungsgrad;
        // The inherited colour, name and comment fields are part of the snapshot as well.
        m_ColorOld = m_Color;
        m_ColorIndexOld = m_ColorIndex;
        m_ColorLayerNameOld = m_ColorLayerName;
        m_NameOld = m_Name;
        m_KommentarOld = m_Kommentar;
    }

    /// <summary>
    /// Überschreiben der entsprechenden Methoden für die indirekten
    /// Oracle-Verbindungen
    /// </summary>
    protected override void CopyFromOld()
    {
        // Restores through the property setters, so trimming, rounding, reference resolution,
        // rules, SetModified and notifications run for each value that differs from the current
        // one.
        Haltung = m_HaltungOld;
        Layer = m_LayerOld;
        // Typ is restored before the three flags; if restoring a flag triggers SetTyp(), the
        // derived type can replace the restored one.
        Typ = m_TypOld;
        Groesse = m_GroesseOld;
        IsEinzugsflaeche = m_IsEinzugsflaecheOld;
        IsHaltungsflaeche = m_IsHaltungsflaecheOld;
        IsTwEinzugsflaeche = m_IsTwEinzugsflaecheOld;
        // GeomChanged is restored before Geometry; if restoring a different polygon triggers the
        // Geometry change handling, the marker can be set to true again.
        GeomChanged = m_GeomChangedOld;
        Geometry = m_GeometryOld;
        // Restoring the treatment name can resolve a treatment object whose Haltung is then copied
        // over the Haltung value restored just before.
        Regenwasserbehandlung = m_RegenwasserbehandlungOld;
        Zusatztext1 = m_Zusatztext1Old;
        Zusatztext2 = m_Zusatztext2Old;
        AlkisId = m_AlkisIdOld;
        Befestigungsgrad = m_BefestigungsgradOld;
        // Inherited values are restored through their own properties.
        Color = m_ColorOld;
        ColorIndex = m_ColorIndexOld;
        ColorLayerName = m_ColorLayerNameOld;
        Name = m_NameOld;
        Kommentar = m_KommentarOld;
    }

    /// <summary>
    /// Überschreiben der entsprechenden Methoden für die indirekten
    /// Oracle-Verbindungen
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
        // The generic type picks the parameter set: ResultOutputAttribute selects the result
        // command, and every other attribute type selects the master-data command.
        if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
        {
            ExecuteDbCommandResult(command);
            // The return ensures only one of the two commands is filled and executed per call.
            return;
        }
            
        // Any attribute type other than ResultOutputAttribute ends up here, DBModelAttribute for
        // example.
        ExecuteDbCommandStamm(command);
    }

    /// <summary>
    /// Validierung der Regeln des Objektes durchführen.
    /// </summary>
    /// <returns>true, falls die Regel nicht verletzt ist.
    /// <br/>false, sonst</returns>
    public override bool Validate()
    {
        // &= does not short-circuit, so every rule is evaluated and records its result even after
        // an earlier rule has failed.
        bool result = base.Validate();
        // The reference rules are not evaluated here; they run in the setters and in
        // CheckReferences.
        result &= ruleGipsEinzugsflaecheHaltung.IsValid(this);
        result &= ruleGipsEinzugsflaecheLayer.IsValid(this);
        result &= ruleGipsEinzugsflaecheZusatztext1.IsValid(this);
        result &= ruleGipsEinzugsflaecheZusatztext2.IsValid(this);
        result &= ruleGipsEinzugsflaecheAlkisId.IsValid(this);
        // The class rule covers type assignment, the GIPS handle, uniqueness and overlap; it is
        // also run by ValidateClass.
        result &= ruleGipsEinzugsflaeche.IsValid(this);
        return result;
    }

    /// <summary>
    /// Validierung der Regeln der Klasse durchführen.
    /// </summary>
    /// <returns>true, falls die Regel nicht verletzt ist.
    /// <br/>false, sonst</returns>
    public override bool ValidateClass()
    {
        // Only the class rule is added to the base checks.
        bool result = base.ValidateClass();
        result &= ruleGipsEinzugsflaeche.IsValid(this);
        return result;
    }

    /// <summary>
    /// Prüft die Referenzen auf Gültigkeit
    /// </summary>
    public override void CheckReferences()
    {
        // After the base checks, each of the three names is resolved to its object again and
        // checked by its reference rule.
        base.CheckReferences();
        // Re-resolving the pipe can raise the HaltungRef handling through the SetReferenceName
        // override.
        SetReferenceName(ref m_HaltungRef, m_Haltung);
        ruleGipsEinzugsflaecheHaltungRef.IsValid(this);
        SetReferenceName(ref m_LayerRef, m_Layer);
        ruleGipsEinzugsflaecheLayerRef.IsValid(this);
        // Re-resolving the treatment object can copy its Haltung into this area through
        // InternalPropertyChanged.
        SetReferenceName(ref m_RegenwasserbehandlungRef, m_Regenwasserbehandlung);
        ruleGipsEinzugsflaecheRegenwasserbehandlungRef.IsValid(this);
    }

    /// <summary>
    /// Nummer des GIPS-Objektes für den Script-Aufruf
    /// </summary>
    public static Int16 GIPSNO = 22;

    /// <summary>
    /// Prefix des Objektnamens für Einzugsflächen
    /// </summary>
    public static string NewNamePrefix_EZG = "EZG";

    /// <summary>
    /// Prefix des Objektnamens für Haltungsflächen
    /// </summary>
    public static string NewNamePrefix_HF = "HF";

    /// <summary>
    /// Prefix des Objektnamens für Trockenwettereinzugsflächen
    /// </summary>
    public static string NewNamePrefix_TW_EZG = "TWE";

    /// <summary>
    /// GipsNo
    /// </summary>
    public override Int16 GipsNo => GIPSNO;

    /// <summary>
    /// Flag zur Ermittlung, ob die EZG-Größe automatisch
    /// neu berechnet werden soll
    /// </summary>
    public bool? TwFlaecheGoesseAutomAktualisieren { get; set; }

    /// <summary>
    /// Abfrage, ob das Objekt Teil einer Gruppe sein kann
    /// </summary>
    /// <returns>True falls das Objekt Teil einer Gruppe sein kann</returns>
    public override bool CanBePartOfGroup()
    {
        // Areas of this type may always belong to a group.
        return true;
    }

    /// <summary>
    /// Einstellen Typ
    /// </summary>
    /// <param name="typ">Typ</param>
    public void SetTyp(EGipsEinzugsflaechenTyp? typ)
    {
        // A null type leaves all flags unchanged.
        if (typ == null)
            return;
        // Only the flag of the given type is set to true; the other flags are not cleared, so
        // several flags can be true at once.
        switch (typ)
        {
        // Example: on an area that is already HF, SetTyp(EF) also sets IsEinzugsflaeche, but
        // SetTyp() keeps Typ at HF because of its precedence.
        case EGipsEinzugsflaechenTyp.HF:
            IsHaltungsflaeche = true;
            break;
        case EGipsEinzugsflaechenTyp.EF:
            IsEinzugsflaeche = true;
            break;
        // Enum values not listed here fall through the switch without any effect.
        case EGipsEinzugsflaechenTyp.TwEF:
            IsTwEinzugsflaeche = true;
            break;
        }
    }

    /// <summary>
    /// Gibt zurück, ob der Flächentyp dem übergebenen Typ entspricht.
    /// </summary>
    /// <param name="typ">zu prüfender Typ</param>
    /// <returns>true, falls der Typ der gleiche ist</returns>
    public bool IsTyp(EGipsEinzugsflaechenTyp typ)
    {
        // The check uses the flags, not the Typ property, so one area can match several types at
        // once.
        if (typ == EGipsEinzugsflaechenTyp.HF 
            && IsHaltungsflaeche)
            return true;
        // An area with both the HF and TwEF flags set answers true for both.
        if (typ == EGipsEinzugsflaechenTyp.TwEF 
            && IsTwEinzugsflaeche)
            return true;
        // The EF check comes last and depends only on IsEinzugsflaeche.
        return typ == EGipsEinzugsflaechenTyp.EF 
               && IsEinzugsflaeche;
    }

    /// <summary>
    /// Prüft, ob es mehr als eine Fläche für die Haltung gibt
    /// </summary>
    /// <param name="force">
    /// Wenn true, werden die sonst abzufragenden Fehlerkriterien ignoriert.</param>
    /// <returns>True, wenn es keine weiteren Flächen für die Haltung gibt</returns>
    public bool CheckHaltung(bool force = false)
    {
        // Without a system there is nothing to compare against, so the check passes.
        if (EvdaniaSystem == null)
            return true;
        // Outside Gips mode the check always passes.
        if (!EvdaniaSystem.IsGips)
            return true;
        // Only Haltungsflächen are checked; all other areas pass.
        if (!IsHaltungsflaeche)
            return true;
        // Without a resolved pipe the check passes; a missing reference is reported by
        // CheckHaltungsreferenz instead.
        if (HaltungRef == null)
            return true;
        // The system is treated as an ExtranSystem in order to read its error criteria.
        ExtranSystem? extranSystem = EvdaniaSystem as ExtranSystem;
        // Unless force is set, the check applies only when the MehrereHaltungsflaechen criterion
        // is switched on.
        if (!force && !extranSystem.Fehlerkriterien.MehrereHaltungsflaechen)
            return true;
        // Collects every area of the system with the same resolved pipe and the same layer, this
        // object included.
        List<GipsEinzugsflaecheDO>? liste = EvdaniaSystem?.GetList<GipsEinzugsflaecheDO>()
            .FindAll(ent => ent.HaltungRef == HaltungRef && ent.Layer == Layer);
        // This object is taken out of the copy so it does not count as its own duplicate.
        liste.Remove(this);
        // Example: two Haltungsflächen on layer "A" referencing the same pipe fail this check,
        // while the same two on layers "A" and "B" pass.
        if (liste.Count > 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Prüft, ob es mehr als eine Fläche für die Haltung gibt
    /// </summary>
    /// <param name="name">Name der Haltung</param>
    /// <param name="message">Fehlermeldung</param>
    /// <returns>True, wenn es keine weiteren Flächen für die Haltung gibt</returns>
    public bool CheckHaltung(string name, ref string message)
    {
        // This overload skips the Gips-mode and error-criteria checks that the other overload
        // applies.
        if (EvdaniaSystem == null)
            return true;
        // Only Haltungsflächen are checked.
        if (!IsHaltungsflaeche)
            return true;
        // Matches by the Haltung name string instead of the resolved pipe, so it also works when
        // references are not resolved, as long as the layer matches.
        List<GipsEinzugsflaecheDO>? liste = EvdaniaSystem.GetList<GipsEinzugsflaecheDO>()
            .FindAll(ent => ent.Haltung == name && ent.Layer == Layer);
        // This object is removed so it does not count as its own match.
        liste.Remove(this);
        if (liste.Count > 0)
        {
            // The message is set only when the check fails; on success the caller's text is left
            // unchanged.
            message = ExtranDataModel_resx.GipsEinzugsflaecheDO_Haltung_ConditionValidator1;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Prüft, ob es mehr als eine Fläche für die Haltung gibt. 
    /// Dabei werden alle Layer berücksichtigt.
    /// </summary>
    /// <returns>True, wenn es keine weiteren Flächen für die Haltung gibt</returns>
    public bool CheckHaltungAlleLayer()
    {
        // Without a system the check passes.
        if (EvdaniaSystem == null)
            return true;
        // Only Haltungsflächen are checked.
        if (!IsHaltungsflaeche)
            return true;
        // An unresolved pipe lets the check pass.
        if (HaltungRef == null)
            return true;
        // Unlike CheckHaltung, areas on every layer are compared, so a second Haltungsfläche for
        // the same pipe fails even on another layer.
        List<GipsEinzugsflaecheDO>? liste = EvdaniaSystem.GetList<GipsEinzugsflaecheDO>()
            .FindAll(ent => ent.HaltungRef == HaltungRef);
        // This object is removed from the matches before counting.
        liste.Remove(this);
        if (liste.Count > 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Prüft, ob das GipsEinzugsflaechenobjekt einem Typ zugeordnet ist
    /// </summary>
    /// <returns>True oder false</returns>
    public bool CheckFlaechentyp()
    {
        // Without a system the check passes.
        if (EvdaniaSystem == null)
            return true;
        // Outside Gips mode the check passes.
        if (!EvdaniaSystem.IsGips)
            return true;
        // Passes when the FehlenderEinzugsflaechenTyp criterion is off or when at least one of the
        // three type flags is set.
        return !((ExtranSystem)EvdaniaSystem).Fehlerkriterien.FehlenderEinzugsflaechenTyp
               || IsEinzugsflaeche || IsHaltungsflaeche || IsTwEinzugsflaeche;
    }

    /// <summary>
    /// Prüft, ob für die Haltungsfläche eine Referenz auf eine Haltung vorliegt
    /// </summary>
    /// <returns>True, wenn Referenzen vorhanden</returns>
    public bool CheckHaltungsreferenz()
    {
        // Without a system the check passes.
        if (EvdaniaSystem == null)
            return true;
        // Outside Gips mode the check passes.
        if (!EvdaniaSystem.IsGips)
            return true;
        // Passes when the EinzugsflaecheFehlendeHaltung criterion is off or a pipe is resolved;
        // this check does not look at the type flags.
        return !((ExtranSystem)EvdaniaSystem).Fehlerkriterien.EinzugsflaecheFehlendeHaltung
               || HaltungRef != null;
    }

    /// <summary>
    /// Gibt die Geometrie des Objektes zurück falls diese vorhanden und gültig ist.
    /// </summary>
    /// <returns>Geometrie des Polygons</returns>
    public Geometry? GetGeometry()
    {
        // CheckDisjunkt relies on this method and treats a null result as nothing to compare.
        return GetValidGeometryOrNull(Geometry);
    }

    /// <summary>
    /// Methode zum Reprojizieren der Geometrie. Die Geometrie wird dann nicht direkt ersetzt,
    /// sondern zurück gegeben, um sie dann zur Laufzeit auf der GUI aufzurufen.
    /// </summary>
    /// <param name="pSource">Aktuelles Koordinatensystem</param>
    /// <param name="pTarget">Das neue angeforderte Koordinatensystem</param>
    /// <param name="dt">Optional alternativer Transformations-Typ</param>
    /// <param name="ignore0Coords">Angabe ob alle Koordinaten != 0 sein müssen</param>
    /// <returns>Neue Geometrie für das Element</returns>
    public Action? ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, 
        DatumTransform? dt, bool ignore0Coords)
    {
        // Without a polygon there is nothing to reproject, and null is returned instead of an
        // action.
        if (Geometry == null)
            return null;
        // The helper returns a new polygon; the stored geometry stays untouched until the returned
        // action runs.
        MultiPolygon? geom = ReprojectGeometryHelper.MultiPolygon(Geometry, pSource, pTarget, dt,
            ignore0Coords);
        // A failed reprojection also yields null, so callers must handle a null action.
        if (geom == null)
            return null;
        // The action sets the polygon and then GeomChanged explicitly, so the marker is set even
        // in Gips mode, where InternalPropertyChanged leaves it alone.
        return () => { Geometry = geom;
            GeomChanged = true; };
    }

    /// <summary>
    /// Interne Ereignisaktionen beim Eigenschafts-Update
    /// </summary>
    /// <param name="property">geändertes Attribut</param>
    protected override void InternalPropertyChanged(string property)
    {
        // Base handling runs first, then the follow-up values of this class are derived.
        base.InternalPropertyChanged(property);
        switch (property)
        {
        // This reacts to the property name "Geometrie" and to nameof(Geometry), which the Geometry
        // setter raises. The GeomChanged flag is only set outside Gips mode, and not while the
        // object is read from the database, so the stored flag is kept.
        case "Geometrie":
        case nameof(Geometry):
            if (EvdaniaSystem == null || (!EvdaniaSystem.IsGips && !EvdaniaSystem.FillingFromDatabase))
                GeomChanged = true;
            break;
        // When the treatment reference changes, the area takes over the treatment object's Haltung
        // name.
        case nameof(RegenwasserbehandlungRef):
        {
            // A null reference leaves Haltung unchanged; otherwise the assignment goes through the
            // Haltung setter, which also resolves HaltungRef.
            if (m_RegenwasserbehandlungRef != null)
                Haltung = m_RegenwasserbehandlungRef.Haltung;
            break;
        }
        // Any of the three flags changing triggers SetTyp(), so Typ always follows the flags after
        // a flag change.
        case nameof(IsHaltungsflaeche):
        case nameof(IsTwEinzugsflaeche):
        case nameof(IsEinzugsflaeche):
            // Calls the parameterless overload, which derives Typ from the flags with the
            // precedence HF, then TwEF, then EF.
            SetTyp();
            break;
        }
    }

    /// <summary>
    ///     Berechnet den Befestigungsgrad anhand der aktuellen Datenlage aus derZuordnung zur Haltung
    /// </summary>
    /// <returns>Der berechnete Grad</returns>
    private double CalcBerechneterBefestigungsgrad()
    {
        // Without a resolved pipe the computed degree is 0.
        if (HaltungRef == null)
            return 0;
        // The total is the pipe's paved plus unpaved area.
        double area = HaltungRef.BefestigteFlaeche + HaltungRef.UnbefestigteFlaeche;
        // An exact total of zero returns 0 instead of dividing by zero.
        if (area.Equals(0)) return 0;
        // Example: paved 3 and unpaved 1 give 3 / 4 * 100 = 75; paved 1 and unpaved 2 give 33.33
        // after rounding to two decimals.
        return Math.Round(HaltungRef.BefestigteFlaeche / area * 100, 2);
    }

    /// <summary>
    /// Setzen der Name-Referenz
    /// </summary>
    /// <param name="refVariable">Referenzvariable</param>
    /// <param name="name">(neuer) wert für die Eigenschaft innerhalb der Referenz</param>
    /// <typeparam name="T">Typ der Referenzvariablen</typeparam>
    public override void SetReferenceName<T>(ref T refVariable, string? name)
    {
        // With no system or with SetReferences switched off, no lookup takes place and the
        // reference keeps its current value.
        if (EvdaniaSystem == null || !EvdaniaSystem.SetReferences)
            return;
        // The old reference is kept so a real change can be detected after the base lookup.
        T oldReference = refVariable;
        base.SetReferenceName(ref refVariable, name);
        // The casts to object make this an identity comparison of references for any T; an
        // unchanged reference ends here.
        if ((object?)oldReference == (object?)refVariable)
            return;
        // A changed pipe reference raises the internal HaltungRef handling, which has no case of
        // its own in InternalPropertyChanged beyond the base handling.
        if (typeof(T) == typeof(RohrDO))
        {
            // The return keeps the treatment check below from running for pipe references.
            InternalPropertyChanged(nameof(HaltungRef));
            return;
        }
        // A changed treatment reference raises the handling that copies its Haltung; a changed
        // layer reference raises nothing here.
        if (typeof(T) == typeof(RegenwasserbehandlungDO))
            InternalPropertyChanged(nameof(RegenwasserbehandlungRef));
    }

    /// <summary>
    /// Einstellen Typ mit Hilfe der Objekt-Attribute
    /// </summary>
    public void SetTyp()
    {
        // Precedence: HF wins over TwEF, and TwEF wins over EF; with no flag set the type falls
        // back to EF.
        if (IsHaltungsflaeche)
            Typ = EGipsEinzugsflaechenTyp.HF;
        else if (IsTwEinzugsflaeche)
            Typ = EGipsEinzugsflaechenTyp.TwEF;
        else
            Typ = EGipsEinzugsflaechenTyp.EF;
    }

    /// <summary>
    /// Zusatztext1 für Anzeige im Map
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public string? Zusatztext1forMap => Zusatztext1?.Trim()
        .Replace("\n", " ").Replace("\r", "");

    /// <summary>
    /// Zusatztext2 für Anzeige im Map
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public string? Zusatztext2forMap => Zusatztext2?.Trim()
        .Replace("\n", " ").Replace("\r", "");

    /// <summary>
    /// Gibt den Wert eines GIPS-Propertys zurück
    /// </summary>
    /// <param name="content">Text</param>
    /// <returns>Gíps-Wert</returns>
    public override string GetGipsProperty(string content)
    {
        // Keys are matched case-sensitively; an unknown key returns an empty string.
        switch (content)
        {
        case "name":
            return Name;
        case "kommentar":
            return Kommentar;
        case "h":
            return Haltung;
        case "rwb":
            return Regenwasserbehandlung;
        // Converts hectares to square metres, rounded to whole numbers: 1.2345 ha gives "12345".
        case "Am2":
            return (Groesse * 10000).ToString("0", nfiNetzplan);
        // Hectares with four decimals, e.g. 1.2345 gives "1.2345" with the separator taken from
        // nfiNetzplan.
        case "Aha":
            return Groesse.ToString("0.0000", nfiNetzplan);
        // The map variants of the free texts are trimmed, with line breaks replaced by blanks.
        case "zt1":
            return Zusatztext1forMap;
        case "zt2":
            return Zusatztext2forMap;
        case "k":
            return AlkisId;

        // Unknown keys give an empty string rather than null.
        default:
            return "";
        }
    }

    /// <summary>
    /// Gibt zurück, ob aus einer bestimmten Geometrie ein Sonder-Objekt erstellt werden kann
    /// </summary>
    /// <param name="geometryType">Geometrie-Typ</param>
    /// <returns>Gibt true zurück, falls aus allen Objekt der Anfrage entsprechenden Geometrie ein Objekt zurückgegeben werden kann</returns>
    public override bool CanBeCreatedFrom(Type geometryType)
    {
        // The exact type is compared, so only Polygon qualifies; MultiPolygon or any other
        // geometry type returns false.
        if (geometryType == typeof(Polygon))
            return true;
        return false;
    }

    /// <summary>
    /// Methode, welche aufgerufen wird nachdem die Geometrie anhand der UTM-Koordinaten gesetzt wurde
    /// </summary>
    public override void OnShapeImportGeometrySet()
    {
        // Area times 0.0001 converts square metres to hectares, e.g. 25000 m² gives 2.5; the
        // Groesse setter then rounds to four decimals.
        if (Geometry != null)
            Groesse = Geometry.Area * 0.0001;
    }

    /// <summary>
    /// Prüft, ob das Objekt disjunkt zu anderen Flächen ist
    /// </summary>
    /// <returns>True falls disjunkt</returns>
    public bool CheckDisjunkt()
    {
        // Without a system the check passes.
        if (EvdaniaSystem == null)
            return true;
        // Only Haltungsflächen are checked for overlap.
        if (!IsHaltungsflaeche)
            return true;
        // An area whose geometry GetGeometry does not return passes.
        if (GetGeometry() == null)
            return true;
        // Without a resolved pipe there is no group to compare against.
        if (HaltungRef == null)
            return true;
        // The candidates are all areas of the same pipe; the layer filter is applied later, inside
        // the loop.
        List<GipsEinzugsflaecheDO>? liste = EvdaniaSystem.GetList<GipsEinzugsflaecheDO>()
            .FindAll(ent => ent.HaltungRef == HaltungRef);
        // This object is removed so it is not compared with itself.
        liste.Remove(this);
        // With no other area for the pipe, the area is disjoint.
        if (liste.Count == 0)
            return true;
        // Starts as disjoint; any overlapping candidate sets the result to false, and later
        // candidates cannot set it back.
        bool ret = true;
        liste.ForEach(ent =>
        {
            // Areas on another layer are skipped, so overlaps across layers do not count.
            if (ent.Layer != Layer) return;
            Geometry? a = ent.GetGeometry();
            // A candidate without a usable geometry is skipped.
            if (a == null) return;
            MultiPolygon? c = GetGeometry() as MultiPolygon;
            try
            {
                // The union of both polygons is used to measure the overlap indirectly.
                Geometry union = c.Union(a);
                // Overlap shows as a union smaller than the sum of both areas; a tolerance of 50
                // area units applies, e.g. areas 1000 and 800 overlapping by 30 give 1770 + 50 =
                // 1820, which is not below 1800 and passes, while an overlap of 60 fails.
                if (union.Area + 50 < Geometry.Area + a.Area)
                    ret = false;
            }
            catch (Exception)
            {
                // Any exception from the geometry operation counts as not disjoint.
                ret = false;
            }
        });
        // The result is false if any candidate overlapped or failed.
        return ret;
    }

    /// <summary>
    /// Prefix des Objektnamens für die manuelle Digitalisierung für den GipsNo.
    /// </summary>
    /// <returns>Prefix</returns>
    public override string GetNewNamePrefix()
    {
        // Same precedence as SetTyp(): an area that is both HF and TwEF gets the HF prefix.
        if (IsHaltungsflaeche)
            return NewNamePrefix_HF;
        // TwEF areas get the TWE prefix, and all others the EZG prefix.
        return IsTwEinzugsflaeche ? NewNamePrefix_TW_EZG : NewNamePrefix_EZG;
    }

    // ReSharper disable UnusedMember.Global
    /// <summary>
    /// EVDANIA-Objektart
    /// </summary>
    string IGeometrieObjekt.Objektart => Objektart;
}
