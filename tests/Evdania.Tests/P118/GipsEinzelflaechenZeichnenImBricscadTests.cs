using System;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Xunit;

namespace Evdania.Tests.P118
{
    /// <summary>
    /// Single areas without geometry on the BricsCAD stand-in (118's build, in its own application domain as
    /// GipsObjektbefehleImBricscadTests drives it): P086's model with F1 on H1 and F2 on H2, both of kind Gewässerfläche,
    /// opened as a GIPS project whose drawing holds the template's area symbols: each area is drawn with the standard
    /// configuration of its GIPS kind (OhneGeometrie), as its symbol at its pipe on that configuration's layer.
    /// </summary>
    public class GipsEinzelflaechenZeichnenImBricscadTests
    {
        [Fact]
        public void Einzelflaechen_ohne_Geometrie_als_Symbol_an_ihrer_Haltung()
        {
            string tests = Path.GetDirectoryName(typeof(GipsEinzelflaechenZeichnenImBricscadTests).Assembly.Location);
            string bin = Path.GetFullPath(Path.Combine(tests, "..", "..", "..", "..", "118_EvdaniaGips", "bin", "Debug"));
            string dir = Path.Combine(Path.GetTempPath(), "p118-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ExtranSystem system = P086.ModellJobsTests.Modell();
            FlaecheDO f2 = system.CreateEntity<FlaecheDO>();
            f2.Name = "F2";
            f2.Haltung = "H2";
            f2.Groesse = 0.2;
            foreach (FlaecheDO flaeche in system.GetList<FlaecheDO>())
                flaeche.Flaechentyp = EFlaechentyp.Gewaesserflaeche;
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

                Assert.Equal(new[] { "F1 Std. OhneGeometrie BlockReference GIPS_F_OHNEGEOMETRIE", "F2 Std. OhneGeometrie BlockReference GIPS_F_OHNEGEOMETRIE" },
                    host.Einzelflaechen(datei));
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
