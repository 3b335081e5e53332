using Evdania.Gis.Algorithms;
using Xunit;

namespace Evdania.Tests.P047
{
    public class FindSurroundingTests
    {
        [Fact]
        public void FindsOnlyPairsWithinDistance()
        {
            var finder = new FindSurrounding<string>(4.0);
            finder.Add(10, 10, "A");
            finder.Add(12, 13, "B");   // 3.6 from A
            finder.Add(40, 40, "C");   // far from both
            finder.Add(44, 40, "D");   // exactly 4 from C: the limit counts

            var pairs = finder.GetSurroundings();

            Assert.Equal(2, pairs.Count);
            Assert.Contains(("A", "B"), pairs);
            Assert.Contains(("C", "D"), pairs);
        }

        [Fact]
        public void ThreeObjectsCloseToEachOtherGiveAllThreePairs()
        {
            var finder = new FindSurrounding<string>(4.0);
            finder.Add(10, 10, "A");
            finder.Add(11, 10, "B");
            finder.Add(10, 11, "C");

            var pairs = finder.GetSurroundings();

            Assert.Equal(3, pairs.Count);
            Assert.Contains(pairs, p => (p.Item1 == "B" && p.Item2 == "C") || (p.Item1 == "C" && p.Item2 == "B"));
        }

        [Fact]
        public void CandidateOfTheSquareCornerIsCheckedByRealDistance()
        {
            // (3,3) lies inside the query square of side 2 * 4 but 4.24 away.
            var finder = new FindSurrounding<int>(4.0);
            finder.Add(0, 0, 1);
            finder.Add(3, 3, 2);

            Assert.Empty(finder.GetSurroundings());
        }
    }
}
