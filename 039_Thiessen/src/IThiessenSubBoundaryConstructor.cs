/*
 * Splits a boundary into a list of sub-boundaries, using a set of Thiessen lines and a tolerance.
 */
using System.Collections.Generic;

namespace Thiessen
{
	public interface IThiessenSubBoundaryConstructor
	{
		IThiessenLineCollection ThiessenLines { get; set; }
		
		double Tolerance { get; set; }

		IList<IThiessenBoundary> SplitToSubBoundaries( IThiessenBoundary boundary );
	}
}
