using System;
using System.IO;
using Gips.Start;
using Microsoft.Win32;
using Xunit;

namespace Evdania.Tests.P100
{
    /// <summary>
    /// The launcher's headless jobs (its window is WPF, which Mono lacks): the per-machine configuration, an
    /// installed host found through its registry entry (a key the test makes, pointing at a host script the
    /// test makes), the start script written for a drawing, and the stored default host (/s).
    /// </summary>
    public class GipsStartTests : IDisposable
    {
        private const string RegPath = @"SOFTWARE\EvdaniaTests\P100\AutoCAD";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p100-" + Guid.NewGuid().ToString("N"));
        private readonly string configFile;
        private readonly string backup;

        public GipsStartTests()
        {
            Directory.CreateDirectory(dir);
            // The folder Config keeps its copy in: CommonApplicationData\evdania\GIPS\<major.minor>.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "evdania", "GIPS", typeof(StartGips).Assembly.GetName().Version.ToString(2));
            Directory.CreateDirectory(folder);
            configFile = Path.Combine(folder, "Gips.Start.config.xml");
            backup = configFile + ".p100";
            if (File.Exists(configFile))
                File.Move(configFile, backup);
            File.WriteAllText(configFile,
                "<Gipsstartdefinition><Start></Start><Autodesk><Acad><Versions>" +
                Version("AutoCAD Test", "ACADTEST", RegPath) +
                Version("BricsCAD Test", "BRXTEST", @"SOFTWARE\EvdaniaTests\P100\NichtInstalliert") +
                "</Versions></Acad></Autodesk></Gipsstartdefinition>");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegPath))
                key.SetValue("AcadLocation", dir);
            // Config's reading calls into Program (for an entry with a Language), and Program holds the WPF window,
            // whose type Mono cannot load: the first read fails as Mono compiles it, later reads run without that call.
            try { new Config(); }
            catch (TypeLoadException) { }
        }

        private static string Version(string name, string nickname, string regPath) =>
            $"<Version Visible=\"True\"><Name>{name}</Name><Nickname>{nickname}</Nickname><RegPath>{regPath}</RegPath>" +
            "<RegKey>AcadLocation</RegKey><AdditionalParameters><Parameter>/nologo</Parameter></AdditionalParameters>" +
            @"<Gips><Libarys><Libary>AutoCAD\Evdania.Gips.dll</Libary></Libarys>" +
            "<Commands><Command>gips_start</Command></Commands></Gips></Version>";

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\EvdaniaTests", false);
            File.Delete(configFile);
            if (File.Exists(backup))
                File.Move(backup, configFile);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The start reads the hosts of the configuration: every visible one is listed for the window, only the one
        /// whose registry entry exists is installed, with its folder from the registry, its parameters, the GIPS
        /// library beside gips.exe and its start commands; it is startable once its program file is there.
        /// (StartGips.Run, which writes the script from these, cannot load under Mono: it first closes the WPF
        /// window that Program holds.)
        /// </summary>
        [Fact]
        public void Start_findet_den_installierten_Host_ueber_die_Registrierung()
        {
            File.WriteAllText(Path.Combine(dir, "acad.exe"), "");

            var config = new Config();
            Assert.Equal(new[] { "AutoCAD Test", "BricsCAD Test" }, config.ListPossibleACVersions);
            Assert.Equal(2, config.AllACVersions.Count);
            ACVersion acad = Assert.Single(config.ACVersions);
            Assert.Equal("ACADTEST", acad.Nickname);
            Assert.Equal(dir, acad.Location);
            Assert.Equal(new[] { "/nologo" }, acad.AdditionalParameter);
            Assert.Equal(new[] { Path.Combine(System.Windows.Forms.Application.StartupPath, @"AutoCAD\Evdania.Gips.dll") }, acad.GipsLibarys);
            Assert.Equal(new[] { "gips_start" }, acad.StartCommands);
            Assert.True(acad.IsStartable);
        }

        /// <summary>
        /// gips.exe /s: an installed host's nickname becomes the default a later start reads; an unknown or
        /// not installed one is refused and leaves it; "none" clears it.
        /// </summary>
        [Fact]
        public void Standardprogramm_setzen_gilt_fuer_den_naechsten_Start()
        {
            Assert.True(new Config().SetStart("ACADTEST"));
            Assert.Equal("ACADTEST", new Config().GetStart());

            Assert.False(new Config().SetStart("BRXTEST"));
            Assert.False(new Config().SetStart("ACAD2099"));
            Assert.Equal("ACADTEST", new Config().GetStart());

            Assert.True(new Config().SetStart("none"));
            Assert.Equal("", new Config().GetStart());
        }
    }
}
