/*
 * Reads and writes a JSON sidecar file that sits next to a system state file, with the same path
 * but the .prognosis extension, holding transition settings and a list of waterlevel and flow
 * measurements. LoadIfPresent and Write both derive the path with GetPath and run the same
 * Validate, so a file that fails the checks is neither returned nor written. Validate also fills
 * the parsed StateTime and CreatedAt on the data object, so those properties hold values only
 * after one of these calls. Writing goes through a temporary file in the target directory that
 * then replaces or becomes the real file, and the temporary file is removed if any step fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.ExtranIO
{
    public static class PrognosisTransitionFile
    {
        /// <summary>
        /// Used with Path.ChangeExtension, so the leading dot is part of the value.
        /// </summary>
        public const string Extension = ".prognosis";
        /// <summary>
        /// Validate rejects every other value, both on read and on write.
        /// </summary>
        public const int SupportedSchemaVersion = 1;
        /// <summary>
        /// These two strings are matched case-sensitively against each measurement's type, so
        /// "flow" or "WaterLevel" fail validation.
        /// </summary>
        public const string WaterlevelMeasurementType = "Waterlevel";
        public const string FlowMeasurementType = "Flow";

        /// <summary>
        /// Replaces the last extension of the state file, or appends one if it has none: both
        /// "run/state.dat" and "run/state" become "run/state.prognosis". Null, empty or
        /// whitespace-only input throws before any path work is done.
        /// </summary>
        public static string GetPath(string systemStateFile)
        {
            if (string.IsNullOrWhiteSpace(systemStateFile))
            {
                throw new ArgumentException("A system state file is required.", "systemStateFile");
            }
            return Path.ChangeExtension(systemStateFile, Extension);
        }

        /// <summary>
        /// Returns null only when no sidecar file exists. A file that exists but cannot be parsed
        /// or fails validation throws InvalidDataException, so callers can tell a missing file from
        /// a damaged one.
        /// </summary>
        public static PrognosisTransitionData LoadIfPresent(string systemStateFile)
        {
            var prognosisFile = GetPath(systemStateFile);
            if (!File.Exists(prognosisFile))
            {
                return null;
            }
            PrognosisTransitionData data;
            try
            {
                // Only serialization, format and I/O errors are wrapped, and others such as
                // UnauthorizedAccessException pass through unchanged. A member marked IsRequired
                // that is missing from the JSON surfaces here as a SerializationException.
                var serializer = new DataContractJsonSerializer(typeof(PrognosisTransitionData));
                using (var stream = File.OpenRead(prognosisFile))
                {
                    // If nothing of the expected type comes back, data is null and Validate
                    // reports the file as empty.
                    data = serializer.ReadObject(stream) as PrognosisTransitionData;
                }
            }
            catch (Exception ex) when (ex is SerializationException || ex is FormatException || ex is IOException)
            {
                throw new InvalidDataException("The prognosis transition file '" + prognosisFile + "' is not valid JSON.", ex);
            }
            // Validation runs only after the stream is closed. Besides checking, it sets StateTime
            // and CreatedAt from their string forms.
            Validate(data, systemStateFile, prognosisFile);
            return data;
        }

        /// <summary>
        /// Validates before touching the disk, so invalid data throws InvalidDataException and
        /// leaves any existing file untouched. As a side effect, the data object's StateTime and
        /// CreatedAt are set.
        /// </summary>
        public static void Write(string systemStateFile, PrognosisTransitionData data)
        {
            var prognosisFile = GetPath(systemStateFile);
            Validate(data, systemStateFile, prognosisFile);
            // A bare file name has no directory part, so the current directory is used, which is
            // the same directory a relative prognosis path resolves against.
            var directory = Path.GetDirectoryName(prognosisFile);
            if (string.IsNullOrEmpty(directory))
            {
                directory = Directory.GetCurrentDirectory();
            }
            // The temporary file sits in the same directory as the target, so the later Replace or
            // Move stays within that directory. The GUID in "N" format (32 hex digits) keeps
            // concurrent writers apart, giving names such as ".state.prognosis.<guid>.tmp".
            var temporaryFile = Path.Combine(directory, "." + Path.GetFileName(prognosisFile) + "." + Guid.NewGuid().ToString("N") + ".tmp");
            try
            {
                var serializer = new DataContractJsonSerializer(typeof(PrognosisTransitionData));
                // CreateNew throws if a file of that name already exists and never overwrites it.
                using (var stream = new FileStream(temporaryFile, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                {
                    serializer.WriteObject(stream, data);
                    stream.Flush();
                }
                // File.Replace needs an existing destination and the two-argument File.Move fails
                // on one, so this branch picks the call that fits. Passing null as the backup name
                // keeps no copy of the old file.
                if (File.Exists(prognosisFile))
                {
                    File.Replace(temporaryFile, prognosisFile, null);
                }
                else
                {
                    File.Move(temporaryFile, prognosisFile);
                }
            }
            catch
            {
                // On any failure, including a failed Replace or Move, the temporary file is
                // deleted and the original exception is rethrown with its stack trace.
                if (File.Exists(temporaryFile))
                {
                    File.Delete(temporaryFile);
                }
                throw;
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure throws, so a file with several
        /// problems reports only the first one. Besides checking, this method overwrites StateTime
        /// and CreatedAt on the passed object.
        /// </summary>
        private static void Validate(PrognosisTransitionData data, string systemStateFile, string prognosisFile)
        {
            if (data == null)
            {
                throw Invalid(prognosisFile, "The file is empty.");
            }
            if (data.SchemaVersion != SupportedSchemaVersion)
            {
                throw Invalid(prognosisFile, "Schema version " + data.SchemaVersion + " is not supported.");
            }
            // The stored name must be a bare file name and must match the state file's name,
            // ignoring case. For a state file "runs/State.dat", "state.dat" passes, while
            // "runs/State.dat" or "other.dat" fail.
            var expectedStateFile = Path.GetFileName(systemStateFile);
            if (string.IsNullOrWhiteSpace(data.SystemStateFile) ||
                !string.Equals(data.SystemStateFile, Path.GetFileName(data.SystemStateFile), StringComparison.Ordinal) ||
                !string.Equals(data.SystemStateFile, expectedStateFile, StringComparison.OrdinalIgnoreCase))
            {
                throw Invalid(prognosisFile, "The referenced system state file must be '" + expectedStateFile + "'.");
            }
            // These are parsed only after the reference check has passed. A null or unparsable
            // string also throws here.
            data.StateTime = ParseUtc(data.StateTimeUtc, "stateTimeUtc", prognosisFile);
            data.CreatedAt = ParseUtc(data.CreatedAtUtc, "createdAtUtc", prognosisFile);
            if (data.Transition == null)
            {
                throw Invalid(prognosisFile, "The transition object is missing.");
            }
            // The transition-level gains must lie between 0 and 1 inclusive, and the other
            // transition values need only be finite and non-negative.
            ValidateFiniteNonNegative(data.Transition.DurationSeconds, "transition.durationSeconds", prognosisFile);
            ValidateGain(data.Transition.WaterlevelAdjustmentGain, "transition.waterlevelAdjustmentGain", prognosisFile);
            ValidateGain(data.Transition.FlowAdjustmentGain, "transition.flowAdjustmentGain", prognosisFile);
            ValidateFiniteNonNegative(data.Transition.FlowAdjustmentIntegralTimeSeconds, "transition.flowAdjustmentIntegralTimeSeconds", prognosisFile);
            ValidateFiniteNonNegative(data.Transition.FlowAdjustmentDeadband, "transition.flowAdjustmentDeadband", prognosisFile);
            ValidateFiniteNonNegative(data.Transition.MaximumFlowAdjustment, "transition.maximumFlowAdjustment", prognosisFile);
            ValidateFiniteNonNegative(data.Transition.MaximumFlowAdjustmentRateChange, "transition.maximumFlowAdjustmentRateChange", prognosisFile);
            // A missing array is rejected, but an empty array passes with no measurements checked.
            if (data.Measurements == null)
            {
                throw Invalid(prognosisFile, "The measurements array is missing.");
            }
            var identities = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var measurement in data.Measurements)
            {
                if (measurement == null)
                {
                    throw Invalid(prognosisFile, "The measurements array contains an empty entry.");
                }
                if (!string.Equals(measurement.Type, WaterlevelMeasurementType, StringComparison.Ordinal) &&
                    !string.Equals(measurement.Type, FlowMeasurementType, StringComparison.Ordinal))
                {
                    throw Invalid(prognosisFile, "Measurement type '" + measurement.Type + "' is not supported.");
                }
                if (string.IsNullOrWhiteSpace(measurement.ElementName))
                {
                    throw Invalid(prognosisFile, "A measurement elementName is missing.");
                }
                // Only finiteness is checked, so negative values are accepted.
                if (double.IsNaN(measurement.Value) || double.IsInfinity(measurement.Value))
                {
                    throw Invalid(prognosisFile, "Measurement '" + measurement.ElementName + "' has a non-finite value.");
                }
                ValidateFlowConstraintOptions(measurement, prognosisFile);
                ValidateEffectiveAdjustmentOptions(measurement, prognosisFile);
                // The NUL character keeps type and name apart inside the key. Because the set
                // ignores case, "Flow"/"P1" and "Flow"/"p1" count as the same measurement, while
                // "Waterlevel"/"P1" and "Flow"/"P1" may both appear.
                var identity = measurement.Type + "\0" + measurement.ElementName;
                if (!identities.Add(identity))
                {
                    throw Invalid(prognosisFile, "Measurement '" + measurement.Type + "/" + measurement.ElementName + "' occurs more than once.");
                }
            }
        }

        /// <summary>
        /// Setting any of the three flow-constraint options on a waterlevel measurement is an
        /// error. On a flow measurement each option is optional and is range-checked only when
        /// present.
        /// </summary>
        private static void ValidateFlowConstraintOptions(PrognosisMeasurement measurement, string prognosisFile)
        {
            var hasFlowConstraintOptions =
                !string.IsNullOrWhiteSpace(measurement.FlowAdjustmentMethod) ||
                measurement.FlowConstraintTimeConstantSeconds.HasValue ||
                measurement.FlowConstraintStrength.HasValue;
            if (!string.Equals(measurement.Type, FlowMeasurementType, StringComparison.Ordinal))
            {
                if (hasFlowConstraintOptions)
                {
                    throw Invalid(prognosisFile, "Measurement '" + measurement.ElementName + "' defines flow options although it is not a flow measurement.");
                }
                return;
            }
            FlowAdjustmentMethod method;
            // The method name is parsed case-sensitively against FlowAdjustmentMethod. The parsed
            // value is discarded because only whether parsing succeeds matters.
            if (!string.IsNullOrWhiteSpace(measurement.FlowAdjustmentMethod) &&
                !Enum.TryParse(measurement.FlowAdjustmentMethod, false, out method))
            {
                throw Invalid(prognosisFile, "Measurement '" + measurement.ElementName + "' uses unsupported flowAdjustmentMethod '" + measurement.FlowAdjustmentMethod + "'.");
            }
            if (measurement.FlowConstraintTimeConstantSeconds.HasValue)
            {
                ValidateFiniteNonNegative(measurement.FlowConstraintTimeConstantSeconds.Value, "measurement '" + measurement.ElementName + "'.flowConstraintTimeConstantSeconds", prognosisFile);
            }
            if (measurement.FlowConstraintStrength.HasValue)
            {
                // The strength uses the same inclusive 0 to 1 range as the gains.
                ValidateGain(measurement.FlowConstraintStrength.Value, "measurement '" + measurement.ElementName + "'.flowConstraintStrength", prognosisFile);
            }
        }

        /// <summary>
        /// Per-measurement overrides are checked against the same ranges as their transition-level
        /// counterparts and apply to both measurement types. Absent values are skipped.
        /// </summary>
        private static void ValidateEffectiveAdjustmentOptions(PrognosisMeasurement measurement, string prognosisFile)
        {
            if (measurement.MaxMeasurementAgeSeconds.HasValue)
            {
                var value = measurement.MaxMeasurementAgeSeconds.Value;
                // Unlike the other durations, the maximum measurement age must be strictly
                // positive, so 0 is rejected.
                if (double.IsNaN(value) || double.IsInfinity(value) || value <= 0.0)
                {
                    throw Invalid(prognosisFile, "measurement '" + measurement.ElementName + "'.maxMeasurementAgeSeconds must be finite and greater than 0.");
                }
            }
            if (measurement.MinimumMeasurementWeight.HasValue)
            {
                ValidateGain(measurement.MinimumMeasurementWeight.Value, "measurement '" + measurement.ElementName + "'.minimumMeasurementWeight", prognosisFile);
            }
            if (measurement.FadeOutDurationSeconds.HasValue)
            {
                ValidateFiniteNonNegative(measurement.FadeOutDurationSeconds.Value, "measurement '" + measurement.ElementName + "'.fadeOutDurationSeconds", prognosisFile);
            }
            if (measurement.WaterlevelAdjustmentGain.HasValue)
            {
                ValidateGain(measurement.WaterlevelAdjustmentGain.Value, "measurement '" + measurement.ElementName + "'.waterlevelAdjustmentGain", prognosisFile);
            }
            if (measurement.FlowAdjustmentGain.HasValue)
            {
                ValidateGain(measurement.FlowAdjustmentGain.Value, "measurement '" + measurement.ElementName + "'.flowAdjustmentGain", prognosisFile);
            }
            if (measurement.FlowAdjustmentIntegralTimeSeconds.HasValue)
            {
                ValidateFiniteNonNegative(measurement.FlowAdjustmentIntegralTimeSeconds.Value, "measurement '" + measurement.ElementName + "'.flowAdjustmentIntegralTimeSeconds", prognosisFile);
            }
            if (measurement.FlowAdjustmentDeadband.HasValue)
            {
                ValidateFiniteNonNegative(measurement.FlowAdjustmentDeadband.Value, "measurement '" + measurement.ElementName + "'.flowAdjustmentDeadband", prognosisFile);
            }
            if (measurement.MaximumFlowAdjustment.HasValue)
            {
                ValidateFiniteNonNegative(measurement.MaximumFlowAdjustment.Value, "measurement '" + measurement.ElementName + "'.maximumFlowAdjustment", prognosisFile);
            }
            if (measurement.MaximumFlowAdjustmentRateChange.HasValue)
            {
                ValidateFiniteNonNegative(measurement.MaximumFlowAdjustmentRateChange.Value, "measurement '" + measurement.ElementName + "'.maximumFlowAdjustmentRateChange", prognosisFile);
            }
        }

        private static DateTimeOffset ParseUtc(string value, string property, string prognosisFile)
        {
            DateTimeOffset parsed;
            // Parses with the invariant culture and round-trip style, and rejects any result whose
            // offset is not zero. A timestamp ending in "Z" or "+00:00" passes, while one ending
            // in "+02:00" fails.
            if (!DateTimeOffset.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out parsed) ||
                parsed.Offset != TimeSpan.Zero)
            {
                throw Invalid(prognosisFile, property + " must be an ISO-8601 UTC timestamp.");
            }
            return parsed;
        }

        private static void ValidateFiniteNonNegative(double value, string property, string prognosisFile)
        {
            if (double.IsNaN(value) || double.IsInfinity(value) || value < 0.0)
            {
                throw Invalid(prognosisFile, property + " must be finite and at least 0.");
            }
        }

        private static void ValidateGain(double value, string property, string prognosisFile)
        {
            // The range is inclusive: 0 and 1 pass, while 1.0000001 and -0.0001 fail.
            if (double.IsNaN(value) || double.IsInfinity(value) || value < 0.0 || value > 1.0)
            {
                throw Invalid(prognosisFile, property + " must be finite and between 0 and 1.");
            }
        }

        /// <summary>
        /// Returns the exception instead of throwing it, so callers write "throw Invalid(...)" and
        /// the compiler sees each branch end.
        /// </summary>
        private static InvalidDataException Invalid(string prognosisFile, string reason)
        {
            return new InvalidDataException("The prognosis transition file '" + prognosisFile + "' is invalid: " + reason);
        }
    }

    /// <summary>
    /// Root object of the JSON file. All six serialized members are marked IsRequired, so a file
    /// missing any of them fails to deserialize, and LoadIfPresent reports that as invalid JSON.
    /// </summary>
    [DataContract]
    public sealed class PrognosisTransitionData
    {
        [DataMember(Name = "schemaVersion", IsRequired = true)] public int SchemaVersion { get; set; }
        [DataMember(Name = "systemStateFile", IsRequired = true)] public string SystemStateFile { get; set; }
        [DataMember(Name = "stateTimeUtc", IsRequired = true)] public string StateTimeUtc { get; set; }
        [DataMember(Name = "createdAtUtc", IsRequired = true)] public string CreatedAtUtc { get; set; }
        [DataMember(Name = "transition", IsRequired = true)] public PrognosisTransitionOptions Transition { get; set; }
        [DataMember(Name = "measurements", IsRequired = true)] public List<PrognosisMeasurement> Measurements { get; set; }
        /// <summary>
        /// These are not data members, so they are never written to or read from JSON. Only
        /// Validate fills them, from StateTimeUtc and CreatedAtUtc.
        /// </summary>
        public DateTimeOffset StateTime { get; internal set; }
        public DateTimeOffset CreatedAt { get; internal set; }
    }

    /// <summary>
    /// Three members are required. The other four are omitted on write when they are 0, and a
    /// missing one reads as 0, so 0 and absence end up the same.
    /// </summary>
    [DataContract]
    public sealed class PrognosisTransitionOptions
    {
        [DataMember(Name = "durationSeconds", IsRequired = true)] public double DurationSeconds { get; set; }
        [DataMember(Name = "waterlevelAdjustmentGain", IsRequired = true)] public double WaterlevelAdjustmentGain { get; set; }
        [DataMember(Name = "flowAdjustmentGain", IsRequired = true)] public double FlowAdjustmentGain { get; set; }
        [DataMember(Name = "flowAdjustmentIntegralTimeSeconds", EmitDefaultValue = false)] public double FlowAdjustmentIntegralTimeSeconds { get; set; }
        [DataMember(Name = "flowAdjustmentDeadband", EmitDefaultValue = false)] public double FlowAdjustmentDeadband { get; set; }
        [DataMember(Name = "maximumFlowAdjustment", EmitDefaultValue = false)] public double MaximumFlowAdjustment { get; set; }
        [DataMember(Name = "maximumFlowAdjustmentRateChange", EmitDefaultValue = false)] public double MaximumFlowAdjustmentRateChange { get; set; }
    }

    /// <summary>
    /// The optional members are nullable, so an absent value stays distinguishable from 0. Null
    /// values are left out when writing and are skipped by validation.
    /// </summary>
    [DataContract]
    public sealed class PrognosisMeasurement
    {
        [DataMember(Name = "type", IsRequired = true)] public string Type { get; set; }
        [DataMember(Name = "elementName", IsRequired = true)] public string ElementName { get; set; }
        [DataMember(Name = "value", IsRequired = true)] public double Value { get; set; }
        [DataMember(Name = "maxMeasurementAgeSeconds", EmitDefaultValue = false)] public double? MaxMeasurementAgeSeconds { get; set; }
        [DataMember(Name = "minimumMeasurementWeight", EmitDefaultValue = false)] public double? MinimumMeasurementWeight { get; set; }
        [DataMember(Name = "fadeOutDurationSeconds", EmitDefaultValue = false)] public double? FadeOutDurationSeconds { get; set; }
        [DataMember(Name = "waterlevelAdjustmentGain", EmitDefaultValue = false)] public double? WaterlevelAdjustmentGain { get; set; }
        [DataMember(Name = "flowAdjustmentGain", EmitDefaultValue = false)] public double? FlowAdjustmentGain { get; set; }
        [DataMember(Name = "flowAdjustmentIntegralTimeSeconds", EmitDefaultValue = false)] public double? FlowAdjustmentIntegralTimeSeconds { get; set; }
        [DataMember(Name = "flowAdjustmentDeadband", EmitDefaultValue = false)] public double? FlowAdjustmentDeadband { get; set; }
        [DataMember(Name = "maximumFlowAdjustment", EmitDefaultValue = false)] public double? MaximumFlowAdjustment { get; set; }
        [DataMember(Name = "maximumFlowAdjustmentRateChange", EmitDefaultValue = false)] public double? MaximumFlowAdjustmentRateChange { get; set; }
        [DataMember(Name = "flowAdjustmentMethod", EmitDefaultValue = false)] public string FlowAdjustmentMethod { get; set; }
        [DataMember(Name = "flowConstraintTimeConstantSeconds", EmitDefaultValue = false)] public double? FlowConstraintTimeConstantSeconds { get; set; }
        [DataMember(Name = "flowConstraintStrength", EmitDefaultValue = false)] public double? FlowConstraintStrength { get; set; }
    }
}
