using System;
using System.IO;
using Xunit;

namespace Evdania.Tests.P118
{
    /// <summary>
    /// The BricsCAD build's terrain model (118's Hoehenmodell), in an application domain of its own as BricscadPluginTests
    /// loads the plug-in: one triangle (0,0,100), (10,0,110), (0,10,120), the plane z = 100 + x + 2y.
    /// </summary>
    public class HoehenmodellImBricscadTests
    {
        /// <summary>A point inside the triangle gets the plane's height; one in the bounding box but outside the triangle none.</summary>
        [Fact]
        public void Hoehe_ausserhalb_des_Dreiecks_im_Rechteck_ist_leer()
        {
            string bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(HoehenmodellImBricscadTests).Assembly.Location),
                "..", "..", "..", "..", "118_EvdaniaGips", "bin", "Debug"));
            AppDomain domain = AppDomain.CreateDomain("BricsCAD", null, new AppDomainSetup { ApplicationBase = bin });
            try
            {
                var host = (BricscadHost.Hoehenmodelle)domain.CreateInstanceFromAndUnwrap(typeof(BricscadHost.Hoehenmodelle).Assembly.Location, typeof(BricscadHost.Hoehenmodelle).FullName);

                double?[] hoehen = host.Hoehen(new double[] { 0, 0, 100, 10, 0, 110, 0, 10, 120 }, new double[] { 2, 3, 9, 9 });

                Assert.Equal(108, hoehen[0].Value, 6);
                Assert.Null(hoehen[1]);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
