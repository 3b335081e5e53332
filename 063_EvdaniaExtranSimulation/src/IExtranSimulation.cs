using System;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Instances come from ExtranFabrik.Simulation, which returns a new object per call. It is
    /// IDisposable, so callers dispose it when done.
    /// </summary>
    public interface IExtranSimulation : IDisposable
    {
        void Init(IParametersatzBasis basisparameter, 
            IParametersatzExtran extranparameter);

        /// <summary>
        /// OnlineAdjustmentOptions offers Validate, so callers can check values before passing
        /// them.
        /// </summary>
        void SetOnlineAdjustmentOptions(OnlineAdjustmentOptions options);

        /// <summary>
        /// An overload of Init that takes the Zebev parameter set instead of the base and Extran
        /// sets.
        /// </summary>
        void Init(IParametersatzZebev zebevparameter);

        void InitDynamicWave();

        /// <summary>
        /// Each element Add returns a DTO interface matching the element type. Patterns, curves and
        /// rules return nothing.
        /// </summary>
        ISchachtDTO Add(ISchacht schacht);

        IRohrDTO Add(IRohr rohr);

        IAuslassDTO Add(IAuslass auslass);

        ISpeicherschachtDTO Add(ISpeicherschacht speicher);

        IVersickerungselementDTO Add(IVersickerungselement versickerungselement);

        IWehrDTO Add(IWehr wehr);

        ISchieberDTO Add(ISchieber schieber);

        IPumpeDTO Add(IPumpe pumpe);

        IGrundSeitenauslassDTO Add(IGrundSeitenauslass auslass);

        IDrosselDTO Add(IDrossel drossel);

        IAbzweigDTO Add(IAbzweig abzweig);

        IQReglerDTO Add(IQRegler qRegler);

        IHReglerDTO Add(IHRegler hRegler);

        ISchmutzfrachtDTO Add(ISchmutzfracht fracht);


        ISonderprofilDTO Add(ISonderprofil profil);

        IBauwerkDTO Add(IBauwerk bauwerk);

        /// <summary>
        /// fügt ein neues Zeitmuster hinzu
        /// </summary>
        /// <param name="pattern"></param>
        void Add(IZeitmuster pattern);

        /// <summary>
        /// fügt eine neue Kurve hinzu
        /// </summary>
        /// <param name="kurve"></param>
        void Add(IKurve kurve);

        /// <summary>
        /// fügt eine neue Regel hinzu
        /// </summary>
        /// <param name="regel"></param>
        void Add(IRegel regel);

        IAbwasserbehandlungDTO Add(IAbwasserbehandlung behandlung);

        /// <summary>
        /// Free-form option keyed by string. Every value is a double.
        /// </summary>
        void AddExtranOption(string key, double wert);

        void Start();

        void PraeSimulation();

        /// <summary>
        /// Schritt im dynamischen Modell, Initialisierung entsprechend SWMM 5.1.13
        /// </summary>
        void StepSimulation();

        void StepSimulationRoutingStep();

        void CalcRisoExchangeStep();

        void StepSimulationExecute();

        void PostSimulation();

        void UpdateRoutingTotals();
        void FinishSimulation();

        void Close();
        bool PruefeNetztopologie();
        double GetCourantTime();

        void Validate();

        /// <summary>
        /// Summe der resultierenden Zeitschritte im dynamischen Modell (letzte Periode)
        /// </summary>
        double RoutingTimestepMin { get; }

        /// <summary>
        /// im letzten Simulationsschritt der stärksten Änderung
        /// </summary>
        double RoutingTimestepMax { get;  }

        /// <summary>
        /// Wird benötigt, um in einem Simulationsschritt den Zeitschrittrekord neu zu starten
        /// </summary>
        void ResetTimestepRecord();

        /// <summary>
        /// Kopplung zu anderen Models 
        /// 0 = Standardberechnungsfall 
        /// 1 = Gekoppelte Berechnung mit Extran.SWMMF (FG 10)
        /// </summary>
        /// <param name="withModel"></param>
        void Interacting(int withModel);

        /// <summary>
        /// Set-only; the unit system cannot be read back through this interface.
        /// </summary>
        EEinheitensystem Einheitensystem { set; }

        /// <summary>
        /// liefert einen Wert aus den Extran-Testberechnungen; per Reflection wird danach gesucht,
        /// alle public-Fields vom Typ double kommen in Frage
        /// </summary>
        /// <param name="name">Variablenname in der Extran-Klasse</param>
        /// <param name="value">der Wert</param>
        /// <returns>true, wenn der Wert gültig ist</returns>
        bool GetExtranTestResult(out string name, out double value);

        IBilanzDTO Bilanz { get; }

        IBilanzZeitschrittDTO BilanzZeitschritt { get; }

        /// <summary>
        /// Set-only, like Einheitensystem.
        /// </summary>
        IPerformanceHinweise PerformanceHinweise { set; }

        /// <summary>
        /// All six events share TimeStepEventHandler, so handlers are interchangeable between them.
        /// </summary>
        event TimeStepEventHandler TimeStepEvent;
        event TimeStepEventHandler FinishDryWeatherEvent;
        event TimeStepEventHandler FinishEvent;
        event TimeStepEventHandler ErrorEvent;
        event TimeStepEventHandler GetInflowEvent;
        event TimeStepEventHandler HotStartEvent;

        IErrorDTO Error { get;}
    }
}
