/*
 * Exposes the native simulation library to managed code, with each public method forwarding to a
 * cdecl entry point and adding no checks of its own. The class keeps no simulation state apart
 * from a dispose flag. All natives are static and take no handle, so every instance drives the
 * same native simulation. Init with Extran parameters turns the managed settings into the flat
 * argument list SimulationInit expects, then pushes online adjustment options; without Extran
 * parameters it falls back to the native standard init. Disposal runs the inherited Clear at most
 * once, whether reached through Dispose or the finalizer.
 */
using System;
using System.Runtime.InteropServices;
using Evdania.Basestructures;

namespace Evdania.Extran.Simulation
{
  internal class ExtranSimulation : Simulation, IExtranSimulation, IDisposable
  {
    #region Attribute
    /// <summary>
    /// Set only after Clear succeeds, so a second Dispose, including the one from the finalizer,
    /// does nothing.
    /// </summary>
    private bool isDisposed = false;

    #endregion Attribute

    #region Prototypen
    /// <summary>
    /// Arguments are matched by position, so the order and types here must mirror the native
    /// signature exactly. Plain bool parameters use the default 4-byte P/Invoke marshalling. The
    /// two double arrays go across as pointers with no length passed.
    /// </summary>
    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationInit(double SimulationAnfang, double SimulationEnde, double SimulationZeitschritt, double BerichtZeitschritt,
                                              int RoutingModell, int Schachtoberflaechenberechnung, int Schachtueberstauflaeche,
                                              double GlobaleSchachtueberstauflaeche, double GlobaleSchachtoberflaeche, bool Wasserrueckfuehrung,
                                              int MaxEinstauiterationen, double HoehendifferenzEinstauiteration,
                                              bool TrockenwetterzuflussJa,
                                              bool NurTrockenwetterzufluss,
                                              bool NurTrockenwetterInit,
                                              bool UeberspringeStabilenZustand,
                                              bool VariablerZeitschritt,
                                              double CourantFaktor, double MinimalerZeitschritt,
                                              double ZeitschrittRohrverlaengerung,
                                              int GrenzabflussKriterium, bool HotStart, double Verdunstungshoehe, double[] VerdunstungMonat, double[] VerdunstungStunde,
                                              double TWMinDurchflussaenderung, double TWZeitschrittTotalSeconds, int TWRoutingModell, double TWVorlaufTotalSeconds, int TWKonstanteZeitschritte, bool TWIdealePumpen,
                                              bool AnsatzDoppeltrapezSWMM, double Mindesthaltungslaenge, bool PreissmannSlot, bool DaempfungBeschleunigung, bool Wandschubspannung,
                                              bool TWMitAbbruchkriterien);

    /// <summary>
    /// Takes the flattened fields of OnlineAdjustmentOptions. The adjustment method enum arrives as
    /// its int value.
    /// </summary>
    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationSetOnlineAdjustmentOptions(bool enabled, double maxMeasurementAgeSeconds,
                                                                     double minimumMeasurementWeight, double fadeOutDurationSeconds,
                                                                     double waterlevelAdjustmentGain, double flowAdjustmentGain,
                                                                     double flowAdjustmentIntegralTimeSeconds, double flowAdjustmentDeadband,
                                                                     double maximumFlowAdjustment, double maximumFlowAdjustmentRateChange,
                                                                     int flowAdjustmentMethod, double flowConstraintTimeConstantSeconds,
                                                                     double flowConstraintStrength);

    /// <summary>
    /// Receives performance hints: a uniqueness-test flag plus pipe and manhole counts.
    /// </summary>
    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationSetPerformance(bool TesteEindeutigkeit, int AnzahlRohre, int AnzahlSchaechte);

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationInitZebev();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationInitStd();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationInitStdDW();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationStart();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void praeSimulation();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void stepSimulation();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void stepSimulationRoutingStep();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void calcRisoExchangeStep();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void stepSimulationExecute();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void postSimulation();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void updateRoutingTotals();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void finishSimulation();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationClose();

    /// <summary>
    /// The return value is marshalled as a one-byte bool, unlike the 4-byte default used for the
    /// bool parameters elsewhere.
    /// </summary>
    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool SimulationPruefeNetztopologie();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern double SimulationGetCourantTime();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationValidate();

