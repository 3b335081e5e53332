  using System;

  using Evdania.Business.Framework;
  using Evdania.Basestructures.Enums;
  using Evdania.Extran.Database;
  using System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Realisierung der Klasse 'KnotenStrasseDO'
  /// </summary>
  [Serializable()]
  [Description("")]
  [HEConnectAttribute(true)]
  public abstract class KnotenStrasseDO : KnotenDO
  {
    #region Klassenvariablen
    #region Strasse
    /// <summary>
    /// Durchlaufvariable 'Strasse'
    /// </summary>
    protected string m_Strasse;
    /// <summary>
    /// alte Variable 'Strasse'
    /// </summary>
    protected string m_StrasseOld;
    /// <summary>
    /// Pruefregel für das Objekt 'StrasseDO'
    /// </summary>
    public static ValidationRule<KnotenStrasseDO> ruleKnotenStrasseStrasse = new ValidationRule<KnotenStrasseDO>(entity => ruleKnotenStrasseStrasse.Validate(entity, entity.Strasse), new CheckLength() { Laenge = 80, Typ = ValidationType.Information } ,
      "ruleKnotenStrasseStrasse".GetHashCode(), "Strasse");

    /// <summary>
    /// Referenz auf Strasse
    /// </summary>
    private StrasseDO m_StrasseRef;

    /// <summary>
    /// Pruefregel für Referenz auf das Objekt 'StrasseDO'
    /// </summary>
    public static ValidationRule<KnotenStrasseDO> ruleKnotenStrasseStrasseRef = new ValidationRule<KnotenStrasseDO>(entity => ruleKnotenStrasseStrasseRef.Validate(entity, entity.m_StrasseRef), new CheckReference() { Reference = "Strasse", Typ = ValidationType.Warning, Category = "", ErrorNumber = "", Optional = true } ,
      "ruleKnotenStrasseStrasseRef".GetHashCode(), "Strasse");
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
    #region Strasse
    /// <summary>
    /// Eigenschaft 'Strasse'
    /// </summary>
    [ResultOutputAttribute(80)]
    [DBModelAttribute(80)]
    [Description("")]
    [EvdaniaMetaData("KnotenStrasseDO_Strasse", -1, true, true, false, false, true, 80, true)]
    public string Strasse
    {
      get
      {
        return (m_Strasse);
      }
      set
      {
        bool l_bNotify = false;

        // Leerzeichen entfernen
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd == true && value != null)
        {
          value = value.TrimEnd();
        }


        // Compared after optional trimming, so trailing spaces alone do not count as a change.
        if (!Equals(value, m_Strasse))
        {
          SetModified();
          m_Strasse = value;
          l_bNotify = true;
        }

        // Notify starten
        if (l_bNotify)
        {
          NotifyPropertyChangedStarted("Strasse");
        }

        // Re-links the optional street reference by name on every set, even when the name is
        // unchanged.
        SetReferenceName(ref m_StrasseRef, m_Strasse);

        // Length rule is a result error above 80 characters. The reference rule is only an
        // optional warning, so a street name with no matching StrasseDO is allowed.
        ruleKnotenStrasseStrasse.IsValid(this);
        ruleKnotenStrasseStrasseRef.IsValid(this);

        // Notify beenden
        if (l_bNotify)
        {
          NotifyPropertyChanged("Strasse");
          NotifyPropertyChanged("StrasseRef");
          NotifyPropertyChangedFinished("Strasse");
        }
      }
    }

    /// <summary>
    /// Referenz 'StrasseRef'
    /// </summary>
    [ResultOutputAttribute("int?")]
    [DBModelAttribute("int?")]
    [Description("Referenz")]
    public StrasseDO StrasseRef
    {
      get
      {
        return (m_StrasseRef);
      }
      set
      {
        bool l_bNotify = !ReferenceEquals(value, m_StrasseRef);

        // Notify starten
        if (l_bNotify)
        {
          NotifyPropertyChangedStarted("StrasseRef");
        }

        string l_sOldName = m_Strasse;
        // Keeps Strasse in step with the assigned object. The old name is kept so Strasse is
        // reported only when the name really changed.
        SetReference(ref m_StrasseRef, ref m_Strasse, value);

        ruleKnotenStrasseStrasseRef.IsValid(this);

        // Notify beenden
        if (l_bNotify)
        {
          // Modified only when a different StrasseDO instance is assigned.
          SetModified();
          NotifyPropertyChanged("StrasseRef");
          NotifyPropertyChangedFinished("StrasseRef");
          if (l_sOldName != m_Strasse)
          {
            NotifyPropertyChanged("Strasse");
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// This abstract base writes no own output or model rows, and its command writers are empty;
    /// derived node classes handle persistence.
    /// </summary>
    protected override bool ResultOutput
    {
      get { return false; }
    }

    /// <summary>
    /// Setzt die Parameter im DbCommand mit den Werten dieses DataObjects.
    /// </summary>
    /// <param name="command">Command</param>
    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {

    }

    protected override bool ModelOutput
    {
      get { return false; }
    }

    /// <summary>
    /// Setzt die Parameter im DbCommand mit den Werten dieses DataObjects.
    /// </summary>
    /// <param name="command">Command</param>
    private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
    {

    }

    protected override string ResultTable
    {
      get
      {
        return (string.Empty);
      }
    }

    /// <summary>
    /// Führt die Regelprüfung der einzelnen Regeln für das aktuelle Objekte aus.
    /// </summary>
    /// <returns>Als Wert wird true zurück geliefert, falls die Prüfung in Ordnung war</returns>
    public override bool Validate()
    {
      bool l_bRet = base.Validate();

      // Only the length rule adds to the result; the reference check is a warning run in
      // CheckReferences.
      l_bRet &= ruleKnotenStrasseStrasse.IsValid(this);

      return (l_bRet);
    }

    public override void CheckReferences()
    {
      base.CheckReferences();

      // Resolves the street link from the stored name after loading; a missing street is tolerated
      // because the rule is optional.
      SetReferenceName(ref m_StrasseRef, m_Strasse);
      ruleKnotenStrasseStrasseRef.IsValid(this);
    }
    #endregion
  }
}
