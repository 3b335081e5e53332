/*
 * Exposes results of the native simulation kernel in ExtranSim.dll as managed properties and
 * methods. BilanzDTO and BilanzZeitschrittDTO wrap parameterless cdecl exports, so they read and
 * write kernel-wide balance values for the whole run and for the current step, whichever instance
 * is used. The node classes store the kernel's integer id in the inherited id field and pass it as
 * the first argument to each of their exports, so the kernel, not the object, holds the data.
 * Nothing is cached: every getter or method call crosses into native code at that moment, so
 * results reflect the kernel's state when read.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    using System;
    using System.Runtime.InteropServices;
    using Evdania.Basestructures;
    using Evdania.Extran.Simulation;
    using Evdania.Extran.Simulation.DTO;

    /// <summary>
    /// Enthält hydrologische Bilanzeinträge des Simulationskernels.
    /// </summary>
    internal class BilanzDTO : Evdania.Extran.Simulation.ExtSimDll, IBilanzDTO
    {
        /// <summary>
        /// This field is static, so all BilanzDTO instances share it. It is reachable only through
        /// the explicit IBilanzDTO property below and is never sent to the kernel.
        /// </summary>
        private static double m_test;

        /// <summary>
        /// None of the balance imports take a node id, so they return totals for the whole
        /// simulated system as the kernel currently holds them.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetVolumeError", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetVolumeError();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetFlooding", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetFlooding();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetOutflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetOutflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetAdjustedVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetAdjustedVolume();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetOutfallOutflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetOutfallOutflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetInfiltrationVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetInfiltrationVolume();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetFloodingSystemOutflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetFloodingSystemOutflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetExtInflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetExtInflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetFinalStorage", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetFinalStorage();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetInitStorage", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetInitStorage();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetDryWeatherInflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetDryWeatherInflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetSurfaceInflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetSurfaceInflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetRisoInflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetRisoInflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetRisoOutflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetRisoOutflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetMinTimeStep", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMinTimeStep();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetAverageStepCount", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetAverageStepCount();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetMaxStepCount", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxStepCount();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetAverageIter", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetAverageIter();

        /// <summary>
        /// The step counts are declared as C# long, a 64-bit value, and are surfaced unchanged by
        /// AnzahlZeitschritte and AnzahlTrockenwetterZeitschritte.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetStepCount", CallingConvention = CallingConvention.Cdecl)]
        private static extern long GetStepCount();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetDryWeatherStepCount", CallingConvention = CallingConvention.Cdecl)]
        private static extern long GetDryWeatherStepCount();

        /// <summary>
        /// This is bound to the same entry point as StepFlowGetRoutingStep in BilanzZeitschrittDTO,
        /// so AktuelleZeitschrittlaenge in both classes reads one kernel value.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "BalanceStepFlowGetRoutingStep", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetRoutingStep();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetEffectiveRainRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEffectiveRainRisoSurf();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetSewerInflowInRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetSewerInflowInRisoSurf();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetSewerOutflowInRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetSewerOutflowInRisoSurf();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetfinalStorageRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetfinalStorageRisoSurf();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetRisoVolumeError", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetVolumeErrorRisoSurf();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetoutflowModelBoundaryRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetoutflowModelBoundaryRisoSurf();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetinflowModelBoundaryRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetinflowModelBoundaryRisoSurf();

        /// <summary>
        /// These setters overwrite the kernel's RisoSurf balance terms. Paired with the getters
        /// above, they make the Riso* properties below read-write views of kernel state.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "BalanceSetEffectiveRainRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetEffectiveRainRisoSurf(double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceSetSewerInflowInRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetSewerInflowInRisoSurf(double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceSetSewerOutflowInRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetSewerOutflowInRisoSurf(double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceSetfinalStorageRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetfinalStorageRisoSurf(double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceSetoutflowModelBoundaryRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetoutflowModelBoundaryRisoSurf(double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceSetinflowModelBoundaryRisoSurf", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetinflowModelBoundaryRisoSurf(double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetGroundwaterInflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetGwInflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetGroundwaterOutflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetGwOutflow();

        /// <summary>
        /// This property, like the others here, reads the kernel anew on each access. Values taken
        /// before and after a time step therefore differ, so copy them when one consistent snapshot
        /// is needed.
        /// </summary>
        public double AnfangsvolumenSystem => GetInitStorage();

        /// <summary>
        /// Gets das Gesamtabflussvolumen: Überflutung, Auslass und die Abflußvolumen an Systemknoten ohne Wasserrückfuehrung.
        /// </summary>
        public double Gesamtabflussvolumen => GetOutflow();

        public double VolumenOnlineAnpassung => GetAdjustedVolume();

        public double AuslassAbflussvolumen => GetOutfallOutflow();

        /// <summary>
        /// Gets Versickerungsverluste. Infiltration ist nur fuer Kanale definiert. Alle anderen Anteile der hydraulischen Bilanz treten nur an Knoten auf.
        /// </summary>
        public double Versickerung => GetInfiltrationVolume();

        public double AbflussvolumenUeberSchaechteOhneWasserrueckfuehrung => GetFloodingSystemOutflow();

        /// <summary>
        /// Gets Zustromvolumen, das in das System ueber die definierte Zustromknoten eingespeist wird.
        /// </summary>
        public double ExternerZufluss => GetExtInflow();

        public double Oberflaechenzuflussvolumen => GetSurfaceInflow();

        public double Risozuflussvolumen => GetRisoInflow();

        /// <summary>
        /// Gets das Abflussvolumen der Rigolen und Flächen an Modellrand.
        /// </summary>
        public double Risoabflussvolumen => GetRisoOutflow();

        /// <summary>
        /// This is an explicit interface implementation, visible only through an IBilanzDTO
        /// reference. It is backed by the static managed field, so a value set on one instance is
        /// seen by all instances and the kernel is not affected.
        /// </summary>
        double IBilanzDTO.RisoFlaecheMit2DAbflussbildung
        { get => m_test;
            set => m_test = value;
        }

        /// <summary>
        /// Get and set go to separate exports with no managed copy in between, so reading after a
        /// set returns whatever the kernel stored.
        /// </summary>
        public double RisoEffektiverRegen
        { get => GetEffectiveRainRisoSurf();
            set => SetEffectiveRainRisoSurf(value);
        }

        public double RisoZuflussvolumenLautRisoSurf
        { get => GetSewerInflowInRisoSurf();
            set => SetSewerInflowInRisoSurf(value);
        }

        public double RisoAbflussvolumenLautRisoSurf
        { get => GetSewerOutflowInRisoSurf();
            set => SetSewerOutflowInRisoSurf(value);
        }

        public double RisoRestvolumen
        { get => GetfinalStorageRisoSurf();
            set => SetfinalStorageRisoSurf(value);
        }

        /// <summary>
        /// This is read-only, unlike the neighbouring Riso* properties, because only a getter
        /// export is imported for the RisoSurf volume error.
        /// </summary>
        public double RisoVolumenfehler => GetVolumeErrorRisoSurf();

        public double RisoZuflussvolumenModellrand
        { get => GetinflowModelBoundaryRisoSurf();
            set => SetinflowModelBoundaryRisoSurf(value);
        }

        public double RisoAbflussvolumenModellrand
        { get => GetoutflowModelBoundaryRisoSurf();
            set => SetoutflowModelBoundaryRisoSurf(value);
        }

        public double Restvolumen => GetFinalStorage();

        public double Trockenwetterzuflussvolumen => GetDryWeatherInflow();

        /// <summary>
        /// This is the kernel's own figure; no balance is recomputed here from the other
        /// properties.
        /// </summary>
        public double Volumenfehler => GetVolumeError();

        /// <summary>
        /// Gets Wasservolumen, das von Schaechten ausgeflutet ist und nach Beendigung der Kalkulation nicht wieder zurueckgeflossen ist.
        /// </summary>
        public double InternerAbfluss => GetFlooding();

        /// <summary>
        /// Together with the statistics that follow, this describes the kernel's time stepping over
        /// the run so far, read live like the balance volumes.
        /// </summary>
        public double MinimalerZeitschritt => GetMinTimeStep();

        public double DurchschnittlicherZeitschritt => GetAverageStepCount();

        public double MaximalerZeitschritt => GetMaxStepCount();

        public double DurchschnittIterationen => GetAverageIter();

        public long AnzahlZeitschritte => GetStepCount();

        public long AnzahlTrockenwetterZeitschritte => GetDryWeatherStepCount();

        /// <summary>
        /// Stellt aktuelle Schrittweite des Simulationskernels dar.
        /// </summary>
        public double AktuelleZeitschrittlaenge => GetRoutingStep();

        /// <summary>
        /// Gets GW-Zufluß aus den GW-Komponenten
        /// </summary>
        public double GrundwasserZufluss => GetGwInflow();

        /// <summary>
        /// Gets GW-Abfluß in die GW-Komponenten
        /// </summary>
        public double GrundwasserAbfluss => GetGwOutflow();
    }

    /// <summary>
    /// Enthält hydrologische Bilanzierung con einem Zeitschritt der Fließgangsberechnung.
    /// </summary>
    internal class BilanzZeitschrittDTO : Evdania.Extran.Simulation.ExtSimDll, IBilanzZeitschrittDTO
    {
        /// <summary>
        /// These are per-step exports, again without a node id, so every instance reflects the
        /// kernel's current step.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "BalanceStepFlowGetOutflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double StepFlowGetOutflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceStepFlowGetExtInflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double StepFlowGetExtInflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceStepFlowGetDryWeatherInflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double StepFlowGetDryWeatherInflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceStepFlowGetWetWeatherInflow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double StepFlowGetWetWeatherInflow();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceStepFlowGetFlooding", CallingConvention = CallingConvention.Cdecl)]
        private static extern double StepFlowGetFlooding();

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceStepFlowGetRoutingStep", CallingConvention = CallingConvention.Cdecl)]
        private static extern double StepFlowGetRoutingStep();

        /// <summary>
        /// This is the only setter among the step imports; it lets managed code overwrite the
        /// routing step held by the kernel.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "BalanceStepFlowSetRoutingStep", CallingConvention = CallingConvention.Cdecl)]
        private static extern void StepFlowSetRoutingStep(double value_);

        [DllImport("ExtranSim.dll", EntryPoint = "BalanceStepFlowGetExchangeStep", CallingConvention = CallingConvention.Cdecl)]
        private static extern double StepFlowGetExchangeStep();

        /// <summary>
        /// This export belongs to the Balance group rather than BalanceStepFlow, and it is exposed
        /// through AktuellerRoutingStepNew, separately from AktuelleZeitschrittlaenge.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "BalanceGetNewRoutingTime", CallingConvention = CallingConvention.Cdecl)]
        private static extern double BalanceGetNewRoutingTime();

        /// <summary>
        /// Gets das Gesamtabflussvolumen des Abflussknotens in diesem Schritt: Überflutung, Auslass und die Abflußvolumen an Systemknoten ohne Wasserrückfuehrung.
        /// </summary>
        public double Gesamtabflussvolumen => StepFlowGetOutflow();

        /// <summary>
        /// Gets Zustromvolumen des Abflussknotens, das in das System ueber die definierte Zustromknoten eingespeist wird.
        /// </summary>
        public double ExternerZufluss => StepFlowGetExtInflow();

        /// <summary>
        /// Gets das Oberflaechenzuflussvolumen des Abflussknotens in diesem Schritt.
        /// </summary>
        public double Oberflaechenzuflussvolumen => StepFlowGetWetWeatherInflow();

        /// <summary>
        /// Gets das Trockenwetterzuflussvolumen des Abflussknotens in diesem Schritt.
        /// </summary>
        public double Trockenwetterzuflussvolumen => StepFlowGetDryWeatherInflow();

        /// <summary>
        /// Gets Wasservolumen, welches vom Schacht ausgeflutet ist und nach Beendigung der Kalkulation nicht wieder zurueckgeflossen ist.
        /// </summary>
        public double InternerAbfluss => StepFlowGetFlooding();

        /// <summary>
        /// Gets or sets aktuelle Schrittweite des Simulationskernels.
        /// </summary>
        public double AktuelleZeitschrittlaenge
        {
            get => StepFlowGetRoutingStep();
            // The value is written into the kernel without checks, and a following get returns
            // whatever the kernel then holds.
            set => StepFlowSetRoutingStep(value);
        }

        /// <summary>
        /// Gets Zeitintervall, in dem ein Druckaustausch zwischen diesem Knoten und seinen Nachbarn in der Fließgangsberechnung ist unter kleinsten Längen Zeitschritt.
        /// </summary>
        public double AktuelleAustauschlaenge => StepFlowGetExchangeStep();

        /// <summary>
        /// Gets aktuelle Schrittweite des Simulationskernels.
        /// </summary>
        public double AktuellerRoutingStepNew => BalanceGetNewRoutingTime();
    }

    /// <summary>
    /// Enthält Bilanzeinträge des Simulationskernels über eine Abwasserbehandlungsanlage.
    /// </summary>
    internal class AbwasserbehandlungDTO : Evdania.Extran.Simulation.Netzobjekte.NodeDTO, IAbwasserbehandlungDTO
    {
        // DLL Methoden von Treatment Nodes
        [DllImport("ExtranSim.dll", EntryPoint = "TreatmentGetTotalMassLost", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetFrachtZurueckgehalten(int id_);

        /// <summary>
        /// The id must be the kernel's index of this treatment node. It is stored in the inherited
        /// id field and used unchanged by every call.
        /// </summary>
        public AbwasserbehandlungDTO(int id_)
        {
            id = id_;
        }

        /// <summary>
        /// On each access this reads the kernel's total mass lost for this node.
        /// </summary>
        public double FrachtZurueckgehalten => GetFrachtZurueckgehalten(id);
    }

    /// <summary>
    /// Enthält Bilanzeinträge des Simulationskernels über einen Abzweig.
    /// </summary>
    internal class AbzweigDTO : Evdania.Extran.Simulation.Netzobjekte.NodeDTO, IAbzweigDTO
    {
        /// <summary>
        /// This type declares nothing beyond this constructor, so anything it offers comes from
        /// NodeDTO and the id stored here.
        /// </summary>
        public AbzweigDTO(int id_)
        {
            id = id_;
        }
    }

    /// <summary>
    /// Enthält Bilanzeinträge des Simulationskernels über einen Auslass.
    /// </summary>
    internal class AuslassDTO : Evdania.Extran.Simulation.Netzobjekte.NodeDTO, IAuslassDTO
    {
        /// <summary>
        /// Each outfall import takes the node id first. The extra int index parameters are passed
        /// to the kernel without any managed range check.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "OutfallGetTotalVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetTotalVolume(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "OutfallGetMaxFlow", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxFlow(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "OutfallGetMaxRate", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetMaxRate(int id_, int index_);

        [DllImport("ExtranSim.dll", EntryPoint = "OutfallGetTotalLoad", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetTotalLoad(int id_, int index_);

        /// <summary>
        /// The [Out] attribute on the double array makes the marshaller copy native writes back
        /// into the managed array. The caller must supply at least as many elements as the kernel
        /// fills.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "OutfallGetDischargeStats", CallingConvention = CallingConvention.Cdecl)]
        private static extern void GetDischargeStats(int id_, int index_, [Out] double[] values_);

        [DllImport("ExtranSim.dll", EntryPoint = "OutfallSetFixedStage", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetFixedStage(int id_, double fixedStage);

        [DllImport("ExtranSim.dll", EntryPoint = "OutfallGetFixedStage", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetFixedStage(int id_);

        /// <summary>
        /// Setting and stopping the online stage are separate exports from the fixed-stage pair
        /// below.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "OutfallSetOnlineBoundaryStage", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetOnlineBoundaryStage(int id_, double stage);

        [DllImport("ExtranSim.dll", EntryPoint = "OutfallStopOnlineBoundaryStage", CallingConvention = CallingConvention.Cdecl)]
        private static extern void StopOnlineBoundaryStage(int id_);

        /// <summary>
        /// invertElev is passed by reference, so the kernel can write back into the caller's
        /// variable. volume is a blittable double array that the marshaller pins, and count_ tells
        /// the kernel its length.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "OutfallGetExchangeNodeRisoConduitVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetExchangeNodeRisoConduitVolume(
            int id_,
            ref double invertElev,
            double[] volume,
            int count_);

        /// <summary>
        /// Stores the kernel id that the overridden volume and flow properties below rely on.
        /// </summary>
        public AuslassDTO(int id_)
        {
            id = id_;
        }

        /// <summary>
        /// This overrides the NodeDTO member with the outfall's total volume from the kernel, so
        /// callers holding a NodeDTO reference get this value for outfalls.
        /// </summary>
        public override double UeberstauVolumen => GetTotalVolume(id);

        /// <summary>
        /// Likewise, this replaces the base value with the outfall's maximum flow from the kernel.
        /// </summary>
        public override double MaximalerDurchfluss => GetMaxFlow(id);

        /// <summary>
        /// This reads and writes the kernel's fixed stage for this outfall. Values are passed
        /// without validation, unlike in OnlineAussenwasserstand.
        /// </summary>
        public double Aussenwasserstand
        {
            get => GetFixedStage(id);
            set => SetFixedStage(id, value);
        }

        public void OnlineAussenwasserstand( double wasserstand )
        {
            // NaN and both infinities are rejected before the kernel is called, so they never
            // reach native code. Finite values of any size and sign pass through.
            if ( double.IsNaN(wasserstand)
                || double.IsInfinity(wasserstand) )
            {
                // The parameter name becomes the exception's ParamName, and the kernel state stays
                // unchanged when this throws.
                throw new ArgumentOutOfRangeException("wasserstand");
            }

            SetOnlineBoundaryStage(id, wasserstand);
        }

        /// <summary>
        /// This ends the online stage set by OnlineAussenwasserstand; no check is made here that
        /// one was set.
        /// </summary>
        public void OnlineAussenwasserstandStop()
        {
            StopOnlineBoundaryStage(id);
        }

        /// <summary>
        /// The index goes to the kernel unchanged, with no bounds check on the managed side.
        /// </summary>
        public double FrachtMaxGet(int index)
        {
            return GetMaxRate(id, index);
        }

        /// <summary>
        /// This uses the same index convention as FrachtMaxGet and returns the kernel's total load
        /// for this outfall.
        /// </summary>
        public double FrachtSummeGet(int index)
        {
            return GetTotalLoad(id, index);
        }

        /// <summary>
        /// A fresh eight-element array is allocated per call, so each result is independent of
        /// earlier ones.
        /// </summary>
        public AuslassEckdatenStoff AuslassEckdaten(int index)
        {
            // Der Kern füllt acht Werte in dieser Reihenfolge.
            double[] werte = new double[8];
            // The call is synchronous, so the array is fully filled when it returns and the result
            // can be built right after.
            GetDischargeStats(id, index, werte);
            // Maps array positions to named fields; for example, werte[4] becomes Abgabefracht and
            // werte[7] becomes Abgabefehlmenge.
            return new AuslassEckdatenStoff
            {
                KonzentrationNetto = werte[0],
                Konzentration85Netto = werte[1],
                Konzentration = werte[2],
                Konzentration85 = werte[3],
                Abgabefracht = werte[4],
                Abgabedauer = werte[5],
                Abgabevolumen = werte[6],
                Abgabefehlmenge = werte[7]
            };
        }

        /// <summary>
        /// The caller owns volume and chooses its size, and volume.Length tells the kernel how many
        /// slots it may use. A null array throws NullReferenceException here before any native
        /// call. The kernel may change sohlHoehe through the reference.
        /// </summary>
        public double HaltungVolumen(ref double sohlHoehe, double[] volume)
        {
            return GetExchangeNodeRisoConduitVolume(id, ref sohlHoehe, volume, volume.Length);
        }
    }
}