    [DllImport(dll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void SimulationInteracting(int withModel);

    /// <summary>
    /// EntryPoint binds the native AddExtranOption export to a different managed name, so the
    /// public AddExtranOption wrapper can keep that name. The key is marshalled as a UTF-16 string.
    /// </summary>
    [DllImport(dll, EntryPoint = "AddExtranOption", CallingConvention = CallingConvention.Cdecl)]
    private static extern int CreateExtranOption([MarshalAs(UnmanagedType.LPWStr)]string name_, double wert_);

    #endregion Prototypen

    #region Constructors

    public ExtranSimulation() : base()
    { }
    /// <summary>
    /// Dispose never calls GC.SuppressFinalize, so this still runs after an explicit Dispose; the
    /// isDisposed flag turns that second call into a no-op.
    /// </summary>
    ~ExtranSimulation()
    {
      Dispose();
    }

    #endregion Constructors

    #region Public methods

    /// <summary>
    /// A null extranparameter selects the native standard init and leaves basisparameter unread.
    /// Otherwise basisparameter is dereferenced and must not be null.
    /// </summary>
    public void Init(IParametersatzBasis basisparameter, IParametersatzExtran extranparameter)
    {
      if (extranparameter != null) {
        // Start and end go in as OLE Automation dates, which count days as doubles. The report
        // step's TotalHoursNet48 result is divided by 24, so a result of 2 becomes about 0.0833.
        // The TW step and TW lead go in as seconds. Enums are cast to their numeric values, so
        // their numbering must match the native side. DaempfungBeschleunigung is passed negated,
        // so true in the parameter set reaches native code as false.
        SimulationInit(basisparameter.SimulationAnfang.ToOADate(), basisparameter.SimulationEnde.ToOADate(),
                       basisparameter.SimulationZeitschritt,
                       basisparameter.BerichtZeitschritt.TotalHoursNet48() / 24,
                       (int)extranparameter.RoutingModell,
                       (int)extranparameter.Schachtoberflaechenberechnung,
                       (int)extranparameter.Schachtueberstauflaeche,
                       GetValue(extranparameter.GlobaleSchachtueberstauflaeche),
                       GetValue(extranparameter.GlobaleSchachtoberflaeche),
                       extranparameter.Wasserrueckfuehrung,
                       extranparameter.MaxEinstauiterationen,
                       extranparameter.HoehendifferenzEinstauiteration,
                       extranparameter.TrockenwetterzuflussJa,
                       extranparameter.NurTrockenwetterzufluss,
                       extranparameter.NurTrockenwetterInit,
                       extranparameter.UeberspringeStabilenZustand,
                       extranparameter.VariablerZeitschritt,
                       GetValue(extranparameter.CourantFaktor),
                       GetValue(extranparameter.MinimalerZeitschritt),
                       GetValue(extranparameter.ZeitschrittRohrverlaengerung),
                       (int)extranparameter.GrenzabflussKriterium,
                       extranparameter.HotStart,
                       extranparameter.Verdunstungshoehe,
                       extranparameter.VerdunstungMonat,
                       extranparameter.VerdunstungStunde,
                       extranparameter.TWMinDurchflussaenderung,
                       extranparameter.TWZeitschritt.TotalSecondsNet48(),
                       (int)extranparameter.TWRoutingModell,
                       extranparameter.TWVorlauf.TotalSecondsNet48(),
                       extranparameter.TWKonstanteZeitschritte,
                       extranparameter.TWIdealePumpen,
                       extranparameter.AnsatzDoppeltrapezSWMM,
                       GetValue(extranparameter.Mindesthaltungslaenge),
                       extranparameter.PreissmannSlot,
                       !extranparameter.DaempfungBeschleunigung,
                       extranparameter.Wandschubspannung,
                       extranparameter.TWMitAbbruchkriterien);

        // Runs only after SimulationInit on this path. MinimumMeasurementWeight is
        // OnlineAnpassungAbsenkungZiel scaled down by 100. Fields not set here keep the values the
        // OnlineAdjustmentOptions initializer gives them. The options pass through Validate in
        // SetOnlineAdjustmentOptions before reaching native code.
        SetOnlineAdjustmentOptions(new OnlineAdjustmentOptions()
        {
          Enabled = extranparameter.OnlineAnpassung,

          MaximumAdjustmentDurationMinutes = extranparameter.OnlineAnpassungDauer ?? 0, // falls value null dann set default 0 wegen Bereinigung Netzmassentest

          MaxMeasurementAgeSeconds = (double)extranparameter.OnlineAnpassungMaxMessdatenAge,
          MinimumMeasurementWeight = extranparameter.OnlineAnpassungAbsenkungZiel / 100,

          // Die folgenden Felder sind für Extran immer mit dem aufgelisteten Wert
          // konfiguriert und an den Parametersatzexportierer noch nicht angeschlossen.
          FadeOutDurationSeconds = 5,
          WaterlevelAdjustmentGain = 1,
          FlowAdjustmentGain = 1,
        });
      }
      else {
        // This path sets no online adjustment options.
        SimulationInitStd();
      }
    }

    public void SetOnlineAdjustmentOptions(OnlineAdjustmentOptions options)
    {
      // Rejects null up front, before Validate is called on the options.
      if (options == null) {
        throw new ArgumentNullException(nameof(options));
      }

      // Validation comes before the native call, so options Validate rejects never reach the
      // library.
      options.Validate();
      SimulationSetOnlineAdjustmentOptions(options.Enabled, options.MaxMeasurementAgeSeconds,
                                           options.MinimumMeasurementWeight, options.FadeOutDurationSeconds,
                                           options.WaterlevelAdjustmentGain, options.FlowAdjustmentGain,
                                           options.FlowAdjustmentIntegralTimeSeconds, options.FlowAdjustmentDeadband,
                                           options.MaximumFlowAdjustment, options.MaximumFlowAdjustmentRateChange,
                                           (int)options.FlowAdjustmentMethod,
                                           options.FlowConstraintTimeConstantSeconds,
                                           options.FlowConstraintStrength);
    }

    /// <summary>
    /// The Zebev parameter set is not read; only the native Zebev init runs.
    /// </summary>
    public void Init(IParametersatzZebev zebevparameter)
    {
      SimulationInitZebev();
    }

    public void InitDynamicWave()
    {
      SimulationInitStdDW();
    }

    /// <summary>
    /// Like the step, finish and close wrappers below, this forwards directly and checks neither
    /// prior initialization nor disposal.
    /// </summary>
    public void Start()
    {
      SimulationStart();
    }

    public void PraeSimulation()
    {
      praeSimulation();
    }

    public void StepSimulation()
    {
      stepSimulation();
    }

    public void StepSimulationRoutingStep()
    {
      stepSimulationRoutingStep();
    }

    public void StepSimulationExecute()
    {
      stepSimulationExecute();
    }

    public void PostSimulation()
    {
      postSimulation();
    }

    public void UpdateRoutingTotals()
    {
      updateRoutingTotals();
    }

    public void FinishSimulation()
    {
      finishSimulation();
    }

    public void Close()
    {
      SimulationClose();
    }

    /// <summary>
    /// Returns the native topology check result unchanged.
    /// </summary>
    public bool PruefeNetztopologie()
    {
      return SimulationPruefeNetztopologie();
    }

    /// <summary>
    /// Returns the native value directly, with no conversion.
    /// </summary>
    public double GetCourantTime()
    {
      return SimulationGetCourantTime();
    }

    public void Validate()
    {
      SimulationValidate();
    }

    /// <summary>
    /// The withModel flag is passed to native code as is.
    /// </summary>
    public void Interacting(int withModel)
    {
      SimulationInteracting(withModel);
    }

    /// <summary>
    /// Each read constructs a new BilanzDTO, so callers get a fresh object every time rather than a
    /// cached one.
    /// </summary>
    public IBilanzDTO Bilanz
    {
      get
      {
        return new Netzobjekte.BilanzDTO();
      }
    }
    /// <summary>
    /// Like Bilanz, each read builds a new object.
    /// </summary>
    public IBilanzZeitschrittDTO BilanzZeitschritt
    {
      get
      {
        return new Netzobjekte.BilanzZeitschrittDTO();
      }
    }

    /// <summary>
    /// Write-only, and the assigned value must not be null. Both counts are read through .Value, so
    /// they must be set before assignment.
    /// </summary>
    public IPerformanceHinweise PerformanceHinweise
    {
      set
      {
        SimulationSetPerformance(value.TesteEindeutigkeit,
                                 value.AnzahlRohre.Value,
                                 value.AnzahlSchaechte.Value);
      }
    }

    public void CalcRisoExchangeStep()
    {
      calcRisoExchangeStep();
    }

    /// <summary>
    /// The int that the native export returns is discarded, so a failed insert goes unreported
    /// here.
    /// </summary>
    public void AddExtranOption(string key, double wert)
    {
      CreateExtranOption(key, wert);
    }

    /// <summary>
    /// If Clear throws, isDisposed stays false and a later Dispose, or the finalizer, tries Clear
    /// again.
    /// </summary>
    public void Dispose()
    {
      if (!isDisposed) {
        Clear();
        isDisposed = true;
      }
    }

    #endregion Public methods
  }
}
