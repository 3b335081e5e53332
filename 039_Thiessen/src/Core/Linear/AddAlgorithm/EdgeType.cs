/*
 * Kinds of edge, with NullEdge as the zero default value.
 */
namespace Thiessen.Core.Linear.AddAlgorithm
{
	enum EdgeType
	{
		NullEdge = 0,
		Line = 1,
		StripeLine = 2,
		Parabol = 3
	}
}
