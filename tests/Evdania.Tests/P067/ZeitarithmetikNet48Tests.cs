using System;
using Evdania.Basestructures;
using Xunit;

namespace Evdania.Tests.P067
{
    public class ZeitarithmetikNet48Tests
    {
        [Fact]
        public void SecondsRoundToWholeMillisecondsAwayFromZero()
        {
            var start = new DateTime(2024, 1, 1, 0, 0, 0);
            Assert.Equal(start.AddMilliseconds(1001), start.AddSecondsNet48(1.0006));
            Assert.Equal(start.AddMilliseconds(1000), start.AddSecondsNet48(1.0004));
            Assert.Equal(start.AddMilliseconds(-1001), start.AddSecondsNet48(-1.0006));
            Assert.Throws<ArgumentOutOfRangeException>(() => start.AddSecondsNet48(1e13));

            var span = TimeSpan.FromMinutes(90);
            Assert.Equal(5400.0, span.TotalSecondsNet48(), 9);
            Assert.Equal(1.5, span.TotalHoursNet48(), 12);
        }
    }
}
