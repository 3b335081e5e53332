/*
 * Raw result polygon given as a list of FortuneVector lists.
 */
using System.Collections.Generic;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen
{
	public interface IThiessenResultPolygonNodesRawData : IThiessenResultPolygonRawData
	{
		IList<IList<FortuneVector>> Nodes { get; set; }
	}
}
