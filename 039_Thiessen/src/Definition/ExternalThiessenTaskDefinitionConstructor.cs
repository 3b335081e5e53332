/*
 * Builds a task definition from raw input lines. The inherited Construct validates and seeds the
 * definition, then each line's shape is offered to a ThiessenPolylineAdapter that shares one line
 * collection and one boundary built from the catchment polygon. Lines the adapter rejects have
 * their oid recorded in ExcludedOids, the adapter's FillCollection runs once after every line has
 * been offered, and the filled collection becomes the definition's ThiessenLineCollection. Oids
 * are formatted with the invariant culture, so an oid of 1234 becomes "1234" with no group
 * separator on any machine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Thiessen.Construction;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Definition {
    public class ExternalThiessenTaskDefinitionConstructor : EsriThiessenTaskDefinitionConstructor {
        /// <summary>
        /// One input feature: an integer oid plus a polyline shape; the constructor leaves Id
        /// unset.
        /// </summary>
        public class InputLine {
            public InputLine(int oid, IEnginePolyline shape) {
                Oid = oid;
                Shape = shape;
            }

            public IEnginePolyline Shape { get; set; }

            public int Oid { get; set; }

            public string Id { get; set; }
        }

        /// <summary>
        /// ExcludedOids is replaced by a new set on each call, so exclusions from an earlier run
        /// never carry over.
        /// </summary>
        protected void TryAddInputLines(SimplifiedThiessenTaskDefinition definition, IEnumerable<InputLine> inputLines, ThiessenPolylineAdapter thiessenLineAdapter) {
            definition.ExcludedOids = new HashSet<int>();
            foreach (var inputLine in inputLines) {
                // A false return from AddPolyline marks the line as rejected; an oid that appears
                // several times is still recorded once.
                if (!thiessenLineAdapter.AddPolyline(inputLine.Shape, inputLine.Oid.ToString(CultureInfo.InvariantCulture))) {
                    if (!definition.ExcludedOids.Contains(inputLine.Oid)) {
                        definition.ExcludedOids.Add(inputLine.Oid);
                    }
                }
            }
            // Runs after the loop, so the collection is filled only once the adapter has seen the
            // whole input.
            thiessenLineAdapter.FillCollection();
        }

        /// <summary>
        /// Order matters: Construct throws before any line is read when the polygon or options are
        /// missing, and the line collection needs the validated polygon.
        /// </summary>
        public ExternalThiessenTaskDefinition Construct(IEnumerable<InputLine> inputLines) {
            var definition = Construct();
            InitializeLineCollection(definition, inputLines);
            return definition;
        }

        private void InitializeLineCollection(ExternalThiessenTaskDefinition definition, IEnumerable<InputLine> inputLines) {
            definition.ThiessenLineCollection = MakeThiessenLinesCollection(definition, inputLines);
        }

        private IThiessenLineCollection MakeThiessenLinesCollection(ExternalThiessenTaskDefinition definition, IEnumerable<InputLine> inputLines) {
            // The collection and the adapter receive the same boundary object, so both work from
            // one catchment boundary.
            IThiessenLineCollection lineCollection = new ThiessenLineCollection(Options.Tolerance);
            var boundary = ThiessenBoundary.FromPolygon(definition.CatchmentPolygonForCalculations);
            ((ThiessenLineCollection)lineCollection).SetBoundary(boundary);
            var thiessenLineAdapter = new ThiessenPolylineAdapter(Options.Tolerance) {
                LineCollection = lineCollection,
                Boundary = boundary
            };
            TryAddInputLines(definition, inputLines, thiessenLineAdapter);
            return lineCollection;
        }

    }
}
