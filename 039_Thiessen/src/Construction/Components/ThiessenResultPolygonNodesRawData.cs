/*
 * Holds one result polygon's id together with its nested lists of node points.
 */
using System.Collections.Generic;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Construction.Components
{
    public class ThiessenResultPolygonNodesRawData : IThiessenResultPolygonNodesRawData
    {
        public int PolygonId
        {
            get; set;
        }


        public IList<IList<FortuneVector>> Nodes
        {
            get; set;
        }
    }
}
