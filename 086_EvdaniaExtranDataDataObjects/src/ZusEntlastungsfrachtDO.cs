/*
 * Holds one record that links three other data objects: a LangzeitParametersatz, a Bauwerk and a
 * Stoffgroesse. It also holds a numeric Entlastungsfracht value. Each link is kept twice, as a
 * name string and as an object reference, and setting either side uses the base-class helpers
 * SetReferenceName or SetReference to bring the other side into line. After that, the setter
 * reruns the static validation rule for that link and raises change notifications in the order
 * Started, Changed, Finished. Name is rebuilt from the three reference Ids by SetName, which runs
 * from ValidateCalculation and from InternalPropertyChanged. ExecuteDbCommand picks a
 * parameter-filling routine by attribute type, and Copy2Old/CopyFromOld save values and restore
 * them through the setters.
 */
using System;
using System.Data.Common;
using System.ComponentModel;

using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Zusätzliche Entlastungsfracht (Langzeitparametersatz)</summary>
  [Serializable]
  [Description("Zusätzliche Entlastungsfracht (Langzeitparametersatz)")]
  [ResultOutput("ZusEntlastungsfracht", true)]
  [DBModel("ZusEntlastungsfracht", true)]
  public class ZusEntlastungsfrachtDO
    : EvdaniaObjektDO
  {
    #region Attribute

    #region LangzeitParametersatz

    /// <summary>
    /// defines related classes for validation
    /// </summary>

    [NonSerialized()]
    public static ValidationRule<ZusEntlastungsfrachtDO> ruleZusEntlastungsfrachtLangzeitParametersatzRef =
      new ValidationRule<ZusEntlastungsfrachtDO>
      (
        delegate (ZusEntlastungsfrachtDO entity)
        {
          // The delegate reads the static field inside that field's own initializer. This works
          // because the delegate only runs later, when IsValid is called, and by then the field is
          // assigned. The check is made against the reference object, not the name string, using a
          // non-optional reference check of error type.
          return ruleZusEntlastungsfrachtLangzeitParametersatzRef.Validate(entity, entity.m_LangzeitParametersatzRef);
        },
        new CheckElement[]
        {
        new CheckReference(){Reference = "LangzeitParametersatz", Typ = ValidationType.Error, Optional=false, Category="", ErrorNumber=""},
        }, "ruleZusEntlastungsfrachtLangzeitParametersatzRef".GetHashCode(),"LangzeitParametersatz"
      );
    /// <summary>
    /// Attributwert
    /// </summary>
    protected String m_LangzeitParametersatz;
    /// <summary>
    /// Sicherung des Attributwertes
    /// </summary>
    protected String m_LangzeitParametersatzOld;

    /// <summary>
    /// Attribut LangzeitParametersatz
    /// </summary>
    [DBModel(30)]
    [Description("")]
    [EvdaniaMetaData("ZusEntlastungsfrachtDO_LangzeitParametersatz", -1, false, true, false, false, true, 30, true)]
    public String LangzeitParametersatz
    {
      get
      {
        return this.m_LangzeitParametersatz;
      }
      set
      {
        bool notify = false;
        // Trailing whitespace is trimmed only when evdaniaSystem exists and its TrimEnd flag is
        // set. A null value passes through unchanged. For example, "B1  " becomes "B1", so
        // assigning it over a stored "B1" counts as no change.
        if ((evdaniaSystem != null) && (evdaniaSystem.TrimEnd)
          && (value != null))
        {
            value = value.TrimEnd();
        }
        // String != compares the text, so an equal string held in another instance does not mark
        // the object as modified or raise notifications.
        if (value != this.m_LangzeitParametersatz)
        {
          SetModified();
          this.m_LangzeitParametersatz = value;
          notify = true;
        }
        if (notify)
        {
          NotifyPropertyChangedStarted("LangzeitParametersatz");
        }

        //Update der zugehörigen Referenz
        SetReferenceName(ref this.m_LangzeitParametersatzRef, m_LangzeitParametersatz);
        // The SetReferenceName call above and this rule check run on every assignment, even when
        // the value is unchanged. So assigning the same name still resyncs the reference and
        // refreshes the validation result.
        ruleZusEntlastungsfrachtLangzeitParametersatzRef.IsValid(this);


        if (notify)
        {
          NotifyPropertyChanged("LangzeitParametersatz");
          // The reference property is announced together with the name, because SetReferenceName
          // may have replaced the reference object.
          NotifyPropertyChanged("LangzeitParametersatzRef");
          NotifyPropertyChangedFinished("LangzeitParametersatz");
        }
      }
    }

    /// <summary>
    /// Referenz auf Objekt vom Typ LangzeitParametersatzDO
    /// </summary>
    private LangzeitParametersatzDO m_LangzeitParametersatzRef;

    /// <summary>
    /// Objekt in Referenz LangzeitParametersatzRef setzen
    /// </summary>
    [DBModel("int?")]
    [Description("Referenz")]
    public LangzeitParametersatzDO LangzeitParametersatzRef
    {
      get
      {
        return this.m_LangzeitParametersatzRef;
      }
      set
      {
        // Notification depends on reference identity, not Equals. Assigning the same object raises
        // nothing, but SetReference and the validation still run.
        bool notify = !ReferenceEquals(value, this.m_LangzeitParametersatzRef);

        if (notify)
        {
          NotifyPropertyChangedStarted("LangzeitParametersatzRef");
        }

        // The old name is captured before SetReference can rewrite m_LangzeitParametersatz from
        // the new object, so that a changed name can be announced separately at the end.
        String propertyString = this.m_LangzeitParametersatz;
        this.SetReference(ref this.m_LangzeitParametersatzRef, 
          ref this.m_LangzeitParametersatz, value);
        ruleZusEntlastungsfrachtLangzeitParametersatzRef.IsValid(this);

        if (notify)
        {
          // Unlike in the string setter, SetModified runs here only after SetReference has already
          // updated both fields.
          SetModified();
          NotifyPropertyChanged("LangzeitParametersatzRef");
          NotifyPropertyChangedFinished("LangzeitParametersatzRef");
          // The name notification is raised only when the reference actually changed and
          // SetReference also changed the name string.
          if (propertyString != this.m_LangzeitParametersatz)
          {
            NotifyPropertyChanged("LangzeitParametersatz");
          }
        }
      }
    }

    #endregion

    #region Bauwerk

    /// <summary>
    /// defines related classes for validation
    /// </summary>

    [NonSerialized()]
    public static ValidationRule<ZusEntlastungsfrachtDO> ruleZusEntlastungsfrachtBauwerkRef =
      new ValidationRule<ZusEntlastungsfrachtDO>
      (
        delegate (ZusEntlastungsfrachtDO entity)
        {
          // Same lazy self-reference as the LangzeitParametersatz rule; the check is against
          // m_BauwerkRef.
          return ruleZusEntlastungsfrachtBauwerkRef.Validate(entity, entity.m_BauwerkRef);
        },
        new CheckElement[]
        {
        new CheckReference(){Reference = "Bauwerk", Typ = ValidationType.Error, Optional=false, Category="", ErrorNumber=""},
        }, "ruleZusEntlastungsfrachtBauwerkRef".GetHashCode(),"Bauwerk"
      );
    /// <summary>
    /// Attributwert
    /// </summary>
    protected String m_Bauwerk;
    /// <summary>
    /// Sicherung des Attributwertes
    /// </summary>
    protected String m_BauwerkOld;

    /// <summary>
    /// Attribut Bauwerk
    /// </summary>
    [ResultOutput(30)]
    [DBModel(30)]
    [Description("")]
    [EvdaniaMetaData("ZusEntlastungsfrachtDO_Bauwerk", -1, false, true, false, false, true, 30, true)]
    public String Bauwerk
    {
      get
      {
        return this.m_Bauwerk;
      }
      set
      {
        // Follows the same trim, compare, resync and validate order as LangzeitParametersatz.
        // Unlike it, Bauwerk and BauwerkRef also carry result-output attributes, which
        // ExecuteDbCommandResult matches by writing both of them.
        bool notify = false;
        if ((evdaniaSystem != null) && (evdaniaSystem.TrimEnd)
          && (value != null))
        {
            value = value.TrimEnd();
        }
        if (value != this.m_Bauwerk)
        {
          SetModified();
          this.m_Bauwerk = value;
          notify = true;
        }
        if (notify)
        {
          NotifyPropertyChangedStarted("Bauwerk");
        }

        //Update der zugehörigen Referenz
        SetReferenceName(ref this.m_BauwerkRef, m_Bauwerk);
        ruleZusEntlastungsfrachtBauwerkRef.IsValid(this);


        if (notify)
        {
          NotifyPropertyChanged("Bauwerk");
          NotifyPropertyChanged("BauwerkRef");
          NotifyPropertyChangedFinished("Bauwerk");
        }
      }
    }

    /// <summary>
    /// Referenz auf Objekt vom Typ BauwerkDO
    /// </summary>
    private BauwerkDO m_BauwerkRef;

    /// <summary>
    /// Objekt in Referenz BauwerkRef setzen
    /// </summary>
    [ResultOutput("int?")]
    [DBModel("int?")]
    [Description("Referenz")]
    public BauwerkDO BauwerkRef
    {
      get
      {
        return this.m_BauwerkRef;
      }
      set
      {
        // Identity comparison as in LangzeitParametersatzRef. The name notification on the last
        // line depends on propertyString, captured before SetReference.
        bool notify = !ReferenceEquals(value, this.m_BauwerkRef);

        if (notify)
        {
          NotifyPropertyChangedStarted("BauwerkRef");
        }

        String propertyString = this.m_Bauwerk;
        this.SetReference(ref this.m_BauwerkRef, 
          ref this.m_Bauwerk, value);
        ruleZusEntlastungsfrachtBauwerkRef.IsValid(this);

        if (notify)
        {
          SetModified();
          NotifyPropertyChanged("BauwerkRef");
          NotifyPropertyChangedFinished("BauwerkRef");
          if (propertyString != this.m_Bauwerk)
          {
            NotifyPropertyChanged("Bauwerk");
          }
        }
      }
    }

    #endregion

    #region Entlastungsfracht

    /// <summary>
    /// Attributwert
    /// </summary>
    protected Double m_Entlastungsfracht;
    /// <summary>
    /// Sicherung des Attributwertes
    /// </summary>
    protected Double m_EntlastungsfrachtOld;

    /// <summary>
    /// Attribut Entlastungsfracht
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Entlastungsfracht externer Vorgängerbauwerke")]
    [Unit("kg_a", "kg/a", "Kg pro Jahr")]
    [EvdaniaMetaData("ZusEntlastungsfrachtDO_Entlastungsfracht", -1, false, true, false, false, false, -1, true)]
    public Double Entlastungsfracht
    {
      get
      {
        return this.m_Entlastungsfracht;
      }
      set
      {
        bool notify = false;
        // This plain number has no reference or rule. Because NaN != NaN is true, assigning NaN
        // when NaN is already stored marks the object as modified and notifies every time.
        if (value != this.m_Entlastungsfracht)
        {
          SetModified();
          this.m_Entlastungsfracht = value;
          notify = true;
        }
        if (notify)
        {
          NotifyPropertyChangedStarted("Entlastungsfracht");
        }


        if (notify)
        {
          NotifyPropertyChanged("Entlastungsfracht");
          NotifyPropertyChangedFinished("Entlastungsfracht");
        }
      }
    }

    #endregion

    #region Stoffgroesse

    /// <summary>
    /// defines related classes for validation
    /// </summary>

    [NonSerialized()]
    public static ValidationRule<ZusEntlastungsfrachtDO> ruleZusEntlastungsfrachtStoffgroesseRef =
      new ValidationRule<ZusEntlastungsfrachtDO>
      (
        delegate (ZusEntlastungsfrachtDO entity)
        {
          // Same deferred self-reference pattern; the check is against m_StoffgroesseRef.
          return ruleZusEntlastungsfrachtStoffgroesseRef.Validate(entity, entity.m_StoffgroesseRef);
        },
        new CheckElement[]
        {
        new CheckReference(){Reference = "Stoffgroesse", Typ = ValidationType.Error, Optional=false, Category="", ErrorNumber=""},
        }, "ruleZusEntlastungsfrachtStoffgroesseRef".GetHashCode(),"Stoffgroesse"
      );
    /// <summary>
    /// Attributwert
    /// </summary>
    protected String m_Stoffgroesse;
    /// <summary>
    /// Sicherung des Attributwertes
    /// </summary>
    protected String m_StoffgroesseOld;

    /// <summary>
    /// Attribut Stoffgroesse
    /// </summary>
    [DBModel(30)]
    [Description("")]
    [EvdaniaMetaData("ZusEntlastungsfrachtDO_Stoffgroesse", -1, false, true, false, false, true, 30, true)]
    public String Stoffgroesse
    {
      get
      {
        return this.m_Stoffgroesse;
      }
      set
      {
        // Same trim, compare, resync and validate order as the other two link names.
        bool notify = false;
        if ((evdaniaSystem != null) && (evdaniaSystem.TrimEnd)
          && (value != null))
        {
            value = value.TrimEnd();
        }
        if (value != this.m_Stoffgroesse)
        {
          SetModified();
          this.m_Stoffgroesse = value;
          notify = true;
        }
        if (notify)
        {
          NotifyPropertyChangedStarted("Stoffgroesse");
        }

        //Update der zugehörigen Referenz
        SetReferenceName(ref this.m_StoffgroesseRef, m_Stoffgroesse);
        ruleZusEntlastungsfrachtStoffgroesseRef.IsValid(this);


        if (notify)
        {
          NotifyPropertyChanged("Stoffgroesse");
          NotifyPropertyChanged("StoffgroesseRef");
          NotifyPropertyChangedFinished("Stoffgroesse");
        }
      }
    }

    /// <summary>
    /// Referenz auf Objekt vom Typ StoffgroesseDO
    /// </summary>
    private StoffgroesseDO m_StoffgroesseRef;

    /// <summary>
    /// Objekt in Referenz StoffgroesseRef setzen
    /// </summary>
    [DBModel("int?")]
    [Description("Referenz")]
    public StoffgroesseDO StoffgroesseRef
    {
      get
      {
        return this.m_StoffgroesseRef;
      }
      set
      {
        // Same identity-based notification and name capture as the other two reference setters.
        bool notify = !ReferenceEquals(value, this.m_StoffgroesseRef);

        if (notify)
        {
          NotifyPropertyChangedStarted("StoffgroesseRef");
        }

        String propertyString = this.m_Stoffgroesse;
        this.SetReference(ref this.m_StoffgroesseRef, 
          ref this.m_Stoffgroesse, value);
        ruleZusEntlastungsfrachtStoffgroesseRef.IsValid(this);

        if (notify)
        {
          SetModified();
          NotifyPropertyChanged("StoffgroesseRef");
          NotifyPropertyChangedFinished("StoffgroesseRef");
          if (propertyString != this.m_Stoffgroesse)
          {
            NotifyPropertyChanged("Stoffgroesse");
          }
        }
      }
    }

    #endregion
    #endregion
    #region Methoden

    /// <summary>
    /// Gibt eindeutigen Hilfekontext zurück
    /// </summary>
    public override int GetHelpId()
    {
      // No specific help context; 0 is returned.
      return 0;
    }

    #region Metadatenausgabe

    #region Result

    /// <summary>
    /// kennzeichnet Result Destination als Destination für Ergebnisausgabetabellen
    /// </summary>
    protected override bool ResultOutput
    {
      get
      {
        // Reporting true includes this object in result-table output, which leads to the
        // ResultOutputAttribute branch of ExecuteDbCommand.
        return true;
      }
    }

    /// <summary>
    /// Result Destination Tabellenname in das geschrieben wird
    /// </summary>
    protected override string ResultTable
    {
      get
      {
        // Table name for result output; it matches the class-level ResultOutput table name.
        return "ZusEntlastungsfracht";
      }
    }

    /// <summary>
    /// Parameters are looked up by name, so the command must already define every parameter named
    /// here. Only Bauwerk, its reference, Entlastungsfracht and the common fields are written; the
    /// LangzeitParametersatz and Stoffgroesse links are not.
    /// </summary>
    private void ExecuteDbCommandResult(DbCommand command)
    {
      command.Parameters["@Bauwerk"].Value =
        Bauwerk;
      // A missing reference is written as DBNull; otherwise the referenced object's Id is written,
      // not its name.
      if (BauwerkRef != null)
      {
        command.Parameters["@BauwerkRef"].Value =
          BauwerkRef.Id;
      }
      else
      {
        command.Parameters["@BauwerkRef"].Value = DBNull.Value;
      }
      command.Parameters["@Entlastungsfracht"].Value =
        Entlastungsfracht;
      command.Parameters["@Name"].Value =
        Name;
      command.Parameters["@Id"].Value =
        Id;
      command.Parameters["@Kommentar"].Value =
        Kommentar;
      // LastModified is passed through a converter that also receives the command, so the stored
      // form can depend on the command.
      command.Parameters["@LastModified"].Value =
        EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      // This parameter is optional. It is filled with the current Id only when the command
      // declares it, and commands without it still run.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
          command.Parameters["@Original_Id"].Value =
            Id;
      }
      // The command runs immediately, and the affected row count is ignored.
      command.ExecuteNonQuery();

      return;
    }

    #endregion
    #region Stamm/Modell

    /// <summary>
    /// kennzeichnet Modell Destination als Destination für Stammdatentabellen
    /// </summary>
    protected override bool ModelOutput
    {
      get
      {
        // Reporting true includes this object in master-data output, which is handled by
        // ExecuteDbCommandStamm.
        return true;
      }
    }


    /// <summary>
    /// Writes all three name/reference pairs plus Entlastungsfracht and the common fields. As in
    /// the result path, each null reference becomes DBNull.
    /// </summary>
    private void ExecuteDbCommandStamm(DbCommand command)
    {
      command.Parameters["@LangzeitParametersatz"].Value =
        LangzeitParametersatz;
      if (LangzeitParametersatzRef != null)
      {
        command.Parameters["@LangzeitParametersatzRef"].Value =
          LangzeitParametersatzRef.Id;
      }
      else
      {
        // The name parameter above is still written even when the reference is null, so an
        // unresolved name is kept in the row.
        command.Parameters["@LangzeitParametersatzRef"].Value = DBNull.Value;
      }
      command.Parameters["@Bauwerk"].Value =
        Bauwerk;
      if (BauwerkRef != null)
      {
        command.Parameters["@BauwerkRef"].Value =
          BauwerkRef.Id;
      }
      else
      {
        command.Parameters["@BauwerkRef"].Value = DBNull.Value;
      }
      command.Parameters["@Entlastungsfracht"].Value =
        Entlastungsfracht;
      command.Parameters["@Stoffgroesse"].Value =
        Stoffgroesse;
      if (StoffgroesseRef != null)
      {
        command.Parameters["@StoffgroesseRef"].Value =
          StoffgroesseRef.Id;
      }
      else
      {
        command.Parameters["@StoffgroesseRef"].Value = DBNull.Value;
      }
      command.Parameters["@Name"].Value =
        Name;
      command.Parameters["@Id"].Value =
        Id;
      command.Parameters["@Kommentar"].Value =
        Kommentar;
      command.Parameters["@LastModified"].Value =
        EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
          command.Parameters["@Original_Id"].Value =
            Id;
      }
      // Executed once per call, with the row count ignored, as in the result path.
      command.ExecuteNonQuery();

      return;
    }

    #endregion
    #endregion

    /// <summary>
    /// Sicherung der Referenzenwerte 
    /// </summary>
    protected override void Copy2Old()
    {
      // Only the name strings and the value are saved, not the reference objects. CopyFromOld
      // rebuilds the references from these names.
      m_LangzeitParametersatzOld = m_LangzeitParametersatz;
      m_BauwerkOld = m_Bauwerk;
      m_EntlastungsfrachtOld = m_Entlastungsfracht;
      m_StoffgroesseOld = m_Stoffgroesse;
      m_NameOld = m_Name;
      this.m_KommentarOld = this.m_Kommentar;
    }
    /// <summary>
    /// Wiederherstellen der Referenzenwerte Old zu den Property-Felder
    /// </summary>
    protected override void CopyFromOld()
    {
      // Values are restored through the properties, so each assignment trims, resyncs its
      // reference, reruns validation and notifies. Name is restored after the three links, so the
      // saved Name wins over any name rebuilt while they were being restored.
      LangzeitParametersatz = m_LangzeitParametersatzOld;
      Bauwerk = m_BauwerkOld;
      Entlastungsfracht = m_EntlastungsfrachtOld;
      Stoffgroesse = m_StoffgroesseOld;
      Name = m_NameOld;
      Kommentar = this.m_KommentarOld;
    }

    /// <summary>
    /// Command zur Datenausgabe an die verschiedenen Ausgabedestinationen
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
      // Attribute ausgeben
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
      {
        // Any attribute type other than ResultOutputAttribute, including DBModelAttribute, takes
        // the master-data path.
        ExecuteDbCommandResult(command);
      }
      else
      {
        ExecuteDbCommandStamm(command);
      }
    }

    /// <summary>
    /// Prueft die gesetzten Referenzen
    /// </summary>
    public override void CheckReferences()
    {
      // After the base check, each link is resynced from its stored name and then validated. This
      // sets the references without going through the setters, so no change notifications are
      // raised.
      base.CheckReferences();
      SetReferenceName(ref this.m_LangzeitParametersatzRef, this.m_LangzeitParametersatz);
      ruleZusEntlastungsfrachtLangzeitParametersatzRef.IsValid(this);
      SetReferenceName(ref this.m_BauwerkRef, this.m_Bauwerk);
      ruleZusEntlastungsfrachtBauwerkRef.IsValid(this);
      SetReferenceName(ref this.m_StoffgroesseRef, this.m_Stoffgroesse);
      ruleZusEntlastungsfrachtStoffgroesseRef.IsValid(this);
    }
    /// <summary>
    /// The three Ids are joined with underscores. A null reference makes ?. produce null, and
    /// string concatenation turns that into empty text. For example, Ids 4, 17 and 2 give "4_17_2";
    /// with BauwerkRef null the result is "4__2", and with all three null it is "__".
    /// </summary>
    public void SetName() => Name = (LangzeitParametersatzRef?.Id.ToString() + "_" + BauwerkRef?.Id + "_" + StoffgroesseRef?.Id.ToString());

    #region Eigene Methoden
    protected override void ValidateCalculation()
    {
        // The base validation runs first, and then Name is rebuilt so it matches the current
        // references.
        base.ValidateCalculation();
        this.SetName();
    }

    #endregion

    #endregion  


    protected override void InternalPropertyChanged(string property)
    {
      base.InternalPropertyChanged(property);
      // Name depends only on the three reference Ids, so only their property names trigger a
      // rebuild. The string setters also announce these names, so a name assignment can lead here
      // too.
      if (property == "BauwerkRef" ||
        property == "LangzeitParametersatzRef" || 
        property == "StoffgroesseRef")
      {
        this.SetName();
      }
    }
  }
}
