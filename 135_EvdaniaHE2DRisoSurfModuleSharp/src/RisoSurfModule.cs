/*
 * Connects a native surface-flow engine, loaded from RisoSurfModule.dll, to a coupling engine that
 * trades values through a shared exchange table. InitModule creates the native simulation and
 * ReadData passes it parameters. InitSim then reads exchange nodes and registers them as table
 * rows. Each SimulateToTime call pushes pipe-side and rain values into the native side, integrates
 * one step and writes surface exchange volumes and water levels back into the table. Afterwards
 * WriteBalanceData reports volume totals, and TerminateSimulation frees the native simulation and
 * writes report_info.xml into the result directory.
 */
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;
using Evdania.HE2D.CouplingInterface;
using Evdania.HE2D.RisoSurfModuleSharp.Properties;
using Evdania.ProgramManagement;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Evdania.HE2D.RisoSurfModuleSharp
{
    /// <summary>
    /// Coupling module for the native surface model; nearly every member forwards to an exported C
    /// function, and the native library keeps the simulation state between calls.
    /// </summary>
    public class RisoSurfModule : CouplingModule
    {
        // ---------------------------- Members ---------------------------
        public const string MODULE_NAME = "RisoSurf";
        /// <summary>
        /// Labels used with MODULE_NAME when WriteBalanceData announces balance entries; they are
        /// passed as they stand.
        /// </summary>
        public const string EFFECTIVE_RAIN = "effective rain fallen";
        public const string INFLOW_FROM_OTHER_MODULES = "input from other modules";
        public const string INFLOW_FROM_BOUNDARY = "has entered area from boundary";
        public const string OUTFLOW_ACROSS_BOUNDATRY = "has left area across boundary";
        public const string OUTLFOW_TO_OTHER_MODULES = "output to other modules";
        public const string KEPT_IN_SYSEM = "kept in System";
        public const string AREA_CONNECTED_TO_HYSTEM = "area connected to hystem runoff generation";

        /// <summary>
        /// Library name shared by every DllImport below, so all entry points must come from this
        /// one native library.
        /// </summary>
        private const string dll = "RisoSurfModule.dll";

        /// <summary>
        /// Passed by value to SetExtranExchangeNodeValues; sequential layout with 4-byte packing
        /// fixes the field order and offsets the native side reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct ExnNodeValues
        {
            /// <summary>
            /// Index into the native exchange-node list, not the exchange-table row.
            /// </summary>
            public int ExNodeIdx;
            /// <summary>
            /// Filled from the VExchange_1 column, the same column that SimulateToTime later
            /// overwrites with the native result.
            /// </summary>
            public double VExch;
            public double PipeVelocity;
            public double Area1d;
            public double ExtranNodeVolume;
        }

        /// <summary>
        /// Passed by value to SetHystemExchangeNodeValues with the same layout rules as
        /// ExnNodeValues.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct HysNodeValues
        {
            /// <summary>
            /// Index into the native Hystem node list; the table row comes from
            /// GetHystemExchangeNodeTableIndex.
            /// </summary>
            public int HysNodeIdx;
            public double RainIntensity;
            public double EffectiveRainIntensity;
        }

        /// <summary>
        /// Signature native code calls to report a message; type is cast to ValidationType in
        /// SetMessageDelegate.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void MessageCallback(int type, string message);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void RegisterMessageCallback([MarshalAs(UnmanagedType.FunctionPtr)] MessageCallback messageCallback);

        /// <summary>
        /// Keeps the delegate handed to native code referenced, so the garbage collector cannot
        /// collect it while the library may still call it.
        /// </summary>
        private MessageCallback nativeCallback;

        /// <summary>
        /// Native code calls this with a save percentage while SaveIntermediateResults runs.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate void SavingProgressCallback(int percentage);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void RegisterSavingProgressCallback([MarshalAs(UnmanagedType.FunctionPtr)] SavingProgressCallback savingProgressCallback);

        /// <summary>
        /// Holds the progress delegate for the same reason as nativeCallback: native code keeps
        /// only a function pointer to it.
        /// </summary>
        private SavingProgressCallback _nativeSavingProgressCallback;

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void RisoSimulationCreate();

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void RisoSimulationClear();

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetModelName([MarshalAs(UnmanagedType.LPWStr)] string name);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetJobName([MarshalAs(UnmanagedType.LPWStr)] string name);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetIndividualCellRainSeriesName([MarshalAs(UnmanagedType.LPWStr)] string name);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetSweSwitch(int value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetDebugLevel(int value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetHDry(double value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetHLim(double value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetVMax(double value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetCflMax(double value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetCflGrad(double value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetCflMult(double value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetDtMax(double value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetDelay(double value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetOutputVelocity(bool value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetOutputVelocityTimesteps(bool value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetOutputWaterlevelTimesteps(bool value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetRelativeElevationAtOutlets(bool value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetReportStart(int year, int month, int day, int hours, int minutes, int seconds, int milliseconds);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetReportEnd(int year, int month, int day, int hours, int minutes, int seconds, int milliseconds);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetNumberOfTriangles();

        /// <summary>
        /// Returns 0 on success; InitSim treats any other value as failure.
        /// </summary>
        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int ReadExchangeNodes();

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetExchangeNodeCount();

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetHystemExchangeNodeCount();

        /// <summary>
        /// Returns a pointer to an ANSI string owned by the native side; GetExchangeNodeNameString
        /// converts it.
        /// </summary>
        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GetExchangeNodeName(int index);

        /// <summary>
        /// Returns the exchange volume and surface water level for one exchange node after
        /// integration.
        /// </summary>
        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern VxndAndH GetVxndH(int exNodeIndex);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetT(double t);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetDt(double t);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern EExchangeNodeType GetNodeType(int exNodeIndex);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetExchangeNodeTableIndex(int exNodeIndex, int tableIndex);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetHystemExchangeNodeTableIndex(int exNodeIndex, int tableIndex);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern bool IsInletExchangeNode(int exNodeIndex);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetExchangeNodeTableIndex(int exNodeIndex);

        /// <summary>
        /// Returns an int status, which SimulateToTime does not check.
        /// </summary>
        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SetExtranExchangeNodeValues(ExnNodeValues exnNodeValues);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetExchangeNodeTotalInflow(int index);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetExchangeNodeTotalOutflow(int index);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetHystemExchangeNodeTableIndex(int hysNodeIndex);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SetHystemExchangeNodeValues(HysNodeValues hysNodeValues);

        /// <summary>
        /// Start time is passed as separate components because the native side takes no DateTime; a
        /// nonzero result is a failure.
        /// </summary>
        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SurfInitiate(int year, int month, int day, int hours, int minutes, int seconds, int milliseconds, [MarshalAs(UnmanagedType.LPWStr)] string rainfileName, double duration);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SurfIntegrateE();

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SurfTerminate();

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr GetHystemExchangeNodeName(int index);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetHystemExchangeNodeArea(int xNodeIndex, double area);

        /// <summary>
        /// Asks the native side for the next exchange step, bounded by the given maximum.
        /// </summary>
        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetNextExchangeTimestep(double delta_t_exchange_max, double currentEngineTime);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetPrintInterval(double printInterval);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void AddNewExchangeNodeName([MarshalAs(UnmanagedType.LPWStr)] string name);

        /// <summary>
        /// Appends a value to the node last named by AddNewExchangeNodeName; Transfer relies on
        /// this pairing.
        /// </summary>
        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void AddExchangeNodeValueToCurrent(double value);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern void TransferExtranInitialDataToExchangeNodes();

        /// <summary>
        /// Returns one balance total selected by the enum value; WriteBalanceData reads seven of
        /// them.
        /// </summary>
        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBalanceValue(EBalanceTypeDetail balanceTypeDetail);

        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLanguage(ELanguage lang);

        private ELanguage _language;

        /// <summary>
        /// Returns an ANSI message pointer, read by GetLastMsgExceptionString.
        /// </summary>
        [DllImport(dll, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetLastMsgException();

        /// <summary>
        /// Returns a checkpoint id that WriteIntermediateResults uses to name the output directory.
        /// </summary>
        [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
        private static extern int SaveIntermediateResults();

        /// <summary>
        /// Result directory derived from Jobname, e.g. "job" gives "job.result"; used by
        /// TerminateSimulation.
        /// </summary>
        private string ResultDirName => Jobname + ".result";
        /// <summary>
        /// Native indices of every exchange node that is not an inlet, filled in InitSim and used
        /// for table registration and per-step exchange.
        /// </summary>
        private readonly List<int> _manholeAndOutletIndices = new List<int>();

        /// <summary>
        /// Return type of GetVxndH; vxnd goes to VExchange_1 and h to HWaterLevelSurface.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct VxndAndH
        {
            public double vxnd;
            public double h;
        }

        /// <summary>
        /// Column indices of the exchange table; null until InitSim runs CreateExchangeAttributes,
        /// so every table access needs InitSim first.
        /// </summary>
        private ExchangeColumnDefinitions _exchangeColumnDefinitions;
        private readonly ExtranSimulationManager _simulationManager;
        /// <summary>
        /// Null when no simulation manager or simulation exists; WriteBalanceData checks for this
        /// before writing the Bilanz fields.
        /// </summary>
        private IExtranSimulation ExtranSimulation => _simulationManager?.Simulation;

        /// <summary>
        /// Raised from the native progress callback, with null as the event args, each time
        /// WriteIntermediateResultsProgress changes.
        /// </summary>
        public event EventHandler WriteIntermediateResultsProgressChanged;
        public int WriteIntermediateResultsProgress { get; private set; }

        // -------------------- Construction / Destruction -----------------

        public RisoSurfModule(ICouplingEngine engine, ProgramManager programManager, ExtranSimulationManager simulationManager) : base(engine)
        {
            // programManager is accepted but not stored.
            _simulationManager = simulationManager;
        }

        // --------------------------- Properties --------------------------

        public override string Name => "RisoSurfModule";

        /// <summary>
        /// Must be set before ReadData, which validates it and calls members on it.
        /// </summary>
        public RisoSurfParams RisoSurfParams { get; set; }

        public ELanguage Language
        {
            get => _language;
            // Stores the value and also forwards it to the native library, so the managed and
            // native language stay in step.
            set
            {
                _language = value;
                SetLanguage(value);
            }
        }

        // ---------------------------- Methods ----------------------------

        public override void InitModule()
        {
            // Creates the native simulation; all other native calls here work on the instance it
            // creates, and TerminateSimulation clears it.
            RisoSimulationCreate();
        }

        /// <summary>
        /// Marks the table rows of every manhole, outlet and Hystem node in the ModuleCheck column,
        /// and hands Hystem areas to the native side; it needs the row indices set during InitSim.
        /// </summary>
        public override void WriteInitialExchangeTableData()
        {
            // Manholes und Auslasse sollen auch ins Tabu. Zählt eins bzw. wird als eins 'angezeigt'
            foreach (int i in _manholeAndOutletIndices)
            {
                var index = GetExchangeNodeTableIndex(i);
                var mcwert = GetExchangeValue(index, _exchangeColumnDefinitions.ModuleCheck.Index);
                // Adds 2.0 to whatever is already in ModuleCheck, so other modules' marks stay; a
                // row holding 1.0 becomes 3.0.
                SetExchangeValue(index, _exchangeColumnDefinitions.ModuleCheck.Index, mcwert + 2.0);
            }

            // Hystem-Ex-Nodes
            for (int i = 0; i < GetHystemExchangeNodeCount(); i++)
            {
                // Hystem rows are registered in CreateHystemExchangeLocations, after SurfInitiate,
                // so this index is only valid after InitSim succeeds.
                var index = GetHystemExchangeNodeTableIndex(i);
                var mcwert = GetExchangeValue(index, _exchangeColumnDefinitions.ModuleCheck.Index);
                SetExchangeValue(index, _exchangeColumnDefinitions.ModuleCheck.Index, mcwert + 2.0);

                // set hystem node areas
                var area = GetExchangeValue(index, _exchangeColumnDefinitions.HysteamArea.Index);
                // The area is read from the HysteamArea column of the shared table and pushed into
                // the native node at the same index i.
                SetHystemExchangeNodeArea(i, area);
            }
        }

        // -------- Input and simulation
        // -------- Simulation API
        public override void ReadData()
        {
            // Validation comes first, so invalid parameters stop the run before any value reaches
            // the native side.
            RisoSurfParams.Validate();
            SetModelName(RisoSurfParams.ModelName);
            SetJobName(Jobname);
            SetPrintInterval(PrintInterval);

            // Null or empty names are skipped, leaving the native setting untouched.
            if (!string.IsNullOrEmpty(RisoSurfParams.IndividualCellRainSeriesName))
            {
                SetIndividualCellRainSeriesName(RisoSurfParams.IndividualCellRainSeriesName);
            }

            // Each optional parameter below is forwarded only when it has a value; otherwise the
            // native side keeps whatever it already holds.
            if (RisoSurfParams.SweSwitch.HasValue)
            {
                SetSweSwitch(RisoSurfParams.SweSwitch.Value);
            }

            // debug Level should not be mandatory
            if (RisoSurfParams.DebugLevel.HasValue)
            {
                SetDebugLevel(RisoSurfParams.DebugLevel.Value);
            }

            if (RisoSurfParams.HDry.HasValue)
            {
                SetHDry(RisoSurfParams.HDry.Value);
            }

            if (RisoSurfParams.HLim.HasValue)
            {
                SetHLim(RisoSurfParams.HLim.Value);
            }

            if (RisoSurfParams.VMax.HasValue)
            {
                SetVMax(RisoSurfParams.VMax.Value);
            }

            if (RisoSurfParams.CFLmax.HasValue)
            {
                SetCflMax(RisoSurfParams.CFLmax.Value);
            }

            if (RisoSurfParams.CFLgrad.HasValue)
            {
                SetCflGrad(RisoSurfParams.CFLgrad.Value);
            }

            if (RisoSurfParams.CFLmult.HasValue)
            {
                SetCflMult(RisoSurfParams.CFLmult.Value);
            }

            if (RisoSurfParams.DtMax.HasValue)
            {
                SetDtMax(RisoSurfParams.DtMax.Value);
            }

            if (RisoSurfParams.Delay.HasValue)
            {
                SetDelay(RisoSurfParams.Delay.Value);
            }

            if (RisoSurfParams.OutputVelocity.HasValue)
            {
                SetOutputVelocity(RisoSurfParams.OutputVelocity.Value);
            }

            if (RisoSurfParams.OutputVelocityTimesteps.HasValue)
            {
                SetOutputVelocityTimesteps(RisoSurfParams.OutputVelocityTimesteps.Value);
            }

            if (RisoSurfParams.OutputWaterlevelTimesteps.HasValue)
            {
                SetOutputWaterlevelTimesteps(RisoSurfParams.OutputWaterlevelTimesteps.Value);
            }

            if (RisoSurfParams.RelativeElevationAtOutlets.HasValue)
            {
                SetRelativeElevationAtOutlets(RisoSurfParams.RelativeElevationAtOutlets.Value);
            }

            if (RisoSurfParams.ReportStart.HasValue)
            {
                var reportStart = RisoSurfParams.ReportStart.Value;
                // The DateTime is split into components because the native setter takes integers;
                // SetReportEnd below does the same.
                SetReportStart(reportStart.Year, reportStart.Month, reportStart.Day, reportStart.Hour, reportStart.Minute, reportStart.Second, reportStart.Millisecond);
            }

            if (RisoSurfParams.ReportEnd.HasValue)
            {
                var reportEnd = RisoSurfParams.ReportEnd.Value;
                SetReportEnd(reportEnd.Year, reportEnd.Month, reportEnd.Day, reportEnd.Hour, reportEnd.Minute, reportEnd.Second, reportEnd.Millisecond);
            }

            // Prints the parameter set to the console for the run log.
            Console.WriteLine(RisoSurfParams.ToString());
        }

        /// <summary>
        /// Prepares the run in a fixed order: licence check, result-directory files, exchange
        /// nodes, table registration, native initiation, then Hystem registration; any failure
        /// throws and stops the remaining steps.
        /// </summary>
        public override void InitSim(DateTime simulationStart, double simulationDuration, string rainFileName)
        {
            // Throws for an expired demo or a too-large model, before any file is written.
            CheckLicense();

            var modelDirName = RisoSurfParams.ModelDirName;

            // A missing model directory throws at once with the directory name in the message.
            if (!Directory.Exists(modelDirName))
            {
                throw new DirectoryNotFoundException(string.Format(Resources.MODEL_DIRECTORY_DOES_NOT_EXIST_IN_WORK_DIRECTORY, modelDirName));
            }

            // Same name as ResultDirName; File.Copy needs this directory to exist already.
            var resultDirName = Jobname + ".result";

            var shapeFileSrc = Path.Combine(modelDirName, "polyg.xml");
            var shapeFileDest = Path.Combine(resultDirName, "polyg.xml");
            // Overwrites any polyg.xml already present, so a rerun replaces the old copy.
            File.Copy(shapeFileSrc, shapeFileDest, true);
            // Stores the model name in the result directory next to the copied polyg.xml.
            File.WriteAllText(Path.Combine(resultDirName, "assoc_model.dat"), RisoSurfParams.ModelName);

            // Any nonzero return means the native side could not build its exchange nodes.
            if (ReadExchangeNodes() != 0)
            {
                throw new InvalidOperationException(Resources.ERROR_CREATING_EXCHANGE_NODES);
            }

            // Keeps only non-inlet nodes; inlets are neither registered here nor exchanged in
            // SimulateToTime.
            for (int i = 0; i < GetExchangeNodeCount(); i++)
            {
                if (GetNodeType(i) != EExchangeNodeType.Inlet)
                {
                    _manholeAndOutletIndices.Add(i);
                }
            }

            // Column definitions and table rows must exist before SurfInitiate and before
            // WriteInitialExchangeTableData reads them.
            CreateExchangeAttributes();
            CreateExchangeLocations();

            var t = simulationStart;
            // A null rain file name is sent as an empty string, so the native side never receives
            // a null pointer.
            if (SurfInitiate(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second, t.Millisecond, rainFileName ?? string.Empty, simulationDuration) != 0)
            {
                throw new InvalidOperationException(Resources.ERROR_INITIALIZING_SIMULATION);
            }

            // Hystem rows are registered only after initiation succeeds.
            CreateHystemExchangeLocations();
        }

        /// <summary>
        /// Streams each node's name and then its numbers, one at a time, into the native side, and
        /// then has the native side take the collected data onto its exchange nodes.
        /// </summary>
        public void Transfer(IEnumerable<ExchangeNode> exchangeNodes)
        {
            foreach (var xNode in exchangeNodes)
            {
                // Starts a new native record; every AddExchangeNodeValueToCurrent call that
                // follows belongs to this name.
                AddNewExchangeNodeName(xNode.Name);
                // When volumes are available, the volumes are sent followed by SohlHoehe and
                // HoechsterWertVolumentabelle; otherwise only the volume-by-waterlevel table
                // entries are sent.
                if (xNode.GetVolumes())
                {
                    for (int i = 0; i < xNode.VolumesCount; i++)
                    {
                        AddExchangeNodeValueToCurrent(xNode.GetVolume(i));
                    }
                    AddExchangeNodeValueToCurrent(xNode.SohlHoehe);
                    AddExchangeNodeValueToCurrent(xNode.HoechsterWertVolumentabelle);
                }
                else
                {
                    for (int i = 0; i < xNode.VolumeByWaterlevelTableLength; i++)
                    {
                        AddExchangeNodeValueToCurrent(xNode.GetVolumeByWaterlevelTableEntry(i));
                    }
                }
            }
            // Runs once after every node has been sent, so all records are complete when it runs.
            TransferExtranInitialDataToExchangeNodes();
        }

        /// <summary>
        /// Copies per-node inflow and outflow totals from the native side into the simulation
        /// manager's balance, split into manhole and street-inlet records.
        /// </summary>
        public void TransferNodeBalance(IEnumerable<ExchangeNode> exchangeNodes)
        {
            // The manager's lookup dictionaries are built before the loop and cleared after it, so
            // they exist only during this call.
            _simulationManager.InitExchangeNodeDictionary(exchangeNodes);
            _simulationManager.InitStreetInletDictionary();
            for (int i = 0; i < GetExchangeNodeCount(); i++)
            {
                string node_id = null;
                EExchangeNodeType node_type = 0;
                double totalInflow = 0;
                double totalOutflow = 0;

                GetNodeBalanceData(i, ref node_id, ref node_type, ref totalOutflow, ref totalInflow);
                // Nodes that are not inlets are booked as direct manhole flows and inlets as
                // street-inlet flows, with the node name as the key.
                if (node_type != EExchangeNodeType.Inlet)
                {
                    _simulationManager.SetExchangeNodeDirectManholeInflowBalanceValue(node_id, totalInflow);
                    _simulationManager.SetExchangeNodeDirectManholeOutflowBalanceValue(node_id, totalOutflow);
                }
                else
                {
                    _simulationManager.SetStreetInletDirectInflowBalanceValue(node_id, totalInflow);
                    _simulationManager.SetStreetInletDirectOutflowBalanceValue(node_id, totalOutflow);
                }
            }
            _simulationManager.ClearExchangeNodeDictionary();
        }

        /// <summary>
        /// Fixes the maximum exchange step at 10.0 and lets the native side choose the actual step
        /// within it.
        /// </summary>
        public override double GetNextExchangeTimestep(double currentEngineTime)
        {
            return GetNextExchangeTimestep(10.0, currentEngineTime);
        }

        /// <summary>
        /// Advances the surface model to the given time: pushes values from the table, integrates,
        /// writes results back, then records the new time.
        /// </summary>
        public override void SimulateToTime(double text)
        {
            // Before Delay only the clock moves and nothing is exchanged; with Delay 60 and a time
            // of 30, just SetT(30) runs. When Delay is null the comparison is false, so the full
            // step runs.
            if (text < RisoSurfParams.Delay)
            {
                SetT(text);
                return;
            }

            // A null DebugLevel compares false, so nothing is printed.
            if (RisoSurfParams.DebugLevel >= 1)
            {
                Console.WriteLine(string.Format("RisoSurf.SimulateToTime will simulate to: {0}", text));
            }

            // Receives the target time; SetT at the end is called with the same value.
            SetDt(text);
            // Copies four table columns per manhole or outlet into its native node; the calls run
            // in parallel across nodes.
            Parallel.ForEach(_manholeAndOutletIndices, exNodeIdx =>
            {
                var rowIndex = GetExchangeNodeTableIndex(exNodeIdx);

                SetExtranExchangeNodeValues(new ExnNodeValues
                {
                    ExNodeIdx = exNodeIdx,
                    VExch = GetExchangeValue(rowIndex, _exchangeColumnDefinitions.VExchange_1.Index),
                    PipeVelocity = GetExchangeValue(rowIndex, _exchangeColumnDefinitions.PipeVelocity.Index),
                    Area1d = GetExchangeValue(rowIndex, _exchangeColumnDefinitions.Area1D.Index),
                    ExtranNodeVolume = GetExchangeValue(rowIndex, _exchangeColumnDefinitions.ExtranNodeVolume.Index)
                });
            });

            // Copies rain and effective rain from each Hystem node's table row into the native
            // node, in parallel.
            Parallel.For(0, GetHystemExchangeNodeCount(), hysNodeIdx =>
            {
                var rowIndex = GetHystemExchangeNodeTableIndex(hysNodeIdx);

                SetHystemExchangeNodeValues(new HysNodeValues
                {
                    HysNodeIdx = hysNodeIdx,
                    RainIntensity = GetExchangeValue(rowIndex, _exchangeColumnDefinitions.RainHeight.Index),
                    EffectiveRainIntensity = GetExchangeValue(rowIndex, _exchangeColumnDefinitions.EffectiveRainHeight.Index)
                });
            });

            // Integrates only after both loops above have finished, since Parallel.For and
            // Parallel.ForEach return only when every iteration is done.
            SurfIntegrateE();

            // Writes the integration results back: VExchange_1 is overwritten with the native
            // exchange volume and HWaterLevelSurface is set.
            Parallel.ForEach(_manholeAndOutletIndices, exNodeIdx =>
            {
                var rowIndex = GetExchangeNodeTableIndex(exNodeIdx);
                var vxndAndH = GetVxndH(exNodeIdx);
                SetExchangeValue(rowIndex, _exchangeColumnDefinitions.VExchange_1.Index, vxndAndH.vxnd);
                SetExchangeValue(rowIndex, _exchangeColumnDefinitions.HWaterLevelSurface.Index, vxndAndH.h);
            });

            // Recorded last, so an early return in the Delay branch and a full step both leave the
            // native time at the target.
            SetT(text);
        }

        /// <summary>
        /// Reads seven native balance totals, announces them to the coupling engine, and copies
        /// them into the simulation balance when one exists.
        /// </summary>
        public override void WriteBalanceData()
        {
            var inflow = GetBalanceValue(EBalanceTypeDetail.input_from_other_modules);
            var rainvol = GetBalanceValue(EBalanceTypeDetail.effective_rain);
            var inflow_boundary = GetBalanceValue(EBalanceTypeDetail.entered_from_boundary);
            var outflow_exch = GetBalanceValue(EBalanceTypeDetail.output_to_other_modules);
            var outflow_boundary = GetBalanceValue(EBalanceTypeDetail.left_area_across_boundary);
            var remaining = GetBalanceValue(EBalanceTypeDetail.kept_in_system);
            var area_in_hystem = GetBalanceValue(EBalanceTypeDetail.area_with_hystem);
            // Rain and both inflows are booked as inputs, the two outflows as outputs, the kept
            // volume as storage and the Hystem area as an unknown-type entry.
            AnnounceBalanceEntry(MODULE_NAME, EFFECTIVE_RAIN, EBalanceType.RUSBAL_IN, rainvol);
            AnnounceBalanceEntry(MODULE_NAME, INFLOW_FROM_OTHER_MODULES, EBalanceType.RUSBAL_IN, inflow);
            AnnounceBalanceEntry(MODULE_NAME, INFLOW_FROM_BOUNDARY, EBalanceType.RUSBAL_IN, inflow_boundary);

            AnnounceBalanceEntry(MODULE_NAME, OUTFLOW_ACROSS_BOUNDATRY, EBalanceType.RUSBAL_OUT, outflow_boundary);
            AnnounceBalanceEntry(MODULE_NAME, OUTLFOW_TO_OTHER_MODULES, EBalanceType.RUSBAL_OUT, outflow_exch);

            AnnounceBalanceEntry(MODULE_NAME, KEPT_IN_SYSEM, EBalanceType.RUSBAL_STORE, remaining);
            AnnounceBalanceEntry(MODULE_NAME, AREA_CONNECTED_TO_HYSTEM, EBalanceType.RUSBAL_UNKNOWN, area_in_hystem);

            // With no simulation or no Bilanz, only the engine announcements are made.
            if (ExtranSimulation?.Bilanz == null)
            {
                return;
            }

            ExtranSimulation.Bilanz.RisoZuflussvolumenLautRisoSurf = inflow;
            ExtranSimulation.Bilanz.RisoEffektiverRegen = rainvol;
            ExtranSimulation.Bilanz.RisoZuflussvolumenModellrand = inflow_boundary;
            ExtranSimulation.Bilanz.RisoAbflussvolumenLautRisoSurf = outflow_exch;
            ExtranSimulation.Bilanz.RisoAbflussvolumenModellrand = outflow_boundary;
            ExtranSimulation.Bilanz.RisoRestvolumen = remaining;
            // The area is scaled by 0.0001 before storing, e.g. 20000 becomes 2; the announcement
            // above uses the unscaled value.
            ExtranSimulation.Bilanz.RisoFlaecheMit2DAbflussbildung = 0.0001 * area_in_hystem;
        }

        /// <summary>
        /// Ends the native run and releases its instance, then writes report_info.xml into
        /// ResultDirName.
        /// </summary>
        public override void TerminateSimulation()
        {
            SurfTerminate();
            RisoSimulationClear();

            WriteFogInfo(ResultDirName);
        }

        /// <summary>
        /// Writes report_info.xml with the first reported time and the print interval, both
        /// formatted with the invariant culture.
        /// </summary>
        private void WriteFogInfo(string resultDirName)
        {
            // Starts from the Extran report start and moves it later by Delay seconds when Delay
            // is set.
            DateTime reportStart = RisoSurfParams.ExtranBerichtAnfang;

            if (RisoSurfParams.Delay.HasValue)
            {
                reportStart = reportStart.AddSeconds((double)RisoSurfParams.Delay);
            }

            // A configured ReportStart wins only when it is later: with an Extran start of 10:00
            // and Delay 600, the start is 10:10; a ReportStart of 10:05 leaves 10:10, while 10:20
            // replaces it.
            if (RisoSurfParams.ReportStart.HasValue && RisoSurfParams.ReportStart > reportStart)
            {
                reportStart = (DateTime)RisoSurfParams.ReportStart;
            }

            var root = new XElement("RisoSurfResultProperties",
                new XElement("ReportStart", reportStart.ToString(CultureInfo.InvariantCulture)),
                new XElement("ReportInterval", PrintInterval.ToString(CultureInfo.InvariantCulture))
            );
            var xDocin = new XDocument(root);

            // Saved into the given directory, which must already exist.
            var targetPath = Path.Combine(resultDirName, "report_info.xml");
            xDocin.Save(targetPath);
        }

        public override string GetLastError()
        {
            return GetLastMsgExceptionString();
        }

        /// <summary>
        /// Reads name, type and the two totals for one native exchange node; the third and fourth
        /// parameters receive the inflow and outflow totals in that order.
        /// </summary>
        private void GetNodeBalanceData(int index, ref string id, ref EExchangeNodeType node_type, ref double inflow, ref double outflow)
        {
            id = GetExchangeNodeNameString(index);
            node_type = GetNodeType(index);
            inflow = GetExchangeNodeTotalInflow(index);
            outflow = GetExchangeNodeTotalOutflow(index);
        }

        /// <summary>
        /// Returns at once for a non-demo licence with 2D; an expired demo throws; every other case
        /// continues to the triangle limit.
        /// </summary>
        private void CheckLicense()
        {
            LizenzManager.Instance.ValidateLicence(false, null, false, true);
            if (!LizenzManager.Instance.IsDemo && LizenzManager.Instance.Is2D)
            {
                return;
            }

            if (LizenzManager.Instance.IsDemo && LizenzManager.Instance.IsDemoExpired)
            {
                throw new EvdaniaDemoExpiredException();
            }

            // Models with at most 5000 triangles pass; more throws with the count and the limit.
            var triangleCount = GetNumberOfTriangles();
            if (GetNumberOfTriangles() <= 5000)
            {
                return;
            }

            throw new Evdania2DLimitExceededException(triangleCount, 5000);
        }

        /// <summary>
        /// Binds the column definitions to the engine's exchange table; everything that reads
        /// columns depends on this.
        /// </summary>
        private void CreateExchangeAttributes()
        {
            _exchangeColumnDefinitions = new ExchangeColumnDefinitions(_engine.ExchangeTable);
        }

        /// <summary>
        /// Registers each manhole and outlet by name in the exchange table and stores the returned
        /// row index on the native node.
        /// </summary>
        private void CreateExchangeLocations()
        {
            var exNodeCount = GetExchangeNodeCount();
            // Manholes (und Auslasse)
            foreach (int i in _manholeAndOutletIndices)
            {
                string name = GetExchangeNodeNameString(i);
                // Exchange-Node in der Tabelle suchen/anlegen
                var tableIndex = RegisterExchangeLocationName(name);
                // Exchange-Index merken
                SetExchangeNodeTableIndex(i, tableIndex);
            }
        }

        private void CreateHystemExchangeLocations()
        {
            // Hystem-Ex-Nodes
            var hysNodeCount = GetHystemExchangeNodeCount();
            // Same registration for Hystem nodes, stored with the Hystem-specific setter.
            for (int i = 0; i < hysNodeCount; i++)
            {
                string name = GetHystemExchangeNodeNameString(i);
                // Hystem-Exchange-Node in der Tabelle suchen/anlegen
                var tableIndex = RegisterExchangeLocationName(name);

                // Exchange-Index merken
                SetHystemExchangeNodeTableIndex(i, tableIndex);
            }
        }

        /// <summary>
        /// Wraps native messages as ValidateResult entries with category "SIMULATION" and passes
        /// them to the callback set by the base call.
        /// </summary>
        public override void SetMessageDelegate(Action<ValidateResult> callback)
        {
            base.SetMessageDelegate(callback);
            // The lambda reads _messageCallback when a message arrives, so it uses whatever
            // callback the base class holds at that moment.
            nativeCallback = (int type, string message) =>
            {
                _messageCallback(new ValidateResult
                {
                    Typ = (ValidationType)type,
                    Message = message,
                    Category = "SIMULATION"
                });
            };
            // Registered after the delegate is stored in the field, so the registered pointer
            // stays valid.
            RegisterMessageCallback(nativeCallback);
        }

        /// <summary>
        /// Saves a native checkpoint while reporting progress through the event, then copies
        /// polyg.xml and writes report_info.xml into the checkpoint directory.
        /// </summary>
        public void WriteIntermediateResults()
        {
            // Resets progress so listeners do not see the last save's final percentage.
            WriteIntermediateResultsProgress = 0;
            _nativeSavingProgressCallback = percentage =>
            {
                WriteIntermediateResultsProgress = percentage;
                WriteIntermediateResultsProgressChanged?.Invoke(this, null);
            };
        
            RegisterSavingProgressCallback(_nativeSavingProgressCallback);

            // Blocks until the native save returns; progress callbacks arrive while it runs.
            int checkpointId = SaveIntermediateResults();
            // Builds the checkpoint directory name, e.g. Jobname "job" and id 3 give
            // "job_intermediate_3.result".
            var resultDirName = $"{Jobname}_intermediate_{checkpointId}{".result"}";
            // Copies from the model directory, overwriting any existing copy, as InitSim does for
            // the main result directory.
            var shapeFileSrc = Path.Combine(RisoSurfParams.ModelDirName, "polyg.xml");
            var shapeFileDest = Path.Combine(resultDirName, "polyg.xml");
            File.Copy(shapeFileSrc, shapeFileDest, true);

            WriteFogInfo(resultDirName);
        }

        private static string GetExchangeNodeNameString(int index)
        {
            var charPtr = GetExchangeNodeName(index);
            // Reads the name as ANSI; a null pointer gives a null string.
            return Marshal.PtrToStringAnsi(charPtr);
        }

        private static string GetHystemExchangeNodeNameString(int index)
        {
            var charPtr = GetHystemExchangeNodeName(index);
            return Marshal.PtrToStringAnsi(charPtr);
        }

        /// <summary>
        /// Converts the native last-error pointer to a string; GetLastError returns this value.
        /// </summary>
        public static string GetLastMsgExceptionString()
        {
            var charPtr = GetLastMsgException();
            return Marshal.PtrToStringAnsi(charPtr);
        }
    }
}
