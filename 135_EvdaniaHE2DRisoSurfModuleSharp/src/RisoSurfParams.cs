using System;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE2D.CouplingInterface;
using Evdania.HE2D.RisoSurfModuleSharp.Properties;

namespace Evdania.HE2D.RisoSurfModuleSharp
{
    /// <summary>
    /// Parameters for running RisoSurf engine.
    /// </summary>
    public class RisoSurfParams : XmlParameters
    {
        /// <summary>
        /// Generic model name
        /// </summary>
        public string ModelName { get; private set; }

        /// <summary>
        /// Complete model directory name including file extension
        /// </summary>
        public string ModelDirName => ModelName + ".model";

        // --------- RisoSurf board ---------

        /// <summary>
        /// (int) NCCInc, Determines whether the ShallowWater equations are fully 
        /// solved or approximated by the Diffusive Wave equations (Amount of Saint-Venant equations solved)
        /// [3: Only Momentum (Diffusive Waves); 4: full ShallowWater;  ]
        /// </summary>
        public int? SweSwitch { get; private set; }

        /// <summary>
        /// (int) Debug, [Debug Output Level 0-6; 6 = most debug info]
        /// </summary>
        public int? DebugLevel { get; private set; }
        
        /// <summary>
        /// (double) Hdry [m] Dry-cell water depth in RisoSurf, [Depth taken as 
        /// dry surface in calculation of flux (advection)]
        /// </summary>
        public double? HDry { get;  private set;  }

        /// <summary>
        /// (double) HLim [m] Limit water depth in RisoSurf
        /// </summary>
        public double? HLim { get;  private set;  }

        /// <summary>
        /// (double) Vmax [m/s] Max Velocity Check in RisoSurf, [predefined maximum 
        /// physical admissible velocity]
        /// </summary>
        public double? VMax { get; private set;  }

        /// <summary>
        /// (double) CFLmax, Max CLF check in RisoSurf, CLF of 1.0 means courant 
        /// number is one (not Courant-Friedrichs-Lewy)
        /// </summary>
        public double? CFLmax { get; private set;  }

        /// <summary>
        /// (double) CFLgrad, CLF control in RisoSurf,  [ CFL - CFLgrad * total water 
        /// depth ]
        /// </summary>
        public double? CFLgrad { get; private set;  }

        /// <summary>
        /// (double) CFLmult, CLF control in RisoSurf, [ CFL * CFLmult ]
        /// </summary>
        public double? CFLmult { get; private set;  }

        /// <summary>
        /// (double) DTMax, [If timestep dt > Dtmax set Dtmax]
        /// </summary>
        public double? DtMax { get; private set;  }

        /// <summary>
        /// (double) Delay [min], Delay after simulation start to start RisoSurf
        /// </summary>
        public double? Delay { get; private set;  }

        /// <summary>
        /// Ausgabe Geschw
        /// </summary>
        public bool? OutputVelocity { get; private set; }

        /// <summary>
        /// Zeitschrittausgabe Geschw
        /// </summary>
        public bool? OutputVelocityTimesteps { get; private set; }

        /// <summary>
        /// Zeitschrittausgabe
        /// </summary>
        public bool? OutputWaterlevelTimesteps { get; private set; }

        /// <summary>
        /// (bool) Relevation, Relative elevation of coastal interfaces for 
        /// 1D-2D coupling
        /// </summary>
        public bool? RelativeElevationAtOutlets { get; private set; }

        /// <summary>
        /// Name for rain TSeries attached to GridCoverages, this is applied to all RainCoverages
        /// </summary>
        public string IndividualCellRainSeriesName { get; private set; }

        // --------- Laufzeitoptionen ---------

        /// <summary>
        /// Time of start for reporting structured data
        /// </summary>
        public DateTime? ReportStart { get; private set; }

        /// <summary>
        /// Time of end for reporting structured data
        /// </summary>
        public DateTime? ReportEnd { get; private set; }

        /// <summary>
        /// Gets the extran bericht anfang.
        /// </summary>
        public DateTime ExtranBerichtAnfang { get; private set; }

        /// <summary>
        /// Instances are created only through FromExtran2DParametersatz.
        /// </summary>
        private RisoSurfParams()
        {
        }

        /// <summary>
        /// Erzeugt einen RisoSurf-Parametersatz aus einem 2D-Parametersatz.
        /// </summary>
        /// <param name="parametersatz">Auszuführender Parameter-Satz</param>
        public static RisoSurfParams FromExtran2DParametersatz(Extran2DParametersatzDO parametersatz,
            CustomParameters customParameters)
        {
            // Delay stays 0 unless the 2D run starts later; otherwise it is the gap in minutes
            // between the 2D start and the referenced Extran start. Example: a 2D start 90 minutes
            // after the Extran start gives 90. A 2D start before the Extran start gives a negative
            // value, which Validate rejects.
            double delay = 0;
            if (parametersatz.Starte2DSpaeter)
            {
                delay = (parametersatz.SimulationAnfang - parametersatz.ExtranParametersatzRef.SimulationAnfang)
                    .TotalMinutes;
            }

            var risoSurfParams = new RisoSurfParams()
            {
                ModelName = parametersatz.ModelName,
                HDry = Math.Round(parametersatz.Mindestwasserstand * 0.001, 4),
                Delay = delay,
                IndividualCellRainSeriesName = parametersatz.RainSeriesFileName,
                OutputVelocity = parametersatz.AusgabeGeschw,
                OutputVelocityTimesteps = parametersatz.ZeitschrittausgabeGeschw,
                OutputWaterlevelTimesteps = parametersatz.Zeitschrittausgabe,
                RelativeElevationAtOutlets = parametersatz.RelativeHoehenAnAuslaessen
            };

            // DateTime.MinValue marks an unset report time and becomes null, so the summary shows
            // an empty value instead of the minimum date. The same rule applies to ReportEnd.
            risoSurfParams.ReportStart = parametersatz.BerichtAnfang != DateTime.MinValue
                ? parametersatz.BerichtAnfang
                : null;
            risoSurfParams.ReportEnd = parametersatz.BerichtEnde != DateTime.MinValue
                ? parametersatz.BerichtEnde
                : null;
            // Unlike ReportStart, this value is copied as is, with no MinValue check.
            risoSurfParams.ExtranBerichtAnfang = parametersatz.ExtranParametersatzRef.BerichtAnfang;


            // HLim is still null here, because the initializer never sets it, so it always becomes
            // ten times HDry; a custom HLim applied afterwards replaces this default. Example:
            // Mindestwasserstand 5 gives HDry 0.005 m and HLim 0.05 m.
            if (!risoSurfParams.HLim.HasValue)
                risoSurfParams.HLim = risoSurfParams.HDry * 10;

            // Overrides run last so that any value given in customParameters wins over the values
            // derived from the parameter set, including the HLim default above.
            risoSurfParams.SetCustomParameters(customParameters);

            return risoSurfParams;
        }

