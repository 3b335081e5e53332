/*
 * Task definition that adds a required Thiessen boundary and exposes the inherited options as the
 * line construction options type.
 */
using System;

namespace Thiessen.Construction {
    public class CoreEngineThiessenTaskDefinition : SimplifiedThiessenTaskDefinition, IEngineThiessenTaskDefinition {
        public new IThiessenForLineConstructionOptions Options {
            // The cast throws if the inherited options hold an object of another type.
            get { return (IThiessenForLineConstructionOptions)base.Options; }
            set { base.Options = value; }
        }

        public IThiessenBoundary Boundary {
            get;
            set;
        }

        public override void Validate() {
            base.Validate();
            if (Boundary == null) {
                throw new Exception("Boundary is not specified");
            }


        }
    }
}
