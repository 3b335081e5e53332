/*
 * Holds one element of a return-period profile for long-term events: a duration step in minutes, a
 * rain total, a computed return period, and a link to a long-term event. The link is kept both as
 * a name string and as a resolved object. Each setter normalises its value, marks the object
 * modified only on a real change, raises started/changed/finished notifications and runs the
 * matching static validation rule. The duration-step rule checks a range whose upper limit depends
 * on the Kostra dataset reached through the event reference. Copy2Old and CopyFromOld snapshot and
 * restore the fields, and ExecuteDbCommand writes them into a prepared database command.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Gips;
using Gips.Interface;
using System.Reflection.Emit;
using EKostraSerieTyp = Evdania.Extran.Data.DataObjects.EKostraTyp;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Instances sort by Dauerstufe through IComparable, and the type maps to the table
  /// LangzeitWkzpElement for both model and result output.
  /// </summary>
  [ResultOutput("LangzeitWkzpElement", true), DBModel("LangzeitWkzpElement", true), Serializable, Description("Element eines Wiederkehrzeitprofils für Langzeitereignisse basierend auf Kostra-Statistik")]
  public class LangzeitWkzpElementDO : EvdaniaObjektDO, IComparable
  {
    #region Attribute
    #region Dauerstufe
    /// <summary>
    /// Backing field for Dauerstufe; the Old field holds the snapshot taken by Copy2Old and read
    /// back by CopyFromOld.
    /// </summary>
    protected int m_Dauerstufe;
    protected int m_DauerstufeOld;
    public static ValidationRule<LangzeitWkzpElementDO> ruleLangzeitWkzpElementDauerstufe;
    [EvdaniaMetaData("LangzeitWkzpElementDO_Dauerstufe", -1, false, true, true, false, false, -1, true), Description(""), ResultOutput("int"), DBModel("int"), Unit("min", "min", "Minuten")]
    public int Dauerstufe
    {
      get { return m_Dauerstufe; }
      set
      {
        bool notify = false;
        // SetModified and the notifications happen only on a real change, but the validation rule
        // below runs on every assignment, so its result is refreshed even when the same value is
        // set again.
        if (value != m_Dauerstufe)
        {
          SetModified();
          m_Dauerstufe = value;
          notify = true;
        }
        if (notify)
        {
          NotifyPropertyChangedStarted(nameof(Dauerstufe));
        }
        #region Validierungen
        ruleLangzeitWkzpElementDauerstufe.IsValid(this);
        #endregion

        if (notify)
        {
          NotifyPropertyChanged(nameof(Dauerstufe));
          NotifyPropertyChangedFinished(nameof(Dauerstufe));
        }
      }
    }
    #endregion Dauerstufe

    #region Regensumme
    protected double? m_Regensumme;
    protected double? m_RegensummeOld;
    [EvdaniaMetaData("LangzeitWkzpElementDO_Regensumme", 2, true, true, false, false, false, -1, true), Description(""), ResultOutput("double"), DBModel("double"), Unit("mm", "mm", "Millimeter")]
    public double? Regensumme
    {
      get { return m_Regensumme; }
      set
      {
        bool notify = false;
        // Rounding to two decimals happens before the comparison, so assigning 12.344 while 12.34
        // is stored counts as no change and raises no notification.
        if (value.HasValue)
        {
          value = Math.Round(value.Value, 2);
        }
        if (value != m_Regensumme)
        {
          SetModified();
          if (!value.HasValue)
            m_Regensumme = value;
          else
            m_Regensumme = Math.Round(value.Value, 2);
          notify = true;
        }
        if (notify)
        {
          NotifyPropertyChangedStarted(nameof(Regensumme));
        }
        #region Validierungen
        #endregion

        if (notify)
        {
          NotifyPropertyChanged(nameof(Regensumme));
          NotifyPropertyChangedFinished(nameof(Regensumme));
        }
      }
    }
    #endregion Regensumme

    #region LangzeitEreignis
    protected String m_LangzeitEreignis;
    protected String m_LangzeitEreignisOld;

    [EvdaniaMetaData("LangzeitWkzpElementDO_LangzeitEreignis", -1, false, true, false, false, true, 30, true), Description(""), ResultOutput(30), DBModel(30)]
    public String LangzeitEreignis
    {
      get { return m_LangzeitEreignis; }
      set
      {
        bool notify = false;
        // Trailing whitespace is trimmed only when an evdaniaSystem exists with TrimEnd enabled;
        // then "A1  " and "A1" compare equal and the assignment is not a change.
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
        {
          value = value.TrimEnd();
        }
        if (value != m_LangzeitEreignis)
        {
          SetModified();
          m_LangzeitEreignis = value;
          notify = true;
        }
        if (notify)
        {
          NotifyPropertyChangedStarted(nameof(LangzeitEreignis));
        }
        // SetReferenceName receives the reference field by ref together with the new name before
        // the rule runs, so the rule sees the reference as left by this call, even for an
        // unchanged name.
        SetReferenceName(ref m_LangzeitEreignisRef, m_LangzeitEreignis);
        #region Validierungen
        ruleLangzeitWkzpElementLangzeitEreignisRef.IsValid(this);
        #endregion

        if (notify)
        {
          NotifyPropertyChanged(nameof(LangzeitEreignis));
          NotifyPropertyChanged(nameof(LangzeitEreignisRef));
          NotifyPropertyChangedFinished(nameof(LangzeitEreignis));
        }
      }
    }

    private LangzeitEreignisseDO m_LangzeitEreignisRef;
    public static ValidationRule<LangzeitWkzpElementDO> ruleLangzeitWkzpElementLangzeitEreignisRef;
    [Description("Referenz"), ResultOutput("int?"), DBModel("int?")]
    public LangzeitEreignisseDO LangzeitEreignisRef
    {
      get
      {
        return m_LangzeitEreignisRef;
      }
      set
      {
        // A change is detected by comparing the object references, not the names.
        bool notify = (value != m_LangzeitEreignisRef);
        if (notify)
        {
          NotifyPropertyChangedStarted(nameof(LangzeitEreignisRef));
        }
        // The name is saved because SetReference gets m_LangzeitEreignis by ref and may rewrite
        // it; the comparison below then decides whether LangzeitEreignis must also be reported
        // changed.
        String oldLangzeitEreignis = m_LangzeitEreignis;
        SetReference<LangzeitEreignisseDO>(ref m_LangzeitEreignisRef, ref m_LangzeitEreignis, value);

        #region Validierungen
        ruleLangzeitWkzpElementLangzeitEreignisRef.IsValid(this);
        #endregion

        if (notify)
        {
          SetModified();
          NotifyPropertyChanged(nameof(LangzeitEreignisRef));
          NotifyPropertyChangedFinished(nameof(LangzeitEreignisRef));
          if (oldLangzeitEreignis != m_LangzeitEreignis)
          {
            NotifyPropertyChanged(nameof(LangzeitEreignis));
          }
        }
      }
    }
    #endregion LangzeitEreignis
    #region WiederkehrzeitBerechnet
    protected double? m_WiederkehrzeitBerechnet;
    protected double? m_WiederkehrzeitBerechnetOld;
    [EvdaniaMetaData("LangzeitWkzpElementDO_WiederkehrzeitBerechnet", 4, true, false, false, false, false, -1, false), Description("Berechneter Wert, der den Kostra Grenzwert von 100a überschreiten kann."), ResultOutput("double"), DBModel("double")]
    public double? WiederkehrzeitBerechnet
    {
      get { return m_WiederkehrzeitBerechnet; }
      set
      {
        bool notify = false;
        if (value.HasValue)
        {
          // Rounded to four decimals before comparing; 1.23456 becomes 1.2346.
          value = Math.Round(value.Value, 4);
        }
        if (value != m_WiederkehrzeitBerechnet)
        {
          SetModified();
          if (!value.HasValue)
            m_WiederkehrzeitBerechnet = value;
          else
            m_WiederkehrzeitBerechnet = Math.Round(value.Value, 4);
          notify = true;
        }
        if (notify)
        {
          NotifyPropertyChangedStarted(nameof(WiederkehrzeitBerechnet));
        }
        #region Validierungen
        #endregion

        if (notify)
        {
          NotifyPropertyChanged(nameof(WiederkehrzeitBerechnet));
          NotifyPropertyChangedFinished(nameof(WiederkehrzeitBerechnet));
        }
      }
    }

    public bool CalcIsTBerechnetGroesser100()
    {
      var twN = WiederkehrzeitBerechnet;
      // Comparing the nullable result with true turns the null case into false: null gives false,
      // 100 gives false, and 100.5 gives true.
      bool twNGreater100 = (twN > 100) == true;
      return twNGreater100;
    }

    /// <summary>
    /// Computed on each read, with no backing field, so setting WiederkehrzeitBerechnet raises no
    /// change notification for this property.
    /// </summary>
    [EvdaniaMetaData("LangzeitWkzpElementDO_IsTBerechnetGroesser100", -1, false, true, false, true, false, -1, false), Description("")]
    public bool IsTBerechnetGroesser100
    {
      get { return CalcIsTBerechnetGroesser100(); }
    }

    /// <summary>
    /// Returns the stored computed value, clamped to 0.5..100 only for
    /// BemessungsereignisStrangkanal: there 0.2 becomes 0.5 and 250 becomes 100. Any other
    /// selection returns 250 unchanged, and a null stored value gives null.
    /// </summary>
    public double? CalcWiederkehrzeit(EArtEreignisauswahl artEreignisauswahl)
    {
      double? twN = null;

      if (WiederkehrzeitBerechnet != null)
      {
        twN = WiederkehrzeitBerechnet;

        // Begrenzung der Wiederkehrzeit nur sinnvoll bei Bemessungsereignissen Strangkanal
        if (artEreignisauswahl == EArtEreignisauswahl.BemessungsereignisStrangkanal)
        {
          // Die Wiederkehrzeit muss nach der Bereclmung durch STATEK zwischen 0.5 und 100 liegen.
          twN = Math.Max((double)twN, 0.5);
          twN = Math.Min((double)twN, 100);
        }
      }

      return twN;
    }

    /// <summary>
    /// Prüft ob bei der Dauerstufe die Grenzen des Kostra Dauerstufebereiches eingehalten wird
    /// </summary>
    /// <returns>false wenn außerhalb des Kostra Dauerstufe Bereiches sonst true</returns>
    private bool CheckDauerstufe()
    {
      const int maxDauerstufekostraDWA2012_24 = 10080;
      const int maxDauerstufekostraDWA2012_72 = 4320;
      // The larger limit is also the fallback when the chain LangzeitEreignisRef,
      // LangzeitParametersatzRef, KostraDatensatzRef is incomplete, so an unresolved reference
      // never narrows the range.
      int maxDauerstufe = maxDauerstufekostraDWA2012_24;
      if (LangzeitEreignisRef != null && LangzeitEreignisRef.LangzeitParametersatzRef != null && LangzeitEreignisRef.LangzeitParametersatzRef.KostraDatensatzRef != null)
      {
				// Dataset types ordered above KOS2010R allow up to 10080 min. That type and
				// the ones below it allow only 4320 min.
				if (LangzeitEreignisRef.LangzeitParametersatzRef.KostraDatensatzRef.Typ > EKostraSerieTyp.KOS2010R)
        {
          maxDauerstufe = maxDauerstufekostraDWA2012_24;
        }
        else
        { 
          maxDauerstufe = maxDauerstufekostraDWA2012_72;
        }
      }
      // Both bounds are inclusive, so 5 and the limit itself pass. With a KOS2010R dataset, 5000
      // fails because it exceeds 4320; with a dataset type ordered above it, 5000 passes.
      if (Dauerstufe < 5 || Dauerstufe > maxDauerstufe)
        return false;
      return true;
    }

    /// <summary>
    /// Orders ascending by Dauerstufe; obj must be a LangzeitWkzpElementDO or the cast throws.
    /// </summary>
    public int CompareTo(object obj)
    {
      return (this.Dauerstufe.CompareTo(((LangzeitWkzpElementDO)obj).Dauerstufe));
    }
    #endregion WiederkehrzeitBerechnet

    public override int GetHelpId()
    {
      return 0;
    }

    #endregion

    #region Datenbankmethoden

    #region Results

    protected override bool ResultOutput => true;
    protected override string ResultTable => "LangzeitWkzpElement";

    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {
      command.Parameters["@Dauerstufe"].Value = Dauerstufe;
      command.Parameters["@Regensumme"].Value = Regensumme;
      command.Parameters["@LangzeitEreignis"].Value = LangzeitEreignis;
      if (this.LangzeitEreignisRef != null)
        command.Parameters["@LangzeitEreignisRef"].Value = LangzeitEreignisRef.Id;
      else
        command.Parameters["@LangzeitEreignisRef"].Value = DBNull.Value;
      command.Parameters["@WiederkehrzeitBerechnet"].Value = WiederkehrzeitBerechnet;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, new DateTime?(this.LastModified));
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;
      command.ExecuteNonQuery();
    }

    #endregion Results

    #region Models

    protected override bool ModelOutput => true;

    private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
    {
      command.Parameters["@Dauerstufe"].Value = Dauerstufe;
      command.Parameters["@Regensumme"].Value = Regensumme;
      command.Parameters["@LangzeitEreignis"].Value = LangzeitEreignis;
      if (this.LangzeitEreignisRef != null)
        command.Parameters["@LangzeitEreignisRef"].Value = LangzeitEreignisRef.Id;
      else
        command.Parameters["@LangzeitEreignisRef"].Value = DBNull.Value;
      command.Parameters["@WiederkehrzeitBerechnet"].Value = WiederkehrzeitBerechnet;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, new DateTime?(this.LastModified));
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;
      command.ExecuteNonQuery();
    }

    #endregion Models

    #endregion

    #region allgemeine Methoden
    /// <summary>
    /// Only the event name is snapshotted, not the reference object; sp is copied into sq.
    /// </summary>
    protected override void Copy2Old()
    {
      m_DauerstufeOld = m_Dauerstufe;
      m_RegensummeOld = m_Regensumme;
      m_LangzeitEreignisOld = m_LangzeitEreignis;
      m_WiederkehrzeitBerechnetOld = m_WiederkehrzeitBerechnet;
      m_NameOld = m_Name;
      sq = sp;
    }

    protected override void CopyFromOld()
    {
      // Restoring through the public setters rather than the fields re-runs rounding, trimming,
      // SetModified, notifications and validation. The LangzeitEreignis setter also passes the
      // restored name to SetReferenceName.
      Dauerstufe = m_DauerstufeOld;
      Regensumme = m_RegensummeOld;
      LangzeitEreignis = m_LangzeitEreignisOld;
      WiederkehrzeitBerechnet = m_WiederkehrzeitBerechnetOld;
      this.Name = m_NameOld;
      Kommentar = sq;
    }

    /// <summary>
    /// Dispatches on the generic attribute type: ResultOutputAttribute selects the result writer,
    /// and every other type selects the model writer.
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
        ExecuteDbCommandResult(command);
      else
        ExecuteDbCommandStamm(command);
    }

    public override bool Validate()
    {
      // Only the Dauerstufe rule is combined with the base result here; the reference rule is
      // evaluated in the setters and in CheckReferences.
      bool isValid = base.Validate();

      isValid &= ruleLangzeitWkzpElementDauerstufe.IsValid(this);

      return isValid;
    }

    static LangzeitWkzpElementDO()
    {
      // The lambdas refer to the static fields being assigned. This works because a lambda body
      // only runs when the rule is evaluated, after the assignment has completed.
      ruleLangzeitWkzpElementDauerstufe =
        new ValidationRule<LangzeitWkzpElementDO>
          (entity => ruleLangzeitWkzpElementDauerstufe.Validate(entity, entity.Dauerstufe),
            new CheckElement[1]
            {
							new CheckCondition<LangzeitWkzpElementDO>
							{
								Condition = Me => Me.CheckDauerstufe(),
								Message = GetResourceString("LangzeitWkzpElementDO_Dauerstufe_ConditionValidator1"), 
                                Typ = ValidationType.Error, 
								Category = "LANGZEIT",
							}
            }, nameof(ruleLangzeitWkzpElementDauerstufe).GetHashCode(), nameof(Dauerstufe));

      ruleLangzeitWkzpElementLangzeitEreignisRef =
        new ValidationRule<LangzeitWkzpElementDO>
          (entity => ruleLangzeitWkzpElementLangzeitEreignisRef.Validate(entity, entity.m_LangzeitEreignisRef),
            new CheckElement[1]
            {
              new CheckReference
                {
                  // Optional = false makes a missing LangzeitEreignis reference an error reported
                  // with ErrorLang.EingabeFehlt.
                  Reference = "LangzeitEreignis", Optional = false,
                  Typ = ValidationType.Error, Category = "Langzeit", ErrorNumber = ErrorLang.EingabeFehlt
                }
            }, nameof(ruleLangzeitWkzpElementLangzeitEreignisRef).GetHashCode(), nameof(LangzeitEreignis));
    }

    public override void CheckReferences()
    {
      base.CheckReferences();

      // The reference is passed through SetReferenceName with the stored name before the rule
      // runs, so the check reflects the name currently held.
      SetReferenceName(ref m_LangzeitEreignisRef, m_LangzeitEreignis);

      ruleLangzeitWkzpElementLangzeitEreignisRef.IsValid(this);
    }
    #endregion
  }
}