        /// <summary>
        /// Copies only the optional expert settings that have values; fields such as DtMax and HDry
        /// are not reachable from here.
        /// </summary>
        private void SetCustomParameters(CustomParameters customParameters)
        {
            // A null override set leaves every derived value unchanged. Each override is applied
            // only when it has a value, so an empty field never clears a value that is already
            // set.
            if (customParameters == null)
                return;
            if (customParameters.SweSwitch.HasValue)
                this.SweSwitch = customParameters.SweSwitch;
            if (customParameters.HLim.HasValue)
                this.HLim = customParameters.HLim;
            if (customParameters.VMax.HasValue)
                this.VMax = customParameters.VMax;
            if (customParameters.DebugLevel.HasValue)
                this.DebugLevel = customParameters.DebugLevel;
            if (customParameters.ClfMax.HasValue)
                this.CFLmax = customParameters.ClfMax;
            if (customParameters.ClfGrad.HasValue)
                this.CFLgrad = customParameters.ClfGrad;
            if (customParameters.ClfMult.HasValue)
                this.CFLmult = customParameters.ClfMult;
        }

        /// <summary>
        /// Checks are made in order and the first failure throws, so later problems are not
        /// reported until earlier ones pass. Null values of the optional settings are skipped.
        /// </summary>
        public void Validate()
        {
            // ModelDirName is a relative path, so this check depends on the current working
            // directory.
            if (!Directory.Exists(ModelDirName))
                throw new DirectoryNotFoundException(string.Format(
                    Resources.MODEL_DIRECTORY_DOES_NOT_EXIST_IN_WORK_DIRECTORY, ModelDirName));

            // SweSwitch accepts 3 (diffusive wave) or 4 (full shallow water).
            if (SweSwitch != null)
                if (SweSwitch < 3 || SweSwitch > 4)
                    throw new Exception(string.Format(
                        Resources.SWE_SWITCH_NOT_IN_INTERVAL, 3, 4));
            // HDry is always set by the factory, so this range check always runs for those
            // instances.
            if (HDry != null)
                if (HDry < 0.0001 || HDry > 0.025)
                    throw new Exception(String.Format(
                        Resources.HDRY_NOT_IN_INTERVAL, 0.0001, 0.025));
            // HLim may be zero; only negative values are rejected.
            if (HLim != null)
                if (HLim < 0)
                    throw new Exception(Resources.HLIM_MUST_NOT_BE_GREATER_OR_EQUAL_ZERO);
            // Delay is always set by the factory, so this check applies to every instance built
            // there.
            if (Delay != null)
                if (Delay < 0)
                    throw new Exception(Resources.DELAY_MUST_NOT_BE_GREATER_OR_EQUAL_ZERO);
        }

        /// <summary>
        /// Nullable values that are not set show up as empty text.
        /// </summary>
        public override string ToString()
        {
            return $"ModelName: {ModelName}, ModelDirName: {ModelDirName}," +
                   $" {nameof(SweSwitch)}: {SweSwitch}," +
                   $" {nameof(DebugLevel)}: {DebugLevel}," +
                   $" {nameof(HDry)}: {HDry}," +
                   $" {nameof(HLim)}: {HLim}," +
                   $" {nameof(VMax)}: {VMax}," +
                   $" {nameof(CFLmax)}: {CFLmax}," +
                   $" {nameof(CFLgrad)}: {CFLgrad}," +
                   $" {nameof(CFLmult)}: {CFLmult}," +
                   $" {nameof(DtMax)}: {DtMax}," +
                   $" {nameof(Delay)}: {Delay}," +
                   $" {nameof(OutputVelocity)}: {OutputVelocity}," +
                   $" {nameof(OutputVelocityTimesteps)}: {OutputVelocityTimesteps}," +
                   $" {nameof(OutputWaterlevelTimesteps)}: {OutputWaterlevelTimesteps}," +
                   $" {nameof(RelativeElevationAtOutlets)}: {RelativeElevationAtOutlets}," +
                   $" IndividualCellRainSeriesName: {IndividualCellRainSeriesName}," +
                   $" {nameof(ReportStart)}: {ReportStart}," +
                   $" {nameof(ReportEnd)}: {ReportEnd}";
        }
    }
}
