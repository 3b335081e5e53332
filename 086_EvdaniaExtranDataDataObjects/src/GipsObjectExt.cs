/*
 * Holds per-object GIPS display settings as an extension of an owning business entity and writes
 * them to the "GipsObject" model table. Each persisted setter marks the object modified and raises
 * started, changed and finished notifications, but only when the value really changes. A
 * configuration object is looked up from the configuration id or name together with the owner's
 * GipsNo. That lookup happens in SetConfiguration, in InternalPropertyChanged or during
 * validation. Copy2Old and CopyFromOld take and restore a snapshot of the persisted fields.
 */
using System;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Extension attached to an owner entity. Most configuration logic reads Entity and casts it to
  /// EvdaniaObjektDO to get the GIPS object type.
  /// </summary>
  [Serializable]
  [DBModelAttribute("GipsObject", true)]
  [System.ComponentModel.Description("Erweiterung für GIPS")]
  public class GipsObjectExt : ExtensionObject, IGipsObjectExt2
  {
    #region backing fields

    /// <summary>
    /// Shared default instance behind StandardObjekt. It is created on first read and has no owner
    /// entity.
    /// </summary>
    static private GipsObjectExt m_StandardObjekt = null;

    protected long? m_Handle;

    protected bool m_Redraw;

    protected int? m_ConfigurationId;

    /// <summary>
    /// Configuration resolved from m_ConfigurationId and the owner's type. It is not written to the
    /// database and not part of the old-value snapshot.
    /// </summary>
    protected GipsObjectConfigurationDO m_ConfigurationObj = null;

    /// <summary>
    /// Indexfarbe.
    /// </summary>
    protected short? m_ColorIndex;

    protected bool m_ZusatzInfo;

    protected string m_ZusatzInfo2;

    /// <summary>
    /// Not written by ExecuteDbCommandStamm or snapshotted, and its setter does not mark the object
    /// modified.
    /// </summary>
    protected long? m_LastHandle;

    #endregion

    #region constructor

    public GipsObjectExt(BusinessEntity mainEntity)
      : base(mainEntity)
    {
    }

    public GipsObjectExt()
    {
    }

    #endregion

    #region bool ResultOutput

    protected override bool ResultOutput
    {
      get
      {
        // False here and true for ModelOutput, so saving goes through the model path, i.e.
        // ExecuteDbCommandStamm.
        return false;
      }
    }

    #endregion

    #region bool ModelOutput

    protected override bool ModelOutput
    {
      get
      {
        return true;  //default is true
      }
    }

    #endregion bool ModelOutput

    #region string ResultTable
    /// <summary>
    /// Name der Ausgabetabelle für Ergebnisse.
    /// </summary>
    protected override string ResultTable
    {
      get
      {
        return "GipsObject";
      }
    }
    #endregion string ResultTable

    #region properties
    [DBModelAttribute("long")]
    [System.ComponentModel.DescriptionAttribute("")]
    [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true)]
    public long? Handle
    {
      get { return m_Handle; }
      set
      {
        bool onChanged = false;
        // Fires when exactly one side is null or both hold different numbers: null to 5 or 5 to 7
        // changes; 5 to 5 or null to null does not.
        if (!Equals(m_Handle == null, value == null) ||
            (m_Handle != null && value != null && m_Handle != value))
        {
          // The field is assigned before any notification, so handlers already read the new value.
          this.SetModified();
          m_Handle = value;
          onChanged = true;
        }
        if (onChanged)
          NotifyPropertyChangedStarted("Handle");
        if (onChanged)
        {
          NotifyPropertyChanged("Handle");
          NotifyPropertyChangedFinished("Handle");
        }
      }
    }

    /// <summary>
    /// Name der Konfiguration zur Darstellung in GIPS
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("Name der Konfiguration zur Darstellung in GIPS")]
    [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true)]
    public string Configuration
    {
      get { return CalcConfiguration(); }
    }

    [DBModelAttribute("bool")]
    [System.ComponentModel.DescriptionAttribute("")]
    [EvdaniaMetaData("GipsObjectExt_Redraw", -1, false, true, false, false, false, AutoLabel:true)]
    public bool Redraw
    {
      get { return m_Redraw; }
      set
      {
        bool onChanged = false;
        if (value != m_Redraw)
        {
          this.SetModified();
          m_Redraw = value;
          onChanged = true;
        }
        if (onChanged)
          NotifyPropertyChangedStarted("Redraw");
        if (onChanged)
        {
          NotifyPropertyChanged("Redraw");
          NotifyPropertyChangedFinished("Redraw");
        }
      }
    }

    [DBModelAttribute("int")]
    [System.ComponentModel.DescriptionAttribute("")]
    [EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1, true, false, true)]
    public int? ConfigurationId
    {
      get { return m_ConfigurationId; }
      set
      {
        bool onChanged = false;
        if (!Equals(m_ConfigurationId == null, value == null) ||
            (m_ConfigurationId != null && value != null && m_ConfigurationId != value))
        {
          this.SetModified();
          m_ConfigurationId = value;
          onChanged = true;
        }
        if (onChanged)
          NotifyPropertyChangedStarted("ConfigurationId");
        if (onChanged)
        {
          NotifyPropertyChanged("ConfigurationId");
          NotifyPropertyChangedFinished("ConfigurationId");
        }
      }
    }

    [System.ComponentModel.DescriptionAttribute("")]
    [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1, true, false, true)]
    public GipsObjectConfigurationDO ConfigurationObj
    {
      get { return m_ConfigurationObj; }
      set
      {
        bool onChanged = false;
        // Compared by reference, so an equal but distinct instance still counts as a change. This
        // setter does not call SetModified, since the object itself is not stored.
        if (!ReferenceEquals(value, m_ConfigurationObj))
        {
          m_ConfigurationObj = value;
          onChanged = true;
        }
        if (onChanged)
          NotifyPropertyChangedStarted("ConfigurationObj");
        if (onChanged)
        {
          NotifyPropertyChanged("ConfigurationObj");
          NotifyPropertyChangedFinished("ConfigurationObj");
        }
      }
    }

    /// <summary>
    /// Indexfarbe.
    /// Farben:
    /// 
    /// 1 = rot
    /// 2 = gelb 
    /// 3 = grün 
    /// 4 = cyan
    /// 5 = blau 
    /// 6 = magenta 
    /// 7 = weiß
    /// 
    /// AutoCAD: 1-255
    /// Siehe Datei: acad.tbl
    /// </summary>
    [DBModelAttribute("short")]
    [System.ComponentModel.DescriptionAttribute("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
    [EvdaniaMetaData("GipsObjectExt_ColorIndex", -1, true)]
    public short? ColorIndex
    {
      get { return m_ColorIndex; }
      set
      {
        bool onChanged = false;
        // Lifted nullable comparison: null against 3 is unequal, null against null is equal, so
        // the same change rule holds as for Handle.
        if ((m_ColorIndex != value))
        {
          this.SetModified();
          m_ColorIndex = value;
          onChanged = true;
        }
        if (onChanged)
          NotifyPropertyChangedStarted("ColorIndex");
        if (onChanged)
        {
          NotifyPropertyChanged("ColorIndex");
          NotifyPropertyChangedFinished("ColorIndex");
        }
      }
    }

    [DBModelAttribute("bool")]
    [System.ComponentModel.DescriptionAttribute("")]
    [EvdaniaMetaData("GipsObjectExt_ZusatzInfo")]
    public bool ZusatzInfo
    {
      get { return m_ZusatzInfo; }
      set
      {
        bool onChanged = false;
        if (value != m_ZusatzInfo)
        {
          this.SetModified();
          m_ZusatzInfo = value;
          onChanged = true;
        }
        if (onChanged)
          NotifyPropertyChangedStarted("ZusatzInfo");
        if (onChanged)
        {
          NotifyPropertyChanged("ZusatzInfo");
          NotifyPropertyChangedFinished("ZusatzInfo");
        }
      }
    }

    [DBModelAttribute(256)]
    [System.ComponentModel.DescriptionAttribute("")]
    [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, 256)]
    public string ZusatzInfo2
    {
      get { return m_ZusatzInfo2; }
      set
      {
        bool onChanged = false;
        // String equality by value, so assigning an equal string in a new instance raises nothing.
        if (value != m_ZusatzInfo2)
        {
          this.SetModified();
          m_ZusatzInfo2 = value;
          onChanged = true;
        }
        if (onChanged)
          NotifyPropertyChangedStarted("ZusatzInfo2");
        if (onChanged)
        {
          NotifyPropertyChanged("ZusatzInfo2");
          NotifyPropertyChangedFinished("ZusatzInfo2");
        }
      }
    }

    [System.ComponentModel.DescriptionAttribute("")]
    [EvdaniaMetaData("GipsObjectExt_LastHandle", -1, true)]
    public long? LastHandle
    {
      get { return m_LastHandle; }
      set
      {
        bool onChanged = false;
        if (!Equals(m_LastHandle == null, value == null) ||
            (m_LastHandle != null && value != null && m_LastHandle != value))
        {
          m_LastHandle = value;
          onChanged = true;
        }
        if (onChanged)
          NotifyPropertyChangedStarted("LastHandle");
        if (onChanged)
        {
          NotifyPropertyChanged("LastHandle");
          NotifyPropertyChangedFinished("LastHandle");
        }
      }
    }

    public static GipsObjectExt StandardObjekt
    {
      get
      {
        // Created lazily on the first read; later reads return the same instance.
        if (m_StandardObjekt == null)
        {
          m_StandardObjekt = new GipsObjectExt();
        }
        return m_StandardObjekt;
      }
    }
    #endregion properties

    #region method GetHelpId
    /// <summary>
    /// Gets the help id.
    /// </summary>
    public override int GetHelpId()
    {
      return 0;
    }
    #endregion method GetHelpId

    /// <summary>
    /// Führt den DB-Befehl aus.
    /// </summary>
    /// <param name="command">DBCommand</param>
    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {
      // noting to do
    }

    /// <summary>
    /// Führt den DB-Befehl aus.
    /// </summary>
    /// <param name="command">DBCommand</param>
    private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
    {
      // Null nullable values are sent as DBNull.Value so the columns become NULL. Each parameter
      // named here must exist in the command.
      command.Parameters["@Handle"].Value = (object)Handle ?? DBNull.Value;
      command.Parameters["@Redraw"].Value = Redraw;
      command.Parameters["@ConfigurationId"].Value = (object)ConfigurationId ?? DBNull.Value;
      command.Parameters["@ColorIndex"].Value = (object)ColorIndex ?? DBNull.Value;
      command.Parameters["@ZusatzInfo"].Value = ZusatzInfo;
      command.Parameters["@ZusatzInfo2"].Value = (object)ZusatzInfo2 ?? DBNull.Value;
      command.Parameters["@Id"].Value = Id;
      // Only commands that declare @Original_Id get it, and it receives the same Id as @Id.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;
      command.ExecuteNonQuery();
    }

    /// <summary>
    /// Führt den DB-Befehl je nach Ausgabeart aus.
    /// </summary>
    /// <param name="command">DBCommand</param>
    protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
    {
      // The generic type argument picks the output kind. ResultOutputAttribute goes to the result
      // writer, which writes nothing; any other type goes to the model writer.
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
      {
        ExecuteDbCommandResult(command);
        return;
      }
      ExecuteDbCommandStamm(command);
    }

    protected long? m_HandleOld;
    protected bool m_RedrawOld;
    protected int? m_ConfigurationIdOld;
    protected short? m_ColorIndexOld;
    protected bool m_ZusatzInfoOld;
    protected string m_ZusatzInfo2Old;

    #region Copy2Old

    /// <summary>
    /// Copys the current values into the old value variables.
    /// </summary>
    protected override void Copy2Old()
    {
      // Only the six persisted fields are captured. ConfigurationObj and LastHandle keep their
      // current values on restore.
      m_HandleOld = m_Handle;
      m_RedrawOld = m_Redraw;
      m_ConfigurationIdOld = m_ConfigurationId;
      m_ColorIndexOld = m_ColorIndex;
      m_ZusatzInfoOld = m_ZusatzInfo;
      m_ZusatzInfo2Old = m_ZusatzInfo2;
    }
    #endregion

    #region CopyFromOld

    /// <summary>
    /// Copys from the old values into the current value variables.
    /// </summary>
    protected override void CopyFromOld()
    {
      // Restores through the property setters rather than the fields. Any value that differs from
      // the current one marks the object modified and raises notifications, which can reload
      // ConfigurationObj via ConfigurationId.
      Handle = m_HandleOld;
      Redraw = m_RedrawOld;
      ConfigurationId = m_ConfigurationIdOld;
      ColorIndex = m_ColorIndexOld;
      ZusatzInfo = m_ZusatzInfoOld;
      ZusatzInfo2 = m_ZusatzInfo2Old;
    }
    #endregion

    #region Validation
    #region ValidationRule<GipsObjectExt> ruleGipsObject
    /// <summary>
    /// ValidationRule, prüft ob 'Name'(<see cref="IObjektMStammDObjekt.Name"/>) gültig ist.
    /// </summary>
    static public ValidationRule<GipsObjectExt> ruleGipsObject = new ValidationRule<GipsObjectExt>(entity => ruleGipsObject.Validate<string>(entity, entity.Name),
      new CheckElement[] {
        new CheckCondition<GipsObjectExt>() { Typ = ValidationType.Error, Category = "Gips", Condition = (Me) => { return Me.CheckConfigurationObj(); }, Message = "Me.CheckConfigurationObj()" }
      }
      , "ruleGipsObject".GetHashCode(), "");
    #endregion

    #region bool Validate()
    public override bool Validate()
    {
      bool result = base.Validate();
      // The non-short-circuit &= means the rule runs even when the base validation already failed.
      result &= ruleGipsObject.IsValid(this);
      return result;
    }
    #endregion bool Validate()

    #region bool ValidateClass()
    public override bool ValidateClass()
    {
      bool result = base.ValidateClass();
      // Same combination as Validate, so both entry points apply the identical rule.
      result &= ruleGipsObject.IsValid(this);
      return result;
    }
    #endregion bool Validate()
    #endregion

    public void SetConfiguration(string name)
    {
      if (Entity == null) 
        return;
      // The cast and the GipsNo read are wrapped so that a null entity or an owner that is not a
      // EvdaniaObjektDO surfaces as one exception; Entity itself was checked for null above.
      Gips.Interface.Gips7Classes t = Gips.Interface.Gips7Classes.undefined;
      try
      {
        t = (Gips.Interface.Gips7Classes)(Entity as EvdaniaObjektDO).GipsNo;
      }
      catch (Exception)
      {
        throw new Exception("objekttyp-Impletierung fehlerhaft.");
      }
      // Looks up a configuration by name for the owner's type. If none is found, ConfigurationObj
      // becomes null and m_ConfigurationId keeps its previous value.
      ConfigurationObj = GipsObjectConfigurationDO.GetConfiguration(Entity.EvdaniaSystem, name, t);

      if (ConfigurationObj != null)
        m_ConfigurationId = ConfigurationObj.Id;
    }

    public void SetConfiguration(GipsObjectConfigurationDO config)
    {
      // A configuration is accepted only when its object type equals the owner's GipsNo; null or a
      // mismatched type leaves both id and object unchanged. The cast here is not guarded, so an
      // owner that is not a EvdaniaObjektDO fails with a NullReferenceException.
      if (config != null && (short)config.Objekttyp == (Entity as EvdaniaObjektDO).GipsNo)
      {
        ConfigurationObj = config;
        // Goes through the property, so the object is marked modified and the ConfigurationId
        // notifications fire.
        ConfigurationId = ConfigurationObj.Id;
      }
    }

    /// <summary>
    /// Backs the read-only Configuration property. It yields the resolved configuration's name, or
    /// null while none is resolved.
    /// </summary>
    private string CalcConfiguration()
    {
      if (ConfigurationObj != null)
        return ConfigurationObj.Name;
      else
        return null;
    }

    /// <summary>
    /// The internal property changed handler handles behavior when different properties have changed. Can be overwritten - don't forget to call the base method.
    /// </summary>
    /// <param name="property">The property.</param>
    protected override void InternalPropertyChanged(string property)
    {
      // Only ConfigurationId changes trigger work. The configuration object is re-resolved from
      // the new id and the owner's GipsNo, and clearing the id clears the object.
      if (property == "ConfigurationId")
      {
        // With no owner there is no type to resolve against, so ConfigurationObj is left as it is.
        if (Entity == null)
          return;
        Gips.Interface.Gips7Classes t = Gips.Interface.Gips7Classes.undefined;
        try
        {
          t = (Gips.Interface.Gips7Classes)(Entity as EvdaniaObjektDO).GipsNo;
        }
        catch (Exception)
        {
          throw new Exception("objekttyp-Impletierung fehlerhaft.");
        }
        if (m_ConfigurationId.HasValue)
          ConfigurationObj = GipsObjectConfigurationDO.GetConfiguration(Entity.EvdaniaSystem, m_ConfigurationId.Value, t);
        else
          ConfigurationObj = null;
      }
    }

    public bool CheckConfigurationObj()
    {
      // Only loads when there is an owner and an id. Otherwise nothing changes, and the method
      // still returns true.
      if (Entity != null && m_ConfigurationId.HasValue)
      {
        Gips.Interface.Gips7Classes t = Gips.Interface.Gips7Classes.undefined;
        try
        {
          t = (Gips.Interface.Gips7Classes)(Entity as EvdaniaObjektDO).GipsNo;
        }
        catch (Exception)
        {
          throw new Exception("objekttyp-Impletierung fehlerhaft.");
        }
        // An already resolved object is kept even if it no longer matches m_ConfigurationId.
        if (ConfigurationObj == null)
          ConfigurationObj = GipsObjectConfigurationDO.GetConfiguration(Entity.EvdaniaSystem, m_ConfigurationId, t);
      }
      return true;
    }

    public System.Drawing.Color? CalcColorIndex()
    {
      // Reads the owner's Color, not ColorIndex. It only gives a value when the owner is a
      // ModellObjektDO whose Color is set.
      if (Entity is ModellObjektDO)
      {
        ModellObjektDO flObj = Entity as ModellObjektDO;
        // FromArgb treats the int as packed 32-bit ARGB. For example, -1 (0xFFFFFFFF) gives opaque
        // white.
        if (flObj.Color.HasValue)
          return System.Drawing.Color.FromArgb(flObj.Color.Value);
      }
      return null;
    }
  }
}
