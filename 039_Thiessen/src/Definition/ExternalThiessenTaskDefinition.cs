/*
 * Task definition that adds a catchment polygon to the inherited settings and converts itself into
 * the core engine's definition. Validate extends the inherited checks with a polygon check, and
 * ToCoreDefinition copies progress, cancel and tolerance settings into fresh core options, builds
 * the boundary from the polygon and passes the line collection and excluded ids through as they
 * are.
 */
using System;
using Thiessen.Construction;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;

namespace Thiessen.Definition {
    public class ExternalThiessenTaskDefinition : SimplifiedThiessenTaskDefinition {
        public IEnginePolygon CatchmentPolygonForCalculations { get; set; }

        /// <summary>
        /// Reinterprets the inherited Options, so ToCoreDefinition throws InvalidCastException when
        /// Options holds a non-null object of any other options type.
        /// </summary>
        private ExtendedThiessenForLineConstructionOptions ExtendedOptions {
            get {
                return (ExtendedThiessenForLineConstructionOptions) Options;
            }
        }

        public override void Validate() {
            base.Validate();
            if (CatchmentPolygonForCalculations == null) {
                throw new Exception("CatchmentPolygonForCalculations is not specified");
            }
        }

        /// <summary>
        /// The progress dialog manager doubles as the cancel validator, and a new boundary is built
        /// from the polygon on every call.
        /// </summary>
        public IEngineThiessenTaskDefinition ToCoreDefinition() {
            return new CoreEngineThiessenTaskDefinition {
                Options = new CoreThiessenForLineConstructionOptions { 
                    AuxiliaryProgressBar = ExtendedOptions.AuxiliaryProgressBar,
                    ProgressTemplateMessage = Options.ProgressTemplateMessage,
                    UserCancelValidator = ExtendedOptions.ProgressDialogManager,
                    Tolerance = Options.Tolerance
                },
                ThiessenLineCollection = ThiessenLineCollection,
                Boundary = ThiessenBoundary.FromPolygon(CatchmentPolygonForCalculations),
                ExcludedOids = ExcludedOids
            };
        }
    }
}
