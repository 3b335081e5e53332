using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Evdania.Tests.P098
{
    public class ProtokollOrtTests
    {
        // The problem report (090 SupportMail, Extras > Problembericht > Senden) attaches the logs it finds as
        // <user's data folder>/<company>/HE-Viewer.log: HE-Viewer.exe (ending at its tooltip licence) writes its log
        // there, not into the folder it was started from.
        [Fact]
        public void ViewerSchreibtSeinProtokollDorthinWoDerProblemberichtEsSucht()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p098p-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HE-Viewer.exe") + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    WorkingDirectory = dir,
                };
                psi.EnvironmentVariables["XDG_DATA_HOME"] = dir;
                using (var p = Process.Start(psi))
                {
                    var fehler = p.StandardError.ReadToEndAsync();
                    p.StandardOutput.ReadToEnd();
                    Assert.True(p.WaitForExit(120000));
                    fehler.Wait();
                }

                // The viewer's company name is its assembly's (HE-Viewer), as HelperClassGeneral.CompanyName takes it.
                Assert.Contains("Start with pipeOrTempFile", File.ReadAllText(Path.Combine(dir, "HE-Viewer", "HE-Viewer.log")));
                Assert.Empty(Directory.GetFiles(dir, "*.log"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
