using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Evdania.Tests.P074
{
    /// <summary>
    /// The hub's helper run from its start as the hub's self update starts it:
    /// install "&lt;msi&gt;" "&lt;hub folder&gt;" [--msi-hash HEX].
    /// </summary>
    public class HelperInstallTests
    {
        private static readonly string HelperDll = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "074_evdaniaHubHelperCommands", "bin", "Debug", "evdania.Hub.Helper.dll"));

        private static int RunHelper(string arguments)
        {
            var start = new ProcessStartInfo("dotnet", $"\"{HelperDll}\" {arguments}")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (var process = Process.Start(start))
            {
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(120000));
                return process.ExitCode;
            }
        }

        private static string Msi()
        {
            var msi = Path.Combine(Path.GetTempPath(), "p074-hub.msi");
            File.WriteAllText(msi, "hub");
            return msi;
        }

        [Fact]
        public void Install_MsiMitAndererPruefsumme_WirdNichtInstalliert()
        {
            Assert.Equal(7, RunHelper($"install \"{Msi()}\" \"{Path.GetTempPath()}\" --msi-hash 00AB"));
        }

        [Fact]
        public void Install_OhneMsiDatei_MeldetUngueltigeArgumente()
        {
            Assert.Equal(2, RunHelper($"install \"{Msi()}.fehlt\" \"{Path.GetTempPath()}\""));
        }
    }
}
