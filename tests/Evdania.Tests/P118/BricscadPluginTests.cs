using System;
using System.IO;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P118
{
    /// <summary>
    /// The BricsCAD build of the plug-in (118) loaded as the host loads it, on the BricsCAD stand-in. Its assemblies bear the
    /// names of the AutoCAD build's (Evdania.Gips, Evdania.Gips.Acad), which this project references: it runs in an
    /// application domain of its own, based in 118's output folder, driven there by tests/BricscadHost (an assembly that
    /// names none of the project's, as this one, loaded there, would load them from its own folder).
    /// </summary>
    public class BricscadPluginTests
    {
        private static readonly string Bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(BricscadPluginTests).Assembly.Location),
            "..", "..", "..", "..", "118_EvdaniaGips", "bin", "Debug"));

        /// <summary>The plug-in loaded and GIPS started (gips_start) in the BricsCAD domain; the job then runs there.</summary>
        private static void ImBricscad(Action<BricscadHost.BricscadHost, string[]> job)
        {
            string benutzerOrdner = Path.Combine(Path.GetTempPath(), "p118-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            AppDomain domain = AppDomain.CreateDomain("BricsCAD", null, new AppDomainSetup { ApplicationBase = Bin });
            try
            {
                var host = (BricscadHost.BricscadHost)domain.CreateInstanceFromAndUnwrap(typeof(BricscadHost.BricscadHost).Assembly.Location, typeof(BricscadHost.BricscadHost).FullName);
                job(host, host.LadenUndStarten(Path.Combine(Path.GetTempPath(), "p056-editor"),
                    Path.GetDirectoryName(typeof(BricscadPluginTests).Assembly.Location), benutzerOrdner));
            }
            finally
            {
                AppDomain.Unload(domain);
                if (Directory.Exists(benutzerOrdner))
                    Directory.Delete(benutzerOrdner, true);
            }
        }

        [Fact]
        public void Plugin_laden_und_starten_im_Demomodus()
        {
            ImBricscad((host, befehle) =>
            {
                Assert.Equal(Path.Combine(Bin, "Evdania.Gips.dll"), host.PluginOrt);
                Assert.Contains("gips_opendirect", befehle);
                Assert.Contains("gips_lsExport", befehle);
                Assert.True(befehle.Length > 300);
                Assert.True(host.Demo);
                Assert.True(host.Viewer);
            });
        }

        /// <summary>A pick in the drawing from a GIPS dialog: the plug-in's user32 calls (SetFocus) reach the stand-in its folder holds.</summary>
        [Fact]
        public void Punkt_aus_einem_Dialog_in_der_Zeichnung_waehlen()
        {
            ImBricscad((host, befehle) => Assert.Equal(new double?[] { 3500010, 5600020 }, host.PunktWaehlen(3500010, 5600020)));
        }

        /// <summary>The parcel import from a shapefile (081's, built for BricsCAD): the parcel is assigned to the pipe it names.</summary>
        [Fact]
        public void Flurstuecke_werden_aus_einer_Shapedatei_importiert()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p118-shp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string shp = Path.Combine(dir, "flurstuecke.shp");
                var flurstueck = new GeometryFactory().CreatePolygon(new[] { new Coordinate(0, 0), new Coordinate(30, 0), new Coordinate(30, 20), new Coordinate(0, 0) });
                NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(new[] { new Feature(flurstueck, new AttributesTable { { "Name", "F_7" }, { "RegenAnsch", "H1" } }) }, shp);

                ImBricscad((host, befehle) => Assert.Equal(new[] { "H1" }, host.FlurstueckeImportieren(shp)));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
