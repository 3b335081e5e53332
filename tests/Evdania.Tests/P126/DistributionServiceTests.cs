using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace Evdania.Tests.P126
{
    public class DistributionServiceTests
    {
        /// <summary>
        /// The distribution service runs on current .NET, so it is started as the program it is.
        /// </summary>
        private static string ServiceDll()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "126_EvdaniaVerteiltesRechnenDistribu")))
            {
                dir = dir.Parent;
            }
            Assert.NotNull(dir);
            return Path.Combine(dir.FullName, "126_EvdaniaVerteiltesRechnenDistribu", "bin", "Debug", "Evdania.VR.DistributionService.dll");
        }

        [Fact]
        public void WithoutLicenceTheServiceLogsTheRefusalHostsNothingAndStopsWhenAsked()
        {
            var output = new StringBuilder();
            var running = new ManualResetEventSlim(false);
            Func<string> text = () => { lock (output) return output.ToString(); };
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet", "\"" + ServiceDll() + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process service = Process.Start(start))
            {
                service.OutputDataReceived += (s, e) =>
                {
                    lock (output) output.AppendLine(e.Data);
                    if (e.Data != null && e.Data.Contains("is now running")) running.Set();
                };
                service.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                service.BeginOutputReadLine();
                service.BeginErrorReadLine();

                Assert.True(running.Wait(60000), text());
                // Ctrl+C, as an operator stops the service in the console.
                Process.Start("kill", "-INT " + service.Id).WaitForExit();
                Assert.True(service.WaitForExit(30000), text());
                service.WaitForExit();

                string log = text();
                Assert.Equal(0, service.ExitCode);
                Assert.Contains("Checking Licence", log);
                Assert.Contains("Service not licenced.", log);
                Assert.Contains("Stopping DistributionService", log);
                Assert.Contains("has stopped", log);
                Assert.DoesNotContain("Starting DistributionService", log);
            }
        }
    }
}
