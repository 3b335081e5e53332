/*
 * Describes one element chosen for continuous output of its values, with a bool IstKnoten flag and
 * a required parameter set held both as a name and as an ExtranParametersatzDO reference. The
 * setters follow the same pattern of change detection, SetModified, started/changed/finished
 * notifications and validation of the parameter-set reference. Copy2Old and CopyFromOld snapshot
 * and restore the fields, ExecuteDbCommand writes them into a prepared command, and
 * CheckReferences passes the name through SetReferenceName before revalidating. A separate
 * comparer treats entries as equal by name, flag and parameter-set reference.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Enthält alle Elemente, für die eine laufende Ausgabe der Werte erfolgen soll.
  /// </summary>
  [ResultOutput("LaufendeAusgabe", true), DBModel("LaufendeAusgabe", true), Serializable, Description("Enthält alle Elemente, für die eine laufende Ausgabe der Werte erfolgen soll.")]
  public class LaufendeAusgabe : EvdaniaObjektDO
  {
    /// <summary>
    /// A plain flag: setting it neither calls SetModified nor raises notifications, and it is
    /// neither snapshotted by Copy2Old nor written by the database methods.
    /// </summary>
    private bool isViaDiagrammAusgabe;
    public bool IsViaDiagrammAusgabe
    {
      get => isViaDiagrammAusgabe;
      set { isViaDiagrammAusgabe = value; }
    }

    #region Attribute
    #region IstKnoten
    protected bool m_IstKnoten;
    protected bool m_IstKnotenOld;
    [EvdaniaMetaData("LaufendeAusgabe_IstKnoten", -1, false, true, true, false, false, -1, true), Description("Handelt es sich um ein Schachtelement oder ein Transportelement?"), ResultOutput("bool"), DBModel("bool")]
    public bool IstKnoten
    {
      get { return m_IstKnoten; }
      set
      {
        bool notify = false;
        // SetModified and the notifications fire only when the value actually changes.
        if (value != m_IstKnoten)
        {
          SetModified();
          m_IstKnoten = value;
          notify = true;
        }
        if (notify)
        {
          NotifyPropertyChangedStarted(nameof(IstKnoten));
        }
        #region Validierungen
        #endregion

        if (notify)
        {
          NotifyPropertyChanged(nameof(IstKnoten));
          NotifyPropertyChangedFinished(nameof(IstKnoten));
        }
      }
    }
    #endregion IstKnoten

    #region Parametersatz
    protected String m_Parametersatz;
    protected String m_ParametersatzOld;

    [EvdaniaMetaData("LaufendeAusgabe_Parametersatz", -1, false, false, false, false, true, 30, true), Description(""), ResultOutput(30), DBModel(30)]
    public String Parametersatz
    {
      get { return m_Parametersatz; }
      set
			{
				bool notify = false;
				// The property pattern is true only for a non-null evdaniaSystem with TrimEnd set;
				// otherwise trailing whitespace is kept.
				if (evdaniaSystem is { TrimEnd: true } && value != null)
				{
					value = value.TrimEnd();
				}

				if (value != m_Parametersatz)
				{
					SetModified();
					m_Parametersatz = value;
					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted(nameof(Parametersatz));
				}
				// This runs on every assignment, even an unchanged one, and before validation, so
				// the reference rule checks the reference as this call leaves it.
				SetReferenceName(ref m_ParametersatzRef, m_Parametersatz);
				#region Validierungen
				ruleLaufendeAusgabeParametersatzRef.IsValid(this);
				#endregion

				if (notify)
				{
					NotifyPropertyChanged(nameof(Parametersatz));
					NotifyPropertyChanged(nameof(ParametersatzRef));
					NotifyPropertyChangedFinished(nameof(Parametersatz));
				}
			}
    }

    private ExtranParametersatzDO m_ParametersatzRef;
    public static ValidationRule<LaufendeAusgabe> ruleLaufendeAusgabeParametersatzRef;
    [Description("Referenz"), ResultOutput("int?"), DBModel("int?")]
    public ExtranParametersatzDO ParametersatzRef
    {
      get
      {
        return m_ParametersatzRef;
      }
      set
      {
        // A change is detected on the object reference. The name is saved next because
        // SetReference receives m_Parametersatz by ref and may rewrite it, which then also raises
        // a Parametersatz change.
        bool notify = (value != m_ParametersatzRef);
        if (notify)
        {
          NotifyPropertyChangedStarted(nameof(ParametersatzRef));
        }
        String oldParametersatz = m_Parametersatz;
        SetReference<ExtranParametersatzDO>(ref m_ParametersatzRef, ref m_Parametersatz, value);

        #region Validierungen
        ruleLaufendeAusgabeParametersatzRef.IsValid(this);
        #endregion

        if (notify)
        {
          SetModified();
          NotifyPropertyChanged(nameof(ParametersatzRef));
          NotifyPropertyChangedFinished(nameof(ParametersatzRef));
          if (oldParametersatz != m_Parametersatz)
          {
            NotifyPropertyChanged(nameof(Parametersatz));
          }
        }
      }
    }
    #endregion Parametersatz
    #endregion

    #region Methods
    public override int GetHelpId()
    {
      return 0;
    }
    #endregion Methods

    #region Datenbankmethoden

    #region Results
    protected override bool ResultOutput => true;
    protected override string ResultTable => "LaufendeAusgabe";

    private void ExecuteDbCommandResult(DbCommand command)
    {
      command.Parameters["@IstKnoten"].Value = IstKnoten;
      command.Parameters["@Parametersatz"].Value = Parametersatz;
      // An unset reference is written as DBNull, and @Original_Id is filled only when the command
      // defines that parameter.
      if (ParametersatzRef != null)
        command.Parameters["@ParametersatzRef"].Value = ParametersatzRef.Id;
      else
        command.Parameters["@ParametersatzRef"].Value = DBNull.Value;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      command.Parameters["@Id"].Value = Id;
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;
      command.ExecuteNonQuery();
    }
    #endregion Results

    #region Models

    protected override bool ModelOutput => true;

    /// <summary>
    /// Writes the same parameter values as ExecuteDbCommandResult.
    /// </summary>
    private void ExecuteDbCommandStamm(DbCommand command)
    {
      command.Parameters["@IstKnoten"].Value = IstKnoten;
      command.Parameters["@Parametersatz"].Value = Parametersatz;
      if (ParametersatzRef != null)
        command.Parameters["@ParametersatzRef"].Value = ParametersatzRef.Id;
      else
        command.Parameters["@ParametersatzRef"].Value = DBNull.Value;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      command.Parameters["@Id"].Value = Id;
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;
      command.ExecuteNonQuery();
    }
    #endregion Models
    #endregion

    #region allgemeine Methoden
    protected override void Copy2Old()
    {
      m_IstKnotenOld = m_IstKnoten;
      m_ParametersatzOld = m_Parametersatz;
      m_NameOld = m_Name;
      sq = sp;
    }

    protected override void CopyFromOld()
    {
      // Restoring through the setters re-runs trimming, SetModified, notifications,
      // SetReferenceName and the reference rule.
      IstKnoten = m_IstKnotenOld;
      Parametersatz = m_ParametersatzOld;
      this.Name = m_NameOld;
      Kommentar = sq;
    }

    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
        ExecuteDbCommandResult(command);
      else
        ExecuteDbCommandStamm(command);
    }

    static LaufendeAusgabe()
    {
      // Optional = false makes a missing parameter set an error with ErrorLang.EingabeFehlt. The
      // lambda reads the static field only when it is evaluated, which is after this assignment.
      ruleLaufendeAusgabeParametersatzRef =
        new ValidationRule<LaufendeAusgabe>
          (entity =>
            {
              return ruleLaufendeAusgabeParametersatzRef.Validate(entity, entity.m_ParametersatzRef);
            }, 
            new CheckElement[1]
            {
              new CheckReference 
              { 
                Reference = "Parametersatz", Optional = false, 
                Typ = ValidationType.Error, Category = "Extran", ErrorNumber = ErrorLang.EingabeFehlt 
              }
            }, nameof(ruleLaufendeAusgabeParametersatzRef).GetHashCode(), nameof(Parametersatz));
    }

    public override void CheckReferences()
    {
      base.CheckReferences();

      // The stored name goes through SetReferenceName first, so the rule checks the reference
      // belonging to the current name.
      SetReferenceName(ref m_ParametersatzRef, m_Parametersatz);

      ruleLaufendeAusgabeParametersatzRef.IsValid(this);
    }
    #endregion
  }

  /// <summary>
  /// Compares entries by Name, IstKnoten and ParametersatzRef using ==; IsViaDiagrammAusgabe, Id
  /// and Kommentar are ignored.
  /// </summary>
  public class EqualityComparerLaufendendeAusgabe : EqualityComparer<LaufendeAusgabe>
  {
    public override bool Equals(LaufendeAusgabe x, LaufendeAusgabe y)

    {
      if (x.Name == y.Name && x.IstKnoten == y.IstKnoten && x.ParametersatzRef == y.ParametersatzRef)
        return true;
      return false;
    }

    public override int GetHashCode(LaufendeAusgabe obj)
    {
      // The hash uses only Name and IstKnoten, which entries equal under Equals always share, so
      // it stays consistent with Equals. Entries that differ only in ParametersatzRef get the same
      // hash but compare unequal.
      return obj.Name.GetHashCode() + obj.IstKnoten.GetHashCode();
    }
  }

}
