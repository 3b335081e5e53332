/*
 * Base for task definition constructors: callers set Options and CatchmentPolygon, then a subclass
 * calls the protected Construct to get a validated ExternalThiessenTaskDefinition carrying both.
 * The line collection and excluded ids stay unset here for the subclass to fill.
 */
using System;
using Thiessen.Construction;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;

namespace Thiessen.Definition {
    public abstract class EsriThiessenTaskDefinitionConstructor {
        public ISimplifiedThiessenForLineConstructionOptions Options { get; set; }

        public IEnginePolygon CatchmentPolygon { get; set; }
        
        protected ExternalThiessenTaskDefinition Construct() {
            Validate();
            return new ExternalThiessenTaskDefinition {
                Options = Options,
                CatchmentPolygonForCalculations = CatchmentPolygon
            };
        }

        /// <summary>
        /// The polygon is checked before the options, so when both are missing the message names
        /// only the polygon; either case throws a plain Exception.
        /// </summary>
        private void Validate() {
            if (CatchmentPolygon == null) {
                throw new Exception("Catchment polygon is not specified");
            }
            if (Options == null) {
                throw new Exception("Options are not specified");
            }
        }
                
    }
}
