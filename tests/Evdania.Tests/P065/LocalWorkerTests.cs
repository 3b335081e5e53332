using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Evdania.VerteiltesRechnen.BerechnungService;
using Evdania.VerteiltesRechnen.Core;
using Microsoft.CSharp;
using Xunit;

namespace Evdania.Tests.P065
{
    [Collection("VerteiltesRechnen")]
    public class LocalWorkerTests
    {
        // Stands in for the calculation kernel extran.exe: writes its arguments and folder, ends with 3.
        private const string FakeExtran = @"
[assembly: System.Reflection.AssemblyFileVersion(""8.3.1.0"")]
class Extran
{
    static int Main(string[] args)
    {
        System.Threading.Thread.Sleep(1000);
        System.IO.File.WriteAllLines(""aufruf.txt"", args);
        System.IO.File.AppendAllText(""aufruf.txt"", System.Environment.CurrentDirectory);
        return 3;
    }
}";

        [Fact]
        public void QueuedJobRunsTheCalculationWithItsCommandLineAndReportsItsEnd()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vr-worker-" + Guid.NewGuid());
            string he = Path.Combine(dir, "he");
            string modell = Path.Combine(dir, "modell");
            Directory.CreateDirectory(he);
            Directory.CreateDirectory(modell);
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(he, "extran.exe") }, FakeExtran);
            Assert.False(compiled.Errors.HasErrors);
            string idbf = Path.Combine(modell, "netz.idbf");
            File.WriteAllText(idbf, "Netzdaten");

            // A calculation machine without distributor: local-only, the kernel in its HE folder.
            LocalWorker.Close();
            GlobalSettings.Instance.IsDistributor = false;
            GlobalSettings.Instance.Distributor.Name = string.Empty;
            GlobalSettings.Instance.IsLocalOnly = true;
            GlobalSettings.Instance.Worker.HE7Path = he;
            GlobalSettings.Instance.Worker.HEPath2 = string.Empty;
            // The list is kept between starts; this machine's list begins empty.
            File.Delete(InterneJobListe.FileName);
            var worker = new LocalWorker();
            var states = new List<EJobState>();
            try
            {
                Assert.Equal("8.3.1.0", worker.GetHE7Version());
                Guid jobId = Guid.NewGuid();
                worker.CreateJob(Guid.Empty, jobId, idbf, EParameterTyp.Extran, "Regen 1", "anna", null, "netz_erg.idbf",
                                 null, new List<string>(), true, 0, "8.3", null);

                JobInfo job = worker.GetJobList().Single(j => j.JobId == jobId);
                Assert.Equal(EJobState.InArbeit, job.Status);
                Assert.True(worker.IsJobRunning());
                Assert.Equal(EMachineState.Working, worker.GetMachineState());

                for (int i = 0; i < 300 && worker.IsJobRunning(); i++)
                {
                    Thread.Sleep(100);
                }

                Assert.Equal(EJobState.Fertig, job.Status);
                Assert.Equal(3, job.ExitCode);
                Assert.False(worker.IsJobRunning());
                Assert.Equal(EMachineState.Ready, worker.GetMachineState());
                string[] aufruf = File.ReadAllLines(Path.Combine(modell, "aufruf.txt"));
                Assert.Equal(new[] { "-idbf:" + idbf, "-extpar:Regen 1", "-fromservice", modell }, aufruf);
            }
            finally
            {
                LocalWorker.Close();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AJobForAVersionNotInstalledWaits()
        {
            LocalWorker.Close();
            GlobalSettings.Instance.IsDistributor = false;
            GlobalSettings.Instance.Distributor.Name = string.Empty;
            GlobalSettings.Instance.IsLocalOnly = true;
            GlobalSettings.Instance.Worker.HE7Path = Path.Combine(Path.GetTempPath(), "vr-ohne-he-" + Guid.NewGuid());
            GlobalSettings.Instance.Worker.HEPath2 = string.Empty;
            // The list is kept between starts; this machine's list begins empty.
            File.Delete(InterneJobListe.FileName);
            var worker = new LocalWorker();
            try
            {
                Guid jobId = Guid.NewGuid();
                worker.CreateJob(Guid.Empty, jobId, Path.Combine(Path.GetTempPath(), "netz.idbf"), EParameterTyp.Extran, "Regen 1",
                                 "anna", null, "netz_erg.idbf", null, new List<string>(), true, 0, "8.3", null);

                Assert.Equal("-", worker.GetHE7Version());
                Assert.Equal(EJobState.Neu, worker.GetJobList().Single(j => j.JobId == jobId).Status);
                Assert.False(worker.IsJobRunning());
                Assert.False(worker.KillJob(jobId));
                Assert.True(worker.DeleteJob(jobId));
            }
            finally
            {
                LocalWorker.Close();
            }
        }
    }
}
