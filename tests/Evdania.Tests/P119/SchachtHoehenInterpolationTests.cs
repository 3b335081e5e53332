using System.Collections.Generic;
using System.Reflection;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The ground elevation of a manhole interpolated between two picked neighbours (CmdSchachtHoehenInterpolation, two
    /// picks): a manhole lying 10 m behind the first neighbour (100 m) seen from the second (10 m further on, 101 m) is
    /// extrapolated to 99 m.
    /// </summary>
    public class SchachtHoehenInterpolationTests
    {
        [Fact]
        public void Schacht_hinter_dem_ersten_Nachbarn_wird_extrapoliert()
        {
            var schacht = new SchachtDO { Geometry = new Point(-10, 0) };
            var nachbarn = new List<KnotenDO>
            {
                new SchachtDO { Geometry = new Point(0, 0), Gelaendehoehe = 100 },
                new SchachtDO { Geometry = new Point(10, 0), Gelaendehoehe = 101 },
            };

            object hoehe = typeof(CmdSchachtHoehenInterpolation).GetMethod("ZweiSchachtInterpolation", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { schacht, nachbarn });

            Assert.Equal(99, (double)hoehe, 6);
        }
    }
}
