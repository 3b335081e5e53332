/*
 * Links a meta group name and a group name, each paired with a resolved object reference, plus an
 * optional file name. Every name or reference setter keeps name and reference in step through
 * SetReferenceName or SetReference, runs the matching rules, and raises start, changed and
 * finished notifications. The group rule's condition is CheckElementRef, so validating can look up
 * GruppeRef by name and then call RepairGruppeRef, which turns the raw meta group id stored by
 * ReadFromDataRow into MetagruppeRef. For persistence, ExecuteDbCommand picks one of two
 * parameter-filling routines that write names, reference ids or DBNull, and execute the command.
 */
using System;
using System.ComponentModel;

using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Realisierung der Klasse 'MetagruppenzuordnungDO'
  /// </summary>
  [Serializable()]
  [Description("")]
  [ResultOutputAttribute("Metagruppenzuordnung", true)]
  [DBModelAttribute("Metagruppenzuordnung", true)]
  public class MetagruppenzuordnungDO : EvdaniaObjektDO
  {
    #region Klassenvariablen
    #region Metagruppe
    /// <summary>
    /// Durchlaufvariable 'Metagruppe'
    /// </summary>
    protected string m_Metagruppe;
    /// <summary>
    /// alte Variable 'Metagruppe'
    /// </summary>
    protected string m_MetagruppeOld;

    /// <summary>
    /// Raw meta group id from the last data row read; -1 means nothing is pending, and
    /// RepairGruppeRef resets it to -1 after one attempt.
    /// </summary>
    private int m_iMetagruppeRef = -1;

    /// <summary>
    /// Referenz auf Metagruppe
    /// </summary>
    private MetagruppeDO m_MetagruppeRef;

    /// <summary>
    /// Pruefregel für Referenz auf das Objekt 'MetagruppeDO'
    /// </summary>
    public static ValidationRule<MetagruppenzuordnungDO> ruleMetagruppenzuordnungMetagruppeRef = new ValidationRule<MetagruppenzuordnungDO>(entity => ruleMetagruppenzuordnungMetagruppeRef.Validate(entity, entity.m_MetagruppeRef), new CheckReference() { Reference = "Metagruppe", Typ = ValidationType.Information, Category = "", ErrorNumber = "", Optional = false }, "ruleMetagruppenzuordnungMetagruppeRef".GetHashCode(), "Metagruppe");
    #endregion
    #region Gruppe
    /// <summary>
    /// Durchlaufvariable 'Gruppe'
    /// </summary>
    protected string m_Gruppe;
    /// <summary>
    /// alte Variable 'Gruppe'
    /// </summary>
    protected string m_GruppeOld;
    /// <summary>
    /// Pruefregel für das Objekt 'GruppeDO'
    /// </summary>
    public static ValidationRule<MetagruppenzuordnungDO> ruleMetagruppenzuordnungGruppe = new ValidationRule<MetagruppenzuordnungDO>(entity => ruleMetagruppenzuordnungGruppe.Validate(entity, entity.Gruppe), new CheckCondition<MetagruppenzuordnungDO>() {Condition = Me => Me.CheckElementRef(), Message = GetResourceString("MetagruppenzuordnungDO_Gruppe_ConditionValidator1"), Typ = ValidationType.Warning } ,
      "ruleMetagruppenzuordnungGruppe".GetHashCode(), "Gruppe");

    /// <summary>
    /// Referenz auf Gruppe
    /// </summary>
    private GruppeDO m_GruppeRef;

    /// <summary>
    /// Pruefregel für Referenz auf das Objekt 'GruppeDO'
    /// </summary>
    public static ValidationRule<MetagruppenzuordnungDO> ruleMetagruppenzuordnungGruppeRef = new ValidationRule<MetagruppenzuordnungDO>(entity => ruleMetagruppenzuordnungGruppeRef.Validate(entity, entity.m_GruppeRef), new CheckReference() { Reference = "Gruppe", Typ = ValidationType.Information, Category = "", ErrorNumber = "", Optional = false }, "ruleMetagruppenzuordnungGruppeRef".GetHashCode(), "Gruppe");
    #endregion
    #region Dateiname
    /// <summary>
    /// Durchlaufvariable 'Dateiname'
    /// </summary>
    protected string m_Dateiname;
    /// <summary>
    /// alte Variable 'Dateiname'
    /// </summary>
    protected string m_DateinameOld;
    #endregion
    #endregion

    #region Methoden
    /// <summary>
    /// Liefert die HelpId des aktuellen Objektes.
    /// </summary>
    public override int GetHelpId()
    {
      return 0;
    }
    #region Metagruppe
    /// <summary>
    /// Eigenschaft 'Metagruppe'
    /// </summary>
    [ResultOutputAttribute(30)]
    [DBModelAttribute(30)]
    [Description("")]
    [EvdaniaMetaData("MetagruppenzuordnungDO_Metagruppe", -1, false, true, false, false, true, 30, true)]
    public string Metagruppe
    {
      get
      {
        return (m_Metagruppe);
      }
      set
      {
        // Set to true only when the stored name really changes; it gates every notification below.
        bool l_bNotify = false;

        // Leerzeichen entfernen
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd == true && value != null)
        {
          value = value.TrimEnd();
        }


        // object.Equals treats two nulls as equal, and trimming has already run, so with TrimEnd
        // on, "A " over "A" counts as no change.
        if (!Equals(value, m_Metagruppe))
        {
          // The object is marked modified before the field is overwritten, and only on a real
          // change.
          SetModified();
          m_Metagruppe = value;
          l_bNotify = true;
        }

        // Notify starten
        if (l_bNotify)
        {
          NotifyPropertyChangedStarted("Metagruppe");
        }

        // Runs even when the name did not change, so setting the same name again still re-syncs
        // the reference with it.
        SetReferenceName(ref m_MetagruppeRef, m_Metagruppe);

        // The result is ignored here; Validate and CheckReferences are where rule outcomes are
        // combined.
        ruleMetagruppenzuordnungMetagruppeRef.IsValid(this);

        // Notify beenden
        if (l_bNotify)
        {
          NotifyPropertyChanged("Metagruppe");
          // MetagruppeRef is announced as well, because SetReferenceName above may have swapped
          // the reference to match the new name.
          NotifyPropertyChanged("MetagruppeRef");
          NotifyPropertyChangedFinished("Metagruppe");
        }
      }
    }

    /// <summary>
    /// Referenz 'MetagruppeRef'
    /// </summary>
    [ResultOutputAttribute("int?")]
    [DBModelAttribute("int?")]
    [Description("Referenz")]
    public MetagruppeDO MetagruppeRef
    {
      get
      {
        return (m_MetagruppeRef);
      }
      set
      {
        // Only a change of object identity counts; assigning the same instance again raises no
        // notification and does not mark the object modified.
        bool l_bNotify = !ReferenceEquals(value, m_MetagruppeRef);

        // Notify starten
        if (l_bNotify)
        {
          NotifyPropertyChangedStarted("MetagruppeRef");
        }

        // The old name is kept so that a rename done by SetReference can be detected after the
        // call.
        string l_sOldName = m_Metagruppe;
        SetReference(ref m_MetagruppeRef, ref m_Metagruppe, value);

        ruleMetagruppenzuordnungMetagruppeRef.IsValid(this);

        // Notify beenden
        if (l_bNotify)
        {
          // The object is marked modified only when the reference identity changed.
          SetModified();
          NotifyPropertyChanged("MetagruppeRef");
          NotifyPropertyChangedFinished("MetagruppeRef");
          // Metagruppe is announced only if SetReference actually rewrote the name, e.g. "A"
          // becoming "B"; the same name from a new instance stays silent.
          if (l_sOldName != m_Metagruppe)
          {
            NotifyPropertyChanged("Metagruppe");
          }
        }
      }
    }
    #endregion

    #region Gruppe
    /// <summary>
    /// Eigenschaft 'Gruppe'
    /// </summary>
    [ResultOutputAttribute(30)]
    [DBModelAttribute(30)]
    [Description("")]
    [EvdaniaMetaData("MetagruppenzuordnungDO_Gruppe", -1, false, true, false, false, true, 30, true)]
    public string Gruppe
    {
      get
      {
        return (m_Gruppe);
      }
      set
      {
        bool l_bNotify = false;

        // Leerzeichen entfernen
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd == true && value != null)
        {
          value = value.TrimEnd();
        }


        if (!Equals(value, m_Gruppe))
        {
          SetModified();
          m_Gruppe = value;
          l_bNotify = true;
        }

        // Notify starten
        if (l_bNotify)
        {
          NotifyPropertyChangedStarted("Gruppe");
        }

        // Resolves GruppeRef from the new name before the rules run.
        SetReferenceName(ref m_GruppeRef, m_Gruppe);

        // This rule's condition is CheckElementRef, which may assign GruppeRef through its setter,
        // so nested GruppeRef notifications can fire inside this setter.
        ruleMetagruppenzuordnungGruppe.IsValid(this);
        ruleMetagruppenzuordnungGruppeRef.IsValid(this);

        // Notify beenden
        if (l_bNotify)
        {
          NotifyPropertyChanged("Gruppe");
          NotifyPropertyChanged("GruppeRef");
          NotifyPropertyChangedFinished("Gruppe");
        }
      }
    }

    /// <summary>
    /// Referenz 'GruppeRef'
    /// </summary>
    [ResultOutputAttribute("int?")]
    [DBModelAttribute("int?")]
    [Description("Referenz")]
    public GruppeDO GruppeRef
    {
      get
      {
        return (m_GruppeRef);
      }
      set
      {
        bool l_bNotify = !ReferenceEquals(value, m_GruppeRef);

        // Notify starten
        if (l_bNotify)
        {
          NotifyPropertyChangedStarted("GruppeRef");
        }

        string l_sOldName = m_Gruppe;
        SetReference(ref m_GruppeRef, ref m_Gruppe, value);

        ruleMetagruppenzuordnungGruppeRef.IsValid(this);

        // Notify beenden
        if (l_bNotify)
        {
          SetModified();
          NotifyPropertyChanged("GruppeRef");
          NotifyPropertyChangedFinished("GruppeRef");
          if (l_sOldName != m_Gruppe)
          {
            NotifyPropertyChanged("Gruppe");
          }
        }
      }
    }
    #endregion

    #region Dateiname
    /// <summary>
    /// Eigenschaft 'Dateiname'
    /// </summary>
    [ResultOutputAttribute(255)]
    [DBModelAttribute(255)]
    [Description("Dateiname bei Variante")]
    [EvdaniaMetaData("MetagruppenzuordnungDO_Dateiname", -1, false, true, false, false, false, 255, false)]
    public string Dateiname
    {
      get
      {
        return (m_Dateiname);
      }
      set
      {
        // Dateiname is neither trimmed nor checked by any rule; only change tracking and
        // notifications apply.
        bool l_bNotify = false;

        if (!Equals(value, m_Dateiname))
        {
          SetModified();
          m_Dateiname = value;
          l_bNotify = true;
        }

        // Notify starten
        if (l_bNotify)
        {
          NotifyPropertyChangedStarted("Dateiname");
        }

        // Notify beenden
        if (l_bNotify)
        {
          NotifyPropertyChanged("Dateiname");
          NotifyPropertyChangedFinished("Dateiname");
        }
      }
    }
    #endregion

    protected override bool ResultOutput
    {
      // Together with ResultTable this makes the object part of the result output under the
      // "Metagruppenzuordnung" table.
      get { return true; }
    }

    protected override string ResultTable
    {
      get
      {
        return ("Metagruppenzuordnung");
      }
    }

    /// <summary>
    /// Setzt die Parameter im DbCommand mit den Werten dieses DataObjects.
    /// </summary>
    /// <param name="command">Command</param>
    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {
      // Metagruppe
      command.Parameters["@Metagruppe"].Value = Metagruppe;
      // A missing reference is stored as DBNull so the column is null; the name column is still
      // written from Metagruppe.
      if (MetagruppeRef != null)
      {
        command.Parameters["@MetagruppeRef"].Value = MetagruppeRef.Id;
      }
      else
      {
        command.Parameters["@MetagruppeRef"].Value = DBNull.Value;
      }
      // Gruppe
      command.Parameters["@Gruppe"].Value = Gruppe;
      if (GruppeRef != null)
      {
        command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
      }
      else
      {
        command.Parameters["@GruppeRef"].Value = DBNull.Value;
      }
      // Dateiname
      command.Parameters["@Dateiname"].Value = Dateiname;
      // Name
      command.Parameters["@Name"].Value = Name;

      // Id
      command.Parameters["@Id"].Value = Id;

      // Kommentar
      command.Parameters["@Kommentar"].Value = Kommentar;

      // letzte Änderung
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

      // für Update notwendig
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        // Only commands that declare @Original_Id, the update case, get it; for an insert the
        // parameter is absent and is skipped.
        command.Parameters["@Original_Id"].Value = Id;
      }

      // Each call executes the command once, for this one object.
      command.ExecuteNonQuery();
    }

    protected override bool ModelOutput
    {
      get { return true; }
    }

    /// <summary>
    /// Setzt die Parameter im DbCommand mit den Werten dieses DataObjects.
    /// </summary>
    /// <param name="command">Command</param>
    private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
    {
      // Metagruppe
      command.Parameters["@Metagruppe"].Value = Metagruppe;
      // Fills exactly the same parameters as ExecuteDbCommandResult; only the caller's choice of
      // attribute type differs.
      if (MetagruppeRef != null)
      {
        command.Parameters["@MetagruppeRef"].Value = MetagruppeRef.Id;
      }
      else
      {
        command.Parameters["@MetagruppeRef"].Value = DBNull.Value;
      }
      // Gruppe
      command.Parameters["@Gruppe"].Value = Gruppe;
      if (GruppeRef != null)
      {
        command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
      }
      else
      {
        command.Parameters["@GruppeRef"].Value = DBNull.Value;
      }
      // Dateiname
      command.Parameters["@Dateiname"].Value = Dateiname;
      // Name
      command.Parameters["@Name"].Value = Name;

      // Id
      command.Parameters["@Id"].Value = Id;

      // Kommentar
      command.Parameters["@Kommentar"].Value = Kommentar;

      // letzte Änderung
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

      // für Update notwendig
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = Id;
      }

      command.ExecuteNonQuery();
    }

    /// <summary>
    /// Sichert eine Kopie aller veränderbaren Eigenschaften in den Originalvariablen
    /// </summary>
    protected override void Copy2Old()
    {
      // Metagruppe
      m_MetagruppeOld = m_Metagruppe;
      // Gruppe
      m_GruppeOld = m_Gruppe;
      // Dateiname
      m_DateinameOld = m_Dateiname;
      // Name
      m_NameOld = m_Name;

      // Kommentar
      sq = sp;
    }

    /// <summary>
    /// Setzt alle veränderbaren Eigenschaften mit den gesicherten Originalwerten
    /// </summary>
    protected override void CopyFromOld()
    {
      // Metagruppe
      Metagruppe = m_MetagruppeOld;
      // Gruppe
      Gruppe = m_GruppeOld;
      // Dateiname
      Dateiname = m_DateinameOld;
      // Name
      Name = m_NameOld;

      // Kommentar
      Kommentar = sq;
    }

    /// <summary>
    /// Setzt die Parameter im DbCommand mit den Werten dieses DataObjects.
    /// </summary>
    /// <param name="command">Command</param>
    protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
    {

      // ResultOutputAttribute selects the result routine; any other attribute type,
      // DBModelAttribute included, falls through to the Stamm routine.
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
    /// Führt die Regelprüfung der einzelnen Regeln für das aktuelle Objekte aus.
    /// </summary>
    /// <returns>Als Wert wird true zurück geliefert, falls die Prüfung in Ordnung war</returns>
    public override bool Validate()
    {
      // The &= below is non-short-circuit, so the group rule is still evaluated even when the base
      // check already failed.
      bool l_bRet = base.Validate();

      // Only the group condition rule is part of Validate; the two reference rules are checked in
      // the setters and in CheckReferences.
      l_bRet &= ruleMetagruppenzuordnungGruppe.IsValid(this);

      return (l_bRet);
    }

    public override void CheckReferences()
    {
      // Re-resolves both references from the stored names, e.g. after loading, then re-evaluates
      // their reference rules.
      base.CheckReferences();

      SetReferenceName(ref m_MetagruppeRef, m_Metagruppe);
      ruleMetagruppenzuordnungMetagruppeRef.IsValid(this);

      SetReferenceName(ref m_GruppeRef, m_Gruppe);
      ruleMetagruppenzuordnungGruppeRef.IsValid(this);
    }

    public bool CheckElementRef()
    {
      // Stays true when Gruppe is empty or GruppeRef is already set; it turns false only for a
      // name that has no resolved object.
      bool l_bRet = true;

      if (!string.IsNullOrEmpty(Gruppe) && GruppeRef == null)
      {
        l_bRet = false;

        // The lookup is by name, filtered to objects whose class name is "GruppeDO", so an object
        // of another class with the same name is not picked.
        var l_Element = evdaniaSystem.GetByNameCondition<EvdaniaObjektDO>(Gruppe, e => e.GetClassName().Equals("GruppeDO"), false);
        // The type test guards the cast; when it fails, GruppeRef stays null and the result stays
        // false.
        if (l_Element != null && l_Element is GruppeDO)
        {
          GruppeRef = l_Element as GruppeDO;

          l_bRet = true;
        }
      }

      // Runs on every call, whether or not the group had to be resolved, so each validation also
      // retries the meta group id.
      RepairGruppeRef();

      return l_bRet;
    }

    public override void ReadFromDataRow<DBAttributeTyp>(System.Data.DataRow row)
    {
      base.ReadFromDataRow<DBAttributeTyp>(row);

      // Metagruppe
      try
      {
        // Convert.ToInt32 throws on DBNull or a missing column; the empty catch then leaves the
        // previous value, -1 on a fresh object.
        m_iMetagruppeRef = System.Convert.ToInt32(row["MetagruppeRef"]);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Turns a stored meta group ID into a real MetagruppeRef, but only while the meta group name is
    /// set and its reference is still missing.
    /// </summary>
    public void RepairGruppeRef()
    {
      // Alten ID-Verweis in vollwertige Referenz umsetzen ...
      if (m_iMetagruppeRef > 0 && !string.IsNullOrEmpty(Metagruppe) && MetagruppeRef == null)
      {
        // Looks the stored id up, e.g. id 7 with Metagruppe "M1" and no MetagruppeRef yet.
        MetagruppeDO l_Metagruppe = EvdaniaSystem.GetById<MetagruppeDO>(m_iMetagruppeRef);
        if (l_Metagruppe != null)
        {
          // Assigning through the property runs SetReference, its rule and its notifications, and
          // may rewrite Metagruppe to the found object's name.
          MetagruppeRef = l_Metagruppe;
        }

        // The id is cleared even when the lookup found nothing, so each stored id is tried only
        // once.
        m_iMetagruppeRef = -1;
      }
    }

    public string FullPath()
    {
      // Stays empty when Dateiname is empty or when building the path throws.
      string result = "";

      // Versuchen, einen absoluten oder relativen Pfad in die Variante zu erzeugen ...
      if (!string.IsNullOrEmpty(Dateiname))
      {
        try
        {
          string dat = Dateiname.Trim();

          // A name starting with "." or without ':' as its second character counts as relative;
          // "Var\\x.db" is combined with the directory of ModelDatabaseName, while "C:\\x.db" goes
          // through FileInfo. A one-character name makes dat[1] throw, and the catch leaves the
          // result empty.
          if (dat.StartsWith(".") || !(dat[1].Equals(':')))
          {
            result = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(evdaniaSystem.ModelDatabaseName), dat);
          }
          else
          {
            System.IO.FileInfo fi = new System.IO.FileInfo(dat);
            // FileInfo.FullName normalises the path, e.g. resolving ".." segments.
            result = fi.FullName;
          }
        }
        catch (System.Exception)
        {

        }
      }

      return result;
    }
    #endregion

    public override string MergeName
    {
      get
      {
        // Metagruppe "M1" with Gruppe "G1" gives "M1 G1"; a null part is formatted as empty, so a
        // lone Gruppe "G1" yields " G1".
        return String.Format("{0} {1}", Metagruppe, Gruppe);
      }
    }

    public override object ShowDialog()
    {
      // Opens the dialog of the referenced group, not of this object, and only when a dialog
      // function is set and GruppeRef is resolved; otherwise null is returned.
      if ((evdaniaSystem.ShowObjectDialogFunction != null) && (GruppeRef != null))
      {
        return evdaniaSystem.ShowObjectDialogFunction(GruppeRef);
      }

      return null;
    }
  }
}
