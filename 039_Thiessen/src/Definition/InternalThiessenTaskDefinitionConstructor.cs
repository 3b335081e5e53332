/*
 * Builds a validated definition around a line collection that already exists, as
 * UnresolvedAreaSeparator does when re-splitting an area, with an empty exclusion set.
 */
using System.Collections.Generic;
using Thiessen.CoreGeometry;

namespace Thiessen.Definition {
    public class InternalThiessenTaskDefinitionConstructor : EsriThiessenTaskDefinitionConstructor {
        public ExternalThiessenTaskDefinition Construct(IThiessenLineCollection inputLines) {
            var definition = Construct();
            definition.ThiessenLineCollection = inputLines;
            definition.ExcludedOids = new HashSet<int>();
            return definition;
        }
    }
}
