/*
 * Holds the hatch and pattern settings of an area configuration as a data object that tracks its
 * own edits and writes itself into a database command. Each property setter compares the new value
 * with its backing field, and only on a real change does it mark the object modified and raise the
 * started, changed and finished notifications in that order. Copy2Old snapshots the backing
 * fields, including inherited ones, into their Old counterparts, and CopyFromOld pushes those
 * snapshots back through the setters. ExecuteDbCommand uses its type argument to choose between an
 * empty result path and the path that fills the named parameters and runs the command.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Gips.Interface;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// The table name GipsAreaConfiguration given to DBModel is the same string ResultTable returns
  /// further down; the pattern settings mirror MPolygon properties according to their descriptions.
  /// </summary>
  [Serializable,
  Description("Konfiguration Flächenobjekt"),
  DBModel("GipsAreaConfiguration", true)]
  public class GipsAreaConfigurationDO : GipsObjectConfigurationDO
  {
    /// <summary>
    /// Hilfeanzeige aus dem BNH
    /// </summary>
    public override int GetHelpId()
    {
      // Returns 0 for every instance; no field or state influences the value.
      return 0;
    }

    #region Properties

    #region No Key

    #region Nullable Properties

    #region Type

    [DBModel("short"),
    Description(""),
    EvdaniaMetaData("GipsAreaConfigurationDO_Type")]
    public Int16 Type
    {
      get { return m_Type; }
      set
      {
        bool PropertyHasChanged = false;
        // Assigning the value already held does nothing: no SetModified and no notifications. On a
        // change, SetModified runs before the field is updated, and the notifications follow the
        // assignment, so handlers already read the new value.
        if (value != m_Type)
        {
          SetModified();
          m_Type = value;
          PropertyHasChanged = true;
        }

        // All three notifications fire only for a real change and always in the order started,
        // changed, finished; the other setters in this class repeat this sequence.
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("Type");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("Type");
          NotifyPropertyChangedFinished("Type");
        }
      }
    }

    protected Int16 m_Type;

    /// <summary>
    /// Snapshot filled by Copy2Old and read back by CopyFromOld.
    /// </summary>
    protected Int16 m_TypeOld;
    #endregion

    #region Hatching

    ///<summary>
    /// Schraffur
    ///</summary>
    [DBModel("bool"),
    Description("Schraffur erzeugen"),
    EvdaniaMetaData("GipsAreaConfigurationDO_Hatching")]
    public Boolean Hatching
    {
      get { return m_Hatching; }
      set
      {
        // The backing field starts as true while its Old snapshot starts as false, so the two
        // differ until Copy2Old runs.
        bool PropertyHasChanged = false;
        if (value != m_Hatching)
        {
          SetModified();
          m_Hatching = value;
          PropertyHasChanged = true;
        }

        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("Hatching");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("Hatching");
          NotifyPropertyChangedFinished("Hatching");
        }
      }
    }

    /// <summary>
    /// Schraffur
    /// </summary>
    protected Boolean m_Hatching = true;

    /// <summary>
    /// Schraffur
    /// </summary>
    protected Boolean m_HatchingOld;
    #endregion

    #region AreaObjekttyp

    /// <summary>
    /// Unlike the other properties here, this one carries no DBModel attribute. Its setter never
    /// calls SetModified, it is not written to the command, and it has no Old snapshot, so changing
    /// it only raises notifications.
    /// </summary>
    [Description(""),
    EvdaniaMetaData("GipsAreaConfigurationDO_AreaObjekttyp")]
    public EAreaConfigObjekttyp AreaObjekttyp
    {
      get { return m_AreaObjekttyp; }
      set
      {
        bool PropertyHasChanged = false;
        if (value != m_AreaObjekttyp)
        {
          m_AreaObjekttyp = value;
          PropertyHasChanged = true;
        }

        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("AreaObjekttyp");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("AreaObjekttyp");
          NotifyPropertyChangedFinished("AreaObjekttyp");
        }
      }
    }


    /// <summary>
    /// Starts as FREI for a new instance.
    /// </summary>
    protected EAreaConfigObjekttyp m_AreaObjekttyp = EAreaConfigObjekttyp.FREI;
    #endregion

    #region MusterWinkel

    [DBModel("int"),
    Description("Winkel des Musters vom MPolygon"),
    EvdaniaMetaData("GipsAreaConfigurationDO_MusterWinkel")]
    public Int32 MusterWinkel
    {
      get { return m_MusterWinkel; }
      set
      {
        bool PropertyHasChanged = false;
        if (value != m_MusterWinkel)
        {
          SetModified();
          m_MusterWinkel = value;
          PropertyHasChanged = true;
        }

        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("MusterWinkel");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("MusterWinkel");
          NotifyPropertyChangedFinished("MusterWinkel");
        }
      }
    }

    protected Int32 m_MusterWinkel;

    protected Int32 m_MusterWinkelOld;
    #endregion

    #region Musterfuellfarbe

    [DBModel("short"),
    Description("ColorIndex für MPolygon.PatternColor"),
    EvdaniaMetaData("GipsAreaConfigurationDO_Musterfuellfarbe")]
    public Int16 Musterfuellfarbe
    {
      get { return m_Musterfuellfarbe; }
      set
      {
        bool PropertyHasChanged = false;
        if (value != m_Musterfuellfarbe)
        {
          SetModified();
          m_Musterfuellfarbe = value;
          PropertyHasChanged = true;
        }

        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("Musterfuellfarbe");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("Musterfuellfarbe");
          NotifyPropertyChangedFinished("Musterfuellfarbe");
        }
      }
    }

    /// <summary>
    /// Starts at 256, while the Old snapshot starts at 0.
    /// </summary>
    protected Int16 m_Musterfuellfarbe = 256;

    protected Int16 m_MusterfuellfarbeOld;
    #endregion

    #region MusterDoppelt

    [DBModel("bool"),
    Description("MPolygon Muster Doppelt"),
    EvdaniaMetaData("GipsAreaConfigurationDO_MusterDoppelt")]
    public Boolean MusterDoppelt
    {
      get { return m_MusterDoppelt; }
      set
      {
        bool PropertyHasChanged = false;
        if (value != m_MusterDoppelt)
        {
          SetModified();
          m_MusterDoppelt = value;
          PropertyHasChanged = true;
        }

        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("MusterDoppelt");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("MusterDoppelt");
          NotifyPropertyChangedFinished("MusterDoppelt");
        }
      }
    }

    protected Boolean m_MusterDoppelt;

    protected Boolean m_MusterDoppeltOld;
    #endregion

    #region Mustername

    [DBModel("string"),
    Description("MPolygon Mustername"),
    EvdaniaMetaData("GipsAreaConfigurationDO_Mustername")]
    public String Mustername
    {
      get { return m_Mustername; }
      set
      {
        bool PropertyHasChanged = false;
        // String != compares contents, so assigning an equal string instance is not a change, and
        // assigning null while the field holds SOLID is one.
        if (value != m_Mustername)
        {
          SetModified();
          m_Mustername = value;
          PropertyHasChanged = true;
        }

        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("Mustername");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("Mustername");
          NotifyPropertyChangedFinished("Mustername");
        }
      }
    }

    /// <summary>
    /// Starts as SOLID; the Old snapshot starts as null.
    /// </summary>
    protected String m_Mustername = "SOLID";

    protected String m_MusternameOld;
    #endregion

    #region MusterMasssstab

    [DBModel("double"),
    Description("MPolygon Muster Maßstab(PatternScale)"),
    EvdaniaMetaData("GipsAreaConfigurationDO_MusterMasssstab")]
    public Double MusterMasssstab
    {
      get { return m_MusterMasssstab; }
      set
      {
        bool PropertyHasChanged = false;
        // Double != compares values exactly: assigning 1.0 over the default 1 is no change, but
        // assigning NaN always counts as one because NaN never equals itself.
        if (value != m_MusterMasssstab)
        {
          SetModified();
          m_MusterMasssstab = value;
          PropertyHasChanged = true;
        }

        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("MusterMasssstab");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("MusterMasssstab");
          NotifyPropertyChangedFinished("MusterMasssstab");
        }
      }
    }

    /// <summary>
    /// Defaults to 1, the same starting value as MusterAbstand; both Old snapshots start at 0.
    /// </summary>
    protected Double m_MusterMasssstab = 1;

    protected Double m_MusterMasssstabOld;
    #endregion

    #region MusterAbstand

    [DBModel("double"),
    Description("MPolygon Muster Abstand (PatternSpace)"),
    EvdaniaMetaData("GipsAreaConfigurationDO_MusterAbstand")]
    public Double MusterAbstand
    {
      get { return m_MusterAbstand; }
      set
      {
        bool PropertyHasChanged = false;
        if (value != m_MusterAbstand)
        {
          SetModified();
          m_MusterAbstand = value;
          PropertyHasChanged = true;
        }

        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("MusterAbstand");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("MusterAbstand");
          NotifyPropertyChangedFinished("MusterAbstand");
        }
      }
    }

    protected Double m_MusterAbstand = 1;

    protected Double m_MusterAbstandOld;
    #endregion

    #region Mustertyp

    [DBModel("EGipsHatchPatternType"),
    Description("MPolygon Mustertyp"),
    EvdaniaMetaData("GipsAreaConfigurationDO_Mustertyp")]
    public EGipsHatchPatternType Mustertyp
    {
      get { return m_Mustertyp; }
      set
      {
        bool PropertyHasChanged = false;
        if (value != m_Mustertyp)
        {
          SetModified();
          m_Mustertyp = value;
          PropertyHasChanged = true;
        }

        if (PropertyHasChanged == true)
        {
          NotifyPropertyChangedStarted("Mustertyp");
        }
        if (PropertyHasChanged == true)
        {
          NotifyPropertyChanged("Mustertyp");
          NotifyPropertyChangedFinished("Mustertyp");
        }
      }
    }


    /// <summary>
    /// Starts as PreDefined.
    /// </summary>
    protected EGipsHatchPatternType m_Mustertyp = EGipsHatchPatternType.PreDefined;

    protected EGipsHatchPatternType m_MustertypOld;
    #endregion

    #endregion

    #endregion

    #endregion
    /// <summary>
    /// Both output flags and the table name are overrides whose use lies with the base class; this
    /// class only supplies the values.
    /// </summary>
    protected override bool ResultOutput => false;

    private void ExecuteDbCommandResult(DbCommand command)
    {
    }

    protected override bool ModelOutput => true;
    protected override string ResultTable => "GipsAreaConfiguration";

    private void ExecuteDbCommandStamm(DbCommand command)
    {
      command.Parameters["@Type"].Value = Type;
      command.Parameters["@Hatching"].Value = Hatching;
      command.Parameters["@MusterWinkel"].Value = MusterWinkel;
      command.Parameters["@Musterfuellfarbe"].Value = Musterfuellfarbe;
      command.Parameters["@MusterDoppelt"].Value = MusterDoppelt;
      command.Parameters["@Mustername"].Value = Mustername;
      command.Parameters["@MusterMasssstab"].Value = MusterMasssstab;
      command.Parameters["@MusterAbstand"].Value = MusterAbstand;
      command.Parameters["@Mustertyp"].Value = Mustertyp;
      command.Parameters["@Objekttyp"].Value = Objekttyp;
      command.Parameters["@Layer"].Value = Layer;
      // A missing layer reference becomes DBNull.Value; otherwise only the referenced object's Id
      // is stored, not the object.
      if (LayerRef != null)
      {
        command.Parameters["@LayerRef"].Value = LayerRef.Id;
      }
      else
      {
        command.Parameters["@LayerRef"].Value = DBNull.Value;
      }
      command.Parameters["@ColorIndex"].Value = ColorIndex;
      command.Parameters["@HasChanged"].Value = HasChanged;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      // LastModified goes through EvdaniaDateTimeConverter with the command, so the stored form
      // depends on the command and is not assigned directly.
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      // IndexOf returns -1 when the parameter is absent, so the same method serves commands with
      // or without @Original_Id; when present, it receives the same Id as @Id.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = Id;
      }
      // Runs once after all values are set; the affected row count is ignored.
      command.ExecuteNonQuery();
    }

    /// <summary>
    /// Hilfsmethode zur Aktualisierung der Properties, die der letzten Vision/Generation zugeordnet sind
    /// </summary>
    protected override void Copy2Old()
    {
      // Copies fields directly, so it raises no notifications and leaves the modified state alone;
      // AreaObjekttyp is not included.
      m_TypeOld = m_Type;
      m_HatchingOld = m_Hatching;
      m_MusterWinkelOld = m_MusterWinkel;
      m_MusterfuellfarbeOld = m_Musterfuellfarbe;
      m_MusterDoppeltOld = m_MusterDoppelt;
      m_MusternameOld = m_Mustername;
      m_MusterMasssstabOld = m_MusterMasssstab;
      m_MusterAbstandOld = m_MusterAbstand;
      m_MustertypOld = m_Mustertyp;
      m_ObjekttypOld = m_Objekttyp;
      m_LayerOld = m_Layer;
      m_ColorIndexOld = m_ColorIndex;
      m_HasChangedOld = m_HasChanged;
      m_NameOld = m_Name;
      m_KommentarOld = m_Kommentar;
    }

    /// <summary>
    /// Hilfsmethode zur Rücksetzung der Properties, die der letzten Vision/Generation zugeordnet sind
    /// </summary>
    protected override void CopyFromOld()
    {
      // Restores through the property setters, so every value that differs from the current one
      // calls SetModified and raises its notifications. If Copy2Old has not run yet, the snapshots
      // still hold type defaults: for example, Mustername becomes null, Musterfuellfarbe 0 and
      // MusterMasssstab 0.
      Type = m_TypeOld;
      Hatching = m_HatchingOld;
      MusterWinkel = m_MusterWinkelOld;
      Musterfuellfarbe = m_MusterfuellfarbeOld;
      MusterDoppelt = m_MusterDoppeltOld;
      Mustername = m_MusternameOld;
      MusterMasssstab = m_MusterMasssstabOld;
      MusterAbstand = m_MusterAbstandOld;
      Mustertyp = m_MustertypOld;
      Objekttyp = m_ObjekttypOld;
      Layer = m_LayerOld;
      ColorIndex = m_ColorIndexOld;
      HasChanged = m_HasChangedOld;
      Name = m_NameOld;
      Kommentar = m_KommentarOld;
    }

    /// <summary>
    /// Fuehrt das DbCommand aus
    /// </summary>
    /// <param name="command">Zu den Parametern des DbCommand werden die entsprechenden Werte zugewiesen
    /// und das DbCommand wird ausgefuehrt.</param>
    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
      // The comparison checks for exactly ResultOutputAttribute. Any other type argument,
      // including a subclass of it, takes the path that fills and executes the command.
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
      {
        // On this path the command is neither filled nor executed, because ExecuteDbCommandResult
        // has an empty body.
        ExecuteDbCommandResult(command);
      }
      else
      {
        ExecuteDbCommandStamm(command);
      }
    }
  }
}
