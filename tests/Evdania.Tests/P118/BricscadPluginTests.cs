using System;
using System.IO;
using System.Linq;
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
        [Fact]
        public void Plugin_laden_und_starten_im_Demomodus()
        {
            string bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(BricscadPluginTests).Assembly.Location),
                "..", "..", "..", "..", "118_EvdaniaGips", "bin", "Debug"));
            string benutzerOrdner = Path.Combine(Path.GetTempPath(), "p118-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            AppDomain domain = AppDomain.CreateDomain("BricsCAD", null, new AppDomainSetup { ApplicationBase = bin });
            try
            {
                var host = (BricscadHost.BricscadHost)domain.CreateInstanceFromAndUnwrap(typeof(BricscadHost.BricscadHost).Assembly.Location, typeof(BricscadHost.BricscadHost).FullName);
                string[] befehle = host.LadenUndStarten(Path.Combine(Path.GetTempPath(), "p056-editor"),
                    Path.GetDirectoryName(typeof(BricscadPluginTests).Assembly.Location), benutzerOrdner);

                Assert.Equal(Path.Combine(bin, "Evdania.Gips.dll"), host.PluginOrt);
                Assert.Contains("gips_opendirect", befehle);
                Assert.Contains("gips_lsExport", befehle);
                Assert.True(befehle.Length > 300);
                Assert.True(host.Demo);
                Assert.True(host.Viewer);
            }
            finally
            {
                AppDomain.Unload(domain);
                if (Directory.Exists(benutzerOrdner))
                    Directory.Delete(benutzerOrdner, true);
            }
        }
    }
}
