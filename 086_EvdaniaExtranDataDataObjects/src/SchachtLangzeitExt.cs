/*
 * Holds the long-term assessment values attached to a manhole or storage structure entity:
 * permitted surcharge volume and frequencies, a built-up class, a hydraulic state class, a
 * reference level, a minor-volume limit and a risk class name with its resolved object. Each value
 * setter rounds or trims the incoming value and marks the object modified only on a real change.
 * It then runs the property's static rule, if it has one, and raises started, changed and finished
 * notifications in that order. Copy2Old snapshots the fields, and CopyFromOld replays them through
 * the setters. ExecuteDbCommand fills an ADO.NET command for either the result or the model
 * output, while Validate and CheckReferences re-run the rules in bulk; two static lookups map a
 * built-up class to default permitted frequencies.
 */
using System;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Definiert benutzerdefinierte Eigenschaften für SchachtLangzeit.
  /// </summary>
  [Serializable]
  [Description("")]
  [ResultOutput("SchachtLangzeit", true)]
  [DBModel("SchachtLangzeit", true)]
  public class SchachtLangzeitExt : ExtensionObject
  {
    /// <summary>
    /// Hands the owning entity to the base class constructor; CheckBezugsniveau later picks its
    /// height bounds from the type of Entity.
    /// </summary>
    public SchachtLangzeitExt(BusinessEntity mainEntity) : base(mainEntity)
    {
    }

    public SchachtLangzeitExt()
    {
    }

    private static SchachtLangzeitExt m_StandardObjekt;

    /// <summary>
    ///   Referenzobjekt, welches für den Zugriff auf Metainformationen benötigt wird
    /// </summary>
    public static SchachtLangzeitExt StandardObjekt
    {
      get
      {
        // Created on first read with the parameterless constructor and returned unchanged on every
        // later read.
        if (m_StandardObjekt == null)
        {
          m_StandardObjekt = new SchachtLangzeitExt();
        }
        return m_StandardObjekt;
      }
    }

    public override int GetHelpId()
    {
      // Always 0, so no specific help topic is linked to this object.
      return 0;
    }

    /// <summary>
    /// Permitted surcharge volume in cubic metres; null is accepted and stored as is.
    /// </summary>
    protected double? m_ZulUeberstauvolumen;
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Zulässiges Überstauvolumen gemäß Arbeitshilfe Abwasser")]
    [Unit("cbm", "cbm", "Kubikmeter ")]
    [EvdaniaMetaData("SchachtLangzeitExt_ZulUeberstauvolumen", 3, true, true)]
    public double? ZulUeberstauvolumen
    {
      get { return m_ZulUeberstauvolumen; }
      set
      {
        var valueChanged = false;
        // Rounding to 3 decimals happens before the comparison. Assigning 12.34567 while 12.346 is
        // stored therefore counts as no change: no SetModified and no notifications.
        if (value.HasValue)
          value = Math.Round(value.Value, 3);
        // For nullable doubles, null against a number counts as a change, but null against null
        // does not.
        if (value != m_ZulUeberstauvolumen)
        {
          SetModified();
          if (!value.HasValue)
            m_ZulUeberstauvolumen = value;
          else
            m_ZulUeberstauvolumen = Math.Round(value.Value, 3);
          valueChanged = true;
        }
        // Started is raised after the new value is stored, so listeners already read it.
        if (valueChanged) { NotifyPropertyChangedStarted(nameof(ZulUeberstauvolumen)); }
        // Runs on every assignment, changed or not; the bool result is discarded here, and
        // Validate combines the same check into its return value.
        ruleSchachtLangzeitZulUeberstauvolumen.IsValid(this);
        if (valueChanged)
        {
          NotifyPropertyChanged(nameof(ZulUeberstauvolumen));
          NotifyPropertyChangedFinished(nameof(ZulUeberstauvolumen));
        }
      }
    }

    /// <summary>
    /// Snapshot written by Copy2Old and replayed by CopyFromOld; every other ...Old field below
    /// works the same way.
    /// </summary>
    protected double? m_ZulUeberstauvolumenOld;

    /// <summary>
    /// The lambda reads this static field only when invoked, so referring to it inside its own
    /// initializer is fine. Lower = 0 with IncludeBoundaries means 0 passes and -0.001 fails,
    /// reported as an error in category Langzeit. The hash of the field name serves as the rule id,
    /// and the last argument ties the rule to the property.
    /// </summary>
    public static ValidationRule<SchachtLangzeitExt> ruleSchachtLangzeitZulUeberstauvolumen = new ValidationRule<SchachtLangzeitExt>(entity => ruleSchachtLangzeitZulUeberstauvolumen.Validate(entity, entity.ZulUeberstauvolumen), new CheckDouble{Lower = 0, IncludeBoundaries=true, Typ=Evdania.Basestructures.Enums.ValidationType.Error, Category="Langzeit"}, nameof(ruleSchachtLangzeitZulUeberstauvolumen).GetHashCode(), nameof(ZulUeberstauvolumen));


    protected double? m_ZulUeberflutungshaeufigkeit;
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Zulässige Überflutungshäufigkeit gemäß DWA Arbeitsblatt 118 und Arbeitshilfe Abwasser")]
    [Unit("Häufigkeit", "1/a", "")]
    [EvdaniaMetaData("SchachtLangzeitExt_ZulUeberflutungshaeufigkeit", 3, true, true, true)]
    public double? ZulUeberflutungshaeufigkeit
    {
      get { return m_ZulUeberflutungshaeufigkeit; }
      set
      {
        // Same rounding and change detection as ZulUeberstauvolumen, but no rule is checked for
        // this property, neither here nor in Validate.
        var valueChanged = false;
        if (value.HasValue)
          value = Math.Round(value.Value, 3);
        if (value != m_ZulUeberflutungshaeufigkeit)
        {
          SetModified();
          if (!value.HasValue)
            m_ZulUeberflutungshaeufigkeit = value;
          else
            m_ZulUeberflutungshaeufigkeit = Math.Round(value.Value, 3);
          valueChanged = true;
        }
        if (valueChanged) { NotifyPropertyChangedStarted(nameof(ZulUeberflutungshaeufigkeit)); }
        if (valueChanged)
        {
          NotifyPropertyChanged(nameof(ZulUeberflutungshaeufigkeit));
          NotifyPropertyChangedFinished(nameof(ZulUeberflutungshaeufigkeit));
        }
      }
    }


    protected double? m_ZulUeberflutungshaeufigkeitOld;


    protected double? m_ZulUeberstauhaeufigkeit;
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Zulässige Überstauhäufigkeit gemäß DWA Arbeitsblatt 118 und Arbeitshilfe Abwasser")]
    [Unit("Häufigkeit", "1/a", "")]
    [EvdaniaMetaData("SchachtLangzeitExt_ZulUeberstauhaeufigkeit", 3, true, true, true)]
    public double? ZulUeberstauhaeufigkeit
    {
      get { return m_ZulUeberstauhaeufigkeit; }
      set
      {
        // Identical pattern to ZulUeberflutungshaeufigkeit, again with no rule; both are
        // frequencies per year.
        var valueChanged = false;
        if (value.HasValue)
          value = Math.Round(value.Value, 3);
        if (value != m_ZulUeberstauhaeufigkeit)
        {
          SetModified();
          if (!value.HasValue)
            m_ZulUeberstauhaeufigkeit = value;
          else
            m_ZulUeberstauhaeufigkeit = Math.Round(value.Value, 3);
          valueChanged = true;
        }
        if (valueChanged) { NotifyPropertyChangedStarted(nameof(ZulUeberstauhaeufigkeit)); }
        if (valueChanged)
        {
          NotifyPropertyChanged(nameof(ZulUeberstauhaeufigkeit));
          NotifyPropertyChangedFinished(nameof(ZulUeberstauhaeufigkeit));
        }
      }
    }

    protected double? m_ZulUeberstauhaeufigkeitOld;

    #region weitere Regelwerte auch physikalische Felder

    /// <summary>
    /// Starts as Unbekannt, for which both GetAHA lookups return null.
    /// </summary>
    protected EBebauungsklasse m_Bebauungsklasse = EBebauungsklasse.Unbekannt;
    [ResultOutput(nameof(EBebauungsklasse))]
    [DBModel(nameof(EBebauungsklasse))]
    [Description("")]
    [EvdaniaMetaData("SchachtLangzeitExt_Bebauungsklasse", -1, false, false)]
    public EBebauungsklasse Bebauungsklasse
    {
      get { return m_Bebauungsklasse; }
      set
      {
        // Enum values need no rounding; only a different value marks the object modified and
        // raises notifications, and no rule runs.
        var valueChanged = false;
        if (value != m_Bebauungsklasse)
        {
          SetModified();
          m_Bebauungsklasse = value;
          valueChanged = true;
        }
        if (valueChanged) { NotifyPropertyChangedStarted(nameof(Bebauungsklasse)); }
        if (valueChanged)
        {
          NotifyPropertyChanged(nameof(Bebauungsklasse));
          NotifyPropertyChangedFinished(nameof(Bebauungsklasse));
        }
      }
    }

    protected EBebauungsklasse m_BebauungsklasseOld;

    /// <summary>
    /// Defaults to 0, the lowest value its rule accepts.
    /// </summary>
    protected int m_HydrZustandsklasse;
    [ResultOutput("int")]
    [DBModel("int")]
    [Description("")]
    [EvdaniaMetaData("SchachtLangzeitExt_HydrZustandsklasse", -1, false, true)]
    public int HydrZustandsklasse
    {
      get { return m_HydrZustandsklasse; }
      set
      {
        var valueChanged = false;
        if (value != m_HydrZustandsklasse)
        {
          SetModified();
          m_HydrZustandsklasse = value;
          valueChanged = true;
        }
        if (valueChanged) { NotifyPropertyChangedStarted(nameof(HydrZustandsklasse)); }
        // Checked on every assignment: -1 fails as an error, while 0 and any positive class pass.
        ruleSchachtLangzeitHydrZustandsklasse.IsValid(this);
        if (valueChanged)
        {
          NotifyPropertyChanged(nameof(HydrZustandsklasse));
          NotifyPropertyChangedFinished(nameof(HydrZustandsklasse));
        }
      }
    }

    protected int m_HydrZustandsklasseOld;

    /// <summary>
    /// Same inclusive lower bound of 0 as the volume rule, but with no Category set.
    /// </summary>
    public static ValidationRule<SchachtLangzeitExt> ruleSchachtLangzeitHydrZustandsklasse = new ValidationRule<SchachtLangzeitExt>(entity => ruleSchachtLangzeitHydrZustandsklasse.Validate(entity, entity.HydrZustandsklasse), new CheckInt { Lower = 0, IncludeBoundaries=true, Typ=Evdania.Basestructures.Enums.ValidationType.Error}, nameof(ruleSchachtLangzeitHydrZustandsklasse).GetHashCode(), nameof(HydrZustandsklasse));


    /// <summary>
    /// Reference level in metres above sea level; rounding to 3 decimals keeps millimetres.
    /// </summary>
    protected double? m_Bezugsniveau;
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [Unit("m_NN", "m NN", "Meter über Normalnull ")]
    [EvdaniaMetaData("SchachtLangzeitExt_Bezugsniveau", 3, true, true)]
    public double? Bezugsniveau
    {
      get { return m_Bezugsniveau; }
      set
      {
        var valueChanged = false;
        if (value.HasValue)
          value = Math.Round(value.Value, 3);
        if (value != m_Bezugsniveau)
        {
          SetModified();
          if (!value.HasValue)
            m_Bezugsniveau = value;
          else
            m_Bezugsniveau = Math.Round(value.Value, 3);
          valueChanged = true;
        }
        if (valueChanged) { NotifyPropertyChangedStarted(nameof(Bezugsniveau)); }
        // The rule yields only an Information when CheckBezugsniveau returns false, so an
        // out-of-range level is reported but still stored.
        ruleSchachtLangzeitBezugsniveau.IsValid(this);
        if (valueChanged)
        {
          NotifyPropertyChanged(nameof(Bezugsniveau));
          NotifyPropertyChangedFinished(nameof(Bezugsniveau));
        }
      }
    }

    protected double? m_BezugsniveauOld;

    /// <summary>
    /// The condition delegate calls CheckBezugsniveau on the instance being validated; the message
    /// comes from the given resource key.
    /// </summary>
    public static ValidationRule<SchachtLangzeitExt> ruleSchachtLangzeitBezugsniveau = new ValidationRule<SchachtLangzeitExt>(entity => ruleSchachtLangzeitBezugsniveau.Validate(entity, entity.Bezugsniveau), new CheckCondition<SchachtLangzeitExt> { Condition = Me => Me.CheckBezugsniveau(), Message = EvdaniaObjektDO.GetResourceString("SchachtLangzeitExt_Bezugsniveau_ConditionValidator1"), Typ=Evdania.Basestructures.Enums.ValidationType.Information, Category="Langzeit"}, nameof(ruleSchachtLangzeitBezugsniveau).GetHashCode(), nameof(Bezugsniveau));


    /// <summary>
    /// Starts at 0.0 rather than null, so CheckBagatellgrenze compares as soon as
    /// ZulUeberstauvolumen holds a value; 0.0 passes against any non-negative volume.
    /// </summary>
    protected double? m_Bagatellgrenze = 0.0;
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [Unit("cbm", "cbm", "Kubikmeter ")]
    [EvdaniaMetaData("SchachtLangzeitExt_Bagatellgrenze", 3, true, true)]
    public double? Bagatellgrenze
    {
      get { return m_Bagatellgrenze; }
      set
      {
        var valueChanged = false;
        if (value.HasValue)
          value = Math.Round(value.Value, 3);
        if (value != m_Bagatellgrenze)
        {
          SetModified();
          if (!value.HasValue)
            m_Bagatellgrenze = value;
          else
            m_Bagatellgrenze = Math.Round(value.Value, 3);
          valueChanged = true;
        }
        if (valueChanged) { NotifyPropertyChangedStarted(nameof(Bagatellgrenze)); }
        // Only Information, so a limit above the permitted volume is kept. Changing
        // ZulUeberstauvolumen later does not re-run this rule; only Validate does.
        ruleSchachtLangzeitBagatellgrenze.IsValid(this);
        if (valueChanged)
        {
          NotifyPropertyChanged(nameof(Bagatellgrenze));
          NotifyPropertyChangedFinished(nameof(Bagatellgrenze));
        }
      }
    }

    protected double? m_BagatellgrenzeOld;

    public static ValidationRule<SchachtLangzeitExt> ruleSchachtLangzeitBagatellgrenze = new ValidationRule<SchachtLangzeitExt>(entity => ruleSchachtLangzeitBagatellgrenze.Validate(entity, entity.Bagatellgrenze), new CheckCondition<SchachtLangzeitExt> { Condition = Me => Me.CheckBagatellgrenze(), Message = EvdaniaObjektDO.GetResourceString("SchachtLangzeitExt_Bagatellgrenze_ConditionValidator1"), Typ=Evdania.Basestructures.Enums.ValidationType.Information}, nameof(ruleSchachtLangzeitBagatellgrenze).GetHashCode(), nameof(Bagatellgrenze));


    /// <summary>
    /// Risk class name, limited to 255 characters by its attributes; RisikoklasseRef holds the
    /// matching object.
    /// </summary>
    protected string m_Risikoklasse = null;
    [ResultOutput(255)]
    [DBModel(255)]
    [Description("")]
    [EvdaniaMetaData("SchachtLangzeitExt_Risikoklasse", -1, true, true, false, false, true, 255)]
    public string Risikoklasse
    {
      get { return m_Risikoklasse; }
      set
      {
        var valueChanged = false;
        // Trailing whitespace is removed only when evdaniaSystem exists and its TrimEnd flag is
        // set. "B2  " then becomes "B2" before the comparison, so it is no change if "B2" is
        // already stored.
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
          value = value.TrimEnd();
        if (value != m_Risikoklasse)
        {
          SetModified();
          m_Risikoklasse = value;
          valueChanged = true;
        }
        if (valueChanged) { NotifyPropertyChangedStarted(nameof(Risikoklasse)); }
        // Runs on every assignment, changed or not, passing the reference field by ref with the
        // stored name to SetReferenceName; the optional reference rule is checked right after.
        SetReferenceName(ref m_RisikoklasseRef, m_Risikoklasse);
        ruleSchachtLangzeitRisikoklasseRef.IsValid(this);
        if (valueChanged)
        {
          NotifyPropertyChanged(nameof(Risikoklasse));
          // Both names are announced because the reference may change together with the name.
          NotifyPropertyChanged(nameof(RisikoklasseRef));
          NotifyPropertyChangedFinished(nameof(Risikoklasse));
        }
      }
    }

    protected string m_RisikoklasseOld;

    private RisikoklasseDO m_RisikoklasseRef;
    /// <summary>
    /// Referenz
    /// </summary>
    [ResultOutput("int?")]
    [DBModel("int?")]
    [Description("Referenz")]
    public RisikoklasseDO RisikoklasseRef
    {
      get { return m_RisikoklasseRef; }
      set
      {
        // Change is judged by object identity, not by Id, so a different instance with the same Id
        // still counts as a change.
        var valueChanged = !ReferenceEquals(value, m_RisikoklasseRef);
        if (valueChanged)
        {
          NotifyPropertyChangedStarted(nameof(RisikoklasseRef));
        }
        // Captured before SetReference, which receives m_Risikoklasse by ref. Comparing afterwards
        // shows whether the name changed too, and only then is Risikoklasse announced.
        var oldValue = m_Risikoklasse;
        SetReference(ref m_RisikoklasseRef, ref m_Risikoklasse, value);
        ruleSchachtLangzeitRisikoklasseRef.IsValid(this);
        if (valueChanged)
        {
          // Here SetModified comes after SetReference and only for a new instance, whereas the
          // value setters call it before storing.
          SetModified();
          NotifyPropertyChanged(nameof(RisikoklasseRef));
          NotifyPropertyChangedFinished(nameof(RisikoklasseRef));
          if (oldValue != m_Risikoklasse)
          {
            NotifyPropertyChanged(nameof(Risikoklasse));
          }

        }
      }
    }
    
    /// <summary>
    /// Validates the private field directly, bypassing the getter. Optional = true with type
    /// Information means a missing reference is not an error. This rule is not part of Validate; it
    /// runs in both risk class setters and in CheckReferences.
    /// </summary>
    public static ValidationRule<SchachtLangzeitExt> ruleSchachtLangzeitRisikoklasseRef = new ValidationRule<SchachtLangzeitExt>(entity => ruleSchachtLangzeitRisikoklasseRef.Validate(entity, entity.m_RisikoklasseRef), new CheckReference { Reference = nameof(Risikoklasse), Typ=Evdania.Basestructures.Enums.ValidationType.Information, Optional = true, Category="", ErrorNumber=""}, nameof(ruleSchachtLangzeitRisikoklasseRef).GetHashCode(), nameof(Risikoklasse));

    /// <summary>
    /// This override and ModelOutput both return true; ExecuteDbCommand serves the result case and
    /// the model case separately.
    /// </summary>
    protected override bool ResultOutput
    {
      get
      {
        return true;
      }
    }

    protected override string ResultTable
    {
      get
      {
        // Same table name as in the class-level attributes.
        return "SchachtLangzeit";
      }
    }

    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {
      // Every parameter here is looked up by name without a check, unlike @Original_Id, which is
      // set only when IndexOf finds it.
      command.Parameters["@ZulUeberstauvolumen"].Value = ZulUeberstauvolumen;
      command.Parameters["@ZulUeberflutungshaeufigkeit"].Value = ZulUeberflutungshaeufigkeit;
      command.Parameters["@ZulUeberstauhaeufigkeit"].Value = ZulUeberstauhaeufigkeit;
      command.Parameters["@Bebauungsklasse"].Value = Bebauungsklasse;
      command.Parameters["@HydrZustandsklasse"].Value = HydrZustandsklasse;
      command.Parameters["@Bezugsniveau"].Value = Bezugsniveau;
      command.Parameters["@Bagatellgrenze"].Value = Bagatellgrenze;
      command.Parameters["@Risikoklasse"].Value = Risikoklasse;
      // A missing reference is written as DBNull.Value, a present one by its Id.
      if (RisikoklasseRef != null)
      {
        command.Parameters["@RisikoklasseRef"].Value = RisikoklasseRef.Id;
      }
      else
      {
        command.Parameters["@RisikoklasseRef"].Value = DBNull.Value;
      }
      // @Id and, when present, @Original_Id both receive the current Id, so the command matches
      // the row by the same key it writes.
      command.Parameters["@Id"].Value = Id;
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = Id;
      }
      // Runs synchronously, and the affected row count is not used.
      command.ExecuteNonQuery();

    }

    protected override bool ModelOutput
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Fills exactly the same parameters as ExecuteDbCommandResult.
    /// </summary>
    private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
    {
      command.Parameters["@ZulUeberstauvolumen"].Value = ZulUeberstauvolumen;
      command.Parameters["@ZulUeberflutungshaeufigkeit"].Value = ZulUeberflutungshaeufigkeit;
      command.Parameters["@ZulUeberstauhaeufigkeit"].Value = ZulUeberstauhaeufigkeit;
      command.Parameters["@Bebauungsklasse"].Value = Bebauungsklasse;
      command.Parameters["@HydrZustandsklasse"].Value = HydrZustandsklasse;
      command.Parameters["@Bezugsniveau"].Value = Bezugsniveau;
      command.Parameters["@Bagatellgrenze"].Value = Bagatellgrenze;
      command.Parameters["@Risikoklasse"].Value = Risikoklasse;
      if (RisikoklasseRef != null)
      {
        command.Parameters["@RisikoklasseRef"].Value = RisikoklasseRef.Id;
      }
      else
      {
        command.Parameters["@RisikoklasseRef"].Value = DBNull.Value;
      }
      command.Parameters["@Id"].Value = Id;
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = Id;
      }
      command.ExecuteNonQuery();
    }

    protected override void Copy2Old()
    {
      // Copies fields directly, so no rounding, SetModified or notifications happen.
      // RisikoklasseRef is not saved; only its name is.
      m_ZulUeberstauvolumenOld = m_ZulUeberstauvolumen;
      m_ZulUeberflutungshaeufigkeitOld = m_ZulUeberflutungshaeufigkeit;
      m_ZulUeberstauhaeufigkeitOld = m_ZulUeberstauhaeufigkeit;
      m_BebauungsklasseOld = m_Bebauungsklasse;
      m_HydrZustandsklasseOld = m_HydrZustandsklasse;
      m_BezugsniveauOld = m_Bezugsniveau;
      m_BagatellgrenzeOld = m_Bagatellgrenze;
      m_RisikoklasseOld = m_Risikoklasse;
    }

    protected override void CopyFromOld()
    {
      // Goes through the setters, so restoring a differing value marks the object modified, raises
      // notifications and runs the rules. Restoring Risikoklasse lets its setter call
      // SetReferenceName with the old name.
      ZulUeberstauvolumen = m_ZulUeberstauvolumenOld;
      ZulUeberflutungshaeufigkeit = m_ZulUeberflutungshaeufigkeitOld;
      ZulUeberstauhaeufigkeit = m_ZulUeberstauhaeufigkeitOld;
      Bebauungsklasse = m_BebauungsklasseOld;
      HydrZustandsklasse = m_HydrZustandsklasseOld;
      Bezugsniveau = m_BezugsniveauOld;
      Bagatellgrenze = m_BagatellgrenzeOld;
      Risikoklasse = m_RisikoklasseOld;
    }

    protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
    {
      // Chosen by the generic type argument: ResultOutputAttribute goes to the result method, and
      // any other type goes to ExecuteDbCommandStamm.
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
      {
        ExecuteDbCommandResult(command);
      }
      else
      {
        ExecuteDbCommandStamm(command);
      }
    }

    public override bool Validate()
    {
      var result = base.Validate();

      // The &= operator does not short-circuit, so all four rules run even after the first
      // failure. The result is true only if the base and all four rules pass. The frequencies,
      // Bebauungsklasse and the risk class reference are not checked here.
      result &= ruleSchachtLangzeitZulUeberstauvolumen.IsValid(this);
      result &= ruleSchachtLangzeitHydrZustandsklasse.IsValid(this);
      result &= ruleSchachtLangzeitBezugsniveau.IsValid(this);
      result &= ruleSchachtLangzeitBagatellgrenze.IsValid(this);

      return result;
    }

    public override void CheckReferences()
    {
      base.CheckReferences();
      // Re-links the risk class from its stored name and checks the optional reference rule that
      // Validate leaves out.
      SetReferenceName(ref m_RisikoklasseRef, m_Risikoklasse);
      ruleSchachtLangzeitRisikoklasseRef.IsValid(this);
    }

    /// <summary>
    ///   Überprüft, ob die Bagatellgrenze das zulässige Überstauvolumen nicht überschreitet.
    /// </summary>
    public bool CheckBagatellgrenze()
    {
      // A missing value on either side is not compared and counts as passing. A limit of 5.0
      // against a permitted volume of 3.0 returns false; 3.0 against 3.0 returns true.
      if (!this.Bagatellgrenze.HasValue)
        return true;
      if (!this.ZulUeberstauvolumen.HasValue)
        return true;
      return this.Bagatellgrenze.Value <= this.ZulUeberstauvolumen.Value;
    }

    /// <summary>
    ///   Überprüft, ob Bezugsniveau zwischen Sohl- und Deckelhöhe bzw. Sohl- und Geländehöhe liegt.
    /// </summary>
    public bool CheckBezugsniveau()
    {
      // No level, or no entity, passes. For a SchachtDO the level must lie between Sohlhoehe and
      // Deckelhoehe inclusive: 100.0 and 103.5 with level 102.0 gives true, and with 104.0 gives
      // false. For a SpeicherbauwerkDO, Gelaendehoehe takes the place of Deckelhoehe, and any
      // other entity type passes.
      if (!this.Bezugsniveau.HasValue)
        return true;
      if (this.Entity == null)
        return true;

      if (this.Entity is SchachtDO)
      {
        var sch = this.Entity as SchachtDO;
        return (sch.Sohlhoehe <= this.Bezugsniveau.Value) && (sch.Deckelhoehe >= this.Bezugsniveau.Value);
      }
      else if (this.Entity is SpeicherbauwerkDO)
      {
        var spb = this.Entity as SpeicherbauwerkDO;
        return (spb.Sohlhoehe <= this.Bezugsniveau.Value) && (spb.Gelaendehoehe >= this.Bezugsniveau.Value);
      }
      return true;
    }

    protected override void ValidateCalculation()
    {
      // This override and InternalPropertyChanged below only call the base implementation.
      base.ValidateCalculation();
    }

    protected override void InternalPropertyChanged(string property)
    {
      base.InternalPropertyChanged(property);
    }

    /// <summary>
    ///   Gibt ZulässigeUeberstauhäufigkeit gem. AHa für Betriebssicherheitsnachweis zurück.
    /// </summary>
    /// <param name="bebauungsklasse">Klassifikation der Schutzgüter bzgl. Überflutungsrisiko gemäß Betriebssicherheitsnachweis</param>
    public static double? GetAHA_ZulUeberstauhaeufigkeit(EBebauungsklasse bebauungsklasse, double? oldValue)
    {
      // Defaults per year: Aussengebiete 0.5, Unterkunftsbereich 0.333, Werkstattbereich 0.2 and
      // Schutzbeduerftig 0.1. Benutzerdefiniert returns oldValue unchanged, so the caller keeps
      // its own entry. Unbekannt and any class not listed yield null.
      double? retVal = null;
      switch (bebauungsklasse)
      {
        case EBebauungsklasse.Aussengebiete:
          retVal = 1.0d / 2.0d;
          break;
        case EBebauungsklasse.Unterkunftsbereich:
          retVal = 0.333d;
          break;
        case EBebauungsklasse.Werkstattbereich:
          retVal = 1.0d / 5.0d;
          break;
        case EBebauungsklasse.Schutzbeduerftig:
          retVal = 1.0d / 10.0d;
          break;
        case EBebauungsklasse.Benutzerdefiniert:
          retVal = oldValue;
          break;
        case EBebauungsklasse.Unbekannt:
          retVal = null;
          break;
      }
      return retVal;
    }

    /// <summary>
    ///   Gibt ZulässigeUeberflutungshäufigkeit gem. AHa für Betriebssicherheitsnachweis zurück.
    /// </summary>
    /// <param name="bebauungsklasse">Klassifikation der Schutzgüter bzgl. Überflutungsrisiko gemäß Betriebssicherheitsnachweis</param>
    public static double? GetAHA_ZulUeberflutungshaeufigkeit(EBebauungsklasse bebauungsklasse, double? oldValue)
    {
      // Same scheme for flooding: 0.1, 0.05, 0.033 and 0.02. Each is lower than the surcharge
      // default for the same class, for example Aussengebiete gets 0.1 against 0.5. None has more
      // than 3 decimals, so the property setter's rounding keeps them as they are.
      double? retVal = null;
      switch (bebauungsklasse)
      {
        case EBebauungsklasse.Aussengebiete:
          retVal = 1.0d / 10.0d;
          break;
        case EBebauungsklasse.Unterkunftsbereich:
          retVal = 1.0d / 20.0d;
          break;
        case EBebauungsklasse.Werkstattbereich:
          retVal = 0.033d;
          break;
        case EBebauungsklasse.Schutzbeduerftig:
          retVal = 1.0d / 50.0d;
          break;
        case EBebauungsklasse.Benutzerdefiniert:
          retVal = oldValue;
          break;
        case EBebauungsklasse.Unbekannt:
          retVal = null;
          break;
      }
      return retVal;
    }
    #endregion
  }
}
