using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using Google.Protobuf;
using Xunit;

namespace Evdania.Tests.P121
{
    /// <summary>
    /// The hub's command line (its net8.0 build) run from its start as a process, as a product or
    /// the hub's installer starts it.
    /// </summary>
    public class HubCliTests
    {
        private const string PipeName = "evdania.Hub.UI.Services.NamedPipeIpcServer";

        private static readonly string CliDll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "121_evdaniaHubUI", "bin", "Debug", "net8.0", "evdania.Hub.UI.dll"));

        private static (int ExitCode, string Output) RunCli(string arguments)
        {
            var start = new ProcessStartInfo("dotnet", $"\"{CliDll}\" {arguments}")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            start.EnvironmentVariables["NO_COLOR"] = "1";
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                Assert.True(process.WaitForExit(120000), "CLI did not end: " + arguments);
                return (process.ExitCode, output.Result + error.Result);
            }
        }

        [Fact]
        public async Task Search_MitLaufendemHub_GibtGefundeneUpdatesAlsFlags()
        {
            string product = null, version = null;
            bool force = false;
            // The pipe exists before the command line starts, so it cannot look for the hub too early.
            var server = new NamedPipeServerStream(PipeName, PipeDirection.InOut, 1);
            var hub = Task.Run(() =>
            {
                // The running hub's side of the exchange: request in, answer out.
                using (var pipe = server)
                {
                    pipe.WaitForConnection();
                    var input = new CodedInputStream(pipe);
                    product = input.ReadString();
                    version = input.ReadString();
                    force = input.ReadBool();
                    var output = new CodedOutputStream(pipe);
                    output.WriteBool(true);
                    output.WriteBool(true);
                    output.WriteInt32(3);
                    output.WriteInt32(1);
                    output.WriteBool(true);
                    output.Flush();
                    // Wait until the command line has read the answer and closed its end.
                    while (pipe.Read(new byte[1], 0, 1) > 0)
                    {
                    }
                }
            });

            var (exitCode, _) = RunCli("search Gips -v 8.5 -f");

            Assert.Same(hub, await Task.WhenAny(hub, Task.Delay(60000)));
            await hub;
            Assert.Equal(("Gips", "8.5", true), (product, version, force));
            Assert.Equal(4 | 8, exitCode);
        }

        [Fact]
        public void Search_OhneLaufendenHub_MeldetFehlgeschlageneSuche()
        {
            var (exitCode, _) = RunCli("search Gips");

            Assert.Equal(1, exitCode);
        }

        [Theory]
        [InlineData("install setup.msi Gips", "VERSION")]
        [InlineData("autostart maybe", "Boolean")]
        [InlineData("start --msi-exit-code", "msi-exit-code")]
        [InlineData("cache-rights --set x", "x")]
        public void Befehl_MitFehlenderOderFalscherAngabe_EndetMitFehlermeldung(string arguments, string named)
        {
            var (exitCode, output) = RunCli(arguments);

            Assert.Equal(-1 & 0xFF, exitCode & 0xFF);
            Assert.Contains("Error", output);
            Assert.Contains(named, output);
        }

        [Fact]
        public void Install_MitVorhandenerDatei_EndetOhneAdminrechteUnterLinuxMitUnbekanntemFehler()
        {
            // The install command checks for admin rights first; that check needs Windows, so here
            // the command ends in its error branch with UnknownError (32).
            var file = Path.Combine(Path.GetTempPath(), "p121-setup.msi");
            File.WriteAllText(file, "");

            var (exitCode, _) = RunCli($"install \"{file}\" Gips 8.5.1");

            Assert.Equal(32, exitCode);
        }

        [Theory]
        [InlineData("autostart true")]
        [InlineData("cache-rights --set")]
        public void Befehl_MitGutenAngaben_ScheitertUnterLinuxAnDerAdminPruefung(string arguments)
        {
            // Both commands first check for admin rights, which needs Windows.
            var (exitCode, output) = RunCli(arguments);

            Assert.Equal(255, exitCode);
            Assert.Contains("Windows Principal", output);
        }
    }
}
