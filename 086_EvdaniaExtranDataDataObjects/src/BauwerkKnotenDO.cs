/*
 * Links one structure (Bauwerk) to one node (Knoten) as a persistable data object. Each side is
 * held twice: as a name string and as a resolved object reference. The name setters, the reference
 * setters and CheckReferences keep the two in step and rerun that side's validation rule. Typ,
 * Planungsstatus and InfoDisplay are not stored but read live from the referenced node. The
 * Serialize region binds the same field values to a database command for both result and model
 * output, and saves or restores the editable fields through the *Old copies.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Bauwerk - Knoten Zuordnung 
  /// </summary>
  [Serializable]
  [Description("")]
  [ResultOutput("BauwerkKnoten", true)]
  [DBModel("BauwerkKnoten", true)]
  public class BauwerkKnotenDO : EvdaniaObjektDO
  {
    #region private fields

    /// <summary>
    /// Bauwerk  
    /// </summary>
    protected string m_Bauwerk;
    protected string m_BauwerkOld;

    /// <summary>
    /// Reads the node's display name for Typ. As a side effect it copies the node's element type
    /// into Elementtyp through the public setter, so reading Typ can mark the object modified and
    /// raise change events. Without a node it returns an empty string and leaves Elementtyp
    /// untouched.
    /// </summary>
    private string CalcTyp()
    {
      if (m_KnotenRef != null)
      {
        Elementtyp = m_KnotenRef.ElementTyp;
        return m_KnotenRef.GetDisplayName();
      }

      return string.Empty;
    }

    /// <summary>
    /// Referenz Bauwerk
    /// </summary>
    private BauwerkDO m_BauwerkRef;

    /// <summary>
    /// The lambda calls back into this same static rule with the resolved structure reference. The
    /// check is non-optional and of type Error, so a missing reference counts as an error. The rule
    /// key is the hash of the rule's own name string.
    /// </summary>
    public static ValidationRule<BauwerkKnotenDO> ruleBauwerkKnotenBauwerkRef = new ValidationRule<BauwerkKnotenDO>(
      entity => ruleBauwerkKnotenBauwerkRef.Validate(entity, entity.m_BauwerkRef),
      new CheckElement[] { new CheckReference() { Reference = "Bauwerk", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "" } },
      "ruleBauwerkKnotenBauwerkRef".GetHashCode(),
      "Bauwerk");

    /// <summary>
    /// Without a node this yields the enum's default value rather than failing.
    /// </summary>
    private EPlanungsstatus CalcPlanungsstatus()
    {
      return (m_KnotenRef != null) ? m_KnotenRef.Planungsstatus : default(EPlanungsstatus);
    }

    /// <summary>
    /// Knoten
    /// </summary>
    protected string m_Knoten;
    protected string m_KnotenOld;

    /// <summary>
    /// Refernz Knoten
    /// </summary>
    private KnotenDO m_KnotenRef;

    /// <summary>
    /// Same pattern as the structure rule, applied to the node reference.
    /// </summary>
    public static ValidationRule<BauwerkKnotenDO> ruleBauwerkKnotenKnotenRef = new ValidationRule<BauwerkKnotenDO>(
      entity => ruleBauwerkKnotenKnotenRef.Validate(entity, entity.m_KnotenRef),
      new CheckElement[] { new CheckReference() { Reference = "Knoten", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "" } },
      "ruleBauwerkKnotenKnotenRef".GetHashCode(),
      "Knoten");

    /// <summary>
    /// Knoten bilanzieren
    /// </summary>
    protected bool m_Bilanz;
    protected bool m_BilanzOld;

    /// <summary>
    /// Knotentyp
    /// </summary>
    protected string m_Info;
    protected string m_InfoOld;

    /// <summary>
    /// Kategorie
    /// </summary>
    protected EElementtypKnoten m_Elementtyp;
    protected EElementtypKnoten m_ElementtypOld;
    #endregion

    /// <summary>
    /// Setzt den Namen des Bauwerk-Knotens.
    /// </summary>
    public void SetName()
    {
      // Builds the name from the two referenced Ids. A missing reference adds nothing on its side,
      // so Ids 12 and 7 give "12-7", and no references at all give "-".
      Name = BauwerkRef?.Id + "-" + KnotenRef?.Id;
    }

    /// <summary>
    /// Formatierter Name zum Mergenen der Objekttabelle 
    /// </summary>
    /// <returns>Mergename</returns>
    public override string MergeName
    { // Bauwerk muss immer gesetzt sein.
      // The text is the two names separated by a space. For example, "B1" and "K3" give "B1 K3";
      // with no node name the result is "B1 ".
      get { return String.Format("{0} {1}", Bauwerk, Knoten); }
    }

    /// <summary>
    /// Zeigt den Dialog des referenzierten Knotens.
    /// </summary>
    /// <returns></returns>
    public override object ShowDialog()
    {
      // Returns null when the system has no dialog function or no node is linked, so callers must
      // handle a null result.
      if (evdaniaSystem.ShowObjectDialogFunction != null && KnotenRef != null)
      {
        return evdaniaSystem.ShowObjectDialogFunction(KnotenRef);
      }

      return null;
    }

    public override void SetDeleted()
    {
      // Base deletion runs first, and only then is the linked structure told to update its
      // geometry.
      base.SetDeleted();

      BauwerkRef?.UpdateGeometry();
    }

    protected override bool ValidateName()
    {
      // Name checking is switched off for this type, so any name passes.
      return true; // no choice
    }

    public override int GetHelpId()
    {
      return 0;
    }

    [ResultOutput(30)]
    [DBModel(30)]
    [Description("")]
    [EvdaniaMetaData("BauwerkKnotenDO_Bauwerk", -1, false, true, false, false, true, 30, true)]
    public string Bauwerk
    {
      get => m_Bauwerk;
      set
      {
        // All property setters follow this pattern: compare the new value, then call SetModified,
        // store the value and raise Started, Changed and Finished events only when it really
        // changed.
        bool changed = false;

        // Trimming happens before the comparison. With TrimEnd on, setting "B1  " over "B1" counts
        // as no change.
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
        {
          value = value.TrimEnd();
        }

        if (value != m_Bauwerk)
        {
          SetModified();
          m_Bauwerk = value;
          changed = true;
        }

        if (changed)
        {
          NotifyPropertyChangedStarted("Bauwerk");
        }

        // Reference resolution and the rule check run even when the name did not change, so
        // setting the same name again still refreshes the reference.
        SetReferenceName(ref m_BauwerkRef, m_Bauwerk);
        ruleBauwerkKnotenBauwerkRef.IsValid(this);
        if (changed)
        {
          NotifyPropertyChanged("Bauwerk");

          // BauwerkRef is announced as well, because a new name may point to a different
          // reference.
          NotifyPropertyChanged("BauwerkRef");
          NotifyPropertyChangedFinished("Bauwerk");
        }
      }
    }

    [ResultOutput("int?")]
    [DBModel("int?")]
    [Description("Referenz")]
    public BauwerkDO BauwerkRef
    {
      get { return m_BauwerkRef; }
      set
      {
        // Reference equality decides here whether any events are raised.
        var changed = (value != m_BauwerkRef);
        if (changed)
          NotifyPropertyChangedStarted("BauwerkRef");

        // The name is saved first so that a Bauwerk change event fires only if SetReference
        // actually changed the name field.
        var vOld = m_Bauwerk;
        SetReference(ref m_BauwerkRef, ref m_Bauwerk, value);
        ruleBauwerkKnotenBauwerkRef.IsValid(this);
        if (changed)
        {
          // Unlike the name setter, SetModified runs after the reference has been written.
          SetModified();
          NotifyPropertyChanged("BauwerkRef");
          NotifyPropertyChangedFinished("BauwerkRef");
          if (vOld != m_Bauwerk)
          {
            NotifyPropertyChanged("Bauwerk");
          }
        }
      }
    }

    [ResultOutput(30)]
    [DBModel(30)]
    [Description("")]
    [EvdaniaMetaData("BauwerkKnotenDO_Knoten", -1, false, true, true, false, true, 30, true)]
    public string Knoten
    {
      get => m_Knoten;
      set
      {
        bool changed = false;

        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
        {
          value = value.TrimEnd();
        }

        if (value != m_Knoten)
        {
          SetModified();
          m_Knoten = value;
          changed = true;
        }

        if (changed)
        {
          NotifyPropertyChangedStarted("Knoten");
        }

        // Mirrors the Bauwerk setter: the node reference is resolved from the name, and its rule
        // is checked on every set.
        SetReferenceName(ref m_KnotenRef, m_Knoten);
        ruleBauwerkKnotenKnotenRef.IsValid(this);
        if (changed)
        {
          NotifyPropertyChanged("Knoten");

          NotifyPropertyChanged("KnotenRef");
          NotifyPropertyChangedFinished("Knoten");
        }
      }
    }

    [ResultOutput("int?")]
    [DBModel("int?")]
    [Description("Referenz")]
    public KnotenDO KnotenRef
    {
      get { return m_KnotenRef; }
      set
      {
        var changed = (value != m_KnotenRef);
        if (changed)
          NotifyPropertyChangedStarted("KnotenRef");

        // Mirrors BauwerkRef: Knoten is announced only if SetReference changed the stored node
        // name.
        var vOld = m_Knoten;
        SetReference(ref m_KnotenRef, ref m_Knoten, value);
        ruleBauwerkKnotenKnotenRef.IsValid(this);
        if (changed)
        {
          SetModified();
          NotifyPropertyChanged("KnotenRef");
          NotifyPropertyChangedFinished("KnotenRef");
          if (vOld != m_Knoten)
          {
            NotifyPropertyChanged("Knoten");
          }
        }
      }
    }

    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("")]
    [EvdaniaMetaData("BauwerkKnotenDO_Bilanz", -1, false, true, false, false, false, -1, true)]
    public bool Bilanz
    {
      get => m_Bilanz;
      set
      {
        bool changed = false;

        if (value != m_Bilanz)
        {
          SetModified();
          m_Bilanz = value;
          changed = true;
        }

        if (changed)
        {
          NotifyPropertyChangedStarted("Bilanz");
        }

        if (changed)
        {
          NotifyPropertyChanged("Bilanz");
          NotifyPropertyChangedFinished("Bilanz");
        }
      }
    }

    [ResultOutput("string")]
    [DBModel("string")]
    [Description("")]
    [EvdaniaMetaData("BauwerkKnotenDO_Typ", -1, false, true, false, true, false, -1, false)]
    public string Typ => CalcTyp();

    [ResultOutput("EPlanungsstatus")]
    [DBModel("EPlanungsstatus")]
    [Description("")]
    [EvdaniaMetaData("BauwerkKnotenDO_Planungsstatus", -1, false, true, false, true, false, -1, false)]
    public EPlanungsstatus Planungsstatus => CalcPlanungsstatus();

    [ResultOutput(250)]
    [DBModel(250)]
    [Description("")]
    [EvdaniaMetaData("BauwerkKnotenDO_Info", -1, false, false, false, false, false, 250, false)]
    public string Info
    {
      get => m_Info;
      set
      {
        bool changed = false;

        if (value != m_Info)
        {
          SetModified();
          m_Info = value;
          changed = true;
        }

        if (changed)
        {
          NotifyPropertyChangedStarted("Info");
        }

        if (changed)
        {
          NotifyPropertyChanged("Info");
          NotifyPropertyChangedFinished("Info");
        }
      }
    }

    private string CalcInfoDisplay()
    {
      // The type checks do not exclude each other. If an object matched more than one, the last
      // matching branch would set the text; with no node or no match the result is empty.
      string sOut = string.Empty;
      if (m_KnotenRef != null)
      {
        if (m_KnotenRef is SpeicherschachtDO)
        {
          SpeicherschachtDO knotenObjekt = m_KnotenRef as SpeicherschachtDO;
          sOut = string.Format(Properties.Resources.InfoSpeicherschacht, knotenObjekt.VolumenVollfuellung);
        }

        if (m_KnotenRef is VersickerungselementDO)
        {
          VersickerungselementDO knotenObjekt = m_KnotenRef as VersickerungselementDO;
          sOut = string.Format(Properties.Resources.InfoVersickerungselement, knotenObjekt.VolumenVollfuellung);
        }

        if (m_KnotenRef is AuslassDO)
        {
          AuslassDO knotenObjekt = m_KnotenRef as AuslassDO;
          sOut = string.Format(Properties.Resources.InfoAuslass, knotenObjekt.Typ.GetDisplayName());
        }

        if (m_KnotenRef is SchachtDO)
        {
          SchachtDO knotenObjekt = m_KnotenRef as SchachtDO;
          // The pressure-tight marker is inserted only when DruckdichterDeckel is set; otherwise
          // that slot gets an empty string.
          sOut = string.Format(Properties.Resources.InfoSchacht, knotenObjekt.DruckdichterDeckel ? Properties.Resources.Druckdichter : string.Empty, knotenObjekt.Deckelhoehe);
        }
      }

      return sOut;
    }

    /// <summary>
    /// Info, wird nicht abgelgt und wird ermittelt
    /// </summary>
    [Description("")]
    [EvdaniaMetaData("BauwerkKnotenDO_InfoDisplay", -1, false, true, true, true, false, 250, false)]
    public string InfoDisplay
    {
      // Built fresh on every read and never stored or written to the database.
      get => CalcInfoDisplay();
    }

    [ResultOutput("EElementtypKnoten")]
    [DBModel("EElementtypKnoten")]
    [Description("")]
    [EvdaniaMetaData("BauwerkKnotenDO_Elementtyp", -1, false, false, false, false, false, -1, false)]
    public EElementtypKnoten Elementtyp
    {
      get => m_Elementtyp;
      set
      {
        bool changed = false;

        if (value != m_Elementtyp)
        {
          SetModified();
          m_Elementtyp = value;
          changed = true;
        }

        if (changed)
        {
          NotifyPropertyChangedStarted("Elementtyp");
        }

        if (changed)
        {
          NotifyPropertyChanged("Elementtyp");
          NotifyPropertyChangedFinished("Elementtyp");
        }
      }
    }



    #region Serialize

    protected override bool ResultOutput
    {
      get { return true; }
    }

    protected override string ResultTable
    {
      get { return "BauwerkKnoten"; }
    }

    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {
      command.Parameters["@Bauwerk"].Value = Bauwerk;
      // A missing reference is written as DBNull rather than as an Id.
      if (BauwerkRef != null)
      {
        command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id;
      }
      else
      {
        command.Parameters["@BauwerkRef"].Value = DBNull.Value;
      }

      command.Parameters["@Knoten"].Value = Knoten;
      if (KnotenRef != null)
      {
        command.Parameters["@KnotenRef"].Value = KnotenRef.Id;
      }
      else
      {
        command.Parameters["@KnotenRef"].Value = DBNull.Value;
      }

      command.Parameters["@Bilanz"].Value = Bilanz;
      // Typ is bound before Elementtyp because reading Typ copies the node's element type into
      // Elementtyp. The @Elementtyp value below therefore reflects the current node.
      command.Parameters["@Typ"].Value = Typ;
      command.Parameters["@Planungsstatus"].Value = Planungsstatus;
      command.Parameters["@Info"].Value = Info;
      command.Parameters["@Elementtyp"].Value = Elementtyp;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      // @Original_Id is optional and is filled with the current Id only when the command declares
      // it.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = Id;
      }

      command.ExecuteNonQuery();
    }

    protected override bool ModelOutput
    {
      get { return true; }
    }

    /// <summary>
    /// Binds the same parameters in the same order as ExecuteDbCommandResult; the two differ only
    /// in which output path calls them.
    /// </summary>
    private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
    {
      command.Parameters["@Bauwerk"].Value = Bauwerk;
      if (BauwerkRef != null)
      {
        command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id;
      }
      else
      {
        command.Parameters["@BauwerkRef"].Value = DBNull.Value;
      }

      command.Parameters["@Knoten"].Value = Knoten;
      if (KnotenRef != null)
      {
        command.Parameters["@KnotenRef"].Value = KnotenRef.Id;
      }
      else
      {
        command.Parameters["@KnotenRef"].Value = DBNull.Value;
      }

      command.Parameters["@Bilanz"].Value = Bilanz;
      command.Parameters["@Typ"].Value = Typ;
      command.Parameters["@Planungsstatus"].Value = Planungsstatus;
      command.Parameters["@Info"].Value = Info;
      command.Parameters["@Elementtyp"].Value = Elementtyp;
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


    protected override void Copy2Old()
    {
      // Takes a snapshot of the editable fields for a later CopyFromOld. The derived values Typ,
      // Planungsstatus and InfoDisplay are not saved.
      m_BauwerkOld = m_Bauwerk;
      m_KnotenOld = m_Knoten;
      m_BilanzOld = m_Bilanz;
      m_InfoOld = m_Info;
      m_ElementtypOld = m_Elementtyp;
      m_NameOld = this.m_Name;
      // sp is saved in sq, and CopyFromOld writes sq back into Kommentar.
      sq = this.sp;
    }

    protected override void CopyFromOld()
    {
      // Restores through the public setters rather than the fields, so each restore raises change
      // events and resolves the references again.
      Bauwerk = m_BauwerkOld;
      Knoten = m_KnotenOld;
      Bilanz = m_BilanzOld;
      Info = m_InfoOld;
      Elementtyp = m_ElementtypOld;
      this.Name = m_NameOld;
      this.Kommentar = sq;
    }

    protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
    {
      // Chosen by the generic attribute type: ResultOutputAttribute goes to the result binding,
      // and every other type goes to the model binding.
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
      {
        ExecuteDbCommandResult(command);
      }
      else
      {
        ExecuteDbCommandStamm(command);
      }
    }
    #endregion

    public override void CheckReferences()
    {
      // After the base checks, both references are resolved again from their stored names, and
      // each rule is rerun.
      base.CheckReferences();

      SetReferenceName(ref m_BauwerkRef, m_Bauwerk);
      ruleBauwerkKnotenBauwerkRef.IsValid(this);

      SetReferenceName(ref m_KnotenRef, m_Knoten);
      ruleBauwerkKnotenKnotenRef.IsValid(this);
    }

    #region Construction
    /// <summary>Initializes a new instance of the class.</summary>
    public BauwerkKnotenDO()
      : base()
    {
    }
    #endregion
  }
}
