/*
 * Carries the result of a Thiessen polygon assignment: the resulting polygon collection and a set
 * of excluded object ids, both set by callers.
 */
using System.Collections.Generic;
using Thiessen;
using Thiessen.Definition.ExternalThiessenTaskDefinitionConstructor;

namespace Evdania.Gips.ThiessenPolygonBuilder.Thiessen
{
    public class HeThiessenPolygonsAssignmentResult
    {
        public HeThiessenPolygonsAssignmentResult()
        {
        }

        public IThiessenResultPolygonsCollection Polygons { get; set; }

        public HashSet<int> ExcludedOids { get; set; }

        public void AddInputLineAssignment(HeThiessenInputLine inputLine)
        {
            
        }
    }
}
