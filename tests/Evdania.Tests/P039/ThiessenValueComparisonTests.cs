using Thiessen.Utilities;
using Xunit;

namespace Evdania.Tests.P039
{
    public class ThiessenValueComparisonTests
    {
        [Fact]
        public void WeakEqualityToleratesOneUnitOfTheLastDecimalPlace()
        {
            Assert.True(ThiessenConstructionUtilties.AreValuesWeakEqualWithPrecision(1.0, 1.0004, 3));
            Assert.False(ThiessenConstructionUtilties.AreValuesWeakEqualWithPrecision(1.0, 3.0, 3));
        }
    }
}
