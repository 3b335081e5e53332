/*
 * Option classes for line-based Thiessen construction. The simplified options hold a tolerance, a
 * progress message template and a maximum boundary edge length whose setter also writes two static
 * limits on SubBoundaryConstructor, so the last value assigned through any instance applies to
 * every user of those statics. The extended options add two progress bars and calculation and
 * output spatial references, and can replace missing progress bars with dummy ones. AssignFrom
 * copies settings between instances; UnresolvedAreaSeparator uses it to hand each nested
 * construction the outer run's settings.
 */
using Thiessen.Construction;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Definition {
    public class SimplifiedThiessenForLineConstructionOptions : ISimplifiedThiessenForLineConstructionOptions {
        public double Tolerance {
            get; set;
        }

        public string ProgressTemplateMessage {
            get; set;
        }

        /// <summary>
        /// Backing value for the getter; the static copies can differ from it once another instance
        /// assigns its own value.
        /// </summary>
        private double _maxBoundaryEdgeLength;

        public double MaxBoundaryEdgeLength {
            get {
                return _maxBoundaryEdgeLength;
            }
            set {
                _maxBoundaryEdgeLength = value;
                SubBoundaryConstructor.MAX_POLYLINES_LENGTH = value;
                SubBoundaryConstructor.SINGLE_POLYGON_FOR_THIESSEN_EDGE_M = value;
            }
        }

        /// <summary>
        /// Virtual so the extended options can add their own members; this level copies only the
        /// two plain settings.
        /// </summary>
        public virtual void AssignFrom(ISimplifiedThiessenForLineConstructionOptions otherOptions) {
            Tolerance = otherOptions.Tolerance;
            ProgressTemplateMessage = otherOptions.ProgressTemplateMessage;
        }

        /// <summary>
        /// Does nothing at this level; the extended options override it to fill in progress bars.
        /// </summary>
        public virtual void InitializeMissingItemsWithDefaults() { }
    }

    public class ExtendedThiessenForLineConstructionOptions : SimplifiedThiessenForLineConstructionOptions {
        public IThiessenProgressBar ProgressDialogManager { get; set; }

        public IThiessenProgressBar AuxiliaryProgressBar { get; set; }

        public IEngineSpatialReference CalculationSpatialReference { get; set; }

        public IEngineSpatialReference OutputSpatialReference { get; set; }

        /// <summary>
        /// Casts before copying anything, so a non-extended argument throws InvalidCastException
        /// and leaves this instance unchanged; a null argument passes the cast and throws
        /// NullReferenceException in the base copy.
        /// </summary>
        public override void AssignFrom(ISimplifiedThiessenForLineConstructionOptions otherOptions) {
            var otherExtendedOptions = (ExtendedThiessenForLineConstructionOptions) otherOptions;
            base.AssignFrom(otherOptions);
            ProgressDialogManager = otherExtendedOptions.ProgressDialogManager;
            CalculationSpatialReference = otherExtendedOptions.CalculationSpatialReference;
            OutputSpatialReference = otherExtendedOptions.OutputSpatialReference;
            AuxiliaryProgressBar = otherExtendedOptions.AuxiliaryProgressBar;
        }

        /// <summary>
        /// Only null progress bars are replaced, so bars supplied by the caller are kept; spatial
        /// references are left as they are.
        /// </summary>
        public override void InitializeMissingItemsWithDefaults() {
            if (ProgressDialogManager == null) {
                ProgressDialogManager = new DummyThiessenProgressBar();
            }
            if (AuxiliaryProgressBar == null) {
                AuxiliaryProgressBar = new DummyThiessenProgressBar();
            }
        }
    }
}
