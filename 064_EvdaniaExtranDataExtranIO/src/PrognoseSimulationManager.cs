/*
 * Prepares and launches a forecast simulation. Run checks the configured paths and copies the
 * model database, control file and hot start file into the work directory. It then rewrites the
 * copied model database for the forecast period and rain raster, writes a new control file with
 * disturbed and manually set elements, and starts CtlExtran.exe as a background process without
 * waiting for it. The working-copy paths are kept in private fields so that proc_Exited, called
 * when the process ends, can delete them if Aufraeumen is set, before it raises FinishEvent with
 * the exit code and result database path. Progress text, including each line of the child's
 * standard output, goes out through ReportEvent.
 */
using evdania.Control.Core.Model;
using evdania.Control.Core.XML;
using evdania.Control.Core.XML.Util;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Evdania.Extran.Data.ExtranIO
{
  /// <summary>
  /// Auf- und Vorbereitung einer Vorhersagerechnung
  /// </summary>
  public class PrognoseSimulationManager : IDisposable
  {
    #region Member

    /// <summary>
    /// Set near the end of ModellBearbeiten from the model database's folder and the parameter
    /// set's result file name; exposed through ResultDatabase and handed to FinishEvent.
    /// </summary>
    private string resultDB;
    /// <summary>
    /// Process started by the latest Run; proc_Exited clears it only if it still refers to the
    /// process that exited.
    /// </summary>
    private System.Diagnostics.Process runningProcess;
    /// <summary>
    /// Path of the model database working copy created in Run; passed to CtlExtran with -idbm and
    /// deleted last during cleanup.
    /// </summary>
    private string idbm;
    /// <summary>
    /// Working control file written by ControlBearbeiten and passed to CtlExtran with -par.
    /// </summary>
    private string controlPar;
    /// <summary>
    /// Hot start working copy; stays null or empty when HotStartFile is not set, and cleanup then
    /// skips it.
    /// </summary>
    private string hotstart;
    /// <summary>
    /// Only assigned when UseStateFile is true, which is also the only case in which cleanup
    /// deletes it.
    /// </summary>
    private string stateFile;

    #endregion

    #region Properties

    /// <summary>
    /// relativer Pfad auf control.exe
    /// </summary>
    public string Path2Control { get; set; }
    /// <summary>
    /// relativer Pfad auf extran.exe
    /// </summary>
    public string Path2Extran { get; set; }
    /// <summary>
    /// Arbeitsverzeichnis der Prognoserechnung
    /// </summary>
    public string WorkDirectory { get; set; }
    /// <summary>
    /// Prognosendatenbank
    /// </summary>
    public string ModelDatabase { get; set; }
    /// <summary>
    /// neues Verzeichnis der Vorhersageregenrechen
    /// </summary>
    public string VorhersageRegenrasterRepoPath { get; set; }
    /// <summary>
    /// neue Niederschlagsvorhersage
    /// </summary>
    public MessdatenDO NumWettervorhersage { get; set; }
    /// <summary>
    /// neue Ereigniswelle fuer Gebietsniederschlag
    /// </summary>
    public List<MessdatenDO> GebietsniederschlagStatistik { get; set; }
    /// <summary>
    /// relativer Pfad auf Controldatei bzw Extrandatenbank
    /// </summary>
    public string ControlParFile { get; set; }
    /// <summary>
    /// Name des Extransystemparametersatzes
    /// </summary>
    public string ExtPar { get; set; }
    /// <summary>
    /// Aufraeumen (loeschen der Eingabe- und Ausgabedateien)
    /// </summary>
    public bool Aufraeumen { get; set; }
    /// <summary>
    /// Ergebnisdatenbank
    /// </summary>
    public string ResultDatabase
    {
      // Null until a Run has reached the end of ModellBearbeiten.
      get { return resultDB; }
    }
    /// <summary>
    /// Startzeitpunkt fuer die neue Vorhersage
    /// </summary>
    public DateTime StartZeitpunkt { get; set; }
    /// <summary>
    /// Dateiname des Hotstarts
    /// </summary>
    public string HotStartFile { get; set; }
    /// <summary>
    /// liste der Messelemente die ausgefallen sind
    /// </summary>
    public List<MessdatenDO> AusgefalleneMesselemente { get; set; }
    /// <summary>
    /// liste de Steuerelemente die ausgefallen sind
    /// </summary>
    public List<KanteDO> AusgefalleneSteuerelemente { get; set; }
    /// <summary>
    /// Liste der Steuerelemente die ihren wert von Steuerelement auf (Wert) gewechselt haben
    /// </summary>
    public Dictionary<string, double> ManuelleSteuerelemente { get; set; }
    /// <summary>
    /// Name des Parameters fuer die gelieferte Wettervorhersage
    /// </summary>
    public string NumWettervorhersageParamName { get; set; }
    /// <summary>
    /// entscheidet ob control-Zustanddatei von Bedingungsgesteuertem Modellzustanden
    /// </summary>
    public bool UseStateFile { get; set; }
    /// <summary>
    /// relativer Pfad auf control-Zustanddatei von Bedingungsgesteuertem Modellzustanden
    /// </summary>
    public string CtlStateFile { get; set; }
    /// <summary>
    /// Liste von Namen von Gebietsniederschlagsstatistiken die in diese Prognoserunde aktualisiert wurden.
    /// </summary>
    public HashSet<string> GebietsniederschlagStatistikNamen { get; set; }

    #endregion

    #region Events

    /// <summary>
    /// Uebergibt Informationen an ein Progress-Steuerelement
    /// </summary>
    /// <param name="message">Die Progress-Information</param>
    public delegate void ReportEventHandler(string message);
    /// <summary>
    /// Uebergibt Informationen an ein Progress-Steuerelement
    /// </summary>
    public event ReportEventHandler ReportEvent;
    private void FireReportEvent(string message)
    {
      // With no subscribers this does nothing. Output and exit notifications of the process arrive
      // on thread pool threads, so subscribers may be called from a thread other than the one that
      // called Run.
      ReportEvent?.Invoke(message);
    }

    /// <summary>
    /// delegate
    /// </summary>
    /// <param name="exitCode">fehlercode</param>
    /// <param name="resultDb">ergebnisdatenbank</param>
    public delegate void FinishEventHandler(int exitCode, string resultDb);
    /// <summary>
    /// event der simulationsendet feuert. stoppt Ladebalken etc.
    /// </summary>
    public event FinishEventHandler FinishEvent;
    private void FireFinishEvent(int exitCode, string resultDb)
    {
      FinishEvent?.Invoke(exitCode, resultDb);
    }
    #endregion

    #region Members
    /// <summary>
    /// Checks run in a fixed order: the required string properties are tested first, and the first
    /// empty one raises an ArgumentException naming it. The work directory is then created if
    /// absent. After that the model database and control file must exist as files, and Path2Extran
    /// and Path2Control must exist as directories. HotStartFile is optional and is checked only
    /// when set.
    /// </summary>
    private void CheckParameter()
    {
      FireReportEvent("Checking parameter");
      if (string.IsNullOrEmpty(Path2Control))
      {
        throw new ArgumentException(string.Format(Properties.Resources.ParameterNotSet, nameof(Path2Control)));
      }
      if (string.IsNullOrEmpty(Path2Extran))
      {
        throw new ArgumentException(string.Format(Properties.Resources.ParameterNotSet, nameof(Path2Extran)));
      }
      if (string.IsNullOrEmpty(WorkDirectory))
      {
        throw new ArgumentException(string.Format(Properties.Resources.ParameterNotSet, nameof(WorkDirectory)));
      }
      if (string.IsNullOrEmpty(ModelDatabase))
      {
        throw new ArgumentException(string.Format(Properties.Resources.ParameterNotSet, nameof(ModelDatabase)));
      }
      if (string.IsNullOrEmpty(VorhersageRegenrasterRepoPath))
      {
        throw new ArgumentException(string.Format(Properties.Resources.ParameterNotSet, nameof(VorhersageRegenrasterRepoPath)));
      }
      if (string.IsNullOrEmpty(ControlParFile))
      {
        throw new ArgumentException(string.Format(Properties.Resources.ParameterNotSet, nameof(ControlParFile)));
      }
      if (string.IsNullOrEmpty(ExtPar))
      {
        throw new ArgumentException(string.Format(Properties.Resources.ParameterNotSet, nameof(ExtPar)));
      }
      if (!Directory.Exists(WorkDirectory))
      {
        Directory.CreateDirectory(WorkDirectory);
      }
      if (!File.Exists(ModelDatabase))
      {
        throw new FileNotFoundException(string.Format(Properties.Resources.PrognoseFileNotFound, ModelDatabase));
      }
      if (!File.Exists(ControlParFile))
      {
        throw new FileNotFoundException(string.Format(Properties.Resources.PrognoseFileNotFound, ControlParFile));
      }
      if (!Directory.Exists(Path2Extran))
      {
        throw new FileNotFoundException(string.Format(Properties.Resources.PrognoseDirectoryNotFound, Path2Extran));
      }
      if (!Directory.Exists(Path2Control))
      {
        throw new FileNotFoundException(string.Format(Properties.Resources.PrognoseDirectoryNotFound, Path2Control));
      }
      if (!string.IsNullOrEmpty(HotStartFile) && !File.Exists(HotStartFile))
      {
        throw new FileNotFoundException(string.Format(Properties.Resources.PrognoseFileNotFound, HotStartFile));
      }
    }
    /// <summary>
    /// Kopiert Dateien ins ArbeitsVerzeichnis
    /// </summary>
    /// <param name="template">dateinamen</param>
    /// <param name="deleteAfterCopy">loeschen nach verschieben</param>
    /// <returns></returns>
    private string CreateWorkingFile(string template, bool deleteAfterCopy = false)
    {
      // Null or empty input is returned unchanged, which lets the optional hot start and state
      // file pass through Run.
      if (string.IsNullOrEmpty(template))
      {
        return template;
      }
      // Only the file name of the template is kept. For example, template C:\in\model.idbm with
      // WorkDirectory C:\work gives C:\work\model.idbm, and an existing file there is overwritten.
      string file = Path.Combine(WorkDirectory, Path.GetFileName(template));
      // When the template already is that path (case-insensitive string match), nothing is copied
      // and, even with deleteAfterCopy, nothing is deleted.
      if (!file.Equals(template, StringComparison.InvariantCultureIgnoreCase))
      {
        File.Copy(template, file, true);
        if (deleteAfterCopy)
        {
          File.Delete(template);
        }
      }
      return file;
    }
    /// <summary>
    /// Rewrites the model database file given by dateiname in place for one forecast run. It looks
    /// up the Extran parameter set named ExtPar and sets the simulation period from StartZeitpunkt
    /// and Prognosedauer, then narrows that period to the available rain raster. It replaces the
    /// raster, forecast and area precipitation entries and points the Hystem parameter set at the
    /// new raster.
    /// </summary>
    private void ModellBearbeiten(string dateiname, string hotstart)
    {
      FireReportEvent("Read Modeldatabase " + dateiname);
      using (ExtranSystem system = new ExtranSystem())
      {
        system.OpenModelDatabase(dateiname, false, false);
        system.FillFromModelDatabase();

        FireReportEvent("Modify database");
        system.ModelDatabaseLoaded = true;
        // A missing parameter set aborts the run before anything is changed.
        ExtranParametersatzDO p = system.GetByName<ExtranParametersatzDO>(ExtPar);

        if (p == null)
        {
          throw new ArgumentException(string.Format(Properties.Resources.ExtparNichtGefunden, ExtPar));
        }

        // Prognosedauer is a number of hours and must be present and greater than zero.
        if (p.Prognosedauer == null || p.Prognosedauer.Value <= 0)
        {
          throw new ArgumentException(string.Format(Properties.Resources.PrognoseDauerNichtVorhanden, ExtPar));
        }

        p.SimulationAnfang = StartZeitpunkt;
        // For example, StartZeitpunkt 12:00 with Prognosedauer 6 gives an end of 18:00.
        p.SimulationEnde = StartZeitpunkt.AddHours(p.Prognosedauer.Value);
        FireReportEvent(
          string.Format(Properties.Resources.HEOnlinePrognosezeitraum, p.SimulationAnfang, p.SimulationEnde));

        // Any raster already named after the Hystem parameter set is removed first, so repeated
        // runs on the same database replace the entry instead of adding a second one with the same
        // name.
        system.DeleteAll<RegenrasterDO>(r => r.Name == p.HystemParametersatz);
        RegenrasterDO regenraster = system.CreateEntity<RegenrasterDO>();
        regenraster.Name = p.HystemParametersatz;
        regenraster.RepoType = ERegenrasterRepoType.CsV;
        regenraster.Verzeichnispfad = VorhersageRegenrasterRepoPath;
        regenraster.Validate();

        // The raster repository must be readable, must begin no later than five minutes after the
        // simulation start, and must end after it. With a start of 12:00, a raster from 12:04 to
        // 17:00 is accepted, while one beginning at 12:06 raises an error.
        if (!regenraster.GetRepositoryInfo(null, null, true) || regenraster.Beginn > p.SimulationAnfang.AddMinutes(5)
            || regenraster.Ende <= p.SimulationAnfang)
        {
          throw new InvalidOperationException(string.Format(Properties.Resources.HEOnlineProblemMitRegenraster,
            regenraster.Beginn, regenraster.Ende, regenraster.Verzeichnispfad));
        }

        // Continuing the example, an 18:00 end is cut back to 17:00, where the raster data stops.
        if (regenraster.Ende < p.SimulationEnde)
        {
          p.SimulationEnde = regenraster.Ende;
        }

        // Continuing the example, the start moves from 12:00 to 12:04, so the run never begins
        // before the first raster data.
        if (regenraster.Beginn > p.SimulationAnfang)
        {
          p.SimulationAnfang = regenraster.Beginn;
        }

        regenraster.ExportToModelDB();

        //vorhandene zur repo passenden Niederschlagsvorhersage loeschen
        if (!string.IsNullOrEmpty(NumWettervorhersageParamName))
        {
          // Removes older series with the forecast parameter name before the new forecast is
          // added.
          system.DeleteAll<MessdatenDO>(m => m.Name == NumWettervorhersageParamName);
        }
        //vorhandene Gebietsniederschlagsstatistiken löschen
        if (GebietsniederschlagStatistikNamen != null)
        {
          // Entries are removed by the names in GebietsniederschlagStatistikNamen; the objects
          // added below come from the separate GebietsniederschlagStatistik list.
          system.DeleteAll<MessdatenDO>(m => GebietsniederschlagStatistikNamen.Contains(m.Name));
        }
        if (NumWettervorhersage != null)
        {
          system.AddNew(NumWettervorhersage);
          NumWettervorhersage.ExportToModelDB();
          FireReportEvent("Weather forecast");
        }
        if (GebietsniederschlagStatistik != null)
        {
          foreach (MessdatenDO ereignis in GebietsniederschlagStatistik)
          {
            system.AddNew(ereignis);
            ereignis.ExportToModelDB();
          }
          FireReportEvent("Area precipitation");
        }

        // Berichtszeitraum
        p.BerichtAnfang = p.SimulationAnfang;
        // The report period equals the simulation period after it has been clamped to the raster.
        p.BerichtEnde = p.SimulationEnde;

        // Online adjustment and the final hot start and dry-weather outputs are switched off. The
        // hot start working copy, possibly empty, becomes the dry-weather input file.
        p.OnlineAnpassung = false;
        p.FinalHotStart = string.Empty;
        p.TrockenwetterAusgabedatei = string.Empty;
        p.TrockenwetterEingabedatei = hotstart;
        p.IntervallSystemzustand = null;
        // Prognosedauer is cleared before export, so the database no longer holds a forecast
        // length for this parameter set.
        p.Prognosedauer = null;

        p.ExportToModelDB();

        // Only when a Hystem parameter set is referenced does it get the same period and the new
        // raster as its rain source.
        if (p.HystemParametersatzRef != null)
        {
          HystemParametersatzDO hyStem = p.HystemParametersatzRef;
          hyStem.SimulationAnfang = p.SimulationAnfang;
          hyStem.SimulationEnde = p.SimulationEnde;
          hyStem.RegenrasterRef = regenraster;
          hyStem.HerkunftRegenreihe = HystemParametersatzDO.EHerkunftRegenreihe.Regenraster;
          hyStem.ExportToModelDB();
        }

        // The result file lies beside the model database. For example, C:\work\model.idbm with
        // ErgebnisAusgabedatei Ergebnis.db gives C:\work\Ergebnis.db; an absolute
        // ErgebnisAusgabedatei is returned unchanged by Path.Combine.
        resultDB = Path.Combine(Path.GetDirectoryName(dateiname), p.ErgebnisAusgabedatei);
        system.DoModelDatabase();
      }
    }

    /// <summary>
    /// Setzen der Simulationsdaten und Protokollierung in Control.par
    /// 
    /// Element setzen
    /// Regelungen veraendern (fall benoetigt wird)
    /// Controldatei abspeichern
    /// </summary>
    /// <param name="dateiname">Controldatei</param>
    /// <param name="modelldatenbank">Modelldatenbank</param>
    private void ControlBearbeiten(string dateiname, string modelldatenbank)
    {
      FireReportEvent("Modify ControlParFile");
      // The template ControlParFile is read, not the dateiname argument; the result is written to
      // dateiname at the end and replaces the copy made in Run.
      var control = new OpenXmlFile();
      control.Open(ControlParFile, true, "", ControlParameter.ESimulationsprogramm.Extran);
      // Points the control parameters at the model database working copy rather than the original.
      control.ControlParameter.Modelldatenbank = modelldatenbank;
      control.ControlParameter.ConnectHE();
      control.DoValidation();
      // Validation errors stop the run before any element is changed or the file is written.
      if (control.HasErrors)
      {
        throw new Exception("Errors in Controlparameter file. Prognosis will not start.\n " + control.GetErrorString());
      }
      // Names of elements to disturb; the set keeps each name once even if several failures lead
      // to it.
      var stoerelemente = new HashSet<string>();
      if (AusgefalleneMesselemente != null && AusgefalleneMesselemente.Count > 0)
      {
        //Steuerelemente bestimmen die von den ausgefallenen Messelementen regeltechnisch abgeleitet sind
        foreach (MessdatenDO messwert in AusgefalleneMesselemente)
        {
          // Failed measurements without an Element name are skipped. Only the first matching
          // element of kind Pegel or Speicher is taken, and matches of other kinds are passed over
          // while the search goes on.
          if (!string.IsNullOrEmpty(messwert.Element))
          {
            foreach (Element element in control.ControlParameter.Regelinterpreter.ElementMap.Values)
            {
              if (element is Messelement m && m.ExternerName == messwert.Element)
              {
                if (m.Art == Messelement.EMesselementArt.Pegel || m.Art == Messelement.EMesselementArt.Speicher)
                {
                  //Nur von den bestimmten Messelementen die Nachfolgenden Messelemente und Steuerelemente stoeren.
                  stoerelemente.Add(element.Name);
                  break;
                }
              }
            }
          }
        }
      }

      if (AusgefalleneSteuerelemente != null && AusgefalleneSteuerelemente.Count > 0)
      {
        // Each failed control edge is matched by its Name against the external names of control
        // elements; only the first match is disturbed, and edges without a match are ignored.
        foreach (KanteDO stelle in AusgefalleneSteuerelemente)
        {
          foreach (Element element in control.ControlParameter.Regelinterpreter.ElementMap.Values)
          {
            if (element is Steuerelement s && s.ExternerName == stelle.Name)
            {
              stoerelemente.Add(element.Name);
              break;
            }
          }
        }
      }

      //Fehlende Messelemente und abgeleitete Steuerelemente stören
      foreach (Element element in control.ControlParameter.Regelinterpreter.ElementMap.Values)
      {
        // Each selected element gets a continuous disturbance starting at time step 0 with Dauer
        // 0.
        if (stoerelemente.Contains(element.Name))
        {
          element.Stoerung = new Stoerung();
          element.Stoerung.Art = Stoerung.EStoerungArt.Kontinuierlich;
          element.Stoerung.Startzeitschritt = 0;
          element.Stoerung.Dauer = 0;
        }
        // Messelementwerte aus dem EZG-Statistikraster nehmen
        if (GebietsniederschlagStatistikNamen != null)
        {
          // Rain pixel elements whose external name is in the updated statistics set read their
          // values from the HE database. A name ending in _PixelExThreshold_total is changed, for
          // example A1_PixelExThreshold_total to A1_Pixel_total. Set membership is tested on the
          // name before the change.
          if (element is Messelement m && m.Art == Messelement.EMesselementArt.Regenpixel
                                       && GebietsniederschlagStatistikNamen.Contains(m.ExternerName))
          {
            if (m.ExternerName.EndsWith("_PixelExThreshold_total"))
            {
              m.ExternerName = m.ExternerName.Replace("_PixelExThreshold_total", "_Pixel_total");
            }
            m.SimulationDatenquelle = Messelement.ESimulationDatenquelle.HEDatabase;
          }
        }
      }

      //manuelle Steuerungen aendern
      if (ManuelleSteuerelemente != null && ManuelleSteuerelemente.Count > 0)
      {
        foreach (Element element in control.ControlParameter.Regelinterpreter.ElementMap.Values)
        {
          // Only elements whose standard control is ManuelleSteuerung take a value; dictionary
          // keys that match no such element are ignored.
          if (element is Steuerelement s && s.Standardregelung == Steuerelement.EStandardregelung.ManuelleSteuerung)
          {
            if (ManuelleSteuerelemente.ContainsKey(element.Name))
            {
              s.Standardwert = ManuelleSteuerelemente[element.Name];
            }
          }
        }
      }

      //Protokollpfad enden mit \ und muetterverzeichnis/Prognosis
      if (!string.IsNullOrEmpty(control.ControlParameter.Protokolldatei.Protokollpfad))
      {
        // The log path is extended by a backslash if needed plus Prognosis\, for example D:\logs
        // becomes D:\logs\Prognosis\, and that folder is created. An empty path is left empty.
        if (!control.ControlParameter.Protokolldatei.Protokollpfad.EndsWith("\\"))
        {
          control.ControlParameter.Protokolldatei.Protokollpfad = control.ControlParameter.Protokolldatei.Protokollpfad + "\\";
        }
        control.ControlParameter.Protokolldatei.Protokollpfad = string.Format(control.ControlParameter.Protokolldatei.Protokollpfad + "Prognosis\\");
        if (!Directory.Exists(control.ControlParameter.Protokolldatei.Protokollpfad))
        {
          Directory.CreateDirectory(control.ControlParameter.Protokolldatei.Protokollpfad);
        }
      }
      //Schreiben der Datei
      new WriteXML(control.ControlParameter, control.ControlParameterTyp).Write(dateiname);
    }
    #endregion

    /// <summary>
    /// Controldatei aktualisieren, Datenbank aktualisieren und in die Warteschlange der Hintergrundsimulation einreihen
    /// </summary>
    /// <param name="asService"></param>
    public void Run(bool asService = true)
    {
      // Steps run in this order, and any exception stops the run before the process starts. The
      // hot start template has already been deleted by then, because it is copied with
      // deleteAfterCopy.
      CheckParameter();
      idbm = CreateWorkingFile(ModelDatabase);
      controlPar = CreateWorkingFile(ControlParFile);
      hotstart = CreateWorkingFile(HotStartFile, true);
      ModellBearbeiten(idbm, hotstart);
      ControlBearbeiten(controlPar, idbm);

      //Batchaufruf que sammeln
      FireReportEvent("Start process");
      // The control file and model database are passed as full paths, resolved against this
      // process's current directory, because the child runs with WorkDirectory as its working
      // directory; ExtPar and Path2Extran are passed as given.
      string args =
        $"-par \"{Path.GetFullPath(controlPar)}\" -idbm \"{Path.GetFullPath(idbm)}\" -extpar \"{ExtPar}\" -prog \"{Path2Extran}\"";
      if (UseStateFile)
      {
        args += " -UseState";
        // The state file is copied into the work folder. Cleanup later deletes this copy.
        stateFile = CreateWorkingFile(CtlStateFile);
      }
      // asService defaults to true, which adds -batch.
      if (asService)
      {
        args += " -batch";
      }
      string filename = Path.Combine(Path2Control, "CtlExtran.exe");
      FireReportEvent(filename + " " + args);
      // Run returns as soon as the process has started; its completion is reported only through
      // FinishEvent.
      runningProcess = StartProcess(filename, args, WorkDirectory);
    }
    /// <summary>
    /// Startet einen Prozess im HIntergrund (Console.Out Consol.Err irrelevant)
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="args"></param>
    /// <param name="workingDir"></param>
    /// <returns></returns>
    private System.Diagnostics.Process StartProcess(string filename, string args, string workingDir)
    {
      // The Exited handler and EnableRaisingEvents are set before Start so that the end of the
      // process is reported. Redirecting standard output requires UseShellExecute to be false.
      System.Diagnostics.Process proc = new System.Diagnostics.Process();
      proc.Exited += new EventHandler(proc_Exited);
      proc.StartInfo.FileName = filename;
      proc.StartInfo.Arguments = args;
      proc.StartInfo.CreateNoWindow = true;
      proc.StartInfo.WorkingDirectory = workingDir;
      proc.StartInfo.RedirectStandardOutput = true;
      proc.StartInfo.UseShellExecute = false;
      proc.EnableRaisingEvents = true;
      proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
      // The variable is added only to the child's environment, not to this process.
      proc.StartInfo.Environment.Add("TimeShift", "0");
      proc.Start();
      try
      {
        // A failure to read the output is logged, and the run goes on without output lines in
        // ReportEvent.
        proc.BeginOutputReadLine();
        proc.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(Proc_OutputDataReceived);
      }
      catch (Exception e)
      {
        Evdania.IO.Logger.Log.Message("Could not read process output from prognosis.");
        Log.Message(e);
      }
      try
      {
        // This can throw InvalidOperationException if the process has already exited; that case is
        // logged and the process is still returned.
        proc.PriorityClass = System.Diagnostics.ProcessPriorityClass.AboveNormal;
      }
      catch (InvalidOperationException e)
      {
        Log.Message(e);
      }
      return proc;
    }
    #region Process →Event Handling

    /// <summary>
    /// Each line from CtlExtran is forwarded with a prefix. When the output stream ends, e.Data is
    /// null and the message carries only the prefix.
    /// </summary>
    private void Proc_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
    {
      FireReportEvent("CtlExtran (Prognosis): " + e.Data);
    }
    private void proc_Exited(object sender, EventArgs e)
    {
      // The exiting process is taken from sender, so a newer process in runningProcess is not touched.
      System.Diagnostics.Process proc = (System.Diagnostics.Process)sender;
      // The exit code is read before Close, which releases the process resources; after Close,
      // ExitCode is no longer available.
      int exitCode = proc.ExitCode;
      try
      {
        // A new delegate instance can remove the handler because delegates compare equal by target
        // and method.
        proc.OutputDataReceived -= new System.Diagnostics.DataReceivedEventHandler(Proc_OutputDataReceived);
      }
      catch (Exception ex)
      {
        Evdania.IO.Logger.Log.Message("Could not unbind OutputDataReceived-Event from prognosis process");
        Log.Message(ex);
      }
      proc.Close();
      if (runningProcess == proc)
      {
        runningProcess = null;
      }

      // Removes the working copies and the fixed-name and Log-* files that CtlExtran leaves in the
      // work directory. File.Delete does not throw for a file that does not exist. The result
      // database is not deleted, so the path passed to FinishEvent stays usable.
      if (Aufraeumen)
      {
        FireReportEvent("Delete files");
        if (!string.IsNullOrEmpty(hotstart))
        {
          File.Delete(hotstart);
        }
        File.Delete(controlPar);
        if (UseStateFile)
        {
          File.Delete(stateFile);
        }
        File.Delete(Path.Combine(WorkDirectory, "Control.vor"));
        File.Delete(Path.Combine(WorkDirectory, "Control.ext"));
        File.Delete(Path.Combine(WorkDirectory, "ctlFehler.txt"));
        foreach (string logTxt in Directory.EnumerateFiles(WorkDirectory, "Log-*.txt"))
        {
          File.Delete(logTxt);
        }
        foreach (string logSql in Directory.EnumerateFiles(WorkDirectory, "Log-*.sqlite"))
        {
          File.Delete(logSql);
        }
        foreach (string logData in Directory.EnumerateFiles(WorkDirectory, "Log-*.data"))
        {
          File.Delete(logData);
        }
        try
        {
          // Wir warten eine Sekunde, damit Zugriffe auf die Ergebnisdatenbank usw nicht auf eine bereits geschlossene Datei fallen
          System.Threading.Thread.Sleep(1000);
          // The model database copy is deleted last, and a failure here is only logged, so
          // FinishEvent is still raised.
          File.Delete(idbm);
        }
        catch (Exception ex)
        {
          Log.Message(ex);
        }
      }

      // Subscribers receive the child's exit code and the result path computed in
      // ModellBearbeiten.
      FireFinishEvent(exitCode, ResultDatabase);
    }
    #endregion

    #region IDisposable Support
    private bool disposedValue = false;

    /// <summary>
    /// Only drops the references to the input lists and dictionaries. runningProcess is left as it
    /// is, so a started CtlExtran keeps running and its exit handler still runs. A second call does
    /// nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposedValue)
      {
        GebietsniederschlagStatistikNamen = null;
        AusgefalleneMesselemente = null;
        AusgefalleneSteuerelemente = null;
        ManuelleSteuerelemente = null;
        NumWettervorhersage = null;
        GebietsniederschlagStatistik = null;
        disposedValue = true;
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
