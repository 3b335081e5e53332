/*
 * Maps a string key to that key's lists of polygon node points.
 */
using System.Collections.Generic;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Construction.Components
{
    public class ThiessenResultPolygonNodes : Dictionary<string, List<IList<FortuneVector>>>
    {
    }
}
