/*
 * Holds the data of one Drossel edge: its type, flow-law coefficient and exponent, a key/value
 * table of water level against flow, and the two manhole references inherited from KanteDO.
 * Setters raise started/changed/finished notifications only on a real change, and the setters that
 * own a static validation rule rerun it; Validate reruns all rules together. The same state is
 * written by name into one of two database commands (result or master data) and mirrored into and
 * out of a DrosselHec transfer object. It is also snapshotted into *Old fields for later restore
 * and exposed by key to output code through GetGipsProperty.
 */
using System;
using Evdania.Extran.Database;
using Evdania.Basestructures;
using System.Reflection;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Simulation;
using ValidationType = Evdania.Basestructures.Enums.ValidationType;
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using Evdania.Extran.Data.HECDataObjects;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// The attributes register the class for result output and the model database under the name
  /// "Drossel", the same name ResultTable returns.
  /// </summary>
  [Serializable, HEConnect(true), Description("")]
  [ResultOutput("Drossel", true), DBModel("Drossel", true)]
  public class DrosselDO : KanteDO, IDrossel, ITabelle
  {
    public DrosselDO()
      : base()
    {
      // Starts with an empty, non-null table, so callers can add rows without creating the
      // collection first; assigning through the setter already runs ruleDrosselTabelle, which
      // passes on an empty table.
      Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
    }

    #region Properties

    /// <summary>
    /// Einstauhöhe im oberen Schacht oder Wasserstandsdifferenz Schacht Oben/Unten
    /// </summary>
    [EvdaniaMetaData("DrosselDO_TypWasserstand", -1, false, true, false, false, false, -1, true)]
    public DrosselDO.ETypWasserstand TypWasserstandEnum
    {
      get
      {
        // The bool field is the only storage: true reads as WasserstandEinstauhoehe and false as
        // Druckdifferenz, so BezogenAufHaltungssohle can never be read back from this property.
        if (TypWasserstand)
          return DrosselDO.ETypWasserstand.WasserstandEinstauhoehe;
        else
          return DrosselDO.ETypWasserstand.Druckdifferenz;
      }
      set
      {
        // Any value other than WasserstandEinstauhoehe stores false, so setting
        // BezogenAufHaltungssohle reads back as Druckdifferenz.
        TypWasserstand = (value == ETypWasserstand.WasserstandEinstauhoehe);
      }
    }

    #endregion

    #region PropertyChanges

    /// <summary>
    /// The enum property has no field of its own, so a change of TypWasserstand is also announced
    /// as TypWasserstandEnum; without it, bindings to the enum would keep showing the old value.
    /// </summary>
    protected override void InternalPropertyChanged(string property)
    {
      base.InternalPropertyChanged(property);
      switch (property)
      {
        case "TypWasserstand":
          NotifyPropertyChanged("TypWasserstandEnum");
          break;
      }
    }

    /// <summary>
    /// interne liefert die Eigenschaften anhand des Strings für die Outputklasse
    /// </summary>
    public override String GetGipsProperty(String content)
    {
      // Stays empty for keys that find nothing, for example maxdurchfluss on a non-tabular Drossel
      // or on an empty table.
      string result = "";
      switch (content)
      {
        case "name":
          result = Name;
          break;
        case "kommentar":
          result = Kommentar;
          break;
        case "maxdurchfluss":
          // Takes the value of the last table row rather than searching all rows; rows (0.5,
          // 0.020) and (1.2, 0.0456) give 0.0456, formatted to three decimals as 0.046 with the
          // separator from nfiNetzplan.
          if (Typ == EDrossel.Tabellarisch && Tabelle != null && Tabelle.Count > 0)
          {
            EvdaniaKeyValuePair<double, double> item = Tabelle[Tabelle.Count - 1];
            double value = item.Value;
            return value.ToString("0.000", nfiNetzplan);
          }
          break;
        case "zt1":
          result = Zusatztext1forMap;
          break;
        case "zt2":
          result = Zusatztext2forMap;
          break;
        default:
          // Any other key is looked up as an exact, case-sensitive public property name of the
          // runtime type; an unknown name and a null property value both give an empty string.
          PropertyInfo pi = this.GetType().GetProperty(content);
          if (pi != null)
            result = pi.GetValue(this, null)?.ToString() ?? "";
          break;
      }
      return result;
    }

    #endregion

    #region Validation

    /// <summary>
    /// Used by ruleDrosselTyp: a tabular Drossel needs at least one row, and every other type
    /// passes whatever the table holds.
    /// </summary>
    public bool CheckDrosseltyp()
    {
      if (Typ == EDrossel.Tabellarisch)
      {
        if (m_Tabelle == null) return false;
        if (m_Tabelle.Count < 1) return false;
      }
      return true;
    }

    /// <summary>
    /// Keys are compared after formatting to three decimals, so 1.0004 and 1.0001 both become 1.000
    /// and count as the same water level; the first repeat fails the check. Non-tabular types, a
    /// null table and an empty table pass.
    /// </summary>
    private bool CheckGleicherWasserstandTabellarisch()
    {
      if (Typ == EDrossel.Tabellarisch && Tabelle!=null)
      {
        HashSet<string> checkHash = new HashSet<string>();
        for (int i = 0; i < Tabelle.Count; i++)
        {
          string key = Tabelle[i].Key.ToString("F3");
          if(!checkHash.Contains(key))
          {
            checkHash.Add(key);
          }
          else
          {
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Passes the raw integer of Typ together with the EDrossel type, so the base check judges the
    /// stored number against that enum.
    /// </summary>
    public bool CheckDrosselTypEnum()
    {
      return base.CheckEnum((int)Typ, typeof(EDrossel));
    }

    #endregion

    #region Methoden

    /// <summary>
    /// Compares by type identity, so only LineString itself qualifies; subclasses such as
    /// LinearRing return false.
    /// </summary>
    public override bool CanBeCreatedFrom(Type geometryType)
    {
      if (geometryType == typeof(LineString))
        return true;
      else
        return false;
    }

    protected override double? HoeheOben
    {
      get
      {
        // Without an upper manhole reference this is null, and the lifted addition keeps the
        // result null; Sohlhoehe 100.50 plus Sohlabstand 0.30 gives 100.80.
        double? sohleOben = SchachtObenRef?.Sohlhoehe;
        double abstand = Sohlabstand;
        return sohleOben + abstand;
      }
    }

    protected override double? HoeheUnten
    {
      get
      {
        // One Sohlabstand serves both ends, so both heights sit the same distance above their own
        // manhole floors.
        double? sohleUnten = SchachtUntenRef?.Sohlhoehe;
        double abstand = Sohlabstand;
        return sohleUnten + abstand;
      }
    }

    #endregion

    #region IExtranObjektInterfaceProvider Members

    public override int GetHelpId()
    {
      return 0;
    }

    #endregion

    #region IDrossel Members
    /// <summary>
    /// Typ der Drossel (Konstant; Ziffer: Wert, QT-Tabelle: Drosselverhalten über Tabelle angegeben)
    /// </summary>
    [DBModel("EDrossel")]
    [ResultOutput("EDrossel")]
    [Description("Drosseltyp")]
    [EvdaniaMetaData("DrosselDO_Typ", -1, false, true, false, false, false, -1, true)]
    public EDrossel Typ
    {
      get { return m_Typ; }
      set
      {
        // Gate flag: notifications fire only on a real change, but the rule below runs on every
        // assignment, so assigning the same Typ again still refreshes its warnings.
        bool customGateNotifyAndStartedEventsKey = false;
        if (value != m_Typ)
        {
          SetModified();
          m_Typ = value;
          customGateNotifyAndStartedEventsKey = true;
        }

        // Started is raised after the field already holds the new value, so handlers see it.
        if (customGateNotifyAndStartedEventsKey)
          NotifyPropertyChangedStarted("Typ");

        // Both conditions of this rule depend on Typ: switching to tabular while the table is
        // empty raises the CheckDrosseltyp warning.
        ruleDrosselTyp.IsValid(this);

        if (customGateNotifyAndStartedEventsKey)
        {
          NotifyPropertyChanged("Typ");
          NotifyPropertyChangedFinished("Typ");
        }
      }
    }

    /// <summary>
    /// Wenn 'true' ist, dann ist Drossel eine Rückschlagklappe (Wirkungsrichtung ist unten nach oben)
    /// </summary>
    [DBModel("bool")]
    [ResultOutput("bool")]
    [Description("Rückschlagklappe")]
    [EvdaniaMetaData("DrosselDO_Rueckschlagklappe", -1, false, true, false, false, false, -1, true)]
    public bool Rueckschlagklappe
    {
      get { return m_Rueckschlagklappe; }
      set
      {
        // Same gate pattern as Typ, but no rule is tied to this value, so nothing is revalidated.
        bool customGateNotifyAndStartedEventsKey = false;
        if (value != m_Rueckschlagklappe)
        {
          SetModified();
          m_Rueckschlagklappe = value;
          customGateNotifyAndStartedEventsKey = true;
        }

        if (customGateNotifyAndStartedEventsKey)
          NotifyPropertyChangedStarted("Rueckschlagklappe");



        if (customGateNotifyAndStartedEventsKey)
        {
          NotifyPropertyChanged("Rueckschlagklappe");
          NotifyPropertyChangedFinished("Rueckschlagklappe");
        }
      }
    }

    /// <summary>
    /// Abstand der Drosselsohle über Sohle des Schachtes
    /// </summary>
    [DBModel("double")]
    [Unit("m", "m", "Meter ")]
    [ResultOutput("double")]
    [Description("Abstand Drossel über Schachtsohle")]
    [EvdaniaMetaData("DrosselDO_Sohlabstand", -1, false, true, false, false, false, -1, true)]
    public double Sohlabstand
    {
      get { return m_Sohlabstand; }
      set
      {
        // A change here shifts both HoeheOben and HoeheUnten; the setter raises no notification
        // for those heights.
        bool customGateNotifyAndStartedEventsKey = false;
        if (value != m_Sohlabstand)
        {
          SetModified();
          m_Sohlabstand = value;
          customGateNotifyAndStartedEventsKey = true;
        }

        if (customGateNotifyAndStartedEventsKey)
          NotifyPropertyChangedStarted("Sohlabstand");



        if (customGateNotifyAndStartedEventsKey)
        {
          NotifyPropertyChanged("Sohlabstand");
          NotifyPropertyChangedFinished("Sohlabstand");
        }
      }
    }

    /// <summary>
    /// Exponent für Typ der Einsteckdrossel ('(x hoch exponent) * koeffizient')
    /// </summary>
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("Durchfluss = Koeffizient * (x hoch Exponent)")]
    [EvdaniaMetaData("DrosselDO_Exponent", -1, true, true, false, false, false, -1, true)]
    public double? Exponent
    {
      get { return m_Exponent; }
      set
      {
        // Null is a legal value; null against null counts as unchanged, null against a number as a
        // change.
        bool customGateNotifyAndStartedEventsKey = false;
        if (value != m_Exponent)
        {
          SetModified();
          m_Exponent = value;
          customGateNotifyAndStartedEventsKey = true;
        }

        if (customGateNotifyAndStartedEventsKey)
          NotifyPropertyChangedStarted("Exponent");

        // Warns only when Typ is Funktional and no exponent is set.
        ruleDrosselExponent.IsValid(this);

        if (customGateNotifyAndStartedEventsKey)
        {
          NotifyPropertyChanged("Exponent");
          NotifyPropertyChangedFinished("Exponent");
        }
      }
    }

    /// <summary>
    /// Koeffizient für Typ der Einsteckdrossel ('(x hoch exponent) * koeffizient')
    /// </summary>
    [DBModel("double")]
    [ResultOutput("double")]
    [Description("Durchfluss = Koeffizient * (x hoch Exponent)")]
    [EvdaniaMetaData("DrosselDO_Koeffizient", -1, true, true, false, false, false, -1, true)]
    public double? Koeffizient
    {
      get { return m_Koeffizient; }
      set
      {
        bool customGateNotifyAndStartedEventsKey = false;
        if (value != m_Koeffizient)
        {
          SetModified();
          m_Koeffizient = value;
          customGateNotifyAndStartedEventsKey = true;
        }

        if (customGateNotifyAndStartedEventsKey)
          NotifyPropertyChangedStarted("Koeffizient");

        // Warns when the value is not strictly above zero, since boundaries are excluded (0.0
        // fails), and when Typ is Funktional with no value.
        ruleDrosselKoeffizient.IsValid(this);

        if (customGateNotifyAndStartedEventsKey)
        {
          NotifyPropertyChanged("Koeffizient");
          NotifyPropertyChangedFinished("Koeffizient");
        }
      }
    }

    /// <summary>
    /// Tabelle mit QSKorrektur; Key ist Wasserstandsdifferenz bzw. Einstauhöhe; nur wenn Typ = QS-Tabelle
    /// </summary>
    [EvdaniaMetaData("DrosselDO_Tabelle", -1, false, false, false, false, false, -1, true)]
    [Description("Tabelle; Key Wasserstandsdifferenz oder Einstauhöhe; Value Durchfluss; abhängig von TypWasserstand")]
    public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle
    {
      get { return m_Tabelle; }
      set
      {
        bool customGateNotifyAndStartedEventsKey = false;
        // Compares by reference: a different instance holding the same rows still counts as a
        // change, while editing rows of the current instance never reaches this setter.
        if (value != m_Tabelle)
        {
          m_Tabelle = value;
          customGateNotifyAndStartedEventsKey = true;
        }

        if (customGateNotifyAndStartedEventsKey)
          NotifyPropertyChangedStarted("Tabelle");

        // Checks repeated keys in the collection being assigned; later row edits inside it do not
        // pass through here.
        ruleDrosselTabelle.IsValid(this);

        if (customGateNotifyAndStartedEventsKey)
        {
          NotifyPropertyChanged("Tabelle");
          NotifyPropertyChangedFinished("Tabelle");
        }
      }
    }

    /// <summary>
    /// Informationen zur Tabelle
    /// </summary>
    [EvdaniaMetaData("DrosselDO_NameTabelle", -1, false, false, false, false, false, -1, true)]
    [Description("")]
    public string NameTabelle
    {
      get { return m_NameTabelle; }
      set
      {
        // Plain text with the gate pattern; no rule applies.
        bool customGateNotifyAndStartedEventsKey = false;
        if (value != m_NameTabelle)
        {
          m_NameTabelle = value;
          customGateNotifyAndStartedEventsKey = true;
        }

        if (customGateNotifyAndStartedEventsKey)
          NotifyPropertyChangedStarted("NameTabelle");



        if (customGateNotifyAndStartedEventsKey)
        {
          NotifyPropertyChanged("NameTabelle");
          NotifyPropertyChangedFinished("NameTabelle");
        }
      }
    }

    /// <summary>
    /// Wenn true, wird die Tabelle in X über Einstauhöhe erklärt, ansonsten über die
    /// Wasserstandsdifferenz zwischen Drosselober- und Drosselunterstrom.
    /// </summary>
    [DBModel("bool")]
    [ResultOutput("bool")]
    [Description("Einstauhöhe im oberen Schacht oder Wasserstandsdifferenz Schacht Oben/Unten")]
    [EvdaniaMetaData("DrosselDO_TypWasserstand", -1, false, true, false, false, false, -1, true)]
    public bool TypWasserstand
    {
      get { return m_TypWasserstand; }
      set
      {
        // The backing field starts as true, so a new Drossel reads its table keys as Einstauhöhe
        // until this is set to false.
        bool customGateNotifyAndStartedEventsKey = false;
        if (value != m_TypWasserstand)
        {
          SetModified();
          m_TypWasserstand = value;
          customGateNotifyAndStartedEventsKey = true;
        }

        if (customGateNotifyAndStartedEventsKey)
          NotifyPropertyChangedStarted("TypWasserstand");



        if (customGateNotifyAndStartedEventsKey)
        {
          NotifyPropertyChanged("TypWasserstand");
          NotifyPropertyChangedFinished("TypWasserstand");
        }
      }
    }

    /// <summary>
    /// Current value and snapshot; the *Old fields are written only by Copy2Old and read only by
    /// CopyFromOld.
    /// </summary>
    protected EDrossel m_Typ;
    protected EDrossel m_TypOld;
    /// <summary>
    /// Static and shared by all instances; the lambda names the field it is being assigned to,
    /// which works because it runs only after the initializer has finished. Both checks are
    /// warnings tied to the property Typ.
    /// </summary>
    public static ValidationRule<DrosselDO> ruleDrosselTyp = new ValidationRule<DrosselDO>(
        (DrosselDO entity) => ruleDrosselTyp.Validate(entity, entity.Typ),
        CheckElement.New(new CheckCondition<DrosselDO> { Condition = Me => Me.CheckDrosseltyp(), Message = EvdaniaObjektDO.GetResourceString("DrosselDO_Typ_ConditionValidator1"), Typ = ValidationType.Warning, Category = "Extran" },
                         new CheckCondition<DrosselDO> { Condition = Me => Me.CheckDrosselTypEnum(), Message = EvdaniaObjektDO.GetResourceString("DrosselDO_Typ_ConditionValidator2"), Typ = ValidationType.Warning, Category = "Extran" }),
    "ruleDrosselTyp".GetHashCode(), "Typ");

    /// <summary>
    /// Wenn ‚true’ ist, dann ist Drossel eine Rückschlagklappe (Wirkungsrichtung ist unten nach oben)
    /// </summary>
    protected bool m_Rueckschlagklappe;
    /// <summary>
    /// Wenn ‚true’ ist, dann ist Drossel eine Rückschlagklappe (Wirkungsrichtung ist unten nach oben)
    /// </summary>
    protected bool m_RueckschlagklappeOld;

    protected double m_Sohlabstand;
    protected double m_SohlabstandOld;

    /// <summary>
    /// Exponent für Typ der Einsteckdrossel (Durchfluss = koeffizient * (x hoch Exponent))
    /// </summary>
    protected double? m_Exponent;
    /// <summary>
    /// Exponent für Typ der Einsteckdrossel (Durchfluss = Koeffizient * (x hoch Exponent))
    /// </summary>
    protected double? m_ExponentOld;
    /// <summary>
    /// Exponent may stay null unless Typ is Funktional.
    /// </summary>
    public static ValidationRule<DrosselDO> ruleDrosselExponent = new ValidationRule<DrosselDO>(
        (DrosselDO entity) => ruleDrosselExponent.Validate(entity, entity.Exponent),
        CheckElement.New(new CheckCondition<DrosselDO> { Condition = Me => Me.Typ != EDrossel.Funktional || Me.Exponent.HasValue, Message = EvdaniaObjektDO.GetResourceString("DrosselDO_Exponent_ConditionValidator1"), Typ = ValidationType.Warning, Category = "Extran" }),
    "ruleDrosselExponent".GetHashCode(), "Exponent");

    /// <summary>
    /// Koeffizient für Typ der Einsteckdrossel (Durchfluss = Koeffizient * (x hoch Exponent))
    /// </summary>
    protected double? m_Koeffizient;
    /// <summary>
    /// Koeffizient für Typ der Einsteckdrossel (Durchfluss = Koeffizient * (x hoch Exponent))
    /// </summary>
    protected double? m_KoeffizientOld;
    /// <summary>
    /// Two checks: a strict lower bound of zero on the value, and presence of a value when Typ is
    /// Funktional.
    /// </summary>
    public static ValidationRule<DrosselDO> ruleDrosselKoeffizient = new ValidationRule<DrosselDO>(
        (DrosselDO entity) => ruleDrosselKoeffizient.Validate(entity, entity.Koeffizient),
        CheckElement.New(new CheckDouble{Lower = 0.0, IncludeBoundaries = false, Typ = ValidationType.Warning },
        new CheckCondition<DrosselDO> { Condition = Me => Me.Typ != EDrossel.Funktional || Me.Koeffizient.HasValue, Message = EvdaniaObjektDO.GetResourceString("DrosselDO_Koeffizient_ConditionValidator1"), Typ = ValidationType.Warning, Category = "Extran" }),
    "ruleDrosselKoeffizient".GetHashCode(), "Koeffizient");

    /// <summary>
    /// Tabelle mit QSKorrektur; Key ist Wasserstandsdifferenz; nur wenn Typ = QS-Tabelle
    /// </summary>
    protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_Tabelle;
    /// <summary>
    /// Single warning for repeated table keys, delegated to CheckGleicherWasserstandTabellarisch.
    /// </summary>
    public static ValidationRule<DrosselDO> ruleDrosselTabelle = new ValidationRule<DrosselDO>(
        (DrosselDO entity) => ruleDrosselTabelle.Validate(entity, entity.Tabelle),
        CheckElement.New(new CheckCondition<DrosselDO> { Condition = Me => Me.CheckGleicherWasserstandTabellarisch(), Message = EvdaniaObjektDO.GetResourceString("DrosselDO_Tabelle_ConditionValidator1"), Category = "EXTRAN", Typ = ValidationType.Warning }),
    "ruleDrosselTabelle".GetHashCode(), "Tabelle");

    /// <summary>
    /// Informationen zur Tabelle
    /// </summary>
    protected string m_NameTabelle;

    /// <summary>
    /// Wenn true, wird die Tabelle in X über Einstauhöhe erklärt, ansonsten über die
    /// Wasserstandsdifferenz zwischen Drosselober- und Drosselunterstrom.
    /// </summary>
    protected bool m_TypWasserstand = true;
    /// <summary>
    /// Wenn true, wird die Tabelle in X über Einstauhöhe erklärt, ansonsten über die
    /// Wasserstandsdifferenz zwischen Drosselober- und Drosselunterstrom.
    /// </summary>
    protected bool m_TypWasserstandOld;

    #endregion

    /// <summary>
    /// Uses &amp;= instead of &amp;&amp;, so every rule runs and records its messages even after an
    /// earlier one fails; the result is true only if the base validation and all five rules pass.
    /// </summary>
    public override bool Validate()
    {
      bool result = base.Validate();
      result &= ruleDrosselTyp.IsValid(this);
      result &= ruleDrosselExponent.IsValid(this);
      result &= ruleDrosselKoeffizient.IsValid(this);
      result &= ruleDrosselTabelle.IsValid(this);
      result &= ruleDrossel.IsValid(this);
      return result;
    }

    /// <summary>
    /// Class-level validation adds only ruleDrossel on top of the base; the property rules run in
    /// Validate.
    /// </summary>
    public override bool ValidateClass()
    {
      bool result = base.ValidateClass();
      result &= ruleDrossel.IsValid(this);
      return result;
    }


    /// <summary>
    /// Fixed to true, so this type always takes part in result output.
    /// </summary>
    protected override bool ResultOutput
    {
      get { return true; }
    }

    protected override string ResultTable
    {
      get { return "Drossel"; }
    }

    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {
      command.Parameters["@Typ"].Value = this.Typ;
      command.Parameters["@Rueckschlagklappe"].Value = this.Rueckschlagklappe;
      command.Parameters["@Sohlabstand"].Value = this.Sohlabstand;
      command.Parameters["@Exponent"].Value = this.Exponent;
      command.Parameters["@Koeffizient"].Value = this.Koeffizient;
      command.Parameters["@TypWasserstand"].Value = this.TypWasserstand;
      command.Parameters["@SchachtOben"].Value = this.SchachtOben;
      // A missing manhole object is written as DBNull; otherwise its Id goes next to the
      // SchachtOben value.
      if (this.SchachtObenRef != null)
        command.Parameters["@SchachtObenRef"].Value = this.SchachtObenRef.Id;
      else
        command.Parameters["@SchachtObenRef"].Value = DBNull.Value;
      command.Parameters["@SchachtUnten"].Value = this.SchachtUnten;
      if (this.SchachtUntenRef != null)
        command.Parameters["@SchachtUntenRef"].Value = this.SchachtUntenRef.Id;
      else
        command.Parameters["@SchachtUntenRef"].Value = DBNull.Value;

      command.Parameters["@DurchflussTrocken"].Value = this.DurchflussTrocken;

      command.Parameters["@Ereignisbilanzierung"].Value = this.Ereignisbilanzierung;
      command.Parameters["@EreignisGrenzwertEnde"].Value = this.EreignisGrenzwertEnde;
      command.Parameters["@EreignisGrenzwertAnfang"].Value = this.EreignisGrenzwertAnfang;
      command.Parameters["@EreignisTrenndauer"].Value = this.EreignisTrenndauer;
      command.Parameters["@EreignisIndividuell"].Value = this.EreignisIndividuell;
      command.Parameters["@Zusatztext1"].Value = this.Zusatztext1;
      command.Parameters["@Zusatztext2"].Value = this.Zusatztext2;
      command.Parameters["@Geometry"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(this.Geometry);
      command.Parameters["@Planungsstatus"].Value = this.Planungsstatus;
      command.Parameters["@Name"].Value = this.Name;
      command.Parameters["@Id"].Value = this.Id;
      command.Parameters["@Kommentar"].Value = this.Kommentar;

      command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);

      // Set only when the command defines this parameter, so the same method serves commands with
      // and without it.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = this.Id;

      // Runs right away; the command is not disposed here and stays with the caller.
      command.ExecuteNonQuery();
    }

    /// <summary>
    /// Fixed to true as well, so the master data command is written too.
    /// </summary>
    protected override bool ModelOutput
    {
      get { return true; }
    }

    /// <summary>
    /// Master data counterpart of ExecuteDbCommandResult, writing Material, Color, ColorIndex and
    /// ColorLayerName as well, but not DurchflussTrocken.
    /// </summary>
    private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
    {
      command.Parameters["@Typ"].Value = this.Typ;
      command.Parameters["@Rueckschlagklappe"].Value = this.Rueckschlagklappe;
      command.Parameters["@Sohlabstand"].Value = this.Sohlabstand;
      command.Parameters["@Exponent"].Value = this.Exponent;
      command.Parameters["@Koeffizient"].Value = this.Koeffizient;
      command.Parameters["@TypWasserstand"].Value = this.TypWasserstand;
      command.Parameters["@SchachtOben"].Value = this.SchachtOben;
      if (this.SchachtObenRef != null)
        command.Parameters["@SchachtObenRef"].Value = this.SchachtObenRef.Id;
      else
        command.Parameters["@SchachtObenRef"].Value = DBNull.Value;
      command.Parameters["@SchachtUnten"].Value = this.SchachtUnten;
      if (this.SchachtUntenRef != null)
        command.Parameters["@SchachtUntenRef"].Value = this.SchachtUntenRef.Id;
      else
        command.Parameters["@SchachtUntenRef"].Value = DBNull.Value;
      command.Parameters["@Ereignisbilanzierung"].Value = this.Ereignisbilanzierung;
      command.Parameters["@EreignisGrenzwertEnde"].Value = this.EreignisGrenzwertEnde;
      command.Parameters["@EreignisGrenzwertAnfang"].Value = this.EreignisGrenzwertAnfang;
      command.Parameters["@EreignisTrenndauer"].Value = this.EreignisTrenndauer;
      command.Parameters["@Material"].Value = this.Material;
      command.Parameters["@EreignisIndividuell"].Value = this.EreignisIndividuell;
      command.Parameters["@Zusatztext1"].Value = this.Zusatztext1;
      command.Parameters["@Zusatztext2"].Value = this.Zusatztext2;
      command.Parameters["@Geometry"].Value = Evdania.Extran.Database.BLOBConverter.ToBLOB(this.Geometry);
      command.Parameters["@Planungsstatus"].Value = this.Planungsstatus;
      command.Parameters["@Color"].Value = this.Color;
      command.Parameters["@ColorIndex"].Value = this.ColorIndex;
      command.Parameters["@ColorLayerName"].Value = this.ColorLayerName;
      command.Parameters["@Name"].Value = this.Name;
      command.Parameters["@Id"].Value = this.Id;
      command.Parameters["@Kommentar"].Value = this.Kommentar;

      command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);

      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = this.Id;

      command.ExecuteNonQuery();
    }

    /// <summary>
    /// Copies current values, inherited ones included, into the *Old fields; this must run before
    /// CopyFromOld, or the restore writes whatever those fields still hold, initially their
    /// defaults.
    /// </summary>
    protected override void Copy2Old()
    {
      m_TypOld = m_Typ;
      m_RueckschlagklappeOld = m_Rueckschlagklappe;
      m_SohlabstandOld = m_Sohlabstand;
      m_ExponentOld = m_Exponent;
      m_KoeffizientOld = m_Koeffizient;
      m_TypWasserstandOld = m_TypWasserstand;
      m_SchachtObenOld = m_SchachtOben;
      m_SchachtUntenOld = m_SchachtUnten;
      m_EreignisbilanzierungOld = m_Ereignisbilanzierung;
      m_EreignisGrenzwertEndeOld = m_EreignisGrenzwertEnde;
      m_EreignisGrenzwertAnfangOld = m_EreignisGrenzwertAnfang;
      m_EreignisTrenndauerOld = m_EreignisTrenndauer;
      m_MaterialOld = m_Material;
      m_EreignisIndividuellOld = m_EreignisIndividuell;
      m_Zusatztext1Old = m_Zusatztext1;
      m_Zusatztext2Old = m_Zusatztext2;
      m_GeometryOld = m_Geometry;
      m_PlanungsstatusOld = m_Planungsstatus;
      m_ColorOld = m_Color;
      m_ColorIndexOld = m_ColorIndex;
      m_ColorLayerNameOld = m_ColorLayerName;
      m_NameOld = m_Name;
      m_KommentarOld = m_Kommentar;
    }

    /// <summary>
    /// Restores through the setters rather than the fields, so each value that differs marks the
    /// object modified, raises notifications and reruns its rule; Typ is revalidated here while
    /// Exponent and Koeffizient still hold their current values.
    /// </summary>
    protected override void CopyFromOld()
    {
      this.Typ = m_TypOld;
      this.Rueckschlagklappe = m_RueckschlagklappeOld;
      this.Sohlabstand = m_SohlabstandOld;
      this.Exponent = m_ExponentOld;
      this.Koeffizient = m_KoeffizientOld;
      this.TypWasserstand = m_TypWasserstandOld;
      this.SchachtOben = m_SchachtObenOld;
      this.SchachtUnten = m_SchachtUntenOld;
      this.Ereignisbilanzierung = m_EreignisbilanzierungOld;
      this.EreignisGrenzwertEnde = m_EreignisGrenzwertEndeOld;
      this.EreignisGrenzwertAnfang = m_EreignisGrenzwertAnfangOld;
      this.EreignisTrenndauer = m_EreignisTrenndauerOld;
      this.Material = m_MaterialOld;
      this.EreignisIndividuell = m_EreignisIndividuellOld;
      this.Zusatztext1 = m_Zusatztext1Old;
      this.Zusatztext2 = m_Zusatztext2Old;
      this.Geometry = m_GeometryOld;
      this.Planungsstatus = m_PlanungsstatusOld;
      this.Color = m_ColorOld;
      this.ColorIndex = m_ColorIndexOld;
      this.ColorLayerName = m_ColorLayerNameOld;
      this.Name = m_NameOld;
      this.Kommentar = m_KommentarOld;
    }

    /// <summary>
    /// ResultOutputAttribute selects the result writer; every other attribute type falls through to
    /// the master data writer.
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
    {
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
    /// Object-level rule raised as an error instead of a warning, tied to Name with an empty
    /// property name; its check CheckSteuerungMessdaten is not defined in this class.
    /// </summary>
    public static ValidationRule<DrosselDO> ruleDrossel = new ValidationRule<DrosselDO>(
        (DrosselDO entity) => ruleDrossel.Validate(entity, entity.Name),
        CheckElement.New(new CheckCondition<DrosselDO> { Condition = Me => Me.CheckSteuerungMessdaten(), Message = EvdaniaObjektDO.GetResourceString("DrosselDO_CV_ConditionClassValidator1"), Category = "EXTRAN", Typ = ValidationType.Error }),
    "ruleDrossel".GetHashCode(), "");

    /// <summary>
    /// Public and mutable; GipsNo returns it, so changing it affects every instance.
    /// </summary>
    public static short GIPSNO = 12;

    /// <summary>
    /// Name prefix handed out by GetNewNamePrefix.
    /// </summary>
    public static string NewNamePrefix = "D";

    #region HECDataObjects
    /// <summary>
    /// Returns false and changes nothing when the transfer object is not a DrosselHec; otherwise
    /// values go through the setters, so changes are marked, notified and revalidated.
    /// </summary>
    public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
    {
      DrosselHec hec = itwhhec as DrosselHec;
      if(hec == null)
      {
        return false;
      }
      Typ = hec.Typ;
      Rueckschlagklappe = hec.Rueckschlagklappe;
      Sohlabstand = hec.Sohlabstand;
      Exponent = hec.Exponent;
      Koeffizient = hec.Koeffizient;
      // A null table in the transfer object keeps the current table. Otherwise a fresh collection
      // is assigned first, so ruleDrosselTabelle runs on it while still empty, and the rows are
      // then copied in as new pairs.
      if(hec.Tabelle != null)
      {
        Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
        hec.Tabelle.ForEach(ent => Tabelle.Add(new EvdaniaKeyValuePair<double, double>(ent.Key, ent.Value)));
      }
      TypWasserstand = hec.TypWasserstand;
      SchachtOben = hec.SchachtOben;
      SchachtUnten = hec.SchachtUnten;
      Material = hec.Material;
      Zusatztext1 = hec.Zusatztext1;
      Zusatztext2 = hec.Zusatztext2;
      this.Planungsstatus = hec.Planungsstatus;
      this.Name = hec.Name;
      // Id and LastModified are taken over too, so this object takes on the identity of the
      // transfer object.
      this.Id = hec.Id;
      this.Kommentar = hec.Kommentar;
      this.LastModified = hec.LastModified;
      // Only the first geometry interface the runtime type matches is copied: point coordinates
      // directly, line and multipolygon geometry through their converters.
      if (this is IPunctualGeometry thisPunct && itwhhec is IPunctualGeometryHec thisPunctHec)
      {
        thisPunct.XKoordinate = thisPunctHec.XKoordinate;
        thisPunct.YKoordinate = thisPunctHec.YKoordinate;
      }
      else if (this is ILineGeometry thisLine && hec is ILineGeometryHec thisLineHec)
      {
        HECConverterLineGeometry.Set(thisLine, thisLineHec);
      }
      else if (this is IMultiPolygonGeometry && hec is IMultiPolygonGeometryHec mulPolHec)
      {
        IMultiPolygonGeometry mulPol = (IMultiPolygonGeometry)this;
        HECConverterMultiPolygonGeometry.Set(mulPol, mulPolHec, false);
      }
      return true;
    }


    public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
    {
      // Builds a new transfer object on each call; rows become new KeyValuePairHec objects, so the
      // result shares no pairs with this object.
      DrosselHec hec = new DrosselHec();
      hec.Typ = Typ;
      hec.Rueckschlagklappe = Rueckschlagklappe;
      hec.Sohlabstand = Sohlabstand;
      hec.Exponent = Exponent;
      hec.Koeffizient = Koeffizient;
      // With a null table, hec.Tabelle keeps whatever value DrosselHec gives it on creation.
      if (Tabelle != null)
      {
        hec.Tabelle = new List<KeyValuePairHec<double, double>>();
        Tabelle.ForEach(ent => hec.Tabelle.Add(new KeyValuePairHec<double, double>(ent.Key, ent.Value)));
      }
      hec.TypWasserstand = TypWasserstand;
      hec.SchachtOben = SchachtOben;
      hec.SchachtUnten = SchachtUnten;
      hec.Material = Material;
      hec.Zusatztext1 = Zusatztext1;
      hec.Zusatztext2 = Zusatztext2;
      hec.Planungsstatus = this.Planungsstatus;
      hec.Name = this.Name;
      hec.Id = this.Id;
      hec.Kommentar = this.Kommentar;
      hec.LastModified = this.LastModified;

      // Same first-match order as SetFromDataObjectHecGenerated, copying geometry the other way
      // round.
      if (this is IPunctualGeometry thisPunct && hec is IPunctualGeometryHec hecPunct)
      {
        hecPunct.XKoordinate = thisPunct.XKoordinate;
        hecPunct.YKoordinate = thisPunct.YKoordinate;
      }
      else if (this is ILineGeometry thisLine && hec is ILineGeometryHec hecLine)
      {
        HECConverterLineGeometry.Get(thisLine, hecLine);
      }
      else if (this is IMultiPolygonGeometry thisMultiPol && hec is IMultiPolygonGeometryHec hecMultiPol)
      {
        HECConverterMultiPolygonGeometry.Get(thisMultiPol, hecMultiPol);
      }
      return hec;
    }
    #endregion

    public override short GipsNo
    {
      get
      {
        return GIPSNO;
      }
    }

    public override string GetNewNamePrefix()
    {
      return NewNamePrefix;
    }

    /// <summary>
    /// Enum view of TypWasserstand; its integer values do not follow the bool, since 0
    /// (WasserstandEinstauhoehe) stands for true.
    /// </summary>
    public enum ETypWasserstand : int
    {
      WasserstandEinstauhoehe = 0,
      Druckdifferenz = 1,
      // Names the ISYBAU XML import and export (054) use
      BezogenAufHaltungssohle = 2,
    }

  }
}
