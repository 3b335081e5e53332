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

        // Started as 043's StarterLizenzAssistent starts it, the assistant builds its wizard; the
        // tooltip on the code page is behind the component's licence check, which refuses, and
        // Main shows that refusal (traced here, then the waiting message box is closed by kill).
        [Fact]
        public void StartWithStarterArgumentsEndsWithLicenceRefusal()
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "P129", "fenbefen.xml");
            var psi = new ProcessStartInfo("mono", $"--trace=E:System.ComponentModel.LicenseException \"{Exe}\" \"ABCDE-KEY\" \"{config}\" de")
            {
                UseShellExecute = false,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            var trace = new System.Text.StringBuilder();
            using (var seen = new System.Threading.ManualResetEventSlim())
            using (var p = new Process { StartInfo = psi })
            {
                DataReceivedEventHandler read = (s, e) =>
                {
                    lock (trace)
                    {
                        trace.AppendLine(e.Data);
                        if (trace.ToString().Contains("Program.Main"))
                            seen.Set();
                    }
                };
                p.OutputDataReceived += read;
                p.ErrorDataReceived += read;
                p.Start();
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                bool refused = seen.Wait(60000);
                if (!p.HasExited)
                    p.Kill();
                p.WaitForExit();
                string text;
                lock (trace)
                    text = trace.ToString();
                Assert.True(refused, text);
                Assert.Contains("C1SuperTooltip License Not Found", text);
                Assert.Contains("FenbeFen.FrmMain..ctor", text);
            }
        }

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

        // A Chinese help file "zh-CHN.helng" beside the program sets a Chinese user interface; the
        // assistant still starts and reads its arguments: a configuration file that does not exist
        // ends it with code 11.
        [Fact]
        public void ChineseHelpFileBesideTheProgramStillStarts()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p129-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            try
            {
                foreach (string name in new[] { "FenbeFen.exe", "FenbeFen.exe.config", "FenbeFen.dll.config" })
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(dir, name));
                File.WriteAllText(Path.Combine(dir, "zh-CHN.helng"), "");
                var psi = new ProcessStartInfo("mono", $"\"{Path.Combine(dir, "FenbeFen.exe")}\" \"ABCDE-KEY\" \"{Path.Combine(dir, "fehlt.xml")}\"")
                {
                    UseShellExecute = false,
                };
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                psi.EnvironmentVariables["MONO_PATH"] = AppDomain.CurrentDomain.BaseDirectory;
                using (var p = Process.Start(psi))
                {
                    bool ended = p.WaitForExit(30000);
                    if (!ended)
                        p.Kill();
                    Assert.True(ended, "FenbeFen did not end");
                    Assert.Equal(11, p.ExitCode);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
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

        // Main looks for the /reset switch with "/-" as switch marks and ':' before a value.
        [Fact]
        public void ResetSwitchRules()
        {
            Assert.True(new ArgParser(new[] { "ABCDE-KEY", "fenbefen.xml", "de", "/reset" }, "/-", ':').Exists("reset"));
            Assert.False(new ArgParser(new[] { "reset" }, "/-", ':').Exists("reset"));
            Assert.False(new ArgParser(new[] { "/Reset" }, "/-", ':').Exists("reset"));

            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "de\r\n/reset\r\n");
                Assert.True(new ArgParser(new[] { "@" + file }, "/-", ':').Exists("reset"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
