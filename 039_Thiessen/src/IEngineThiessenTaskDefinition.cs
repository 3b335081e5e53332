/*
 * Inputs for one construction run: options, boundary, the line collection and a set of Oids to
 * exclude, checked by Validate.
 */
using System.Collections.Generic;

namespace Thiessen
{
	public interface IEngineThiessenTaskDefinition
	{
		IThiessenForLineConstructionOptions Options { get; set; }
		IThiessenBoundary Boundary { get; set; }
		IThiessenLineCollection ThiessenLineCollection { get; set; }
		HashSet<int> ExcludedOids { get; set; }

		void Validate();
	}
}
