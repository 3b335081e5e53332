/*
 * Settable flags produced by ThiessenLine.AnalyzeSimpleProperties and read by the relationship
 * checker.
 */
namespace Thiessen.Definition {
    public class LineProperties : ILineProperties {
        public bool IsSingleLineSegment { get; set; }

        public bool ContainsLinesOnly { get; set; }

        public bool IsWithinCalculationScope {
            get; set;
        }
    }
}
