using System;
using System.Diagnostics;
using System.IO;
using FenbeFen;
using Xunit;

namespace Evdania.Tests.P129
{
    public class LizenzAssistentTests
    {
        private static string Exe => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FenbeFen.exe");

        // 043's StarterLizenzAssistent passes "<key>" "<config.xml>" <language>; here with the
        // /reset switch and a configuration file that does not exist: exit code 11, no window.
        [Fact]
        public void StartWithMissingConfigFileEndsWithCode11()
        {
            var psi = new ProcessStartInfo("mono", $"\"{Exe}\" \"ABCDE-KEY\" \"{Path.Combine(Path.GetTempPath(), "fehlt-" + Guid.NewGuid() + ".xml")}\" de /reset")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                string err = p.StandardError.ReadToEnd();
                Assert.True(p.WaitForExit(60000), "FenbeFen did not end");
                Assert.True(p.ExitCode == 11, p.ExitCode + ": " + err);
            }
        }

        // The licence engine is not here: its stand-in refuses every licence file, so preparing
        // a file names the missing file or the key that does not fit it.
        [Fact]
        public void LicenceFileIsRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p129-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            try
            {
                var lizenz = new Lizenz();
                lizenz.SetKey("ABCDE-KEY");
                lizenz.Init("de");
                lizenz.Status = new CheckStatus { Lizenzdatei = Path.Combine(dir, "fogpro.lic") };

                Assert.Contains("nicht gefunden", lizenz.Prepare());
                Assert.Equal(CheckStatus.EStatus.LizenzFehlerhaft, lizenz.Status.Status);

                File.WriteAllText(lizenz.Status.Lizenzdatei, "Lizenz");
                Assert.Contains("passt nicht", lizenz.Prepare());
                LizenzStatus st = lizenz.CheckLizenzstatus(lizenz.Status.Lizenzdatei);
                Assert.False(st.Ok);
                Assert.Contains("ungültig", lizenz.ApplyActivation("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE-FFFFF"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
