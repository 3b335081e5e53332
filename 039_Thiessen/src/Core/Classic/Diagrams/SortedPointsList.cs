/*
 * Closes the shared sorted points list over FortuneVector, adding no members.
 */
using Thiessen.Core.Classic.Fortune;
using Thiessen.Core.Shared;

namespace Thiessen.Core.Classic.Diagrams
{
    internal sealed class SortedPointsList : SortedPointsList<FortuneVector>
    {
        public SortedPointsList()
        {
        }
    }
}
