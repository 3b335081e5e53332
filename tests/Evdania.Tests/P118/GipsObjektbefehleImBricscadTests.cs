using System;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Xunit;

namespace Evdania.Tests.P118
{
    /// <summary>
    /// The object commands on the BricsCAD stand-in (118's build, in an application domain of its own as
    /// BricscadPluginTests loads it): on the project of P119's GipsJobsTests (P086's model), gips_neuAuslassschacht makes an
    /// outlet at the point picked and opens its dialog; gips_objectdialog opens the dialog of the manhole picked. The
    /// project's SQLite database opens there (the domain uses the test process's SQLite).
    /// </summary>
    public class GipsObjektbefehleImBricscadTests
    {
        [Fact]
        public void Auslass_anlegen_und_Objektdialog_des_Schachts()
        {
            string tests = Path.GetDirectoryName(typeof(GipsObjektbefehleImBricscadTests).Assembly.Location);
            string bin = Path.GetFullPath(Path.Combine(tests, "..", "..", "..", "..", "118_EvdaniaGips", "bin", "Debug"));
            string dir = Path.Combine(Path.GetTempPath(), "p118-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.Delete(system.GetByName<FlaecheDO>("F1"));
            string datei = Path.Combine(dir, "netz.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            system.SaveModelDatabase();
            system.Close();
            string altesVerzeichnis = Environment.CurrentDirectory;
            AppDomain domain = AppDomain.CreateDomain("BricsCAD", null, new AppDomainSetup { ApplicationBase = bin });
            try
            {
                var host = (BricscadHost.BricscadHost)domain.CreateInstanceFromAndUnwrap(typeof(BricscadHost.BricscadHost).Assembly.Location, typeof(BricscadHost.BricscadHost).FullName);
                host.LadenUndStarten(Path.Combine(Path.GetTempPath(), "p056-editor"), tests, Path.Combine(dir, "host") + Path.DirectorySeparatorChar);

                string[] ergebnis = host.Objektbefehle(datei, 3500020, 5600040, "S2");

                Assert.Equal(new[] { "A1 3500100 5600000", "A2_Neu 3500020 5600040", "0 1", "1 2" }, ergebnis);
            }
            finally
            {
                AppDomain.Unload(domain);
                // Opening the project made its folder the process's working folder.
                Environment.CurrentDirectory = altesVerzeichnis;
                Directory.Delete(dir, true);
            }
        }
    }
}
