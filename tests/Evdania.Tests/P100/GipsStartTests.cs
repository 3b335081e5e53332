using System;
using System.Diagnostics;
using System.IO;
using Gips.Start;
using Microsoft.Win32;
using Xunit;

namespace Evdania.Tests.P100
{
    /// <summary>
    /// The launcher's jobs (it runs beside the WPF stand-ins of stubs/WpfMono; its window is not shown): the per-machine
    /// configuration, an installed host found through its registry entry (a key the test makes, pointing at a folder
    /// the test makes), the start script gips.exe writes for a drawing and hands to the host, and the stored default
    /// host (/s).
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
        /// gips.exe &lt;drawing&gt; with a stored default host: gips.exe writes the start script (the GIPS library loaded,
        /// the start commands, then the drawing handed to GIPS with its backslashes doubled for the LISP string) and
        /// starts the host's program with the parameters and /b and the script. The host's program is a stand-in the
        /// test makes (acad.exe, a shell script that keeps what it is given, then stays open a moment as a host does:
        /// gips.exe first waits for it to be idle, which fails for a host already ended); the script is gone when it has ended.
        /// </summary>
        [Fact]
        public void Start_mit_Zeichnung_schreibt_das_Startskript_fuer_den_Host()
        {
            string host = Path.Combine(dir, "acad.exe");
            File.WriteAllText(host, "#!/bin/sh\nprintf '%s\\n' \"$@\" > args.txt\nfor a in \"$@\"; do s=\"$a\"; done\ncp \"$s\" script.txt\nsleep 2\n");
            Assert.Equal(0, Run("/bin/chmod", $"+x \"{host}\""));
            File.WriteAllText(Path.Combine(dir, "plan.dwg"), "");
            Assert.True(new Config().SetStart("ACADTEST"));

            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "..", "..", "..", "..", "100_GipsStart", "bin", "Debug", "gips.exe"));
            // A Windows-style path (MONO_IOMAP finds the file) shows the doubling of the backslashes.
            Assert.Equal(0, Run("mono", $"\"{exe}\" \"{dir}\\plan.dwg\""));

            string gips = Path.Combine(Path.GetDirectoryName(exe), @"AutoCAD\Evdania.Gips.dll");
            Assert.Equal(new[]
            {
                $"_NETLOAD \"{gips}\"",
                "gips_start",
                $"(c:gips_setdirectfile \"{dir}\\\\plan.dwg\")",
                "gips_opendirect",
            }, File.ReadAllLines(Path.Combine(dir, "script.txt")));
            string[] args = File.ReadAllLines(Path.Combine(dir, "args.txt"));
            Assert.Equal(new[] { "/nologo", "/b", Path.Combine(dir, "tmp", Path.GetFileNameWithoutExtension(args[2]) + ".scr") }, args);
            Assert.False(File.Exists(args[2]));
        }

        /// <summary>Runs a program in the test's folder (its temporary files in tmp/ there) and gives its exit code.</summary>
        private int Run(string program, string arguments)
        {
            Directory.CreateDirectory(Path.Combine(dir, "tmp"));
            var psi = new ProcessStartInfo(program, arguments) { UseShellExecute = false, WorkingDirectory = dir };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["TMPDIR"] = Path.Combine(dir, "tmp");
            using (Process p = Process.Start(psi))
            {
                if (!p.WaitForExit(60000))
                {
                    p.Kill();
                    p.WaitForExit(10000);
                    Assert.Fail(program + " did not end within a minute.");
                }
                return p.ExitCode;
            }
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
