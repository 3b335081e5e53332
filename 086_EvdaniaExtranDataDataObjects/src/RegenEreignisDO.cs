/*
 * Base data object for one rain event: it holds a start time, a duration, a sequence number, a few
 * flags and a single rule name, and derives the end time from start plus duration. Each setter
 * marks the object modified and raises change notifications only when the value really differs.
 * Result handling depends on a database name that subclasses supply through Ergebnisdatenbank;
 * with that name the object checks whether the file exists, whether it can be opened exclusively,
 * opens it in an external viewer or deletes it. SimulationStarten launches an external executable
 * with the model database, a parameter set name from GetNameSerienparametersatz and the event
 * number. At this level result and model output are switched off and the result table name is
 * empty.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
  [Serializable]
  [Description( "" )]
  public abstract class RegenEreignisDO : EvdaniaObjektDO
  {
    #region fields

    /// <summary>
    /// Backing fields for the properties below, each with an Old counterpart of the same type; the
    /// backing field for Berechnen is declared further down, next to its property, because it has
    /// an initial value.
    /// </summary>
    protected bool m_Auswerten;
    protected bool m_BerechnenOld;
    protected TimeSpan m_Dauer;
    protected TimeSpan m_DauerOld;
    protected bool m_ErgebnisVorhanden;
    protected bool m_ErgebnisVorhandenOld;
    protected int m_Nr;
    protected int m_NrOld;
    protected DateTime m_Beginn;
    protected DateTime m_BeginnOld;
    protected string m_EinzelRegel;
    protected string m_EinzelRegelOld;

    #endregion fields

    #region constructors

    protected RegenEreignisDO( )
    {
    }

    #endregion constructors

    #region Properties

    /// <summary>
    /// Always 0 here.
    /// </summary>
    public override int GetHelpId()
    {
      return (0);
    }

    [Evdania.Extran.Database.ResultOutputAttribute( "bool" )]
    [Description( "Zeigt an, ob das Ergebnis in die Auswertung einbezogen werden soll." )]
    [EvdaniaMetaData( "RegenEreignisDO_Auswerten",
      -1, false, false, true,
      false, false, -1, true )]
    public bool Auswerten
    {
      get
      {
        return m_Auswerten;
      }
      set
      {
        // SetModified runs before the new value is stored, and all three notifications fire only
        // on a real change, so assigning the current value leaves the object unmodified and
        // silent. Started is raised after the field already holds the new value.
        bool blnValueChanged = false;
        if ( value != this.m_Auswerten )
        {
            SetModified();
            this.m_Auswerten = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "Auswerten" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "Auswerten" );
            NotifyPropertyChangedFinished( "Auswerten" );
        }
      }
    }

    /// <summary>
    /// Initialised to true, so a newly created event takes part in the calculation until it is
    /// switched off.
    /// </summary>
    protected bool m_Berechnen = true;
    [Evdania.Extran.Database.ResultOutputAttribute( "bool" )]
    [Evdania.Extran.Database.DBModelAttribute( "bool" )]
    [Description( "Soll das Ereignis in die Berechnung mit aufgenommen werden?" )]
    [EvdaniaMetaData( "RegenEreignisDO_Berechnen",
      -1, false, true, false,
      false, false, -1, true )]
    public bool Berechnen
    {
      get
      {
        return m_Berechnen;
      }
      set
      {
        bool blnValueChanged = false;
        if ( value != this.m_Berechnen )
        {
            SetModified();
            this.m_Berechnen = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "Berechnen" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "Berechnen" );
            NotifyPropertyChangedFinished( "Berechnen" );
        }
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( "TimeSpan" )]
    [Evdania.Extran.Database.DBModelAttribute( "TimeSpan" )]
    [Description( "" )]
    [EvdaniaMetaData( "RegenEreignisDO_Dauer",
      -1, false, true, true,
      false, false, -1, true )]
    public TimeSpan Dauer
    {
      get
      {
        return m_Dauer;
      }
      set
      {
        bool blnValueChanged = false;
        // TimeSpan compares by value, so an equal duration from another source counts as no
        // change.
        if ( value != this.m_Dauer )
        {
            SetModified();
            this.m_Dauer = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "Dauer" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "Dauer" );
            NotifyPropertyChangedFinished( "Dauer" );
        }
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( "DateTime" )]
    [Evdania.Extran.Database.DBModelAttribute( "DateTime" )]
    [Description( "" )]
    [EvdaniaMetaData( "RegenEreignisDO_Ende",
      -1, false, true, false,
      true, false, -1, true )]
    public DateTime Ende
    {
      // Recomputed on every read from Beginn and Dauer, with no field and no setter; for example
      // Beginn 10:00 and Dauer 1:30 give 11:30. It changes whenever either source changes, but no
      // notification for Ende is raised.
      get
      {
        return this.CalcEnde();
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( "bool" )]
    [Evdania.Extran.Database.DBModelAttribute( "bool" )]
    [Description( "Liegt das Berechnungsergebnis für dieses Ereignis bereits vor?" )]
    [EvdaniaMetaData( "RegenEreignisDO_ErgebnisVorhanden",
      -1, false, true, true,
      false, false, -1, true )]
    public bool ErgebnisVorhanden
    {
      get
      {
        return m_ErgebnisVorhanden;
      }
      set
      {
        bool blnValueChanged = false;
        // Besides an explicit assignment, this setter is also driven by IstErgebnisVorhanden, so a
        // file check can mark the object modified.
        if ( value != this.m_ErgebnisVorhanden )
        {
            SetModified();
            this.m_ErgebnisVorhanden = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "ErgebnisVorhanden" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "ErgebnisVorhanden" );
            NotifyPropertyChangedFinished( "ErgebnisVorhanden" );
        }
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( "int" )]
    [Evdania.Extran.Database.DBModelAttribute( "int" )]
    [Description( "Laufende Nummer" )]
    [EvdaniaMetaData( "RegenEreignisDO_Nr",
      -1, false, true, true,
      false, false, -1, true )]
    public int Nr
    {
      get
      {
        return m_Nr;
      }
      set
      {
        bool blnValueChanged = false;
        // This number is passed unquoted as the -lzevent argument in SimulationStarten.
        if ( value != this.m_Nr )
        {
            SetModified();
            this.m_Nr = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "Nr" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "Nr" );
            NotifyPropertyChangedFinished( "Nr" );
        }
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( "DateTime" )]
    [Evdania.Extran.Database.DBModelAttribute( "DateTime" )]
    [Description( "" )]
    [EvdaniaMetaData( "RegenEreignisDO_Beginn",
      -1, false, true, true,
      false, false, -1, true )]
    public DateTime Beginn
    {
      get
      {
        return m_Beginn;
      }
      set
      {
        bool blnValueChanged = false;
        if ( value != this.m_Beginn )
        {
            SetModified();
            this.m_Beginn = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "Beginn" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "Beginn" );
            NotifyPropertyChangedFinished( "Beginn" );
        }
      }
    }

    [Evdania.Extran.Database.ResultOutputAttribute( 30 )]
    [Evdania.Extran.Database.DBModelAttribute( 30 )]
    [Description( "Die einzige Regel mit Prio 0, die gerechnet werden soll." )]
    [EvdaniaMetaData( "RegenEreignisDO_EinzelRegel",
      -1, true, true, false,
      false, false, 30, true )]
    public string EinzelRegel
    {
      get
      {
        return m_EinzelRegel;
      }
      set
      {
        bool blnValueChanged = false;
        // The string operator compares by content, so null and an empty string differ, and a
        // switch between them counts as a change.
        if ( value != this.m_EinzelRegel )
        {
            SetModified();
            this.m_EinzelRegel = value;
            blnValueChanged = true;
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChangedStarted( "EinzelRegel" );
        }
        if ( blnValueChanged )
        {
            NotifyPropertyChanged( "EinzelRegel" );
            NotifyPropertyChangedFinished( "EinzelRegel" );
        }
      }
    }

    /// <summary>
    /// False at this level, and the two private command methods below are empty.
    /// </summary>
    protected override bool ResultOutput
    {
      get
      {
        return false;
      }
    }

    private void ExecuteDbCommandResult( System.Data.Common.DbCommand command )
    {
    }

    protected override bool ModelOutput
    {
      get
      {
        return false;
      }
    }

    private void ExecuteDbCommandStamm( System.Data.Common.DbCommand command )
    {
    }

    protected override string ResultTable
    {
      get
      {
        // Empty here; ResultOutput is false as well.
        return ( string.Empty );
      }
    }

    protected DateTime CalcEnde()
    {
      // Adding a TimeSpan to a DateTime throws ArgumentOutOfRangeException if the sum falls
      // outside the DateTime range, so extreme values make reading Ende throw.
      return this.Beginn + this.Dauer;
    }

    public bool IstErgebnisVorhanden()
    {
      // With an empty name the method returns false without touching the file system. Otherwise it
      // builds the full path, tests whether the file exists and writes the outcome into
      // ErgebnisVorhanden, so the call has side effects on the object state.
      string strErgebnisdatenbank = this.Ergebnisdatenbank();
      if ( !string.IsNullOrEmpty( strErgebnisdatenbank ) )
      {
        this.ErgebnisVorhanden = File.Exists( this.EvdaniaSystem.CreateReportDatabaseName( strErgebnisdatenbank ) );
      }
      else
      {
        this.ErgebnisVorhanden = false;
      }
      return this.ErgebnisVorhanden;
    }

    public bool IstErgebnisVerfuegbar()
    {
      // Existence alone is not enough: the file must also be openable with FileShare.None, which
      // fails while any other process still has it open.
      if ( this.IstErgebnisVorhanden() == false )
      {
        return false;
      }

      bool blnErgebnisVerfuegbar = false;
      // Datenbank ist vorhanden.
      // Prüfung ob die Ergebnisdatenbank beschrieben wird.
      string strErgebnisdatenbank = this.Ergebnisdatenbank();
      if ( !string.IsNullOrEmpty( strErgebnisdatenbank ) )
      {
        string strErgebnisdatenbankVollstaendig = this.EvdaniaSystem.CreateReportDatabaseName( strErgebnisdatenbank );
        bool blnExist = File.Exists( strErgebnisdatenbankVollstaendig );
        if ( blnExist )
        {
          FileStream fileStream = null;
          try
          {
            // Any open handle held by another process makes this constructor throw an IOException.
            // Only IOException counts as "not yet available"; other exceptions, such as
            // UnauthorizedAccessException, reach the caller.
            fileStream = new FileStream( strErgebnisdatenbankVollstaendig, FileMode.Open, FileAccess.Read, FileShare.None );
            fileStream.Close();
            blnErgebnisVerfuegbar = true;
          }
          catch ( IOException )
          {
            // Datenbank besteht bereits, ist aber noch nicht verfuegbar (weil noch in Berechnung)
          }
          finally
          {
            if ( fileStream != null )
            {
              fileStream.Close();
              fileStream = null;
            }
          }
        }
      }

      return blnErgebnisVerfuegbar;
    }

    public virtual void SimulationStarten( )
    {
      // The executable is looked up in the application startup folder.
      string extranPath = Business.Framework.ConfigurationLoadInfo.StartupPath;
      string datenBankfile = this.evdaniaSystem.ModelDatabaseName;
      string nameParameterdatensatz = this.GetNameSerienparametersatz( );
      // Arguments begin with the quoted executable path, then -idbf with the model database,
      // -lzpar with the parameter set name and -lzevent with Nr. For example, Nr 3 produces
      // -lzevent:3. With the base GetNameSerienparametersatz the value is -lzpar: followed by an
      // empty pair of quotes.
      string parameterString = string.Format( "\"{0}\\extran.exe\" \"-idbf:{1}\" \"-lzpar:{2}\" -lzevent:{3}", extranPath, datenBankfile, nameParameterdatensatz, this.Nr );
      Process processStartinfo = new Process();
      // The file name is taken as it is (no quotes around it: they would be part of the name). The process is
      // started without waiting, so the result database appears later; IstErgebnisVerfuegbar tells
      // when it is ready.
      processStartinfo.StartInfo.FileName = System.IO.Path.Combine( extranPath, "extran.exe" );
      processStartinfo.StartInfo.Arguments = parameterString;
      processStartinfo.Start();
    }

    protected virtual string GetNameSerienparametersatz()
    {
        // Empty by default; a subclass overrides it to name the parameter set passed to the
        // simulation.
        return ( "" );
    }

    public void ZeigeErgebnisdatenbank()
    {
      string strErgebnisdatenbank = this.Ergebnisdatenbank();
      // Returns silently when there is no name or no file, so a caller gets no sign that the
      // viewer was not started.
      if ( string.IsNullOrEmpty( strErgebnisdatenbank ) )
      {
        return;
      }

      strErgebnisdatenbank = this.EvdaniaSystem.CreateReportDatabaseName( strErgebnisdatenbank );
      if ( File.Exists( strErgebnisdatenbank ) )
      {
        Process viewerStartinfo = new Process();
        viewerStartinfo.StartInfo.FileName = Path.Combine( Business.Framework.ConfigurationLoadInfo.StartupPath, "HE-Viewer.exe" );
        // The path is wrapped in quotes so that a path with spaces reaches the viewer as one
        // argument.
        viewerStartinfo.StartInfo.Arguments = string.Format( "\"{0}\"",
          strErgebnisdatenbank );

        viewerStartinfo.Start();
      }
    }

    public void LoescheErgebnisdatenbank()
    {
      string strErgebnisdatenbank = this.Ergebnisdatenbank();
      if ( string.IsNullOrEmpty( strErgebnisdatenbank ) )
      {
        return;
      }

      strErgebnisdatenbank = this.EvdaniaSystem.CreateReportDatabaseName( strErgebnisdatenbank );
      if ( File.Exists( strErgebnisdatenbank ) )
      {
        // ErgebnisVorhanden is not reset here; it keeps its old value until IstErgebnisVorhanden
        // runs again.
        File.Delete( strErgebnisdatenbank );
      }
    }

    public virtual string Ergebnisdatenbank()
    {
        // Empty by default, so all result methods in this class take their empty-name branch
        // unless a subclass returns a name.
        return ( "" );
    }

    public int CompareTW( RegenEreignisDO value )
    {
      // Orders events by Beginn first. When the start times are equal, EinzelRegel decides, but
      // only if both values are non-null; if either is null the result stays 0. For example, two
      // events starting at 10:00 with rules "A" and "B" give a negative result.
      int blnIsSmallerThan = this.Beginn.CompareTo( value.Beginn );
      if ( blnIsSmallerThan == 0 )
      {
        if ( this.EinzelRegel != null && value.EinzelRegel != null )
        {
          blnIsSmallerThan = this.EinzelRegel.CompareTo( value.EinzelRegel );
        }
      }
      return blnIsSmallerThan;
    }

    #endregion Properties
  }
}
