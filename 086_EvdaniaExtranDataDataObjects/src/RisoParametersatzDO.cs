/*
 * Data object for a parameter set: a time-step length, two pipe names, a list of shaft names and a
 * list of water levels. Setters mark the object modified and notify only on a real change. The two
 * pipe-name setters also run a static 256-character length rule on every assignment. Saving goes
 * through ExecuteDbCommand, which picks the result routine or the model routine by attribute type;
 * both fill the same parameters, store the lists as BLOBs and execute the command. Copy2Old and
 * CopyFromOld save and restore the editable values, including the base-class Name and Kommentar.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using static Evdania.Business.Framework.ValidationRule<
    Evdania.Extran.Data.DataObjects.RisoParametersatzDO>;
using static Evdania.Basestructures.Enums.ValidationType;
using System.Collections.Generic;

namespace Evdania.Extran.Data.DataObjects
{
  [System.Serializable]
  [System.ComponentModel.Description( "" )]
  [Evdania.Extran.Database.ResultOutputAttribute( "RisoParametersatz", true )]
  [Evdania.Extran.Database.DBModelAttribute( "RisoParametersatz", true )]
  public class RisoParametersatzDO : EvdaniaObjektDO
  {
    #region fields

    protected double m_LaengeZeitschritt;
    protected double m_LaengeZeitschrittOld;
    protected string m_NamedPipeLesen;
    protected string m_NamedPipeLesenOld;
    /// <summary>
    /// Static, so one rule instance is shared by all objects; it is assigned in the static
    /// constructor.
    /// </summary>
    public static Evdania.Business.Framework.ValidationRule<RisoParametersatzDO> ruleRisoParametersatzNamedPipeLesen;
    protected string m_NamedPipeSchreiben;
    protected string m_NamedPipeSchreibenOld;
    public static Evdania.Business.Framework.ValidationRule<RisoParametersatzDO> ruleRisoParametersatzNamedPipeSchreiben;
    /// <summary>
    /// Each list has an Old field, and the Old field holds the same list instance once Copy2Old has
    /// run.
    /// </summary>
    protected List<string> m_ListeSchacht;
    protected List<string> m_ListeSchachtOld;
    protected List<double> m_ListeWasserstand;
    protected List<double> m_ListeWasserstandOld;

    #endregion fields

    #region constructors

    public RisoParametersatzDO()
    {
    }

    static RisoParametersatzDO()
    {
            // The lambda refers to the static field it is being assigned to. This works because
            // the lambda body runs only when the rule is evaluated, after the assignment has
            // finished. The check is a length limit of 256 with severity Error, matching the 256
            // in the property's attributes.
            ruleRisoParametersatzNamedPipeLesen =
        new Evdania.Business.Framework.ValidationRule<Evdania.Extran.Data.DataObjects.RisoParametersatzDO>( ( entity ) => {return ruleRisoParametersatzNamedPipeLesen.Validate(entity, entity.NamedPipeLesen );}, new Evdania.Business.Framework.CheckElement[] { new Evdania.Business.Framework.CheckLength() {Laenge=256, Typ=Evdania.Basestructures.Enums.ValidationType.Error } }, "ruleRisoParametersatzNamedPipeLesen".GetHashCode( ), "NamedPipeLesen" );
            ruleRisoParametersatzNamedPipeSchreiben =
        new Evdania.Business.Framework.ValidationRule<Evdania.Extran.Data.DataObjects.RisoParametersatzDO>( ( entity ) => {return ruleRisoParametersatzNamedPipeSchreiben.Validate(entity, entity.NamedPipeSchreiben );}, new Evdania.Business.Framework.CheckElement[] { new Evdania.Business.Framework.CheckLength() {Laenge=256, Typ=Evdania.Basestructures.Enums.ValidationType.Error } }, "ruleRisoParametersatzNamedPipeSchreiben".GetHashCode( ), "NamedPipeSchreiben" );
    }

    #endregion constructors

    #region Properties

    [Evdania.Extran.Database.ResultOutputAttribute( "double" )]
    [Evdania.Extran.Database.DBModelAttribute( "double" )]
    [System.ComponentModel.Description( "" )]
    [EvdaniaMetaData( "RisoParametersatzDO_LaengeZeitschritt",
      -1, false, true, false,
      false, false, -1, true )]
    public double LaengeZeitschritt
    {
      get
      {
        return m_LaengeZeitschritt;
      }
      set
      {
        bool blnValueChanged = false;
        if ( value != this.m_LaengeZeitschritt )
        {
            SetModified();
            this.m_LaengeZeitschritt = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "LaengeZeitschritt" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "LaengeZeitschritt" );
            NotifyPropertyChangedFinished( "LaengeZeitschritt" );
        }
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( 256 )]
    [Evdania.Extran.Database.DBModelAttribute( 256 )]
    [System.ComponentModel.Description( "" )]
    [EvdaniaMetaData( "RisoParametersatzDO_NamedPipeLesen",
      -1, false, true, false,
      false, false, 256, true )]
    public string NamedPipeLesen
    {
      get
      {
        return m_NamedPipeLesen;
      }
      set
      {
        bool blnValueChanged = false;
        if ( value != this.m_NamedPipeLesen )
        {
            SetModified();
            this.m_NamedPipeLesen = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "NamedPipeLesen" );
        }
        // Runs whether or not the value changed, between the Started and Changed notifications;
        // the result is discarded here, and Validate calls the same rule again.
        ruleRisoParametersatzNamedPipeLesen.IsValid( this );
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "NamedPipeLesen" );
            NotifyPropertyChangedFinished( "NamedPipeLesen" );
        }
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( 256 )]
    [Evdania.Extran.Database.DBModelAttribute( 256 )]
    [System.ComponentModel.Description( "" )]
    [EvdaniaMetaData( "RisoParametersatzDO_NamedPipeSchreiben",
      -1, false, true, false,
      false, false, 256, true )]
    public string NamedPipeSchreiben
    {
      get
      {
        return m_NamedPipeSchreiben;
      }
      set
      {
        bool blnValueChanged = false;
        if ( value != this.m_NamedPipeSchreiben )
        {
            SetModified();
            this.m_NamedPipeSchreiben = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "NamedPipeSchreiben" );
        }
        // Same placement as in NamedPipeLesen: validation runs on every assignment, including an
        // unchanged one.
        ruleRisoParametersatzNamedPipeSchreiben.IsValid( this );
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "NamedPipeSchreiben" );
            NotifyPropertyChangedFinished( "NamedPipeSchreiben" );
        }
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( "List<string>" )]
    [Evdania.Extran.Database.DBModelAttribute( "List<string>" )]
    [System.ComponentModel.Description( "" )]
    [EvdaniaMetaData( "RisoParametersatzDO_ListeSchacht",
      -1, false, true, false,
      false, false, -1, true )]
    public List<string> ListeSchacht
    {
      get
      {
        return m_ListeSchacht;
      }
      set
      {
        bool blnValueChanged = false;
        // Lists are compared by reference. Assigning the same instance after editing its contents
        // raises nothing, while a new list with equal contents counts as a change.
        if ( value != this.m_ListeSchacht )
        {
            SetModified();
            this.m_ListeSchacht = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "ListeSchacht" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "ListeSchacht" );
            NotifyPropertyChangedFinished( "ListeSchacht" );
        }
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( "List<double>" )]
    [Evdania.Extran.Database.DBModelAttribute( "List<double>" )]
    [System.ComponentModel.Description( "" )]
    [EvdaniaMetaData( "RisoParametersatzDO_ListeWasserstand",
      -1, false, true, false,
      false, false, -1, true )]
    public List<double> ListeWasserstand
    {
      get
      {
        return m_ListeWasserstand;
      }
      set
      {
        bool blnValueChanged = false;
        if ( value != this.m_ListeWasserstand )
        {
            SetModified();
            this.m_ListeWasserstand = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "ListeWasserstand" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "ListeWasserstand" );
            NotifyPropertyChangedFinished( "ListeWasserstand" );
        }
      }
    }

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
        // Matches the table name given in the class-level output attributes.
        return ( "RisoParametersatz" );
      }
    }

    private void ExecuteDbCommandResult( System.Data.Common.DbCommand command )
    {
      // Every parameter is looked up by name, so the command must define each of them.
      command.Parameters[ "@LaengeZeitschritt" ].Value = LaengeZeitschritt;
      command.Parameters[ "@NamedPipeLesen" ].Value = NamedPipeLesen;
      command.Parameters[ "@NamedPipeSchreiben" ].Value = NamedPipeSchreiben;
      // The lists are converted to BLOBs before they are stored.
      command.Parameters[ "@ListeSchacht" ].Value =
        BLOBConverter.ToBLOB( ListeSchacht );
      command.Parameters[ "@ListeWasserstand" ].Value =
        BLOBConverter.ToBLOB( ListeWasserstand );
      command.Parameters[ "@Name" ].Value = Name;
      command.Parameters[ "@Id" ].Value = Id;
      command.Parameters[ "@Kommentar" ].Value = Kommentar;
      command.Parameters[ "@LastModified" ].Value =
        EvdaniaDateTimeConverter.ToDbObject( command, LastModified );
      // @Original_Id is optional; it is filled with the current Id only when the command defines
      // it.
      if ( command.Parameters.IndexOf( "@Original_Id" ) >= 0 )
      {
        command.Parameters[ "@Original_Id" ].Value = Id;
      }
      command.ExecuteNonQuery( );
    }

    protected override bool ModelOutput
    {
      get
      {
        return true;
      }
    }

    private void ExecuteDbCommandStamm( System.Data.Common.DbCommand command )
    {
      // Fills exactly the same parameters as ExecuteDbCommandResult; the two routines differ only
      // in the ExecuteDbCommand branch that calls them.
      command.Parameters[ "@LaengeZeitschritt" ].Value = LaengeZeitschritt;
      command.Parameters[ "@NamedPipeLesen" ].Value = NamedPipeLesen;
      command.Parameters[ "@NamedPipeSchreiben" ].Value = NamedPipeSchreiben;
      command.Parameters[ "@ListeSchacht" ].Value =
        BLOBConverter.ToBLOB( ListeSchacht );
      command.Parameters[ "@ListeWasserstand" ].Value =
        BLOBConverter.ToBLOB( ListeWasserstand );
      command.Parameters[ "@Name" ].Value = Name;
      command.Parameters[ "@Id" ].Value = Id;
      command.Parameters[ "@Kommentar" ].Value = Kommentar;
      command.Parameters[ "@LastModified" ].Value =
        EvdaniaDateTimeConverter.ToDbObject( command, LastModified );
      if ( command.Parameters.IndexOf( "@Original_Id" ) >= 0 )
      {
        command.Parameters[ "@Original_Id" ].Value = Id;
      }
      command.ExecuteNonQuery( );
    }

    public override int GetHelpId()
    {
      return (0);
    }
    protected override void Copy2Old()
    {
      // Id and LastModified are not saved. For the lists only the references are stored, so
      // changes made inside a list are shared with the saved state.
      this.m_LaengeZeitschrittOld = this.m_LaengeZeitschritt;
      this.m_NamedPipeLesenOld = this.m_NamedPipeLesen;
      this.m_NamedPipeSchreibenOld = this.m_NamedPipeSchreiben;
      this.m_ListeSchachtOld = this.m_ListeSchacht;
      this.m_ListeWasserstandOld = this.m_ListeWasserstand;
      this.m_NameOld = this.m_Name;
      this.m_KommentarOld = this.m_Kommentar;
    }

    protected override void CopyFromOld()
    {
      // Restoring goes through the property setters rather than the fields, so each value that
      // differs marks the object modified, raises notifications and, for the pipe names, validates
      // again.
      this.LaengeZeitschritt = this.m_LaengeZeitschrittOld;
      this.NamedPipeLesen = this.m_NamedPipeLesenOld;
      this.NamedPipeSchreiben = this.m_NamedPipeSchreibenOld;
      this.ListeSchacht = this.m_ListeSchachtOld;
      this.ListeWasserstand = this.m_ListeWasserstandOld;
      this.Name = this.m_NameOld;
      this.Kommentar = this.m_KommentarOld;
    }

    protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
    {
      // Any attribute type other than ResultOutputAttribute, including DBModelAttribute, falls
      // through to the model routine.
      if (typeof(DBAttributeTyp) == typeof(Evdania.Extran.Database.ResultOutputAttribute))
      {
        this.ExecuteDbCommandResult(command);
        return;
      }
      this.ExecuteDbCommandStamm(command);
    }

    public override bool Validate( )
    {
      bool retval = base.Validate( );
      // The &= operator does not short-circuit, so both rules run even after the base validation
      // has failed; the result is true only when all three pass.
      retval &= ruleRisoParametersatzNamedPipeLesen.IsValid( this );
      retval &= ruleRisoParametersatzNamedPipeSchreiben.IsValid( this );
      return retval;
    }
    #endregion Properties
  }
}
