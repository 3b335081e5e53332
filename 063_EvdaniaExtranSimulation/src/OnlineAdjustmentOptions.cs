/*
 * Holds online adjustment settings with defaults: 60 s measurement age, weight 0.25, 5 s fade-out,
 * both gains 1.0, LateralInflowPI, 30 s time constant and strength 1.0. Enabled starts false and
 * the other numbers start at zero. Validate checks each numeric member for NaN, infinity and
 * range, and throws ArgumentOutOfRangeException naming the first member that fails. ApplyTo
 * validates first and then copies four values into an IParametersatzExtran: Enabled, the duration,
 * the measurement age, and the weight as a percentage.
 */
using System;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Opt-in options for online adjustment behavior.
    /// </summary>
    public sealed class OnlineAdjustmentOptions
    {
        public bool Enabled { get; set; }

        /// <summary>
        /// Minutes. Zero passes Validate and a negative value throws; ApplyTo stores it in the
        /// nullable OnlineAnpassungDauer, so it never writes null there.
        /// </summary>
        public int MaximumAdjustmentDurationMinutes { get; set; }

        /// <summary>
        /// Measurement age limit in seconds for valid online measurements.
        /// </summary>
        public double MaxMeasurementAgeSeconds { get; set; } = 60.0;

        /// <summary>
        /// Remaining measurement weight after applying the configured online lowering target.
        /// </summary>
        public double MinimumMeasurementWeight { get; set; } = 0.25;

        /// <summary>
        /// Fade-out duration in seconds after measurements go invalid.
        /// </summary>
        public double FadeOutDurationSeconds { get; set; } = 5.0;

        /// <summary>
        /// Both gains must lie in [0, 1] inclusive, so the default 1.0 is the largest accepted
        /// value.
        /// </summary>
        public double WaterlevelAdjustmentGain { get; set; } = 1.0;

        public double FlowAdjustmentGain { get; set; } = 1.0;

        /// <summary>
        /// Online-only lateral inflow PI integral time Ti [s].
        /// </summary>
        public double FlowAdjustmentIntegralTimeSeconds { get; set; }

        /// <summary>
        /// Non-negative normalized deadband for online-only lateral inflow control.
        /// </summary>
        public double FlowAdjustmentDeadband { get; set; }

        /// <summary>
        /// Non-negative bound for the online-only lateral inflow PI controller output.
        /// </summary>
        public double MaximumFlowAdjustment { get; set; }

        /// <summary>
        /// Optional per-routing-step lateral inflow change threshold [1/s].
        /// </summary>
        public double MaximumFlowAdjustmentRateChange { get; set; }

        public FlowAdjustmentMethod FlowAdjustmentMethod { get; set; } =
            FlowAdjustmentMethod.LateralInflowPI;

        /// <summary>
        /// Time constant for the measured-flow constraint controller [s].
        /// </summary>
        public double FlowConstraintTimeConstantSeconds { get; set; } = 30.0;

        /// <summary>
        /// Blend factor between the baseline lateral inflow and measured-flow
        /// constrained inflow. 1.0 applies the full constrained value.
        /// </summary>
        public double FlowConstraintStrength { get; set; } = 1.0;

        /// <summary>
        /// Checks run in declaration order and the first failure throws, so one call reports only
        /// one bad member. Zero is accepted everywhere except MaxMeasurementAgeSeconds.
        /// </summary>
        public void Validate()
        {
            if (MaximumAdjustmentDurationMinutes < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(MaximumAdjustmentDurationMinutes));
            }

            // NaN needs its own test because every comparison with NaN is false, so NaN <= 0.0
            // alone would let it through.
            if (double.IsNaN(MaxMeasurementAgeSeconds) ||
                double.IsInfinity(MaxMeasurementAgeSeconds) ||
                MaxMeasurementAgeSeconds <= 0.0)
            {
                throw new ArgumentOutOfRangeException(nameof(MaxMeasurementAgeSeconds));
            }

            if (double.IsNaN(MinimumMeasurementWeight) ||
                double.IsInfinity(MinimumMeasurementWeight) ||
                MinimumMeasurementWeight < 0.0 ||
                MinimumMeasurementWeight > 1.0)
            {
                throw new ArgumentOutOfRangeException(nameof(MinimumMeasurementWeight));
            }

            if (double.IsNaN(FadeOutDurationSeconds) ||
                double.IsInfinity(FadeOutDurationSeconds) ||
                FadeOutDurationSeconds < 0.0)
            {
                throw new ArgumentOutOfRangeException(nameof(FadeOutDurationSeconds));
            }

            if (double.IsNaN(WaterlevelAdjustmentGain) ||
                double.IsInfinity(WaterlevelAdjustmentGain) ||
                WaterlevelAdjustmentGain < 0.0 ||
                WaterlevelAdjustmentGain > 1.0)
            {
                throw new ArgumentOutOfRangeException(nameof(WaterlevelAdjustmentGain));
            }

            if (double.IsNaN(FlowAdjustmentGain) ||
                double.IsInfinity(FlowAdjustmentGain) ||
                FlowAdjustmentGain < 0.0 ||
                FlowAdjustmentGain > 1.0)
            {
                throw new ArgumentOutOfRangeException(nameof(FlowAdjustmentGain));
            }

            // The four PI-related values share the finite, non-negative rule; a deadband of -0.1
            // throws.
            ValidateFiniteNonNegative(
                FlowAdjustmentIntegralTimeSeconds,
                nameof(FlowAdjustmentIntegralTimeSeconds));
            ValidateFiniteNonNegative(
                FlowAdjustmentDeadband,
                nameof(FlowAdjustmentDeadband));
            ValidateFiniteNonNegative(
                MaximumFlowAdjustment,
                nameof(MaximumFlowAdjustment));
            ValidateFiniteNonNegative(
                MaximumFlowAdjustmentRateChange,
                nameof(MaximumFlowAdjustmentRateChange));

            // Rejects integers cast to the enum that name no member, such as
            // (FlowAdjustmentMethod)2.
            if (!Enum.IsDefined(typeof(FlowAdjustmentMethod), FlowAdjustmentMethod))
            {
                throw new ArgumentOutOfRangeException(nameof(FlowAdjustmentMethod));
            }

            ValidateFiniteNonNegative(
                FlowConstraintTimeConstantSeconds,
                nameof(FlowConstraintTimeConstantSeconds));

            // Blend factor, bounded to [0, 1] like the gains.
            if (double.IsNaN(FlowConstraintStrength) ||
                double.IsInfinity(FlowConstraintStrength) ||
                FlowConstraintStrength < 0.0 ||
                FlowConstraintStrength > 1.0)
            {
                throw new ArgumentOutOfRangeException(nameof(FlowConstraintStrength));
            }
        }

        /// <summary>
        /// Shared rule for values that may be zero but must be finite; the given name becomes the
        /// exception's ParamName.
        /// </summary>
        private static void ValidateFiniteNonNegative(double value, string parameterName)
        {
            if (double.IsNaN(value) ||
                double.IsInfinity(value) ||
                value < 0.0)
            {
                throw new ArgumentOutOfRangeException(parameterName);
            }
        }

        public void ApplyTo(IParametersatzExtran parameters)
        {
            // A null target throws before any validation or assignment.
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // Running Validate before any assignment leaves parameters untouched when the options
            // are invalid.
            Validate();
            parameters.OnlineAnpassung = Enabled;
            parameters.OnlineAnpassungDauer = MaximumAdjustmentDurationMinutes;
            parameters.OnlineAnpassungMaxMessdatenAge = MaxMeasurementAgeSeconds;
            // The weight is a fraction, but OnlineAnpassungAbsenkungZiel takes a percentage: the
            // default 0.25 becomes 25.0.
            parameters.OnlineAnpassungAbsenkungZiel =
                MinimumMeasurementWeight * 100.0;
        }
    }
}
