/*
 * Runs the Extran sewer simulation as a module of the coupling engine. The constructor switches
 * the program manager into 2D mode. InitSim then resolves the parameter sets from SewerProgParams,
 * prepares and validates the run, builds the exchange nodes and registers their rows. The engine
 * then repeats GetNextExchangeTimestep and SimulateToTime: each step reads exchange values into
 * the sewer, runs Extran for the gap between its routing time and the engine time, and writes
 * results back through ExchangeNodes. WriteBalanceData reports nine volume totals.
 * TerminateSimulation and Dispose close the run and the data system.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;
using Evdania.HE2D.CouplingInterface;
using Evdania.ProgramManagement;
using Evdania.HE2D.ExtranCouplingModule.Properties;

namespace Evdania.HE2D.ExtranCouplingModule;

public class ExtranModule : CouplingModule, IDisposable
{
    /// <summary>
    /// These names are the module and entry labels passed to AnnounceBalanceEntry in
    /// WriteBalanceData.
    /// </summary>
    public const string MODULE_NAME = "Extran";
    public const string INITIAL_VOLUME = "Initial volume in sewer system";
    public const string DRY_WEATHER_INFLOW = "Dry weather inflow";
    public const string INFLOW_FROM_SURFACES = "Inflow from surfaces(hystem)";
    public const string EXTERNAL_INFLOW = "External inflow";
    public const string INLFOW_FROM_OTHER_MODULES = "Inflow from other modules";
    public const string OUTFLOW_VIA_MANHOLES_WITHOUT_WATER_RETURN = "Outflow via manholes without water return";
    public const string OUTFLOW_VIA_OUTLETS = "Outflow via outlets";
    public const string OUTFLOW_TO_OTHER_MODULES = "Outflow to other modules";
    public const string KEPT_IN_SYSTEM = "Kept in system";
    private const string ResultDatabaseName = "Ergebnis.idbr";
    /// <summary>
    /// Assigned in CreateExchangeAttributes during InitSim; ExchangeNodes receives it when it is
    /// constructed.
    /// </summary>
    private ExchangeColumnDefinitions _exchangeColumnDefinitions;
    /// <summary>
    /// Created in InitializeExchangeNodes; the step, balance and ExtranExchangeNodes members all go
    /// through this instance.
    /// </summary>
    private ExchangeNodes exchangeNodes;

    private readonly ProgramManager _programManager;
    private readonly ExtranProgramManager _extran;
    private readonly ExtranSystem _extranSystem;

    public List<ValidateResult> ValidateResults;

    private readonly ExtranSimulationManager _extranSimulationManager;
    private List<ValidateResult> messagesShown;

    private IExtranSimulation ExtranSimulation
    {
        get { return _extranSimulationManager.Simulation; }
    }

    /// <summary>
    /// Each read looks the set up again by the name in SewerProgParams, which
    /// SetMissingSewerProgParams may fill in first.
    /// </summary>
    private ExtranParametersatzDO ExtranParametersatz
    {
        get
        {
            return _extranSystem.GetByName<ExtranParametersatzDO>(SewerProgParams.ExtranParameterSetName);
        }
    }

    private HystemParametersatzDO HystemParametersatz
    {
        get
        {
            return ExtranParametersatz.HystemParametersatzRef;
        }
    }

    /// <summary>
    /// Found through Extran2dParameterSetName, which only the SewerProgParams factory sets, so this
    /// works before SetMissingSewerProgParams has run.
    /// </summary>
    private Extran2DParametersatzDO Extran2DParametersatz
    {
        get { return _extranSystem.GetByName<Extran2DParametersatzDO>(SewerProgParams.Extran2dParameterSetName); }
    }

    /// <summary>
    /// With a ResultName2D of "run1", this yields Ergebnis.idbr inside a folder named
    /// "run1.result", joined with the platform's separator.
    /// </summary>
    private string ResultDbPath
    {
        get { return Path.Combine(SewerProgParams.ResultName2D + ".result", ResultDatabaseName); }
    }

    // Laufzeitmessung
    private DateTime startzeit;

    /// <summary>
    /// Extran is put into 2D mode with a report database and a full run rather than a check only.
    /// IoManager must be an ExtranManager, or the cast throws.
    /// </summary>
    public ExtranModule(
        ICouplingEngine engine,
        ProgramManager programManager,
        ExtranSimulationManager simulationManager) : base(engine)
    {
        _programManager = programManager;
        _programManager.Extran.Extran2D = true;
        _programManager.CheckOnly = false;
        _programManager.CreateReportDb = true;
        _extran = _programManager.Extran;
        _extranSystem = ((ExtranManager)_programManager.IoManager).ExtranSystem as ExtranSystem;
        _extranSimulationManager = simulationManager;
        messagesShown = new List<ValidateResult>();
    }

    public override string Name => "ExtranModule";

    public override void InitModule()
    {
    }

    public override void ReadData()
    {
    }

    /// <summary>
    /// The slot is switched on when it is off, and an information message is sent only in that
    /// case.
    /// </summary>
    private void EnablePreissmannSlot(ExtranParametersatzDO extranParametersatz)
    {
        if (!extranParametersatz.PreissmannSlot)
        {
            extranParametersatz.PreissmannSlot = true;
            Report(new ValidateResult
            {
                Typ = ValidationType.Information,
                Message = Resources.PreissmannSlotEnabled,
                Category = "SIMULATION"
            });
        }
    }

    public override void InitSim(DateTime simulationStart, double simulationDuration, string rainFileName)
    {
        InitsimInternal();
    }

    /// <summary>
    /// The order matters. Missing names are filled before ExtranParametersatz is first used, and
    /// ResultDbPath is set on both parameter sets before the pre-run receives it. Column
    /// definitions exist before ExchangeNodes is built, and rows are registered last, after
    /// validation passes.
    /// </summary>
    private void InitsimInternal()
    {
        LizenzManager.Instance.ReValidateLicence(null);

        VariablenDO.SetVariable(_extranSystem, "ModelDatabaseName", _extranSystem.ModelDatabaseName);
        startzeit = DateTime.Now;
        PrintProjectMetadata();
        SetMissingSewerProgParams();
        DeleteUnusedExtran2DParameter();
        CheckSimulationMitGruppe();

        _extran.SetFlagsFor2DRunoffGeneration(SewerProgParams.ModelName2D);
        SetHystemExtranErgebnisAusgabe(ExtranParametersatz, HystemParametersatz);
        EnablePreissmannSlot(ExtranParametersatz);
        _extran.RechenlaufPraeMitIdbf(ExtranParametersatz.Name, HystemParametersatz.Name, true, ResultDbPath);

        // On a failed preparation, validation results are published first, so the caller sees why
        // before the exception propagates.
        if (!_extran.RechenlaufPrae(_extranSimulationManager, startzeit))
        {
            ReportValidationResults();
            throw new EvdaniaValidationException(Resources.ErrorPrepareSimulation);
        }

        CreateExchangeAttributes();

        Console.WriteLine(@"PraeSimulation");
        _extranSimulationManager.PraeSimulation();
        InitializeExchangeNodes();
        // Both checks run before either result is acted on, so the validation list holds findings
        // from both.
        bool exchangeNodesValid = _extranSimulationManager.CheckExchangeNodes();
        bool areasValid = _extranSimulationManager.CheckFlaechenMit2DAbflussbildung();

        ReportValidationResults();

        if (!exchangeNodesValid || !areasValid)
        {
            throw new InvalidOperationException(Resources.ErrorExchangeNodesAreas);
        }

        List<string> lstWarnings = _extranSimulationManager.GetExchangeNodeWarningsExternalAreas();
        PrintWarnings(lstWarnings);

        Console.WriteLine(Resources.SimulationAnfang);
        AnnounceExchangeNodes();
    }

    private void ReportValidationResults()
    {
        // The validator's current list is stored publicly and the base class is notified through
        // OnValidated.
        ValidateResults = _extranSystem.Validator.GetList();
        OnValidated();
    }

    private void DeleteUnusedExtran2DParameter()
    {
        _extranSystem.DeleteAllBut(Extran2DParametersatz);
    }

    private void CheckSimulationMitGruppe()
    {
        // A parameter set that refers to a group is rejected with an exception, which stops
        // InitSim.
        if (ExtranParametersatz.GruppeRef != null)
        {
            throw new ArgumentOutOfRangeException(Resources.SimulationMitGruppeNichtMoeglich);
        }
    }

    private void AnnounceExchangeNodes()
    {
        exchangeNodes.AnounceToEngine();
    }

    public override void WriteInitialExchangeTableData()
    {
        exchangeNodes.WriteInitialExchangeTableData();
    }

    private void InitializeExchangeNodes()
    {
        Console.WriteLine(Resources.CreateExchangeNodes);

        // The table columns from CreateExchangeAttributes are handed in; the simulation manager
        // then fills both node lists.
        exchangeNodes = new ExchangeNodes(_engine, _exchangeColumnDefinitions);
        _extranSimulationManager.CreateExtran2DParameter(exchangeNodes.Exn, exchangeNodes.HysExn,
            SewerProgParams.ModelName2D);
    }

    private void SetHystemExtranErgebnisAusgabe(ExtranParametersatzDO extranParametersatz,
        HystemParametersatzDO hystemParametersatz)
    {
        // Extran and Hystem results both go to the same result database.
        extranParametersatz.ErgebnisAusgabedatei = ResultDbPath;
        hystemParametersatz.ErgebnisAusgabedatei = ResultDbPath;
    }

    /// <summary>
    /// Each warning is sent as a separate information message in the SIMULATION category, without
    /// logging.
    /// </summary>
    private void PrintWarnings(List<string> warnings)
    {
        foreach (string warning in warnings)
        {
            Report(new ValidateResult
            {
                Typ = ValidationType.Information,
                Message = warning,
                Category = "SIMULATION"
            });
        }
    }

    private void PrintProjectMetadata()
    {
        // A null project name or comment prints as an empty value; the rain series line appears
        // only when a file name is set.
        Console.WriteLine(Resources.ProjectName + @": " + (_extranSystem.Projektbezeichnung ?? string.Empty));
        Console.WriteLine(Resources.Extran2DParam + @": " + Extran2DParametersatz.Name);
        Console.WriteLine(Resources.Comment + @": " + (Extran2DParametersatz.Kommentar ?? string.Empty));
        Console.WriteLine(Resources.Model2D + @": " + Extran2DParametersatz.ModelName);

        if (!string.IsNullOrEmpty(Extran2DParametersatz.RainSeriesFileName))
        {
            Console.WriteLine(Resources.RainSeriesFile + @": " +
                              Extran2DParametersatz.RainSeriesFileName);
        }

        Console.WriteLine(Resources.ResultName + @": " + Extran2DParametersatz.ResultName);
        Console.WriteLine(Resources.SimulationAnfang + @": " +
                          Extran2DParametersatz.ExtranParametersatzRef.SimulationAnfang.ToString(
                              provider: System.Globalization.CultureInfo.CurrentCulture));
        Console.WriteLine(Resources.SimulationEnde + @": " +
                          Extran2DParametersatz.ExtranParametersatzRef.SimulationEnde.ToString(
                              System.Globalization.CultureInfo.CurrentCulture));
    }

    /// <summary>
    /// A name is filled from the Extran 2D parameter set only when it is null or empty, so values
    /// already present are kept.
    /// </summary>
    private void SetMissingSewerProgParams()
    {
        if (string.IsNullOrEmpty(SewerProgParams.ExtranParameterSetName))
        {
            SewerProgParams.ExtranParameterSetName = Extran2DParametersatz.ExtranParametersatz;
        }

        if (string.IsNullOrEmpty(SewerProgParams.ModelName2D))
        {
            SewerProgParams.ModelName2D = Extran2DParametersatz.ModelName;
        }

        if (string.IsNullOrEmpty(SewerProgParams.ResultName2D))
        {
            SewerProgParams.ResultName2D = Extran2DParametersatz.ResultName;
        }
    }

    private void CreateExchangeAttributes()
    {
        _exchangeColumnDefinitions = new ExchangeColumnDefinitions(_engine.ExchangeTable);
    }

    /// <summary>
    /// The routing step advances and the exchange step is computed before the exchange length is
    /// returned to the engine.
    /// </summary>
    public override double GetNextExchangeTimestep(double currentEngineTime)
    {
        _extranSimulationManager.StepSimulationRoutingStep();
        _extranSimulationManager.CalcRisoExchangeStep();
        return _extranSimulationManager.Simulation.BilanzZeitschritt.AktuelleAustauschlaenge;
    }

    public override void SimulateToTime(double tExchange)
    {
        // The gap between engine time and Extran routing time becomes the step length. With
        // tExchange 120 and routing time 100, dt_routing is 20.
        double cAktuellerRoutingStep = _extranSimulationManager.Simulation.BilanzZeitschritt.AktuellerRoutingStepNew;

        var dt_routing = tExchange - cAktuellerRoutingStep;

        // A zero or negative gap aborts with both times in the message.
        if (dt_routing <= 0)
        {
            throw new Exception(
                $"Timestep {dt_routing} is not a positive value. Engine time at end of timestep {tExchange}, Current extran routing time {cAktuellerRoutingStep}");
        }

        // Reading, executing and writing must stay in this order. WriteExnValues nets against the
        // volume that ReadExnValues stored on each node.
        exchangeNodes.ReadExnValues(dt_routing);

        _extranSimulationManager.Simulation.BilanzZeitschritt.AktuelleZeitschrittlaenge = dt_routing;
        _extranSimulationManager.StepSimulationExecute();

        exchangeNodes.WriteExnValues(dt_routing);

        exchangeNodes.WriteHysExnValues();
    }

    public override void WriteBalanceData()
    {
        // Routing totals are updated first, so every entry below reads current values.
        _extranSimulationManager.UpdateRoutingTotals();

        // Nine entries are announced: one initial volume, four inflows, three outflows and one
        // stored remainder.
        AnnounceBalanceEntry(
            MODULE_NAME,
            INITIAL_VOLUME,
            EBalanceType.RUSBAL_INITIAL,
            ExtranSimulation.Bilanz.AnfangsvolumenSystem);
        AnnounceBalanceEntry(
            MODULE_NAME,
            DRY_WEATHER_INFLOW,
            EBalanceType.RUSBAL_IN,
            ExtranSimulation.Bilanz.Trockenwetterzuflussvolumen);
        AnnounceBalanceEntry(
            MODULE_NAME,
            INFLOW_FROM_SURFACES,
            EBalanceType.RUSBAL_IN,
            ExtranSimulation.Bilanz.Oberflaechenzuflussvolumen);
        AnnounceBalanceEntry(
            MODULE_NAME,
            EXTERNAL_INFLOW,
            EBalanceType.RUSBAL_IN,
            ExtranSimulation.Bilanz.ExternerZufluss);
        AnnounceBalanceEntry(
            MODULE_NAME,
            INLFOW_FROM_OTHER_MODULES,
            EBalanceType.RUSBAL_IN,
            ExtranSimulation.Bilanz.Risozuflussvolumen);
        AnnounceBalanceEntry(
            MODULE_NAME,
            OUTFLOW_VIA_MANHOLES_WITHOUT_WATER_RETURN,
            EBalanceType.RUSBAL_OUT,
            ExtranSimulation.Bilanz.AbflussvolumenUeberSchaechteOhneWasserrueckfuehrung);
        AnnounceBalanceEntry(
            MODULE_NAME,
            OUTFLOW_VIA_OUTLETS,
            EBalanceType.RUSBAL_OUT,
            ExtranSimulation.Bilanz.AuslassAbflussvolumen);
        AnnounceBalanceEntry(
            MODULE_NAME,
            OUTFLOW_TO_OTHER_MODULES,
            EBalanceType.RUSBAL_OUT,
            ExtranSimulation.Bilanz.Risoabflussvolumen);
        AnnounceBalanceEntry(
            MODULE_NAME,
            KEPT_IN_SYSTEM,
            EBalanceType.RUSBAL_STORE,
            ExtranSimulation.Bilanz.Restvolumen);
    }

    /// <summary>
    /// The simulation is finished before post-processing, and the program manager is closed last.
    /// </summary>
    public override void TerminateSimulation()
    {
        _extranSimulationManager.FinishSimulation();
        _programManager.Extran.RechenlaufPost(_extranSimulationManager, startzeit);
        _programManager.Close();
    }

    public override string GetLastError()
    {
        // Always empty.
        return string.Empty;
    }

    /// <summary>
    /// This is the same list instance that ExchangeNodes updates each step; it is assigned during
    /// InitSim.
    /// </summary>
    public IEnumerable<ExchangeNode> ExtranExchangeNodes
    {
        get { return exchangeNodes.Exn; }
    }

    public SewerProgParams SewerProgParams { get; set; }

    /// <summary>
    /// The system is closed only when both the IO manager and its ExtranSystem are present.
    /// </summary>
    public void Dispose()
    {
        if (_programManager.IoManager != null && ((ExtranManager)_programManager.IoManager).ExtranSystem != null)
        {
            ((ExtranManager)_programManager.IoManager).ExtranSystem.Close();
        }
    }

    /// <summary>
    /// Logging happens only when withLog is true. The message is always passed to the base class
    /// callback.
    /// </summary>
    private void Report(ValidateResult validateResult, bool withLog = false)
    {
        if (withLog)
        {
            LoggerForExtran2D.Log(validateResult.Message);
        }

        _messageCallback(validateResult);
    }
}
