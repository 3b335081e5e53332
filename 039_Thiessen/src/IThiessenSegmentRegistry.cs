/*
 * Exposes a registry's list of parent IDs and its segment collection.
 */
using System.Collections.Generic;
using Thiessen.Construction.Components;

namespace Thiessen
{
	public interface IThiessenSegmentRegistry
	{
		List<string> ParentIds { get; }
		IThiessenSegmentCollection ThiessenSegments { get; }
	}
}
