/*
 * Settable flags describing one line, as returned by IThiessenLine.AnalyzeSimpleProperties.
 */
namespace Thiessen
{
	public interface ILineProperties
	{
		bool IsSingleLineSegment { get; set; }
		bool ContainsLinesOnly { get; set; }
		bool IsWithinCalculationScope { get; set; }
	}
}
