/*
 * Holds one groundwater coupling parameter set: two named-pipe names, a time-step length and an
 * optional inflow share, plus OGS and inflow/outflow values that are not written to the database.
 * Each attributed setter first rounds where needed and compares the result with the stored field.
 * Only on a real change does it call SetModified, store the value and raise the started, changed
 * and finished notifications in that order. Writing happens only for result output:
 * ExecuteDbCommand routes ResultOutputAttribute commands to ExecuteDbCommandResult, which fills
 * named parameters and executes the command, while the master-data path does nothing.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;

using Evdania.Business.Framework;
namespace Evdania.Extran.Data.DataObjects
{
  [Serializable()]
  [Description("")]
  [ResultOutput("GWExtranParameter", true)]
  public class GrundwasserExtranParametersatzDO : EvdaniaObjektDO
  {
    protected string m_NamedPipeLesen;

    protected string m_NamedPipeSchreiben;

    protected double m_LaengeZeitschritt;

    protected double? m_ZuflussanteilSchachtUnten;


    public GrundwasserExtranParametersatzDO()
    {
    // The default time step is 60, in seconds per the Unit attribute. It is assigned to the field,
    // so construction raises no notification and no SetModified.
    m_LaengeZeitschritt = 60;
    }

      /// <summary>
      /// These auto-properties neither call SetModified nor notify, and ExecuteDbCommandResult does
      /// not write them.
      /// </summary>
      public string ProgrammpfadOGS { get; set; } 

      public string ParameterOGS { get; set; } 

      public double? Zufluss { get; set; } 

      public double? Abfluss { get; set; } 


    public override int GetHelpId() { return 0; }



    [ResultOutput("string")]
    [Description("")]
    [EvdaniaMetaData("GrundwasserExtranParametersatzDO_NamedPipeLesen", -1, false, true, false, false, false, -1, true)]
    public string NamedPipeLesen
    {
        get
        {
            return m_NamedPipeLesen;
        }
        set
        {
  	  bool hasChanged = false;
            // Strings are compared by value, so assigning the same text, or null over null,
            // changes nothing and raises no notification.
            if (value != m_NamedPipeLesen)
            {
              SetModified();
  			  m_NamedPipeLesen = value;
  	  hasChanged = true;
            }
  	  if (hasChanged) 
  		  NotifyPropertyChangedStarted("NamedPipeLesen");
  	  if (hasChanged) 
  	  { 
  		  NotifyPropertyChanged("NamedPipeLesen"); 
  		  NotifyPropertyChangedFinished("NamedPipeLesen");
  	  }
        }
    }


    [ResultOutput("string")]
    [Description("")]
    [EvdaniaMetaData("GrundwasserExtranParametersatzDO_NamedPipeSchreiben", -1, false, true, false, false, false, -1, true)]
    public string NamedPipeSchreiben
    {
        get
        {
            return m_NamedPipeSchreiben;
        }
        set
        {
  	  bool hasChanged = false;
            if (value != m_NamedPipeSchreiben)
            {
              SetModified();
  			  m_NamedPipeSchreiben = value;
  	  hasChanged = true;
            }
  	  if (hasChanged) 
  		  NotifyPropertyChangedStarted("NamedPipeSchreiben");
  	  if (hasChanged) 
  	  { 
  		  NotifyPropertyChanged("NamedPipeSchreiben"); 
  		  NotifyPropertyChangedFinished("NamedPipeSchreiben");
  	  }
        }
    }


    [ResultOutput("double")]
    [Description("")]
    [Unit("s", "s", "Sekunde")]
    [EvdaniaMetaData("GrundwasserExtranParametersatzDO_LaengeZeitschritt", 2, false, true, false, false, false, -1, true)]
    public double LaengeZeitschritt
    {
        get
        {
            return m_LaengeZeitschritt;
        }
        set
        {
  	  bool hasChanged = false;
            // #10936: Ergebnisdatei ohne Nachkommastellen vertragen
            value = Math.Round(value, 2);
            
            if (value != m_LaengeZeitschritt)
            {
              SetModified();
              m_LaengeZeitschritt = Math.Round(value, 2);
  	  hasChanged = true;
            }
  	  if (hasChanged) 
  		  NotifyPropertyChangedStarted("LaengeZeitschritt");
  	  if (hasChanged) 
  	  { 
  		  NotifyPropertyChanged("LaengeZeitschritt"); 
  		  NotifyPropertyChangedFinished("LaengeZeitschritt");
  	  }
        }
    }


    [ResultOutput("double")]
    [Description("")]
    [Unit("Prozent", "%", "")]
    [EvdaniaMetaData("GrundwasserExtranParametersatzDO_ZuflussanteilSchachtUnten", 1, true, false, false, false, false, -1, true)]
    public double? ZuflussanteilSchachtUnten
    {
        get
        {
            return m_ZuflussanteilSchachtUnten;
        }
        set
        {
  	  bool hasChanged = false;
            // #10936: Ergebnisdatei ohne Nachkommastellen vertragen
            if (value != null)
                value = Math.Round(value.Value, 1);
            
            if (value != m_ZuflussanteilSchachtUnten)
            {
              SetModified();
                if (value == null)
                    m_ZuflussanteilSchachtUnten = value;
                else
                    m_ZuflussanteilSchachtUnten = Math.Round(value.Value, 1);
  	  hasChanged = true;
            }
  	  if (hasChanged) 
  		  NotifyPropertyChangedStarted("ZuflussanteilSchachtUnten");
  	  if (hasChanged) 
  	  { 
  		  NotifyPropertyChanged("ZuflussanteilSchachtUnten"); 
  		  NotifyPropertyChangedFinished("ZuflussanteilSchachtUnten");
  	  }
        }
    }


    protected override bool ResultOutput { get { return true; } }

    protected override string ResultTable { get { return "GWExtranParameter"; } }
    
    private void ExecuteDbCommandResult(DbCommand command)
    {
      command.Parameters["@NamedPipeLesen"].Value = NamedPipeLesen;
      command.Parameters["@NamedPipeSchreiben"].Value = NamedPipeSchreiben;
      command.Parameters["@LaengeZeitschritt"].Value = LaengeZeitschritt;
      command.Parameters["@ZuflussanteilSchachtUnten"].Value = ZuflussanteilSchachtUnten;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      // LastModified is converted through EvdaniaDateTimeConverter with the command, unlike the
      // other values, which are assigned directly.
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      // @Original_Id is set to the current Id only when the command declares it, so commands with
      // or without that parameter both work here.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id; 
      command.ExecuteNonQuery();
    }


    protected override bool ModelOutput { get { return (false); } }

    private void ExecuteDbCommandStamm(DbCommand command) { }

    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command) 
    {
      // Only ResultOutputAttribute writes anything. Every other attribute type reaches the empty
      // ExecuteDbCommandStamm, which matches ModelOutput returning false.
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
        ExecuteDbCommandResult(command);
      else
        ExecuteDbCommandStamm(command);
    }
  }
}
