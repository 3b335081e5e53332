/*
 * Imports a SWMM input file into the Extran data model. The file is read line by line and split
 * into tokens, and each line goes by its current [SECTION] to a Read* method that creates or
 * updates entities in extranSystem. Sections refer to each other by name, so readers look up
 * entities created earlier, and timeseries rows, curve tables, coordinates, subarea groups and
 * report elements are held in fields and applied only after the whole file is read. The token
 * cursor and the unit state set by OPTIONS (usEinheiten, flowUnit, linkOffsets) are shared by all
 * readers, so OPTIONS has to come before the network sections. After the loop, ReadFile validates,
 * writes the error log and post-processes geometry, pumps and rain gauges, and FinishReading
 * builds rain and inflow series, simulation parameter sets and output requests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Evdania.Basestructures;
using Evdania.Basestructures.Enums;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Evdania.Extran.Simulation;
using Evdania.Gis.Base;

using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.Net
{
  /// <summary>
  /// Overrides ReadFile and Close of ImportBasis. All parsing state lives in instance fields that
  /// are never reset, so the state of one import carries over to any later call on the same
  /// instance.
  /// </summary>
  public class ImportSWMMDatei : ImportBasis
  {
    /// <summary>
    /// With cancelImmediatlyOnError true, the first line that throws ends the import with an
    /// EvdaniaImportException. With false, errors are collected and written to a .log file next to
    /// the input file.
    /// </summary>
    public ImportSWMMDatei(string dateiname, EvdaniaSystem system, bool cancelImmediatlyOnError = true) : base(dateiname, system)
    {
      this.cancelImmediatlyOnError = cancelImmediatlyOnError;
    }

    #region Fields

    /// <summary>
    /// Reader for the main pass. ReadProfilTransects also reads ahead from it, and Close disposes
    /// it.
    /// </summary>
    private StreamReader datei = null;
    /// <summary>
    /// Tokens of currentLine, filled by GetTokens. currentToken is the cursor that the Next*
    /// helpers advance, and GetTokens resets it to 0 for each new line.
    /// </summary>
    private string[] tokens;
    private int currentToken;
    private string currentLine;
    private IBusinessEntity lastCurveObject = null;
    /// <summary>
    /// Counts every line consumed, including those read ahead in ReadProfilTransects. It is used
    /// only in error messages.
    /// </summary>
    private int lineCount = 0;
    /// <summary>
    /// Table filled by consecutive CURVES lines, and also reused for a transect's points. SavePumps
    /// copies it into pumps when the curve name changes.
    /// </summary>
    private FullyObservableCollection<EvdaniaKeyValuePair<double, double>> currentCurve = null;
    /// <summary>
    /// Points of the timeseries being collected by ConvertToRegenreihe. FinishZeitreihe takes it
    /// and starts a fresh one; it is null until the first flush.
    /// </summary>
    private FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>> currentTimeseries = null;
    /// <summary>
    /// Invariant culture is used for all numbers, so a decimal point is required whatever the
    /// machine locale.
    /// </summary>
    private NumberFormatInfo format;
    private DateTimeFormatInfo formatDT;
    /// <summary>
    /// Defaults to DEPTH_OFFSET, the first enum member, unless OPTIONS LINK_OFFSETS ELEVATION is
    /// read.
    /// </summary>
    private ELinkOffsets linkOffsets;
    /// <summary>
    /// Defaults to CFS, the first enum member, which matches usEinheiten starting as true.
    /// </summary>
    private EFlowUnit flowUnit;
    /// <summary>
    /// Raw OPTIONS values kept as text and interpreted in GenerateExtran and ReadFile. The
    /// initialised ones act as fallbacks when the option line is absent. Of the null ones, the
    /// dates and REPORT_STEP are required, and the rest are skipped or derived.
    /// </summary>
    private string _reportStartDate = null;
    private string _reportStartTime = null;
    private string _startDate = null;
    private string _startTime = null;
    private string _endDate = null;
    private string _endTime = null;
    private string _reportStep = null;
    private string _routingStep = null;
    private string _lengtheningStep = null;
    private string _variableStep = null;
    private string _ignoreRainfall = "NO";
    private string _ignoreQuality = null;
    private string _allowPonding = "NO";
    private string _skipSteadyState = "NO";
    private string _inertialDamping = "NONE";
    private string _normalFlowLimited = "BOTH";
    private string _maxTrials = null;
    private string _headTolerance = null;
    private string _surchargeMethod = null;

    /// <summary>
    /// Name of the section being read. It is set to UNKNOWN for headers not in Abschnitt, and
    /// ParseLine then ignores those lines.
    /// </summary>
    private string aktuellerAbschnitt = "";
    /// <summary>
    /// Section names that FindSection accepts. A header not listed here is treated as unknown.
    /// </summary>
    private string[] Abschnitt = new string[] { "TITLE", "OPTIONS", "REPORT", "FILES", "RAINGAGES", "EVAPORATION", "TEMPERATURE", "SUBCATCHMENTS", "SUBAREAS", "INFILTRATION", "AQUIFERS", "GROUNDWATER", "SNOWPACKS", "JUNCTIONS", "OUTFALLS", "DIVIDERS", "STORAGE", "CONDUITS", "PUMPS", "ORIFICES", "WEIRS", "OUTLETS", "XSECTIONS", "LOSSES", "TRANSECTS", "CONTROLS", "INFLOWS", "TAGS", "MAP", "COORDINATES", "VERTICES", "POLLUTANTS", "TREATMENT", "CURVES", "PATTERNS", "TIMESERIES", "DWF", "COVERAGES", "LANDUSES", "BUILDUP", "WASHOFF", "LOADINGS", "RDII", "HYDROGRAPHS", "PROFILES", "SYMBOLS", "POLYGONS", "VERTICES", "BACKDROP", "LID_CONTROLS" };

    /// <summary>
    /// zuordnungen, formats and intervals are parallel lists. Entry i holds a TIMESERIES rain gauge
    /// assignment, its rain format and its recording interval, and FinishZeitreihe reads all three
    /// by the same index.
    /// </summary>
    private List<RegenschreiberZuordnungDO> zuordnungen = new List<RegenschreiberZuordnungDO>();
    private List<string> formats = new List<string>();
    private List<TimeSpan> intervals = new List<TimeSpan>();
    /// <summary>
    /// Maps a timeseries name to the inflow created for it and its scale factor. Keys must be
    /// unique, so a second FLOW inflow naming the same timeseries makes Add throw, and ReadFile
    /// handles that line as an error.
    /// </summary>
    private Dictionary<string, KeyValuePair<EinzeleinleiterDO, double>> eelZufluesse = new Dictionary<string, KeyValuePair<EinzeleinleiterDO, double>>();
    /// <summary>
    /// Buffered TIMESERIES rows: the name first, then the remaining tokens. They are processed only
    /// in FinishReading.
    /// </summary>
    private List<List<string>> data = new List<List<string>>();
    /// <summary>
    /// Label/type pairs from REPORT NODES and LINKS lines, including ALL. AddGanglinienAusgabe
    /// turns them into output requests.
    /// </summary>
    private readonly List<(string label, string type)> _reportElementsRead = new List<(string label, string type)>();
    private StringBuilder sb;
    /// <summary>
    /// Maps each created sub-area name (ending _B or _U) to the outlet named in SUBCATCHMENTS.
    /// RouteFlaechen resolves these after reading.
    /// </summary>
    private readonly Dictionary<string, string> _flaechenRouting = new Dictionary<string, string>();
    private HashSet<string> _lidsAlreadySeen = new HashSet<string>();
    /// <summary>
    /// Groups subcatchment names by their identical pair of depression storages from SUBAREAS, so
    /// that one runoff parameter set can serve each group.
    /// </summary>
    private Dictionary<SPervImperv, List<string>> sPervSImpervToSubcatchments = new Dictionary<SPervImperv, List<string>>();
    /// <summary>
    /// Backdrop created by the last FILE line. Any other BACKDROP keyword clears it, so DIMENSIONS
    /// only applies while no other keyword has come since FILE.
    /// </summary>
    private HintergrundbildDO _currentBackdropElement = null;
    /// <summary>
    /// Pattern names assigned to inflows. FinishZeitreihe checks each finished timeseries name
    /// against this set.
    /// </summary>
    private HashSet<string> usedZeitmusterByEel = new HashSet<string>();

    /// <summary>
    /// Outfalls waiting for a timeseries or tidal curve, and storage nodes waiting for a storage
    /// curve, keyed by the referenced name. They are filled while nodes are read and used by
    /// FinishZeitreihe and ReadKurven.
    /// </summary>
    private Dictionary<string, AuslassDO> dictAuslassZeitreihe = new Dictionary<string, AuslassDO>();
    private Dictionary<string, AuslassDO> dictAuslassTabelle = new Dictionary<string, AuslassDO>();
    private Dictionary<string, SpeicherschachtDO> dictSpeicherschachtTabelle = new Dictionary<string, SpeicherschachtDO>();

    #endregion


    #region ReadSWMM

    #region Reading Basic

    /// <summary>
    /// Drives the import in four stages: one pass dispatching each line, then validation and
    /// logging, then post-processing that needs the whole model, then FinishReading.
    /// </summary>
    protected override void ReadFile()
    {
      // Stays set for the whole import. It is reset in the finally block and before an early
      // abort, so FinishReading runs with it already reset.
      ExtranSystem.FillingFromDatabase = true;

      sb = new StringBuilder();
      // UseDirectoryHint may change Dateiname, so existence is checked again before giving up.
      if (!File.Exists(Dateiname))
        UseDirectoryHint();
      if (!File.Exists(Dateiname))
        throw new EvdaniaImportException(string.Format(Properties.Resources.SWMMDateiExistiertNicht, Dateiname));

      // Validation results raised during the import set HatFehler and record a position. The
      // handler is removed after the loop and before an early abort.
      extranSystem.Validator.ValidationFailed += ImportSWMMDatei_ValidationFailed;
      datei = new StreamReader(Dateiname, Encoding.Default);
      format = CultureInfo.InvariantCulture.NumberFormat;
      formatDT = CultureInfo.InvariantCulture.DateTimeFormat;

      // Per-entity validation is off for reading. After the loop it is switched off again and
      // ValidateAll runs once.
      extranSystem.DoValidation = false;

      // ReadTitle uses its own reader on the same file. The main loop still sees the TITLE lines,
      // and they fall through ParseLine unused.
      ReadTitle(Dateiname);

      while (!datei.EndOfStream)
      {
        try
        {
          currentLine = datei.ReadLine();
          lineCount++;
          // Blank lines and lines that are only a comment give no tokens.
          tokens = GetTokens();
          if (tokens.Length == 0)
            continue;
          if (tokens[0][0] == ';')
            continue;
          // A token starting with '[' opens a section. FindSection throws for unlisted names; that
          // is mapped to UNKNOWN, so the lines up to the next header are skipped.
          if (tokens[0][0] == '[')
          {
            try
            {
              aktuellerAbschnitt = FindSection(tokens[0].ToUpper());
            }
            catch (Exception)
            {
              aktuellerAbschnitt = "UNKNOWN";
            }
            continue;
          }
          // Only non-empty data lines reach ParseLine, with the token cursor at 0.
          ParseLine();
        }
        catch (NotImplementedException)
        {
          // A NotImplementedException goes straight to the caller, without the per-line handling
          // below.
          throw;
        }
        catch (Exception ex)
        {
          Evdania.IO.Logger.Log.Message(ex);
          // The message reports lineCount, which includes read-ahead transect lines, together with
          // the text of the current line.
          string errorMessage = string.Format("Error: {0} in line {1}: \n{2}", ex.Message, lineCount, currentLine);
          Evdania.IO.Logger.Log.Message(errorMessage);
          // Before throwing, the same cleanup as the normal path runs: the file is closed and
          // filling mode ends.
          if (cancelImmediatlyOnError)
          {
            extranSystem.Validator.ValidationFailed -= ImportSWMMDatei_ValidationFailed;
            Close();
            ExtranSystem.FillingFromDatabase = false;
            throw new EvdaniaImportException(errorMessage, ex);
          }
          // Collected errors are written to the log after the loop, and reading continues with the
          // next line.
          sb.AppendLine(errorMessage);
        }
      }

      extranSystem.DoValidation = false;
      extranSystem.ValidateAll();
      extranSystem.Validator.ValidationFailed -= ImportSWMMDatei_ValidationFailed;
      datei.Close();
      datei.Dispose();

      // A log from an earlier import of the same file is removed, so the log reflects only this
      // run. A new log is written only if there are errors.
      string logName = Dateiname + ".log";
      if (new FileInfo(logName).Exists)
        File.Delete(logName);

      if (sb.Length > 0)
        WriteErrorLog(sb.ToString(), logName);

      try
      {
        // ReadKurven saves pump tables only when a new curve name starts, so the pumps of the last
        // curve are saved here. Vertex and polygon geometry is built now that all coordinates are
        // known.
        SavePumps();
        SetzeHmK();
        SetzeFlaechenKoordinaten();




        KnotenDO.BerechneScheitelhoehe(extranSystem);

        PumpeDO.CreateTables(extranSystem);


        // Regenschreiber ohne Flaechen löschen
        List<RegenschreiberDO> rsList = extranSystem.GetList<RegenschreiberDO>();
        // Rain gauges that no sub-area refers to are removed, together with the Hystem parameter
        // sets of their assignments.
        List<FlaecheDO> fList = extranSystem.GetList<FlaecheDO>();
        HashSet<string> used = new HashSet<string>();
        foreach (FlaecheDO f in fList)
          used.Add(f.Regenschreiber);
        foreach (RegenschreiberDO rs in rsList)
        {
          if (!used.Contains(rs.Name))
          {
            foreach (var zuordnung in extranSystem.GetList<RegenschreiberZuordnungDO>())
            {
              if (zuordnung.RegenschreiberRef == rs)
              {
                extranSystem.Delete(zuordnung.HystemParametersatzRef);  
              }
            }
            extranSystem.Delete(rs);
          }
        }

        // Handle other options
        List<HystemParametersatzDO> hp = extranSystem.GetList<HystemParametersatzDO>();
        // IGNORE_QUALITY NO switches quality simulation on and any other given value switches it
        // off; without the option it is on exactly when a pollutant was read. One gauge means
        // uniform rain, several mean non-uniform rain, and none leaves the setting unchanged.
        foreach (HystemParametersatzDO h in hp)
        {
          if (_ignoreQuality != null)
            h.GueteSimulation = _ignoreQuality == "NO";
          else
            h.GueteSimulation = extranSystem.GetList<StoffgroesseDO>().Any();

          if (extranSystem.GetList<RegenschreiberDO>().Count == 1)
            h.HerkunftRegenreihe = HystemParametersatzDO.EHerkunftRegenreihe.RegenschreiberGleichmaessig;
          else if (extranSystem.GetList<RegenschreiberDO>().Count > 1)
            h.HerkunftRegenreihe = HystemParametersatzDO.EHerkunftRegenreihe.RegenschreiberUngleichmaessig;
        }



        // Assigns each divider's link name to itself so that its setter runs again, now that all
        // links exist.
        extranSystem.GetList<AbzweigDO>().ForEach(a => { a.Abzweigrohr = a.Abzweigrohr; });

        AbwasserbehandlungDO.SetzeKnotenBehandlung((ExtranSystem)extranSystem);

        extranSystem.GetList<SonderprofilDO>().ForEach(ent => ent.SetProfilhoeheBreite());

      } catch (Exception ex)
      {
        Evdania.IO.Logger.Log.Message(ex);
        WriteErrorLog(ex.Message + " " + ex.InnerException?.Message + " " + ex.StackTrace, logName);
        WriteErrorLog("Import stopped.", logName);
      } finally
      {
        ExtranSystem.FillingFromDatabase = false;
      }
      FinishReading();
    }

    /// <summary>
    /// SUBCATCHMENTS stores the outlet node name in Haltung, and this replaces it with a link name.
    /// It takes the first link ending at that node, otherwise the first link starting there,
    /// otherwise empty. An outlet that is not a node, such as another subcatchment, also ends up
    /// empty. This runs last in FinishReading, after RouteFlaechen has used the outlet names from
    /// _flaechenRouting.
    /// </summary>
    private void KnotenToRohr()
    {
      foreach (var flaeche in extranSystem.GetList<FlaecheDO>())
      {
        KnotenDO knoten = extranSystem.GetByName<KnotenDO>(flaeche.Haltung);
        if (knoten == null) { flaeche.Haltung = string.Empty; continue; }
        List<IBusinessEntity> haltungen = knoten.ListRefs.FindAll(l => l is KanteDO k && k.SchachtUnten == knoten.Name);
        if (!haltungen.Any()) { haltungen = knoten.ListRefs.FindAll(l => l is KanteDO k && k.SchachtOben == knoten.Name); }
        if (haltungen.Any()) {
          var haltung = haltungen.First() as KanteDO;
          flaeche.Haltung = haltung.Name;
        } else
        {
          flaeche.Haltung = "";
        }
      }
    }

    /// <summary>
    /// Running count of RAINGAGES lines. It is the number given to gauges whose name is not a short
    /// integer.
    /// </summary>
    private short anzRegenschreiber;
    /// <summary>
    /// Order matters here. Rain series must exist before their begin and end are copied into
    /// assignments and parameter sets, and inflow series, unused rain series and parameter sets are
    /// settled before GenerateExtran and the output requests.
    /// </summary>
    private void FinishReading()
    {
      CreateAbflussparametersaetzeFromSubareas();
      
      // Builds rain series for TIMESERIES gauges from the buffered rows. It starts with lastCurve
      // as ReadKurven left it, because that field also serves as the name of the series being
      // collected.
      ConvertToRegenreihe();

      foreach (var mk in extranSystem.GetList<KanteDO>())
      {
          mk.UpdateGeometry();
      }

      // Beginn und Ende der Regenreihen in Zuordnung schreiben
      foreach (RegenschreiberZuordnungDO zu in extranSystem.GetList<RegenschreiberZuordnungDO>())
      {
        // Copies the series' begin and end into the assignment, and from there to the gauge.
        // Assignments without a series pass on the values that ReadRaingageFile may have set.
        if (zu.RegenreiheRef != null)
        {
          zu.RegenBeginn = zu.RegenreiheRef.Regenbeginn;
          zu.RegenEnde = zu.RegenreiheRef.Regenende;
        }
        if (zu.RegenschreiberRef != null)
        {
          zu.RegenschreiberRef.RegenBeginn = zu.RegenBeginn;
          zu.RegenschreiberRef.RegenEnde = zu.RegenEnde;
        }
      }

      foreach (RegenschreiberZuordnungDO zu in extranSystem.GetList<RegenschreiberZuordnungDO>())
      {
        if (zu.RegenreiheRef != null)
        {
          // Each assignment's Hystem parameter set simulates exactly the span of its rain series.
          zu.HystemParametersatzRef.SimulationAnfang = zu.RegenreiheRef.Regenbeginn;
          zu.HystemParametersatzRef.SimulationEnde = zu.RegenreiheRef.Regenende;
        }
      }

      foreach (HystemParametersatzDO hyste in extranSystem.GetList<HystemParametersatzDO>())
      {
        // The result file name is the parameter set name plus .idbr.
        hyste.ErgebnisAusgabedatei = hyste.Name + ".idbr";
      }

      //Take intervalsbreite from the first two values of each regenreihe
      foreach (var regenreihe in extranSystem.GetList<RegenreiheDO>())
      {
        // Example: first two values at 00:00 and 00:05 give an interval width of 5 minutes. Series
        // with only one value keep their width.
        if (regenreihe.Niederschlag.Count > 1)
        {
          regenreihe.Intervallbreite = ((int)(regenreihe.Niederschlag[1].Key - regenreihe.Niederschlag[0].Key).TotalMinutes);
        }
      }

      // Builds measured-inflow series from the buffered TIMESERIES rows. Rows are grouped by
      // consecutive name, only names in eelZufluesse are used, and each value is scaled by the
      // inflow's factor and placed at the start time plus its offset. Rows of one name are
      // expected to be contiguous.
      RegenreiheDO currentRain = null;

      EinzeleinleiterDO eel = null;
      string lastEelName = string.Empty;
      double? sfactor = 0;
      foreach (var zeile in this.data)
      {

        // Zu einem neuen Einzeleinleiter gegangen. Also Zeitreihe speichern und neuen Einzeleinleiter suchen
        if (lastEelName != zeile[0])
        {
          // On a name change, the finished series' values, begin and end are copied into the
          // previous inflow's measurement data before moving on.
          lastEelName = zeile[0];
          if (eel != null)
          {
            //Take the timeseries from the defined Regenreihe and not from the model rain
            foreach (var keyValuePair in currentRain.Niederschlag)
            {
              eel.MessdatenRef.Datenreihe.Add(keyValuePair);
            }
            eel.MessdatenRef.Regenbeginn = currentRain.Regenbeginn;
            eel.MessdatenRef.Regenende = currentRain.Regenende;
          }
          eel = null;

          KeyValuePair<EinzeleinleiterDO, double> rgschVal;
          if (eelZufluesse.TryGetValue(zeile[0], out rgschVal))
          {
            eel = rgschVal.Key;
            sfactor = rgschVal.Value;
            // An existing series of that name is reused. Otherwise a rain series and a MessdatenDO
            // of the same name are created, starting at START_DATE/START_TIME, and the MessdatenDO
            // is attached to the inflow.
            currentRain = extranSystem.GetByName<RegenreiheDO>(eel.Messdaten);
            if (currentRain == null)
            {
              currentRain = extranSystem.CreateEntity<RegenreiheDO>();
              currentRain.Name = eel.Messdaten;
              currentRain.Regenbeginn = ConvertDate(_startDate, _startTime);

              if (currentRain.Niederschlag == null)
                currentRain.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                            currentRain.PrepareAddDatensatz();

              MessdatenDO md = extranSystem.CreateEntity<MessdatenDO>();
              md.Name = currentRain.Name;
              md.Typ = EZeitreihe.Messreihe;
              if (md.Datenreihe == null)
                md.Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();

              eel.MessdatenRef = md;
            }
          }
        }

        // Daten auslesen
        if (eel != null)
        {
          // Example: sfactor 2 and a row '0:30 1.5' add 3.0 at start plus 30 minutes and move
          // Regenende there. A FILE row leaves its message in the series comment instead.
          try
          {
            foreach (var kvp in GetTimeseriesFromLine(zeile))
            {
              currentRain.AddDatensatz(currentRain.Regenbeginn + kvp.Key, kvp.Value * sfactor);
              currentRain.Regenende = currentRain.Regenbeginn + kvp.Key;
            }
          }
          catch (TimeSeriesFormatException ex)
          {
            currentRain.Kommentar = ex.Message;
          }
        }
      }

      // Flushes the last group, which the loop only does on a name change.
      if (eel != null)
      {
        foreach (var keyValuePair in currentRain.Niederschlag)
        {
          eel.MessdatenRef.Datenreihe.Add(keyValuePair);
        }
        eel.MessdatenRef.Regenbeginn = currentRain.Regenbeginn;
        eel.MessdatenRef.Regenende = currentRain.Regenende;
      }

      // Without any rain series, the parameter sets and assignments are dropped.
      if (!extranSystem.GetList<RegenreiheDO>().Any())
      {
        extranSystem.DeleteAll<HystemParametersatzDO>();
        extranSystem.DeleteAll<RegenschreiberZuordnungDO>();
      }

      // Rain series that no assignment refers to are deleted. The inflow series were already
      // copied into their measurement data above.
      HashSet<RegenreiheDO> allewck = new HashSet<RegenreiheDO>();
      foreach (var r in extranSystem.GetList<RegenreiheDO>())
        if (!r.ListRefs.Any(l => l is RegenschreiberZuordnungDO rsz && rsz.RegenreiheRef == r))
          allewck.Add(r);

      foreach (var r in allewck)
        extranSystem.Delete(r);

      foreach (EinzeleinleiterDO entity in extranSystem.GetList<EinzeleinleiterDO>())
        entity.BerechneKoordinaten();


      // GenerateExtran needs the simulation dates from OPTIONS, so it runs only when a parameter
      // set remains.
      if (extranSystem.GetList<HystemParametersatzDO>().Any())
        GenerateExtran();

      AddGanglinienAusgabe();

      
      RouteFlaechen();

      KnotenToRohr();
    }

    /// <summary>
    /// For each depression storage group, creates at most one paved set Befestigt_i and one unpaved
    /// set Unbefestigt_i, and assigns them to the group's _B and _U areas. A set is created only if
    /// a matching area exists. Half the storage becomes wetting loss and half depression loss, e.g.
    /// S-Imperv 2.0 gives 1.0 and 1.0. The counter i advances per group even when no set is
    /// created.
    /// </summary>
    private void CreateAbflussparametersaetzeFromSubareas()
    {
      int i = 1;
      foreach (SPervImperv sPervImperv in sPervSImpervToSubcatchments.Keys)
      {
        AbflussParameterDO befestigt = null;
        AbflussParameterDO unbefestigt = null;
        foreach (string subcatchment in sPervSImpervToSubcatchments[sPervImperv])
        {
          FlaecheDO imp = extranSystem.GetByName<FlaecheDO>(subcatchment + "_B");
          if (imp != null)
          {
            if (befestigt == null)
            {
              befestigt = extranSystem.CreateEntity<AbflussParameterDO>();
              befestigt.Name = $"Befestigt_{i}";
              befestigt.Typ = ETypFlaechenArt.Befestigt;
              befestigt.Benetzungsverlust = 0.5 * sPervImperv.SImp;
              befestigt.Muldenverlust = sPervImperv.SImp - befestigt.Benetzungsverlust;
              befestigt.AbflussbeiwertAnfang = 1;
              befestigt.AbflussbeiwertEnde = 1;
            }
            imp.ParametersatzRef = befestigt;
          }
          FlaecheDO perv = extranSystem.GetByName<FlaecheDO>(subcatchment + "_U");
          if (perv != null)
          {
            if (unbefestigt == null)
            {
              unbefestigt = extranSystem.CreateEntity<AbflussParameterDO>();
              unbefestigt.Name = $"Unbefestigt_{i}";
              unbefestigt.Typ = ETypFlaechenArt.Unbefestigt;
              unbefestigt.Benetzungsverlust = 0.5 * sPervImperv.SPerv;
              unbefestigt.Muldenverlust = sPervImperv.SPerv - unbefestigt.Benetzungsverlust;
              unbefestigt.AbflussbeiwertAnfang = 1;
              unbefestigt.AbflussbeiwertEnde = 1;
            }
            perv.ParametersatzRef = unbefestigt;
          }
        }

        i++;
      }
    }

    /// <summary>
    /// Subcatchments draining to another subcatchment are linked area to area, pervious to pervious
    /// and impervious to impervious. For example, S1_U with outlet S2 gets EinzelflaecheRef S2_U
    /// when that area exists. Entries whose outlet is a node are skipped.
    /// </summary>
    private void RouteFlaechen()
    {
      HashSet<string> subSubflaechenToBeIgnored = new HashSet<string>();
      foreach (KeyValuePair<string, string> kvp in _flaechenRouting)
        if (extranSystem.GetByName<KnotenDO>(kvp.Value) != null)
          subSubflaechenToBeIgnored.Add(kvp.Key);

      foreach (KeyValuePair<string, string> kvp in _flaechenRouting)
      {
        if (subSubflaechenToBeIgnored.Contains(kvp.Key)) continue; // do not route to knotens
        FlaecheDO from = extranSystem.GetByName<FlaecheDO>(kvp.Key);
        if (kvp.Key.EndsWith("_U"))
        {
          FlaecheDO to = extranSystem.GetByName<FlaecheDO>(kvp.Value + "_U");
          if (to != null)
            from.EinzelflaecheRef = to;
        }
        else if (kvp.Key.EndsWith("_B"))
        {
          FlaecheDO to = extranSystem.GetByName<FlaecheDO>(kvp.Value + "_B");
          if (to != null)
            from.EinzelflaecheRef = to;
        }
      }
    }

    /// <summary>
    /// If there are exactly two distinct entries, ALL NODES and ALL LINKS, complete output is
    /// switched on for every Extran parameter set. Otherwise each set gets one LaufendeAusgabe per
    /// listed element, with ALL expanded to every node or every link.
    /// </summary>
    private void AddGanglinienAusgabe()
    {
      List<(string name, string type)> uniqueEntityNames = _reportElementsRead.Distinct().ToList();

      if (uniqueEntityNames.Count == 2)
      {
        if (uniqueEntityNames.Any(re => re.name == "ALL" && re.type == "NODES"))
        {
          if (uniqueEntityNames.Any(re => re.name == "ALL" && re.type == "LINKS"))
          {
            foreach (ExtranParametersatzDO extranParametersatz in extranSystem.GetList<ExtranParametersatzDO>())
            {
              extranParametersatz.KompletteAusgabe = true;
            }
            return;
          }
        }
      }


      // Creates one running-output entry for an element in the given parameter set.
      void addLfd(string nameElement, bool istKnoten, ExtranParametersatzDO ex)
      {
        LaufendeAusgabe lfd = ExtranSystem.CreateEntity<LaufendeAusgabe>();
        lfd.Name = nameElement;
        lfd.IstKnoten = istKnoten;
        lfd.ParametersatzRef = ex;
      }

      // Expands ALL for NODES or LINKS; any other type adds nothing.
      void addAll(string type, Action<string, bool, ExtranParametersatzDO> addAction, ExtranParametersatzDO ex)
      {
        IEnumerable<IBusinessEntity> elements = null;

        switch (type)
        {
          case "NODES":
            elements = ExtranSystem.GetEnum<KnotenDO>().ToList();
            break;
          case "LINKS":
            elements = ExtranSystem.GetEnum<KanteDO>().ToList();
            break;
        }
        
        if (elements == null)
        {
          return;
        }

        bool istKnoten = type == "NODES";

        foreach (IBusinessEntity element in elements)
        {
          addAction(element.Name, istKnoten, ex);
        }
      }

      foreach (ExtranParametersatzDO ex in extranSystem.GetList<ExtranParametersatzDO>())
      {
        // Complete output is switched off because individual elements are listed.
        ex.KompletteAusgabe = false;
        foreach ((string label, string type) element in uniqueEntityNames)
        {
          if (element.label == "ALL")
          {
            addAll(element.type, addLfd, ex);
          }
          else
          {
            addLfd(element.label, element.type == "NODES", ex);
          }
        }
      }
    }

    /// <summary>
    /// Fills the parameter set named SWMM from the stored OPTIONS. START and END dates and times,
    /// REPORT_START_DATE/TIME and REPORT_STEP must all be present. REPORT_STEP needs three
    /// colon-separated parts, otherwise parsing throws out of FinishReading.
    /// </summary>
    private void GenerateExtran()
    {
      ExtranParametersatzDO extran = extranSystem.GetByName<ExtranParametersatzDO>("SWMM", true);
      extran.BerichtAnfang = ConvertDate(_reportStartDate, _reportStartTime);
      // Report end and simulation end both come from END_DATE/END_TIME.
      extran.BerichtEnde = ConvertDate(_endDate, _endTime);
      extran.SimulationAnfang = ConvertDate(_startDate, _startTime);
      extran.SimulationEnde = ConvertDate(_endDate, _endTime);
      var reportStep = _reportStep.Split(':');
      extran.BerichtZeitschritt = new TimeSpan(int.Parse(reportStep[0]), int.Parse(reportStep[1]), int.Parse(reportStep[2]));

      // ROUTING_STEP becomes the simulation step in seconds. A LENGTHENING_STEP of zero leaves the
      // lengthening step unset.
      if (_routingStep != null)
        extran.SimulationZeitschritt = parseSWMMSeconds(_routingStep);
      if (_lengtheningStep != null)
      {
        var res = parseSWMMSeconds(_lengtheningStep);
        if (res != 0)
          extran.ZeitschrittRohrverlaengerung = res;
      }
      // A non-zero VARIABLE_STEP turns on variable stepping, using the value as Courant factor and
      // a fixed minimum step of 0.001.
      if (_variableStep != null)
      {
        var res = parseSWMMSeconds(_variableStep);
        if (res != 0)
        {
          extran.VariablerZeitschritt = true;
          extran.MinimalerZeitschritt = 0.001;
          extran.CourantFaktor = res;
        }
      }
      // Option values are compared case-sensitively, exactly as read. IGNORE_RAINFALL YES means
      // dry-weather flow only.
      extran.NurTrockenwetterzufluss = _ignoreRainfall == "YES";
      if (_ignoreQuality != null)
        extran.GueteSimulation = _ignoreQuality == "NO";
      else
        extran.GueteSimulation = extranSystem.GetList<StoffgroesseDO>().Any();
      if (_allowPonding == "YES")
        extran.Schachtueberstauflaeche = ESchachtueberstauflaeche.GlobaleVorgabe;
      extran.UeberspringeStabilenZustand = _skipSteadyState == "YES";
      // PARTIAL damping and unknown values leave DaempfungBeschleunigung2 as it was.
      switch (_inertialDamping)
      {
        case "NONE":
          extran.DaempfungBeschleunigung2 = false;
          break;
        case "FULL":
          extran.DaempfungBeschleunigung2 = true;
          break;
      }
      switch (_normalFlowLimited)
      {
        case "SLOPE":
          extran.GrenzabflussKriterium = EAbflussGrenzkriterium.Gefaelle;
          break;
        case "FROUDE":
          extran.GrenzabflussKriterium = EAbflussGrenzkriterium.Froude;
          break;
        case "BOTH":
          extran.GrenzabflussKriterium = EAbflussGrenzkriterium.Beides;
          break;
      }
      if (_maxTrials != null)
        extran.MaxEinstauiterationen = int.Parse(_maxTrials);
      if (_headTolerance != null)
        extran.HoehendifferenzEinstauiteration = double.Parse(_headTolerance, format);
      extran.ErgebnisAusgabedatei = "SWMM-E.idbr";
      // SURCHARGE_METHOD SLOT turns the Preissmann slot on. EXTRAN or a missing option turns it
      // off, and other values leave it unchanged.
      if (_surchargeMethod != null)
      {
        if (_surchargeMethod == "EXTRAN")
          extran.PreissmannSlot = false;
        else if (_surchargeMethod == "SLOT")
          extran.PreissmannSlot = true;
      }
      else
        extran.PreissmannSlot = false;

    }

    /// <summary>
    /// Converts a SWMM step to seconds. An 'H:M:S' value goes through TimeSpan, e.g. '0:00:30'
    /// gives 30, and a plain number is taken as seconds, e.g. '0.75' gives 0.75. The colon form
    /// needs all three parts.
    /// </summary>
    private double parseSWMMSeconds(string s)
    {
      if (s.Contains(':'))
      {
        var res = s.Split(':');
        return (new TimeSpan(int.Parse(res[0]), int.Parse(res[1]), int.Parse(res[2]))).TotalSeconds;
      }
      else
        return Convert.ToDouble(s, new CultureInfo("en-US"));
    }

    /// <summary>
    /// Marks the import as failed on Error or Fatal results. As the result's line it records the
    /// byte position of the underlying stream, not lineCount.
    /// </summary>
    private void ImportSWMMDatei_ValidationFailed(object sender, ValidationFailedEventArgs e)
    {
      if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
      {
        HatFehler = true;
      }
      e.Result.Zeile = datei.BaseStream.Position;
    }

    /// <summary>
    /// Splits currentLine into tokens. Text from the first ';' on is dropped, blanks and tabs
    /// separate tokens, runs of blanks give no empty tokens, and a token starting with '"' runs to
    /// the next quote. Example: 'J1   "my name" 3' gives J1, my name and 3, and an empty '""' with
    /// more text after it gives one empty token. A quoted token at the very end of a line keeps its
    /// quotes, because the blank check runs first.
    /// </summary>
    private string[] GetTokens()
    {
      List<string> ret = new List<string>();

      string lineTmp = currentLine;

      int position = currentLine.IndexOf(";");
      if (position >= 0)
        lineTmp = currentLine.Substring(0, position);

      while (lineTmp.Length > 0)
      {
        bool quotationMark = false;

        int blank = lineTmp.IndexOfAny(new char[] { ' ', '\t' });
        if (blank == -1)
        {
          if (lineTmp.Length > 0)
            ret.Add(lineTmp);
          break;
        }
        if (lineTmp[0] == '"')
        {
          lineTmp = lineTmp.Remove(0, 1);
          blank = lineTmp.IndexOfAny(new char[] { '"' });
          quotationMark = true;
        }
        string token = lineTmp.Substring(0, blank);
        if (token.Length > 0 || quotationMark)
          ret.Add(token);
        lineTmp = lineTmp.Remove(0, blank + 1);
      }
      currentToken = 0;
      return ret.ToArray();
    }

    /// <summary>
    /// Extracts the word between the brackets, e.g. '[JUNCTIONS]' gives JUNCTIONS, and returns it
    /// if Abschnitt lists it. For any other name First throws, and ReadFile turns that into
    /// UNKNOWN.
    /// </summary>
    private string FindSection(string token)
    {
      Regex r = new Regex(@"\s*\[(?<1>\w*)\]\s*");
      token = r.Match(token).Groups["1"].Value;

      return Abschnitt.First(s => s == token);
    }

    /// <summary>
    /// Returns the next token as is, or an empty string when the line has no more tokens. The
    /// cursor advances only when a token is returned.
    /// </summary>
    private string NextTokenString()
    {

      if (currentToken >= tokens.Count())
        return "";
      else
        return tokens[currentToken++];
    }

    /// <summary>
    /// Same as NextTokenString, but with all double quotes removed, as used for the backdrop path.
    /// </summary>
    private string NextTokenDequotedString()
    {

      if (currentToken >= tokens.Count())
        return "";
      else
        return tokens[currentToken++].Replace("\"", string.Empty);
    }

    /// <summary>
    /// Upper-cased variant, used where keywords are compared.
    /// </summary>
    private string NextTokenUpperString()
    {
      if (currentToken >= tokens.Count())
        return "";
      else
        return tokens[currentToken++].ToUpper();
    }

    /// <summary>
    /// Substitutes standard only for a missing token. A token that is present but not numeric still
    /// throws from double.Parse.
    /// </summary>
    private double NextTokenDouble(double standard)
    {
      double ret = NextTokenDouble();
      if (double.IsNaN(ret))
        ret = standard;

      return ret;
    }

    /// <summary>
    /// True until FLOW_UNITS CMS or LPS is read. While it is true, lengths, areas and curve values
    /// are converted from feet, so OPTIONS must come before the sections that use it.
    /// </summary>
    bool usEinheiten = true;

    /// <summary>
    /// Conversions from feet to metres, square feet to square metres and cubic feet to cubic
    /// metres.
    /// </summary>
    private double ft_to_m(double ft) { return ft * 0.3048; }
    private double ft2_to_m2(double ft2) { return ft2 * 0.09290304; }
    private double ft3_to_m3(double ft3) { return ft3 * 0.028316846592000004; }

    /// <summary>
    /// Reads a length, converted from feet when usEinheiten is set. A missing token stays NaN.
    /// </summary>
    private double NextLength()
    {
      double ret = NextTokenDouble();
      if (usEinheiten && !double.IsNaN(ret))
      {
        ret = ft_to_m(ret);
      }
  
      return ret;
    }

    /// <summary>
    /// The default is converted too, which leaves the usual default of 0 unchanged.
    /// </summary>
    private double NextLength(double standard)
    {
      double ret = NextTokenDouble(standard);
      if (usEinheiten)
        ret = ft_to_m(ret);

      return ret;
    }

    /// <summary>
    /// Works like NextLength, for areas.
    /// </summary>
    private double NextArea()
    {
      double ret = NextTokenDouble();
      if (usEinheiten && !double.IsNaN(ret))
      {
        ret = ft2_to_m2(ret);
      }

      return ret;
    }

    /// <summary>
    /// A missing token gives NaN, so callers can tell it apart from zero. A non-numeric token
    /// throws FormatException.
    /// </summary>
    private double NextTokenDouble()
    {
      if (currentToken >= tokens.Length)
        return double.NaN;
      else
        return double.Parse(tokens[currentToken++], format);
    }

    /// <summary>
    /// Turns a link offset into an absolute invert. With ELEVATION offsets, '*' means the node
    /// invert and a number is used as is. With depth offsets the value is added to the node invert,
    /// e.g. invert 100 m and offset 0.5 m give 100.5 m. The '*' check indexes the token directly,
    /// so a missing token throws here.
    /// </summary>
    private double NextLinkOffset(double sohleKnoten)
    {
      if (linkOffsets == ELinkOffsets.ELEV_OFFSET && tokens[currentToken] == "*")
      {
        currentToken += 1;
        return sohleKnoten;
      }

      double ret = NextLength();

      if (linkOffsets == ELinkOffsets.DEPTH_OFFSET)
        ret += sohleKnoten;

      return ret;
    }

    /// <summary>
    /// Dispatches a data line by its section. Sections without a case here, including UNKNOWN, are
    /// read but ignored. Rain gauges, subcatchments and subareas are read only when
    /// gelaendeobjekteAnlegen is set.
    /// </summary>
    private void ParseLine()
    {
      switch (aktuellerAbschnitt)
      {
        case "OPTIONS":
          ReadOptions();
          return;
        case "RAINGAGES":
          if (gelaendeobjekteAnlegen)
            ReadRegenschreiber();
          return;
        case "SUBCATCHMENTS":
          if (gelaendeobjekteAnlegen)
            ReadFlaeche();
          return;
        case "SUBAREAS":
          if (gelaendeobjekteAnlegen)
            ReadSubarea();
          return;
        case "JUNCTIONS":
          ReadSchacht();
          return;
        case "OUTFALLS":
          ReadAuslass();
          return;
        case "DIVIDERS":
          ReadAbzweig();
          return;
        case "STORAGE":
          ReadSpeicherschacht();
          return;
        case "CONDUITS":
          ReadRohr();
          return;
        case "PUMPS":
          ReadPumpe();
          return;
        case "ORIFICES":
          ReadGrundseitenauslass();
          return;
        case "WEIRS":
          ReadWehr();
          return;
        case "OUTLETS":
          ReadDrossel();
          return;
        case "XSECTIONS":
          ReadProfil();
          return;
        case "LOSSES":
          ReadVerluste();
          return;
        case "TRANSECTS":
          ReadProfilTransects();
          return;
        case "CONTROLS":
          ReadRegeln();
          return;
        case "POLLUTANTS":
          ReadSchmutzfracht();
          return;
        case "TREATMENT":
          ReadAbwasserbehandlung();
          return;
        case "PATTERNS":
          ReadMuster();
          return;
        case "CURVES":
          ReadKurven();
          return;
        case "TIMESERIES":
          ReadZeitreihe();
          return;
        case "INFLOWS":
          ReadInflows();
          return;
        case "DWF":
          ReadTrockenwetterzufluss();
          return;
        case "COORDINATES":
          ReadKnotenKoordinaten();
          return;
        case "SYMBOLS":
          ReadRegenschreiberKoordinaten();
          return;
        case "VERTICES":
          ReadHmK();
          return;
        case "POLYGONS":
          ReadFlaechenKoordinaten();
          return;
        case "REPORT":
          ReadReportOptions();
          return;
        case "BACKDROP":
          ReadBackdrop();
          return;
        case "LID_CONTROLS":
          ReadLID_CONTROLS();
          break;
      }
    }

    /// <summary>
    /// Adds a warning with the LID name of each LID_CONTROLS line, unless _lidsAlreadySeen already
    /// holds that name. The LIDs themselves are not imported.
    /// </summary>
    private void ReadLID_CONTROLS()
    {
      string lidsName = NextTokenString();
      if (_lidsAlreadySeen.Contains(lidsName))
        return;

      extranSystem.Validator.AddErrorMessage(ValidationType.Warning, lidsName, string.Empty, Properties.Resources.ImportSWMMLIDSNotSupported, "Import");
    }

    /// <summary>
    /// Reads the title through a separate reader on Dateiname. Comment lines are skipped, and the
    /// first other line before a section header becomes Projektbezeichnung. Further lines form the
    /// comment, which is stored when the next section header is reached. If no further header
    /// follows, ReadLine returns null and StartsWith throws.
    /// </summary>
    private void ReadTitle(string dateiname)
    {
      string line = "";
      string kommentar = "";
      bool beschreibungLiesen = false;
      using (var stream = new StreamReader(Dateiname, Encoding.Default))
      {
        while (line != null)
        {
          line = stream.ReadLine();
          if (line.StartsWith(";"))
            continue;

          if (line.StartsWith("["))
          {
            if (line == "[TITLE]")
              continue;
            else if (kommentar == "")
              (extranSystem as ExtranSystem)?.SetVariable(nameof(DataObjects.ExtranSystem.Kommentar), kommentar);
            else
            {
              // Removes the line break appended after the last comment line.
              kommentar = kommentar.Substring(0, kommentar.Length - System.Environment.NewLine.Length);
              (extranSystem as ExtranSystem)?.SetVariable(nameof(DataObjects.ExtranSystem.Kommentar), kommentar);
            }
            return;
          }
          else
          {
            if (!beschreibungLiesen)
            {
              extranSystem.Projektbezeichnung = line;
              beschreibungLiesen = true;
            }
            else
            {
              kommentar += line + System.Environment.NewLine;
            }
          }
        }
      }
    }

    /// <summary>
    /// FILE creates a backdrop with the dequoted path. DIMENSIONS X1 Y1 X2 Y2 sets the origin and
    /// extent and shows the backdrop, e.g. 0 0 1000 500 gives an extent of 1000 by 500. Any other
    /// keyword clears the current backdrop. Coordinates are not unit-converted.
    /// </summary>
    private void ReadBackdrop()
    {
      string type = NextTokenUpperString();

      switch (type)
      {
        case "FILE":
          {
            string speicherort = NextTokenDequotedString();
            _currentBackdropElement = extranSystem.CreateEntity<HintergrundbildDO>();
            _currentBackdropElement.Speicherort = speicherort;

            return;
          }
        case "DIMENSIONS":
          {
            // A DIMENSIONS line with no current backdrop, before any FILE or after another
            // keyword, has nothing to update.
            if (_currentBackdropElement == null)
            {
              return;
            }

            _currentBackdropElement.XKoordinate = NextTokenDouble();
            _currentBackdropElement.YKoordinate = NextTokenDouble();
            _currentBackdropElement.AusdehnungX = NextTokenDouble() - _currentBackdropElement.XKoordinate;
            _currentBackdropElement.AusdehnungY = NextTokenDouble() - _currentBackdropElement.YKoordinate;
            _currentBackdropElement.Anzeigen = true;

            break;
          }
        default:
          {
            _currentBackdropElement = null;
            break;
          }
      }
    }

    /// <summary>
    /// Records OPTIONS values. Only LINK_OFFSETS and FLOW_UNITS take effect at once; the rest are
    /// stored as text, and unknown keys are ignored.
    /// </summary>
    private void ReadOptions()
    {
      string type = NextTokenUpperString();
      switch (type)
      {
        case "LINK_OFFSETS":
          string linkType = NextTokenUpperString();
          // Any value other than ELEVATION leaves the offset mode unchanged.
          if (linkType != "ELEVATION")
            break;
          else
            linkOffsets = ELinkOffsets.ELEV_OFFSET;

          break;
        case "FLOW_UNITS":
          string unit = NextTokenUpperString();
          // Only CFS, CMS and LPS are recognised. Other units leave flow and length units at their
          // current setting.
          switch (unit)
          {
            case "CFS":
              flowUnit = EFlowUnit.CFS;
              usEinheiten = true;
              break;
            case "CMS":
              flowUnit = EFlowUnit.CMS;
              usEinheiten = false;
              break;
            case "LPS":
              flowUnit = EFlowUnit.LPS;
              usEinheiten = false;
              break;
          }
          break;
        case "START_DATE":
          _startDate = NextTokenString();
          break;
        case "END_DATE":
          _endDate = NextTokenString();
          break;
        case "END_TIME":
          _endTime = NextTokenString();
          break;
        case "START_TIME":
          _startTime = NextTokenString();
          break;
        case "REPORT_START_DATE":
          _reportStartDate = NextTokenString();
          break;
        case "REPORT_START_TIME":
          _reportStartTime = NextTokenString();
          break;
        case "REPORT_STEP":
          _reportStep = NextTokenString();
          break;
        case "ROUTING_STEP":
          _routingStep = NextTokenString();
          break;
        case "LENGTHENING_STEP":
          _lengtheningStep = NextTokenString();
          break;
        case "VARIABLE_STEP":
          _variableStep = NextTokenString();
          break;
        case "IGNORE_RAINFALL":
          _ignoreRainfall = NextTokenString();
          break;
        case "IGNORE_QUALITY":
          _ignoreQuality = NextTokenString();
          break;
        case "ALLOW_PONDING":
          _allowPonding = NextTokenString();
          break;
        case "SKIP_STEADY_STATE":
          _skipSteadyState = NextTokenString();
          break;
        case "INERTIAL_DAMPING":
          _inertialDamping = NextTokenString();
          break;
        case "NORMAL_FLOW_LIMITED":
          _normalFlowLimited = NextTokenString();
          break;
        case "MAX_TRIALS":
          _maxTrials = NextTokenString();
          break;
        case "HEAD_TOLERANCE":
          _headTolerance = NextTokenString();
          break;
        case "SURCHARGE_METHOD":
          _surchargeMethod = NextTokenString();
          break;
      }
    }

    /// <summary>
    /// NODES or LINKS lines list elements for output. A line of only NONE adds nothing, and ALL is
    /// stored like a name and expanded later.
    /// </summary>
    private void ReadReportOptions()
    {
      string reportType = NextTokenString();
      if (reportType == "NODES" || reportType == "LINKS")
      {
        if (tokens.Length == 2 && tokens[1] == "NONE")
        {
          //We can not handle a report without outputs
          return;
        }

        for (int i = 1; i < tokens.Length; i++)
        {
          _reportElementsRead.Add((tokens[i], reportType));
        }
        //create even if ALL - it will be filtered later - useful if all are read before nodes and links
      }
    }

    /// <summary>
    /// Reads a rain gauge: name, rain format, interval, one skipped token, then the data source. A
    /// gauge named by a short integer gets that integer as its number, others get the running
    /// count, e.g. gauges 'RG1' then '5' get 1 and 5.
    /// </summary>
    private void ReadRegenschreiber()
    {
      string raingaugeName = NextTokenString();
      var dO = extranSystem.GetByName<RegenschreiberDO>(raingaugeName, true);
      anzRegenschreiber++;
      if (short.TryParse((dO).Name, out short outNumber))
        dO.Nummer = short.Parse((dO).Name);
      else
        dO.Nummer = anzRegenschreiber;
      string frm = NextTokenString();
      string tmb = NextTokenString();
      TimeSpan interval;

      // The interval is 'H:MM' (hours and minutes) or decimal hours, e.g. '0:15' and '0.25' both
      // give 15 minutes.
      if (tmb.Contains(':'))
      {
        string[] s = tmb.Split(':');
        interval = new TimeSpan(int.Parse(s[0]), int.Parse(s[1]), 0);
      }
      else
      {
        TimeSpan tst = TimeSpan.FromHours(Double.Parse(tmb, format));
        interval = tst;
      }

      NextTokenString();
      string dataSource = NextTokenUpperString();

      // An assignment is created for every gauge, and deleted again if its rain file cannot be
      // found.
      RegenschreiberZuordnungDO zuordnung = extranSystem.CreateEntity<RegenschreiberZuordnungDO>();

      switch (dataSource)
      {
        case "TIMESERIES":
          {
            // TIMESERIES: the assignment and its parameter set take the timeseries name. The rain
            // series is built later in FinishZeitreihe from the entries added to the parallel
            // lists here.
            zuordnung.Dateiname = NextTokenString();
            zuordnung.Nummer = dO.Nummer;
            zuordnung.Regenschreiber = dO.Name;

            HystemParametersatzDO hystParamter = extranSystem.CreateEntity<HystemParametersatzDO>();
            hystParamter.Name = zuordnung.Dateiname;
            zuordnung.HystemParametersatzRef = hystParamter;

            zuordnung.Name = RegenschreiberZuordnungDO.GenerateName();
            zuordnungen.Add(zuordnung);
            formats.Add(frm);
            intervals.Add(interval);
          }
          break;

        case "FILE":
          {
            zuordnung.Dateiname = NextTokenString();
            zuordnung.Nummer = dO.Nummer;
            zuordnung.Regenschreiber = dO.Name;

            HystemParametersatzDO hystParamter = extranSystem.CreateEntity<HystemParametersatzDO>();
            hystParamter.Name = zuordnung.Dateiname;
            zuordnung.HystemParametersatz = hystParamter.Name;

            zuordnung.Name = RegenschreiberZuordnungDO.GenerateName();


            //Read Station
            dO.Station = NextTokenString();
            // FILE: the rest of the line gives file name, station and unit, and the rain file is
            // read at once.
            string recordUnit = NextTokenString();
            try
            {
              ReadRaingageFile(zuordnung, recordUnit);
            }
            catch (Exception e)
            {
              // A missing file or folder removes only the assignment; the gauge and the parameter
              // set stay. Other errors go to the per-line handler.
              if (e is FileNotFoundException || e is DirectoryNotFoundException)
              {
                  extranSystem.Delete(zuordnung);
              }
              else
                throw;
            }

            break;
          }
        default:
          // Any other source is rejected, and ReadFile handles the exception per line.
          throw new System.ArgumentException(string.Format(Properties.Resources.WrongRaingageFormat, dataSource));
      }
    }

    /// <summary>
    /// Splits a subcatchment into an impervious area _B and a pervious area _U, using the
    /// imperviousness rounded to one decimal. With area 10 (after conversion) and 73 %, the share
    /// is 0.7, so _B gets 7 and _U about 3. At 4 % the share rounds to 0.0 and only _U is created;
    /// at 100 % only _B is created. The width is skipped, and the slope sets the slope class. Both
    /// areas keep the outlet name in Haltung and in _flaechenRouting, and a repeated subcatchment
    /// name makes the dictionary Add throw.
    /// </summary>
    private void ReadFlaeche()
    {
      string subcatchmentName = NextTokenString();
      string regenschreiber = NextTokenString();
      string haltungName = NextTokenString();
      double flaeche = NextArea();
      double prozImperv = Math.Round(NextTokenDouble() / 100, 1);
      NextTokenDouble();
      double slope = NextTokenDouble();

      if (prozImperv > 0.0d)
      {
        FlaecheDO imp = extranSystem.CreateEntity<FlaecheDO>();
        imp.Name = subcatchmentName + "_B";
        imp.Regenschreiber = regenschreiber;
        imp.Groesse = flaeche * prozImperv;
        imp.Haltung = haltungName;
        imp.BerechneNeigungsklasse(slope);
        _flaechenRouting.Add(imp.Name, haltungName);
      }
      
      if (prozImperv < 1.0d)
      {
        FlaecheDO perv = extranSystem.CreateEntity<FlaecheDO>();
        perv.Name = subcatchmentName + "_U";
        perv.Regenschreiber = regenschreiber;
        perv.Groesse = flaeche * (1 - prozImperv);
        perv.Haltung = haltungName;
        perv.BerechneNeigungsklasse(slope);
        _flaechenRouting.Add(perv.Name, haltungName);
      }
    }

    /// <summary>
    /// SUBAREAS: the two roughness values are skipped. The impervious and pervious depression
    /// storages form the group key used by CreateAbflussparametersaetzeFromSubareas.
    /// </summary>
    private void ReadSubarea()
    {
      string subcatchmentName = NextTokenString();
      NextTokenDouble();
      NextTokenDouble();
      double sImp = NextTokenDouble();
      double sPerv = NextTokenDouble();
      SPervImperv pi = new SPervImperv(sPerv, sImp);
      if (!sPervSImpervToSubcatchments.ContainsKey(pi))
        sPervSImpervToSubcatchments.Add(pi, new List<string>());
      sPervSImpervToSubcatchments[pi].Add(subcatchmentName);
    }

    /// <summary>
    /// JUNCTIONS: reads invert, max depth, a skipped initial depth, surcharge depth and ponded
    /// area. Ground level is invert plus max depth, and cover level adds the surcharge depth, e.g.
    /// invert 100, max depth 3 and surcharge depth 1 give 103 and 104. Without a surcharge depth
    /// both levels are equal.
    /// </summary>
    private void ReadSchacht()
    {
      SchachtDO n_sch = extranSystem.CreateEntity<SchachtDO>();
      n_sch.Name = NextTokenString();
      n_sch.Sohlhoehe = NextLength();
      double rim = NextLength();
      NextLength();
      double depth = NextLength();
      double surf = NextArea();
      n_sch.Gelaendehoehe = rim + n_sch.Sohlhoehe;
      if (!double.IsNaN(depth))
        n_sch.Deckelhoehe = n_sch.Gelaendehoehe + depth;
      else
        n_sch.Deckelhoehe = n_sch.Gelaendehoehe;
      // A ponded area of zero leaves the node's own setting.
      if (surf != 0.0)
        n_sch.Ueberstauflaeche = surf;

      // A node with all levels zero gets 0.01 levels and is marked fictitious.
      if (n_sch.Sohlhoehe == 0 && n_sch.Deckelhoehe == 0 && n_sch.Gelaendehoehe == 0)
      {
        n_sch.Deckelhoehe = 0.01;
        n_sch.Gelaendehoehe = 0.01;
        n_sch.Planungsstatus = EPlanungsstatus.Fiktiv;
      }
    }

    /// <summary>
    /// INFLOWS: only FLOW lines are used, and an empty timeseries token makes the line a constant
    /// inflow. Otherwise type and multiplier are skipped, the scale factor becomes the series
    /// factor, and a non-empty pattern adds a second inflow with the converted baseline as direct
    /// flow.
    /// </summary>
    private void ReadInflows()
    {
      string knotenName = NextTokenString();

      string typ = NextTokenString();
      if (typ == "FLOW")
      {

        string eelName = NextTokenString();

        // constant inflow: EEl with ZuflussDirekt
        if (string.IsNullOrEmpty(eelName))
        {
          constantInflow(knotenName);
          return;
        }

        NextTokenString();
        NextTokenDouble(1.0);
        double tmpfctr = NextTokenDouble(1.0);
        double consFlow = NextTokenDouble(0.0);

        // time series & timepattern inflow: EEl with existing Messdaten & Zeitmuster
        string pattern = NextTokenString();
        createMessreiheZufluss(knotenName, eelName, tmpfctr);

        // schedule multiplier
        if (pattern != String.Empty)
        {
          createPatternZufluss(knotenName, ConvertFlow(consFlow), tmpfctr, pattern);
        }
      }
    }

    /// <summary>
    /// Records the pattern on the inflow and remembers its name for FinishZeitreihe.
    /// </summary>
    private void EinzeleinleiterZeitmusterAdd(string pattern, EinzeleinleiterDO eel)
    {
      eel.Zeitmuster = pattern;
      usedZeitmusterByEel.Add(pattern);
    }

    /// <summary>
    /// Reads type, multiplier, scale factor, baseline and pattern after the empty timeseries token.
    /// The direct flow is the product of the three numbers, converted to m³/s, e.g. 1 × 2 × 0.5 in
    /// CMS gives 1.0.
    /// </summary>
    private void constantInflow(string knotenName)
    {

      NextTokenString();
      double sfktr = NextTokenDouble();
      double mlt = NextTokenDouble();
      double base_flow = NextTokenDouble();
      string pattern = NextTokenString();

      double totalFlow = ConvertFlow(sfktr * mlt * base_flow);

      EinzeleinleiterDO eelDO = createEinzeleinleiterDo(knotenName);
      if (eelDO != null)
      {
        eelDO.Herkunft = EHerkunft.Direkt;
        eelDO.ZuflussDirekt = totalFlow;
        EinzeleinleiterZeitmusterAdd(pattern, eelDO);
      }
    }

    /// <summary>
    /// Attaches an inflow to the node's first outgoing pipe, a RohrDO whose upstream node is this
    /// node. Without such a pipe a warning is added and null is returned, as it also is for an
    /// unknown node.
    /// </summary>
    private EinzeleinleiterDO createEinzeleinleiterDo(string knotenName)
    {
      var schacht = extranSystem.GetByName<KnotenDO>(knotenName);
      if (schacht != null)
      {
        var rohr = getSlopingPipe(schacht);
        if (rohr == null)
        {
          extranSystem.Validator.AddErrorMessage(ValidationType.Warning, schacht, string.Empty, Properties.Resources.KeineHaltungFuerEEL);
        } else
        {
          EinzeleinleiterDO eel = extranSystem.CreateEntity<EinzeleinleiterDO>();
          eel.Name = getUniqueName(knotenName);
          eel.Fremdwasserzuschlag = 0;
          eel.ZuflussObererSchacht = true;
          eel.Rohr = rohr.Name;
          return eel;
        }
      }

      return null;
    }

    /// <summary>
    /// Creates an inflow fed from the named timeseries. Its values are filled in FinishReading
    /// through eelZufluesse.
    /// </summary>
    private void createMessreiheZufluss(string knotenName, string zeitreihe, double sfktr)
    {
      EinzeleinleiterDO eelDO = createEinzeleinleiterDo(knotenName);
      if (eelDO != null)
      {
        eelDO.Messdaten = zeitreihe;
        eelDO.Herkunft = EHerkunft.eMessdaten;
        eelZufluesse.Add(zeitreihe, new KeyValuePair<EinzeleinleiterDO, double>(eelDO, sfktr));
      }
    }

    /// <summary>
    /// Creates a direct inflow with the baseline flow, factor 1 and the given pattern.
    /// </summary>
    private void createPatternZufluss(string knotenName, double basef, double zufluss, string pat)
    {
      EinzeleinleiterDO eelDO = createEinzeleinleiterDo(knotenName);
      if (eelDO != null)
      {
        eelDO.Herkunft = EHerkunft.Direkt;
        eelDO.Faktor = 1;
        eelDO.ZuflussDirekt = basef;
        EinzeleinleiterZeitmusterAdd(pat, eelDO);
      }
    }
    /// <summary>
    /// Returns the node name if no inflow uses it, otherwise the first free name with suffix _1, _2
    /// and so on, e.g. with J1 and J1_1 taken it returns J1_2.
    /// </summary>
    protected string getUniqueName(string knotenName)
    {
      int i = 1;
      if (this.extranSystem.GetByName<EinzeleinleiterDO>(knotenName) == null)
      {
        return knotenName;
      }
      while (this.extranSystem.GetByName<EinzeleinleiterDO>(knotenName+"_"+i.ToString()) != null)
      {
        ++i;
      }
      return knotenName+"_"+i.ToString();
    }

    /// <summary>
    /// Returns the first RohrDO starting at the node, in GetKanten order.
    /// </summary>
    private RohrDO getSlopingPipe(KnotenDO schacht)
    {
      foreach (KanteDO entity in schacht.GetKanten())
      {
        if (entity is RohrDO && entity.SchachtObenRef == schacht)
        {
          return entity as RohrDO;
        }
      }
      return null;
    }

    /// <summary>
    /// DWF: only FLOW sets the node's constant inflow, converted by ConvertFlow. Patterns are
    /// ignored, and an unknown node throws, which ReadFile handles per line.
    /// </summary>
    private void ReadTrockenwetterzufluss()
    {
      string n = NextTokenString();
      string type = NextTokenString();
      double vl = NextTokenDouble();

      KnotenDO s = this.extranSystem.GetByName<KnotenDO>(n);

      if (type == "FLOW")
        s.KonstanterZufluss = ConvertFlow(vl);
    }

    /// <summary>
    /// OUTFALLS: the ground level is fixed at invert plus 20. Tidal and timeseries outfalls are
    /// registered under the referenced name, so ReadKurven and FinishZeitreihe can attach the data
    /// later. Two outfalls naming the same table or series make Add throw.
    /// </summary>
    private void ReadAuslass()
    {
      AuslassDO auslass = extranSystem.CreateEntity<AuslassDO>();
      auslass.Name = NextTokenString();
      auslass.Sohlhoehe = NextLength();
      auslass.Gelaendehoehe = auslass.Sohlhoehe + 20;
      string info = NextTokenUpperString();
      switch (info)
      {
        case "FREE":
          auslass.Typ = EAuslasstyp.Frei;
          auslass.Rueckschlagklappe = (NextTokenUpperString() == "YES");
          break;
        case "NORMAL":
          auslass.Typ = EAuslasstyp.Normal;
          auslass.Rueckschlagklappe = (NextTokenUpperString() == "YES");
          break;
        case "FIXED":
          auslass.Typ = EAuslasstyp.Konstant;
          auslass.KonstanterWasserspiegel = NextLength();
          auslass.Rueckschlagklappe = NextTokenUpperString()=="YES";
          break;
        case "TIDAL":
          auslass.Typ = EAuslasstyp.Tide;
          auslass.NameTabelle = NextTokenString();
          auslass.Rueckschlagklappe = NextTokenUpperString()=="YES";
          dictAuslassTabelle.Add(auslass.NameTabelle, auslass);
          break;
        case "TIMESERIES":
          auslass.Typ = EAuslasstyp.Zeitreihe;
          auslass.NameZeitreihe = NextTokenString();
          auslass.Rueckschlagklappe = NextTokenUpperString() == "YES";
          dictAuslassZeitreihe.Add(auslass.NameZeitreihe, auslass);
          break;
      }
    }

    /// <summary>
    /// DIVIDERS: type-specific values follow the diverted link and type. They are followed by max
    /// depth, a skipped initial depth, surcharge depth and ponded area, where missing depths count
    /// as 0. Ground level is invert plus max depth, and cover level adds the surcharge depth.
    /// </summary>
    private void ReadAbzweig()
    {
      AbzweigDO abz = extranSystem.CreateEntity<AbzweigDO>();
      abz.Name = NextTokenString();
      abz.Sohlhoehe = NextLength();
      abz.Abzweigrohr = NextTokenString();
      string type = NextTokenUpperString();
      switch (type)
      {
        case "OVERFLOW":
          abz.Typ = EAbzweig.Ueberfluss;
          break;
        case "CUTOFF":
          abz.Typ = EAbzweig.Abschlag;
          abz.Startdurchfluss = NextTokenDouble();
          break;
        case "TABULAR":
          abz.Typ = EAbzweig.Tabellarisch;
          abz.NameTabelle = NextTokenString();
          break;
        case "WEIR":
          abz.Typ = EAbzweig.Wehr;
          abz.Startdurchfluss = NextTokenDouble();
          abz.Wehrhoehe = NextTokenDouble();
          abz.Ueberfallbeiwert = NextTokenDouble();
          break;
      }

      double hMaxD = NextLength(0);
      NextLength(0);
      double eDelD = NextLength(0);
      double a_susp = NextArea();

      abz.Gelaendehoehe = abz.Sohlhoehe + hMaxD;
      abz.Deckelhoehe = abz.Gelaendehoehe + eDelD;
      if (!double.IsNaN(a_susp))
        abz.Ueberstauflaeche = a_susp;
    }

    /// <summary>
    /// STORAGE: max depth is added to the invert for the ground level. An initial depth of 0 or
    /// none leaves Anfangswasserstand null; otherwise it becomes absolute, e.g. invert 50 and depth
    /// 1.5 give 51.5. TABULAR registers the curve name for ReadKurven, and FUNCTIONAL reads
    /// coefficient, exponent and constant.
    /// </summary>
    private void ReadSpeicherschacht()
    {
      SpeicherschachtDO speicher = extranSystem.CreateEntity<SpeicherschachtDO>();
      speicher.Name = NextTokenString();
      speicher.Sohlhoehe = NextLength();
      speicher.HoeheVollfuellung = NextLength();
      speicher.Gelaendehoehe = speicher.HoeheVollfuellung + speicher.Sohlhoehe;
      double anfangsWasserspiegel = NextLength();
      if (double.IsNaN(anfangsWasserspiegel) || anfangsWasserspiegel == 0)
        speicher.Anfangswasserstand = null;
      else
        speicher.Anfangswasserstand = anfangsWasserspiegel + speicher.Sohlhoehe;
      string info = NextTokenUpperString();
      switch (info)
      {
        case "TABULAR":
          speicher.NameTabelle = NextTokenString();
          dictSpeicherschachtTabelle.Add(speicher.NameTabelle, speicher);
          speicher.Typ = ESpeicherschacht.Tabellarisch;
          break;
        case "FUNCTIONAL":
          speicher.Koeffizient = NextTokenDouble();
          speicher.Exponent = NextTokenDouble();
          speicher.Konstante = NextTokenDouble();
          speicher.Typ = ESpeicherschacht.Funktional;
          break;
      }
    }

    /// <summary>
    /// CONDUITS: Manning's n is stored as its reciprocal, e.g. 0.013 gives about 76.9, and 0 stays
    /// 0. Offsets become absolute inverts through the end nodes; for an unknown end node its token
    /// is just skipped. The initial flow is skipped.
    /// </summary>
    private void ReadRohr()
    {
      RohrDO rohre = extranSystem.CreateEntity<RohrDO>();
      RohrDO rohr = rohre;
      rohr.Name = NextTokenString();
      rohr.SchachtOben = NextTokenString();
      rohr.SchachtUnten = NextTokenString();
      rohr.Laenge = NextLength();
      double tmpN = NextTokenDouble();
      if (tmpN != 0.0d)
        tmpN = 1.0 / tmpN;
      rohr.Rauigkeitsbeiwert = tmpN;
      rohr.Rauigkeitsansatz = false;

      KnotenDO schacht;
      if (rohr.SchachtObenRef != null)
      {
        schacht = rohr.SchachtObenRef;
        rohr.SohlhoeheOben = NextLinkOffset(schacht.Sohlhoehe);
      }
      else
      {
        currentToken++;
      }
      if (rohr.SchachtUntenRef != null)
      {
        schacht = rohr.SchachtUntenRef;
        rohr.SohlhoeheUnten = NextLinkOffset(schacht.Sohlhoehe);
      }
      else
      {
        currentToken++;
      }
      NextTokenDouble();
      double capacity = ConvertFlow(NextTokenDouble());

      // A non-zero maximum flow turns the conduit into a flow regulator with the same data and
      // that capacity, and the pipe is deleted.
      if (capacity != 0 && !double.IsNaN(capacity)) // Pipe is a QDischargeRegler
      {
        QReglerDO qrg = extranSystem.CreateEntity<QReglerDO>();
        qrg.Name = rohre.Name;
        qrg.SchachtOben = rohre.SchachtOben;
        qrg.SchachtUnten = rohre.SchachtUnten;
        qrg.Laenge = rohre.Laenge;
        qrg.Rauigkeitsansatz = rohre.Rauigkeitsansatz;
        qrg.Rauigkeitsbeiwert = rohre.Rauigkeitsbeiwert;
        qrg.SohlhoeheOben = rohre.SohlhoeheOben;
        qrg.SohlhoeheUnten = rohre.SohlhoeheUnten;
        qrg.Maximum = capacity;

        extranSystem.Delete(rohre);
      }
    }
        
    /// <summary>
    /// PUMPS: only the curve name is kept. Type and tables come from the matching CURVES entry,
    /// through ReadKurven and SavePumps.
    /// </summary>
    private void ReadPumpe()
    {
      PumpeDO pumpe = extranSystem.CreateEntity<PumpeDO>();
      pumpe.Name = NextTokenString();
      pumpe.SchachtOben = NextTokenString();
      pumpe.SchachtUnten = NextTokenString();
      pumpe.NameTabelle = NextTokenString();
    }

    /// <summary>
    /// ORIFICES: the offset is resolved against the upstream node's invert, or against 0 if that
    /// node is unknown.
    /// </summary>
    private void ReadGrundseitenauslass()
    {
      GrundSeitenauslassDO orifice = extranSystem.CreateEntity<GrundSeitenauslassDO>();
      orifice.Name = NextTokenString();
      orifice.SchachtOben = NextTokenString();
      orifice.SchachtUnten = NextTokenString();
      string type = NextTokenUpperString();
      switch (type)
      {
        case "SIDE":
          orifice.Typ = EGrundSeitenauslass.Seitenauslass;
          break;
        case "BOTTOM":
          orifice.Typ = EGrundSeitenauslass.Grundauslass;
          break;
      }
      double sohleKnoten = 0;
      if (orifice.SchachtObenRef != null)
      {
        var sch = orifice.SchachtObenRef;
        sohleKnoten = sch.Sohlhoehe;
      }

      orifice.HoeheUnterkante = NextLinkOffset(sohleKnoten);
      orifice.Auslassbeiwert = NextTokenDouble();
      orifice.Rueckschlagklappe = NextTokenUpperString()=="YES";
    }

    /// <summary>
    /// WEIRS: the crest height is read as for orifices. SWMM discharge coefficients are divided by
    /// 2/3·√(2g), with g in ft/s² or m/s². For metric units the factor is about 0.339, so 3.33
    /// becomes about 1.13. An end coefficient below 1E-8 in magnitude is stored as null.
    /// </summary>
    private void ReadWehr()
    {
      WehrDO wehr = extranSystem.CreateEntity<WehrDO>();
      wehr.Name = NextTokenString();
      wehr.SchachtOben = NextTokenString();
      wehr.SchachtUnten = NextTokenString();
      string type = NextTokenUpperString();
      switch (type)
      {
        case "TRANSVERSE":
          wehr.Typ = EWehr.Querwehr;
          break;
        case "SIDEFLOW":
          wehr.Typ = EWehr.Seitenwehr;
          break;
        case "V-NOTCH":
          wehr.Typ = EWehr.Dreieck;
          break;
        case "TRAPEZOIDAL":
          wehr.Typ = EWehr.Trapez;
          break;
      }

      double sohleKnoten = 0d;
      if (wehr.SchachtObenRef != null)
        sohleKnoten = wehr.SchachtObenRef.Sohlhoehe;

      wehr.Schwellenhoehe = NextLinkOffset(sohleKnoten);
      double g = usEinheiten ? 32.19 : 9.81;
      double uebFakt = 1 / (0.6666666666666666 * Math.Sqrt(2.0 * g));

      wehr.Ueberfallbeiwert = NextTokenDouble() * uebFakt;
      wehr.Rueckschlagklappe = NextTokenUpperString()=="YES";
      wehr.EndCon = NextTokenDouble();
      wehr.SeitenUeberfallbeiwert = NextTokenDouble() * uebFakt;
      if (wehr.SeitenUeberfallbeiwert.HasValue)
      {
        if (Math.Abs(wehr.SeitenUeberfallbeiwert.Value) < 1E-8) wehr.SeitenUeberfallbeiwert = null;
      }

    }

    /// <summary>
    /// OUTLETS: the offset is read as a plain length, not through NextLinkOffset. The switch cases
    /// fall through, so all FUNCTIONAL variants share one branch and all TABULAR variants another.
    /// The suffix then picks depth-based or head-based control, and a bare FUNCTIONAL or TABULAR
    /// leaves that setting unset.
    /// </summary>
    private void ReadDrossel()
    {
      DrosselDO drossel = extranSystem.CreateEntity<DrosselDO>();
      drossel.Name = NextTokenString();
      drossel.SchachtOben = NextTokenString();
      drossel.SchachtUnten = NextTokenString();
      drossel.Sohlabstand = NextLength();
      string type = NextTokenUpperString();

      switch (type)
      {
        case "FUNCTIONAL":

        case "FUNCTIONAL/DEPTH":

        case "FUNCTIONAL/HEAD":
          drossel.Typ = EDrossel.Funktional;
          drossel.Koeffizient = NextTokenDouble();
          drossel.Exponent = NextTokenDouble();
          break;
        case "TABULAR":

        case "TABULAR/DEPTH":

        case "TABULAR/HEAD":
          drossel.Typ = EDrossel.Tabellarisch;
          drossel.NameTabelle = NextTokenString();
          break;
      }

      if (type.EndsWith("DEPTH"))
      {
        drossel.TypWasserstandEnum = DrosselDO.ETypWasserstand.WasserstandEinstauhoehe;
      } else if (type.EndsWith("HEAD"))
      {
        drossel.TypWasserstandEnum = DrosselDO.ETypWasserstand.Druckdifferenz;
      }
    }

    /// <summary>
    /// XSECTIONS: links not found as KanteProfilDO are skipped. Geometry values go through
    /// NextLength, but the third and fourth values of POWER and TRAPEZOIDAL are read without
    /// conversion. CUSTOM keeps the height and the shape curve name, and IRREGULAR keeps the
    /// transect name. DUMMY becomes a 0.001 circle marked fictitious, and unknown shapes change
    /// nothing.
    /// </summary>
    private void ReadProfil()
    {
      string link = NextTokenString();
      KanteProfilDO rohr = extranSystem.GetByName<KanteProfilDO>(link);

      if (rohr != null)
      {
        string geoForm = NextTokenString();
        switch (geoForm)
        {
          case "CUSTOM":
            rohr.Profiltyp = EProfiltyp.BenutzerdefinierterProfilTyp;
            rohr.Geometrie1 = NextLength();
            rohr.Sonderprofilbezeichnung = NextTokenString();
            break;
          case "IRREGULAR":
            rohr.Profiltyp = EProfiltyp.Sonderprofil_neu;
            rohr.Sonderprofilbezeichnung = NextTokenString();
            break;
          case "CIRCULAR":
            rohr.Profiltyp = EProfiltyp.Kreis;
            rohr.Geometrie1 = NextLength();
            break;
          case "RECT_CLOSED":
            rohr.Profiltyp = EProfiltyp.Rechteck;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "RECT_OPEN":
            rohr.Profiltyp = EProfiltyp.RechteckOffen;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "EGG":
            rohr.Profiltyp = EProfiltyp.Ei;
            rohr.Geometrie1 = NextLength();
            break;
          case "HORSESHOE":
            rohr.Profiltyp = EProfiltyp.Hufeisen;
            rohr.Geometrie1 = NextLength();
            break;
          case "GOTHIC":
            rohr.Profiltyp = EProfiltyp.Gotisch;
            rohr.Geometrie1 = NextLength();
            break;
          case "CATENARY":
            rohr.Profiltyp = EProfiltyp.Catenary;
            rohr.Geometrie1 = NextLength();
            break;
          case "SEMIELLIPTICAL":
            rohr.Profiltyp = EProfiltyp.SemiElliptisch;
            rohr.Geometrie1 = NextLength();
            break;
          case "BASKETHANDLE":
            rohr.Profiltyp = EProfiltyp.BasketHandle;
            rohr.Geometrie1 = NextLength();
            break;
          case "SEMICIRCULAR":
            rohr.Profiltyp = EProfiltyp.SemiKreis;
            rohr.Geometrie1 = NextLength();
            break;
          case "PARABOLIC":
            rohr.Profiltyp = EProfiltyp.Parabolic;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "HORIZ_ELLIPSE":
            rohr.Profiltyp = EProfiltyp.EllipseHorizontal;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "VERT_ELLIPSE":
            rohr.Profiltyp = EProfiltyp.EllipseVertikal;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "FILLED_CIRCULAR":
            rohr.Profiltyp = EProfiltyp.FilledCircular;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "FORCE_MAIN":
            rohr.Profiltyp = EProfiltyp.Druckrohrleitung;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "TRIANGULAR":
            rohr.Profiltyp = EProfiltyp.Dreieck;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "RECT_TRIANGULAR":
            rohr.Profiltyp = EProfiltyp.RechteckSpitz;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "RECT_ROUND":
            rohr.Profiltyp = EProfiltyp.RechteckRund;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            break;
          case "POWER":
            rohr.Profiltyp = EProfiltyp.Power;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            rohr.Geometrie3 = NextTokenDouble();
            break;
          case "TRAPEZOIDAL":
            rohr.Profiltyp = EProfiltyp.Trapez;
            rohr.Geometrie1 = NextLength();
            rohr.Geometrie2 = NextLength();
            rohr.Geometrie3 = NextTokenDouble();
            rohr.Geometrie4 = NextTokenDouble();
            break;
          case "DUMMY":
            rohr.Profiltyp = EProfiltyp.Kreis;
            rohr.Geometrie1 = 0.001;
            rohr.Planungsstatus = EPlanungsstatus.Fiktiv;
            break;
        }
      }
    }

    /// <summary>
    /// TRANSECTS: expects an NC line with left, channel and right roughness. It then reads ahead
    /// from datei to the X1 line (name, station count, bank stations), and on through GR lines
    /// until that many stations are read. Deviations add validation errors, but reading continues.
    /// </summary>
    private void ReadProfilTransects()
    {
      int geoLength = 0;
      OffenesSonderprofilDO sp = extranSystem.CreateEntity<OffenesSonderprofilDO>();
      string sName = NextTokenString();
      if (sName == "NC")
      {
        sp.NLinks = NextTokenDouble();
        sp.NKanal = NextTokenDouble();
        sp.NRechts = NextTokenDouble();
      }
      else
      {
        extranSystem.Validator.AddErrorMessage(ValidationType.Error, sp, "", Properties.Resources.ImportSWMMSonderprofile,"Import");
      }

      // Blank and comment lines are skipped while reading ahead, and lineCount still counts them.
      do
      {
        currentLine = datei.ReadLine();
        lineCount++;
        tokens = GetTokens();

      } while (tokens.Length == 0 || tokens[0][0] == ';'); // ReadLine can return zero length line


      sName = NextTokenString();
      if (sName == "X1")
      {
                sp.Name = sName = NextTokenString();
        currentCurve = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();

        sp.Tabelle =  currentCurve;
        geoLength = int.Parse(NextTokenString());
        sp.UebergangLinks = NextLength();
        sp.UebergangRechts = NextLength();
      }
      else
      {
        extranSystem.Validator.AddErrorMessage(ValidationType.Error, sp, "", Properties.Resources.ImportSWMMSonderprofile,"Import");
      }

      int cnt = 0;
      while (cnt < geoLength)
      {
          currentLine = datei.ReadLine();
          lineCount++;

          tokens = GetTokens();
          if (tokens.Length == 0 || tokens[0][0] == ';')
          {
            continue;
          }

          sName = NextTokenString();
        if (sName != "GR")
        {
          extranSystem.Validator.AddErrorMessage(ValidationType.Error, sp, "", Properties.Resources.ImportSWMMSonderprofile,"Import");
        }

        // Each GR line holds elevation/station pairs. Points are stored as (station, elevation),
        // e.g. 'GR 10 0 8 5' adds (0, 10) and (5, 8) before unit conversion.
        int pointsPerLine = (tokens.Count() - 1) / 2;
        for (int i = 1; i < tokens.Count(); i += 2)
        {
          double rad = NextLength();
          double val3 = NextLength();
          currentCurve.Add(new EvdaniaKeyValuePair<double, double>(val3,
              rad));
        }

        cnt += pointsPerLine;
      }//while
    }

    /// <summary>
    /// LOSSES: reads entry, exit and average loss coefficients and the flap gate, for pipes only.
    /// </summary>
    private void ReadVerluste()
    {
      string haltname = NextTokenString();
      RohrDO hal = extranSystem.GetByName<RohrDO>(haltname);
      if (hal != null)
      {
        hal.Eintrittsverlust = NextTokenDouble();
        hal.Austrittsverlust = NextTokenDouble();
        hal.Wandreibungsverlust = NextTokenDouble();
        hal.Rueckschlagklappe = NextTokenUpperString() == "YES";
      }
    }

    private RegelDO regel;
    /// <summary>
    /// CONTROLS: RULE starts a rule and PRIORITY sets its priority. Every other line is appended
    /// raw to the current rule, without a separator. A line before the first RULE has no rule and
    /// throws, which ReadFile handles per line.
    /// </summary>
    private void ReadRegeln()
    {
      string info = NextTokenUpperString();
      if (info == "RULE")
      {
        regel = extranSystem.CreateEntity<RegelDO>();
        regel.Name = NextTokenString();

      }
      else if (info == "PRIORITY")
      {
        regel.Prioritaet = NextTokenDouble();
      }
      else
      {
        regel.Inhalt += (currentLine);
      }
    }

    /// <summary>
    /// POLLUTANTS: only the name is used.
    /// </summary>
    private void ReadSchmutzfracht()
    {
      StoffgroesseDO stoff = extranSystem.CreateEntity<StoffgroesseDO>();
      stoff.Name = NextTokenString();
      NextTokenString();
    }

    /// <summary>
    /// TREATMENT: reads node, pollutant and result C or R. The expression is the text after '=' in
    /// the raw line, e.g. 'J1 TSS R = 0.5' gives '0.5'. The pattern expects names made of word
    /// characters.
    /// </summary>
    private void ReadAbwasserbehandlung()
    {
      AbwasserbehandlungDO abb = extranSystem.CreateEntity<AbwasserbehandlungDO>();
      abb.Knoten = NextTokenString();
      abb.Stoff = NextTokenString();

      string form = NextTokenUpperString();
      switch (form)
      {
        case "C":
          abb.Typ = EAbwasserbehandlung.Abflusskonzentration;
          break;
        case "R":
          abb.Typ = EAbwasserbehandlung.Reduktion;
          break;
      }

      abb.Name = AbwasserbehandlungDO.GetName(abb.Knoten, abb.Stoff);
      Regex rx = new Regex(@"\s*\w+\s*\w+\s*\w\s*=\s*(?<1>.*)");
      abb.Ausdruck = rx.Match(currentLine).Groups["1"].Value;
    }

    /// <summary>
    /// typ, anzahl and faktor carry a pattern across lines. A non-null typ means the current
    /// pattern still needs values.
    /// </summary>
    private string typ = null;
    private int anzahl;
    private List<double> faktor;
    /// <summary>
    /// A pattern starts with name and type: MONTHLY takes 12 values, DAILY 7, HOURLY or WEEKEND 24.
    /// Later lines repeat the name and add values until the count is reached, e.g. 24 hourly
    /// factors on four lines of six. If a pattern has fewer values, typ stays set and the following
    /// line is treated as a continuation.
    /// </summary>
    private void ReadMuster()
    {
      ZeitmusterDO pattern;
      if (typ == null)
      {
        pattern = extranSystem.CreateEntity<ZeitmusterDO>();
        pattern.Name = NextTokenString();
        typ = NextTokenString();
        switch (typ)
        {
          case "MONTHLY":
            faktor = pattern.GetTable(EZeitmuster.Monat);
            anzahl = 12;
            break;
          case "DAILY":
            faktor = pattern.GetTable(EZeitmuster.Wochentag);
            anzahl = 7;
            break;
          case "HOURLY":
            faktor = pattern.GetTable(EZeitmuster.StundeAmTag);
            anzahl = 24;
            break;
          case "WEEKEND":
            faktor = pattern.GetTable(EZeitmuster.StundeAmWochenende);
            anzahl = 24;
            break;
        }
      }
      else
        NextTokenString();

      while (faktor.Count < anzahl)
      {
        double val = NextTokenDouble();
        if (double.IsNaN(val)) break;
        faktor.Add(val);
      }

      if (faktor.Count == anzahl)
        typ = null;
    }

    /// <summary>
    /// Pumps sharing the curve currently being read. The list is empty for non-pump curves.
    /// </summary>
    private List<PumpeDO> pumpenListe = null;
    /// <summary>
    /// Gives each pump its own copy of currentCurve. With US units, PUMP1 curves convert volume and
    /// flow from cubic feet, and level-based curves convert depth from feet and flow from cubic
    /// feet. All types except PUMP4 also get the copy as TabelleRunter.
    /// </summary>
    private void SavePumps()
    {
      if (pumpenListe == null)
        return;

      if (pumpenListe.Count > 0)
      {
        foreach (PumpeDO p in pumpenListe)
        {
          var curveCopy = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
          // Daten müssen kopiert werden, da sonst alle Pumpen dieselbe Tabelle teilen.
          foreach (EvdaniaKeyValuePair<double, double> item in currentCurve)
            curveCopy.Add(new EvdaniaKeyValuePair<double, double>(item.Key, item.Value));

          if (usEinheiten)
          {
            switch (p.Typ)
            {
              case EPumpentyp.OffLine:
                curveCopy.ForEach(ci => { ci.Key = ft3_to_m3(ci.Key); });
                curveCopy.ForEach(ci => { ci.Value = ft3_to_m3(ci.Value); });
                break;
              case EPumpentyp.OnLineWasserstand:
              case EPumpentyp.OnLineWasserstandKontinuierlich:
              case EPumpentyp.OnLineWasserstandsdifferenz:
                curveCopy.ForEach(ci => { ci.Key = ft_to_m(ci.Key); });
                curveCopy.ForEach(ci => { ci.Value = ft3_to_m3(ci.Value); });
                break;
            }
          }
          p.Tabelle = curveCopy;
          if (p.Typ != EPumpentyp.OnLineWasserstandKontinuierlich)
            p.TabelleRunter = curveCopy;
        }
      }
    }

    /// <summary>
    /// Name of the curve being read in CURVES. ConvertToRegenreihe and FinishZeitreihe later reuse
    /// it as the name of the timeseries being collected.
    /// </summary>
    private string lastCurve = "";
    /// <summary>
    /// A curve's first line holds name, type and values, and later lines hold name and values. On a
    /// new name, the previous pumps are saved and a new table is started. By type, the table is
    /// linked to the outfall, storage, divider, rating outlet or pumps read earlier, or a new shape
    /// or control curve is made, so those sections must come before CURVES.
    /// </summary>
    private void ReadKurven()
    {
      string n = NextTokenString();
      int startindex = 1;
      if (n != lastCurve)
      {
        SavePumps();
        lastCurve = n;
        lastCurveObject = null;
        pumpenListe = new List<PumpeDO>();
        startindex = 2;
        string type = NextTokenUpperString();

        currentCurve = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
        switch (type)
        {
          case "STORAGE":
            if (dictSpeicherschachtTabelle.TryGetValue(lastCurve, out var speicherschacht))
            {
              speicherschacht.Tabelle = currentCurve;
              lastCurveObject = speicherschacht;
            }
            break;
          case "SHAPE":
            var shape = extranSystem.CreateEntity<SonderprofilDO>();
            shape.Name = lastCurve;
            shape.Tabelle = currentCurve;
            break;
          case "DIVERSION":
            // SingleOrDefault throws if two dividers name the same curve.
            var diversion = extranSystem.EntityList.Select(ent => ent.Value).OfType<AbzweigDO>().SingleOrDefault(e => e.NameTabelle == lastCurve);
            if (diversion != null)
            {
              diversion.Tabelle = currentCurve;
            }
            break;
          case "TIDAL":
            if (dictAuslassTabelle.TryGetValue(lastCurve, out var konst))
            {
              konst.Tabelle = currentCurve;
              lastCurveObject = konst;
            }
            break;
          case "PUMP1":
            pumpenListe = extranSystem.EntityList.Select(ent => ent.Value).OfType<PumpeDO>().Where(e => e.NameTabelle == lastCurve).ToList();
            if (pumpenListe != null)
            {
              pumpenListe.ForEach(p => p.Typ = EPumpentyp.OffLine);
            }
            break;
          case "PUMP2":
            pumpenListe = extranSystem.EntityList.Select(ent => ent.Value).OfType<PumpeDO>().Where(e => e.NameTabelle == lastCurve).ToList();
            if (pumpenListe != null)
            {
              pumpenListe.ForEach(p => p.Typ = EPumpentyp.OnLineWasserstand);
            }
            break;
          case "PUMP3":
            pumpenListe = extranSystem.EntityList.Select(ent => ent.Value).OfType<PumpeDO>().Where(e => e.NameTabelle == lastCurve).ToList();
            if (pumpenListe != null)
            {
              pumpenListe.ForEach(p => p.Typ = EPumpentyp.OnLineWasserstandsdifferenz);
            }
            break;
          case "PUMP4":
            pumpenListe = extranSystem.EntityList.Select(ent => ent.Value).OfType<PumpeDO>().Where(e => e.NameTabelle == lastCurve).ToList();
            if (pumpenListe != null)
            {
              pumpenListe.ForEach(p => p.Typ = EPumpentyp.OnLineWasserstandKontinuierlich);
            }
            break;
          case "RATING":
            var rating = extranSystem.EntityList.Select(ent => ent.Value).OfType<DrosselDO>().SingleOrDefault(e => e.NameTabelle == lastCurve);
            if (rating != null)
            {
              rating.Tabelle = currentCurve;
              lastCurveObject = rating;
            }
            break;
          case "CONTROL":
            KurveDO ky = extranSystem.CreateEntity<KurveDO>();
            ky.Tabelle = currentCurve;
                        ky.Name = lastCurve;
            break;
        }
      }

      //Read the values of the current line
      for (int t = startindex; t < tokens.Count();)
      {
        // Values are read in pairs. With US units, storage curves convert depth and area, rating
        // curves the head, and tidal curves the stage. Pump values stay raw here and are converted
        // in SavePumps; other curves are not converted.
        double tmpH = NextTokenDouble();
        t++;
        double tmpV = NextTokenDouble();
        t++;

        if (usEinheiten)
        {
          switch (lastCurveObject)
          {
            case SpeicherschachtDO _:
              tmpH = ft_to_m(tmpH);
              tmpV = ft2_to_m2(tmpV);
              break;
            case DrosselDO _:
              tmpH = ft_to_m(tmpH);
              break;
            case AuslassDO _:
              tmpV = ft_to_m(tmpV);
              break;
          }
        }

        currentCurve.Add(new EvdaniaKeyValuePair<double, double>(tmpH, tmpV));
      }
    }

    /// <summary>
    /// Reads a station rain file from the input file's folder. Each line is 'station year month day
    /// hour minute value', separated by single spaces, and lines for other stations are skipped.
    /// The first matching line sets the begin, each line moves the end, and IN values are
    /// multiplied by 2.54. An empty file name throws FileNotFoundException, so the caller drops the
    /// assignment.
    /// </summary>
    private void ReadRaingageFile(RegenschreiberZuordnungDO zuordnung, string units)
    {
      RegenreiheDO currentRain = extranSystem.CreateEntity<RegenreiheDO>();
      if (currentRain.Niederschlag == null)
        currentRain.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
      currentRain.PrepareAddDatensatz();

      // The series name is the file name and the station, joined by ':'.
      currentRain.Name = zuordnung.Dateiname + ":" + zuordnung.RegenschreiberRef.Station;
      currentRain.Modellregen = true;

      string line;

      if (string.IsNullOrEmpty(zuordnung.Dateiname))
      {
        throw new FileNotFoundException("Filename is empty");
      }

      using (StreamReader fl = new StreamReader(Path.Combine(Path.GetDirectoryName(Dateiname), zuordnung.Dateiname)))
      {
        bool first = true;
        while ((line = fl.ReadLine()) != null)
        {
          string[] token = line.Split(' ');
          for (int i = 0; i < token.Length; i++)
          {
            token[i] = token[i].Trim();
          }
          //set station number of the rain station
          if (token[0] != zuordnung.RegenschreiberRef.Station) continue;

          DateTime date = new DateTime(Convert.ToInt32(token[1]), Convert.ToInt32(token[2]),
              Convert.ToInt32(token[3]), Convert.ToInt32(token[4]), Convert.ToInt32(token[5]), 0);
          if (first)
          {
            currentRain.Regenbeginn = date;

            zuordnung.RegenBeginn = date;
            zuordnung.RegenschreiberRef.RegenBeginn = date;
            first = false;
          }
          currentRain.Regenende = date;
          zuordnung.RegenschreiberRef.RegenEnde = date;

          double val = Convert.ToDouble(token[6], new CultureInfo("en-US"));
          if (units == "IN")
                        currentRain.AddDatensatz(date, val * 2.54);
          else
                        currentRain.AddDatensatz(date, val);
        }
      }

      zuordnung.Regenreihe = currentRain.Name;
    }

    /// <summary>
    /// TIMESERIES lines are buffered whole and processed in FinishReading.
    /// </summary>
    private void ReadZeitreihe()
    {
      List<string> line = new List<string>();
      line.Add(NextTokenString());
      for (int i = 1; i < tokens.Length; i++)
      {
        line.Add(tokens[i]);
      }

      this.data.Add(line);
    }

    /// <summary>
    /// Feeds the buffered rows into currentTimeseries, flushing through FinishZeitreihe whenever
    /// the name changes and once at the end. The message of a FILE row becomes the comment of its
    /// series. Rows of one series are expected to be contiguous.
    /// </summary>
    private void ConvertToRegenreihe()
    {
      string kommentar = string.Empty;
      foreach (List<string> zeile in this.data)
      {
        string currentName = zeile[0];
        if (currentName != lastCurve)
        {
          FinishZeitreihe(currentName, kommentar);
          kommentar = string.Empty;
        }

        try
        {
          foreach (EvdaniaKeyValuePair<TimeSpan, double> kvp in GetTimeseriesFromLine(zeile))
          {
            currentTimeseries.Add(kvp);
          }
        }
        catch (TimeSeriesFormatException ex)
        {
          kommentar = ex.Message;
        }
      }

      FinishZeitreihe(string.Empty, kommentar);
    }

    /// <summary>
    /// Inline rows are parsed. A row with FILE, or with no data after the name, throws a
    /// TimeSeriesFormatException whose message names the file, with quotes turned into apostrophes
    /// and the folder removed. The message is cut to 200 characters.
    /// </summary>
    private List<EvdaniaKeyValuePair<TimeSpan, double>> GetTimeseriesFromLine(List<string> line)
    {
      if (line.Count > 1 && line[1] != "FILE")
      {
        return ParseTimeseriesLine(line);
      }

      string fileName = line.Count > 2 ? line[2] : string.Empty;
      if (!string.IsNullOrEmpty(fileName))
      {
        fileName = fileName.Replace("\"", "'");
        fileName = new FileInfo(fileName).Name;
      }
      string errorText = string.Format(Properties.Resources.SwmmZeitreiheAusDateiNichtImportiert, fileName);
      int errorTextMaxLength = 200;
      if (errorText.Length > errorTextMaxLength)
      {
        errorText = errorText.Substring(0, errorTextMaxLength);
      }
      throw new TimeSeriesFormatException(errorText);
    }

    /// <summary>
    /// Reads time/value pairs after the name. A token containing '/' or '-' is a date and is
    /// skipped, so only the time is used. Times are 'H:MM[:SS]' or decimal hours, e.g. '1.5' gives
    /// 1 h + 1800 s. 'TS1 0:30 1.2 1.5 0.8' gives (00:30, 1.2) and (01:30, 0.8).
    /// </summary>
    private List<EvdaniaKeyValuePair<TimeSpan, double>> ParseTimeseriesLine(List<string> line)
    {
      List<EvdaniaKeyValuePair<TimeSpan, double>> timeseries = new List<EvdaniaKeyValuePair<TimeSpan, double>>();
      int j = 1;
      while (j < line.Count())
      {
        string timeToken = line[j]; //time of day (hours:minutes:seconds) or hours (decimal or integer)
        j++;
        if (timeToken.Contains('/') || timeToken.Contains('-')) //skip date in Hydrotecline format
        {
          timeToken = line[j];
          j++;
        }
        TimeSpan currentTime;
        double currentVal;

        if (timeToken.Contains(':'))
          currentTime = TimeSpan.Parse(timeToken); //Hours:Minutes:Seconds
        else
        {
          double clock = Double.Parse(timeToken, format);
          int hours = (int)Math.Truncate(clock);
          clock -= hours;
          currentTime = new TimeSpan(hours, 0, (int)Math.Truncate(3600 * clock));
        }

        currentVal = Double.Parse(line[j], format);
        j++;

        timeseries.Add(new EvdaniaKeyValuePair<TimeSpan, double>(currentTime, currentVal));
      }
      return timeseries;
    }

    /// <summary>
    /// Flushes currentTimeseries as the series named lastCurve, then makes name the next lastCurve.
    /// An outfall waiting for that name takes the series, and a name used as an inflow pattern is
    /// left alone. Otherwise each TIMESERIES gauge assignment with that name gets a new rain series
    /// starting at START_DATE/START_TIME.
    /// </summary>
    private void FinishZeitreihe(string name, string kommentar)
    {
      bool zeitmuster = false;
      AuslassDO konst = null;

      FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>> curveCopy = currentTimeseries;
      currentTimeseries = new FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>>();

      if (dictAuslassZeitreihe.TryGetValue(lastCurve, out konst))
        konst.Zeitreihe = curveCopy;
      else
        zeitmuster = usedZeitmusterByEel.Contains(lastCurve);

      if (konst == null && !zeitmuster && curveCopy != null)
      {
        // suche in der zuordnungsliste
        for (int i = 0; i < zuordnungen.Count; i++)
        {
          // gefunden

          if (zuordnungen[i].Dateiname == lastCurve)
          {
            RegenreiheDO currentRain = extranSystem.CreateEntity<RegenreiheDO>();

            if (currentRain.Niederschlag == null)
              currentRain.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            currentRain.PrepareAddDatensatz();

            currentRain.Name = lastCurve;
            currentRain.Kommentar = kommentar;
            currentRain.Modellregen = true;
            currentRain.Regenbeginn = ConvertDate(_startDate, _startTime);

            // INTENSITY values are per hour and become depth per interval, e.g. 12 with a 5-minute
            // interval gives 1.0. VOLUME is taken as is. CUMULATIVE is differenced, e.g. 0.1, 0.3,
            // 0.6 gives 0.1, 0.2, 0.3. US units multiply by 2.54.
            double curSum = 0;
            foreach (EvdaniaKeyValuePair<TimeSpan, double> kvp in curveCopy)
            {
              if (usEinheiten)
              {
                switch (formats[i])
                {
                  case "INTENSITY":
                    currentRain.AddDatensatz(currentRain.Regenbeginn + kvp.Key,
                      kvp.Value / 60.0 * intervals[i].Minutes * 2.54);
                    break;
                  case "VOLUME":
                    currentRain.AddDatensatz(currentRain.Regenbeginn + kvp.Key, kvp.Value * 2.54);
                    break;
                  case "CUMULATIVE":
                    currentRain.AddDatensatz(currentRain.Regenbeginn + kvp.Key, (kvp.Value - curSum) * 2.54);
                    curSum = kvp.Value;
                    break;
                }
              }
              else
              {
                switch (formats[i])
                {
                  case "INTENSITY":
                    currentRain.AddDatensatz(currentRain.Regenbeginn + kvp.Key,
                      kvp.Value / 60.0 * intervals[i].Minutes);
                    break;
                  case "VOLUME":
                    currentRain.AddDatensatz(currentRain.Regenbeginn + kvp.Key, kvp.Value);
                    break;
                  case "CUMULATIVE":
                    currentRain.AddDatensatz(currentRain.Regenbeginn + kvp.Key, kvp.Value - curSum);
                    curSum = kvp.Value;
                    break;
                }
              }
              currentRain.Regenende = currentRain.Regenbeginn + kvp.Key;
            }

            zuordnungen[i].Regenreihe = lastCurve;
          }
        }
      }

      lastCurve = name;
    }

    /// <summary>
    /// Expects 'MM/DD/YYYY' and 'HH:MM:SS'. A null argument, or fewer parts, throws.
    /// </summary>
    private DateTime ConvertDate(string date, string time)
    {
      string[] d = date.Split('/');
      string[] t = time.Split(':');
      return new DateTime(Convert.ToInt32(d[2]), Convert.ToInt32(d[0]), Convert.ToInt32(d[1]), Convert.ToInt32(t[0]),
          Convert.ToInt32(t[1]), Convert.ToInt32(t[2]));
    }

    /// <summary>
    /// COORDINATES: missing values become null. DoValidation is switched on after each node and
    /// stays on afterwards.
    /// </summary>
    private void ReadKnotenKoordinaten()
    {
      string haltname = NextTokenString();
      KnotenDO hal = extranSystem.GetByName<KnotenDO>(haltname);
      if (hal != null)
      {
        extranSystem.DoValidation = false;
        hal.XKoordinate = NextTokenDouble();
        if (double.IsNaN(hal.XKoordinate.Value))
          hal.XKoordinate = null;
        hal.YKoordinate = NextTokenDouble();
        if (double.IsNaN(hal.YKoordinate.Value))
          hal.YKoordinate = null;
        extranSystem.DoValidation = true;
      }
    }

    /// <summary>
    /// SYMBOLS: reads rain gauge positions; unknown gauges are ignored.
    /// </summary>
    private void ReadRegenschreiberKoordinaten()
    {
      string gageName = NextTokenString();
      RegenschreiberDO gage = extranSystem.GetByName<RegenschreiberDO>(gageName);

      if (gage == null)
        return;

      gage.XKoordinate = NextTokenDouble();
      if (double.IsNaN(gage.XKoordinate.Value))
        gage.XKoordinate = null;
      gage.YKoordinate = NextTokenDouble();
      if (double.IsNaN(gage.YKoordinate.Value))
        gage.YKoordinate = null;
    }

    /// <summary>
    /// Points collected per area name and per pipe name. SetzeFlaechenKoordinaten and SetzeHmK turn
    /// them into geometry after reading.
    /// </summary>
    private readonly Dictionary<string, List<Coordinate>> flaecheKoordinaten = new Dictionary<string, List<Coordinate>>();
    private readonly Dictionary<string, List<Coordinate>> rohrKoordinaten = new Dictionary<string, List<Coordinate>>();

    /// <summary>
    /// POLYGONS: the points go to the subcatchment's _B area if it exists, otherwise to _U, so a
    /// split subcatchment has its outline only on the impervious part.
    /// </summary>
    private void ReadFlaechenKoordinaten()
    {
      string name = NextTokenString();
      string fname = name + "_B";
      FlaecheDO f = extranSystem.GetByName<FlaecheDO>(fname);
      if (f == null)
      {
        fname = name + "_U";
        f = extranSystem.GetByName<FlaecheDO>(fname);
      }

      if (f == null)
        return;

      double x = NextTokenDouble();
      double y = NextTokenDouble();

      if (!flaecheKoordinaten.ContainsKey(fname))
      {
        List<Coordinate> co = new List<Coordinate>();
        flaecheKoordinaten.Add(fname, co);
      }
      flaecheKoordinaten[fname].Add(new Coordinate(x, y));
    }

    /// <summary>
    /// Closes each ring by repeating the first point if needed, and builds a multipolygon. A
    /// failure is logged, and the other areas carry on.
    /// </summary>
    private void SetzeFlaechenKoordinaten()
    {
      foreach (var paar in flaecheKoordinaten)
      {
        FlaecheDO flaeche = extranSystem.GetByName<FlaecheDO>(paar.Key);

        try
        {
          var coords = paar.Value;        
          if (!(coords.First().Equals(coords.Last())))
          {
            coords.Add(coords.First());
          }
          flaeche.Geometry = GeometryUtils.CreateMultiPolygon(coords.ToArray());
          if (flaeche.Geometry != null)
            flaeche.IstPolygonalflaeche = true;
        } catch (Exception e)
        {
          Evdania.IO.Logger.Log.Message(e);
          string msgKoordinateFehler = BaseEntity.GetDisplayName<FlaecheDO>("") + " " + flaeche.Name + " coordinates error";
          Evdania.IO.Logger.Log.Message(msgKoordinateFehler);
          sb.AppendLine(e.Message + " " + e.StackTrace);
          sb.AppendLine(msgKoordinateFehler);
        }
      }
    }

    /// <summary>
    /// VERTICES: a pipe's first vertex is preceded by its upstream node position when both
    /// coordinates are known, which requires COORDINATES to be read first.
    /// </summary>
    private void ReadHmK()
    {
      string name = NextTokenString();

      RohrDO hal = extranSystem.GetByName<RohrDO>(name);

      if (hal == null)
        return;

      double x = NextTokenDouble();
      double y = NextTokenDouble();

      if (!rohrKoordinaten.ContainsKey(name))
      {
        List<Coordinate> list = new List<Coordinate>();
        if (hal.SchachtObenRef != null)
        {
          if (hal.SchachtObenRef.XKoordinate.HasValue)
          {
            if (hal.SchachtObenRef.YKoordinate.HasValue)
            {
              list.Add(new Coordinate(hal.SchachtObenRef.XKoordinate.Value, hal.SchachtObenRef.YKoordinate.Value));
            }
          }
        }
        rohrKoordinaten.Add(name, list);
      }
      rohrKoordinaten[name].Add(new Coordinate(x, y));
    }

    /// <summary>
    /// Appends the downstream node position and builds a line string from two or more points. With
    /// fewer points, a message is added to the error text.
    /// </summary>
    private void SetzeHmK()
    {
      foreach (var paar in rohrKoordinaten)
      {
        RohrDO roh = extranSystem.GetByName<RohrDO>(paar.Key);
        try
        {
          if (roh.SchachtUntenRef != null)
          {
            if (roh.SchachtUntenRef.XKoordinate.HasValue)
            {
              if (roh.SchachtUntenRef.YKoordinate.HasValue)
              {
                paar.Value.Add(new Coordinate(roh.SchachtUntenRef.XKoordinate.Value, roh.SchachtUntenRef.YKoordinate.Value));
              }
            }
          }
          if (paar.Value.Count > 1)
            roh.Geometry = GeometryUtils.CreateLineString(paar.Value.ToArray());
          else
            sb.AppendLine(BaseEntity.GetDisplayName<RohrDO>("") + " " + roh.Name + " no geometry data found!");
        } catch (Exception e)
        {
          Evdania.IO.Logger.Log.Message(e);
          string msgKoordinateFehler = BaseEntity.GetDisplayName<RohrDO>("") + " " + roh.Name + " coordinates error";
          Evdania.IO.Logger.Log.Message(msgKoordinateFehler);
          sb.AppendLine(e.Message + " " + e.StackTrace);
          sb.AppendLine(msgKoordinateFehler);
        }

      }
    }

    /// <summary>
    /// Converts to m³/s. LPS divides by 1000, e.g. 10 gives 0.01. CFS divides by 35.315, so 1 gives
    /// about 0.0283. CMS stays as it is.
    /// </summary>
    private double ConvertFlow(double flow)
    {
      switch (flowUnit)
      {
        case EFlowUnit.LPS:
          flow /= 1000;
          break;
        case EFlowUnit.CFS:
          flow /= 35.315d;
          break;
      }
      return flow;
    }

    #endregion

    #endregion


    #region Close
    /// <summary>
    /// Sets datei to null after closing, so a second call does nothing.
    /// </summary>
    public override void Close()
    {
      if (datei != null)
      {
        datei.Close();
        datei.Dispose();
        datei = null;
      }
    }
    #endregion

    /// <summary>
    /// Creates the log or appends to it. Any I/O error is rethrown as an EvdaniaImportException
    /// carrying the text.
    /// </summary>
    private void WriteErrorLog(string text, string fileName)
    {
      try
      {
        StreamWriter sw;
        if (!new FileInfo(fileName).Exists)
          sw = File.CreateText(fileName);
        else
          sw = File.AppendText(fileName);

        sw.WriteLine(text);
        sw.Close();
      }
      catch (Exception ex)
      {
        throw new EvdaniaImportException(text, ex);
      }
    }

    private bool cancelImmediatlyOnError = true;

    /// <summary>
    /// Key of the depression storage pair. Equality is exact on both doubles, so values parsed from
    /// the same text fall into the same group.
    /// </summary>
    private class SPervImperv : IEquatable<SPervImperv>
    {
      public double SPerv { get; }
      public double SImp { get; }
      public SPervImperv(double sPerv, double sImp)
      {
        SPerv = sPerv;
        SImp = sImp;
      }

      public bool Equals(SPervImperv other)
      {
        if (ReferenceEquals(null, other)) return false;
        if (ReferenceEquals(this, other)) return true;
        return SPerv.Equals(other.SPerv) && SImp.Equals(other.SImp);
      }

      public override bool Equals(object obj)
      {
        if (obj == null) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != GetType()) return false;
        return Equals((SPervImperv) obj);
      }

      public override int GetHashCode()
      {
        return (SPerv.GetHashCode() * 397) ^ SImp.GetHashCode();
      }
    }

    /// <summary>
    /// Signals a timeseries row that cannot be read inline. Callers store its message as a comment
    /// instead of failing the line.
    /// </summary>
    private class TimeSeriesFormatException : Exception
    {
      public TimeSeriesFormatException(string message) : base(message)
      {
      }
    }

    /// <summary>
    /// Offsets relative to the node invert, or absolute elevations. DEPTH_OFFSET is the default
    /// value.
    /// </summary>
    private enum ELinkOffsets
    {
      DEPTH_OFFSET,
      ELEV_OFFSET
    }

    /// <summary>
    /// Flow units recognised in OPTIONS; CFS is the default value.
    /// </summary>
    private enum EFlowUnit
    {
      CFS,
      CMS,
      LPS
    }
  }
}
