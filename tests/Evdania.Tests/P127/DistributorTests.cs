using System.Threading;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Evdania.VerteiltesRechnen.Core;
using Xunit;
using DistributorService = Evdania.VerteiltesRechnen.Distributor.Distributor;

namespace Evdania.Tests.P127
{
    // The distributor and the calculation service share process-wide settings and the job list.
    [Collection("VerteiltesRechnen")]
    public class DistributorTests
    {
        /// <summary>
        /// A distributor as the service makes it, on this machine, with its stage in a new temp folder.
        /// </summary>
        private static DistributorService NewDistributor()
        {
            GlobalSettings.Instance.IsDistributor = true;
            GlobalSettings.Instance.Distributor.Name = "localhost";
            GlobalSettings.Instance.IsLocalOnly = false;
            GlobalSettings.Instance.Distributor.StageDirectory = Path.Combine(Path.GetTempPath(), "vr-stage-" + Guid.NewGuid());
            // The worker's port: a free one, where nobody answers the upload of a job.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            GlobalSettings.Instance.Worker.Port = (uint)((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return new DistributorService();
        }

        private static void Queue(DistributorService d, Guid jobId, string version)
        {
            d.CreateJob(Guid.Empty, jobId, @"C:\Modelle\netz.idbf", EParameterTyp.Extran, "Regen 1", "anna", null,
                        "netz_erg.idbf", null, new List<string>(), false, 0, version, null);
        }

        [Fact]
        public void QueuedJobGoesToAReadyWorkerWithItsVersionAndTakesTheReportedState()
        {
            DistributorService d = NewDistributor();
            Guid jobId = Guid.NewGuid(), otherVersion = Guid.NewGuid();
            Queue(d, jobId, "8.3");
            Queue(d, otherVersion, "9.1");

            JobInfo job = d.GetJobList().Single(j => j.JobId == jobId);
            Assert.Equal(EJobState.Neu, job.Status);
            Assert.Equal(GlobalSettings.Instance.CreateLocalFilename(jobId, "netz.idbf"), job.LocalIdbf);

            // A worker that signed on is not ready yet; once it reports ready it gets the job that
            // fits its installed version.
            d.LogOn("localhost", "8.3.1", "-", "-");
            Assert.Equal(EJobState.Neu, job.Status);
            d.ReportState("localhost", EMachineState.Ready);

            Assert.Equal(EJobState.InArbeit, job.Status);
            Assert.Equal("localhost", job.ExecutingMachine);
            Assert.Equal(EJobState.Neu, d.GetJobList().Single(j => j.JobId == otherVersion).Status);
            Assert.Equal(EMachineState.FileTransfer, d.GetMachineList().Single(w => w.MachineName == "localhost").MachineState);

            // The worker reports the end of the job.
            d.ReportJobState(new JobInfo { JobId = jobId, Status = EJobState.Fertig, ExitCode = 0, FileSizeErgebnis = 2.5 });
            Assert.Equal(EJobState.Fertig, job.Status);
            Assert.Equal(2.5, job.FileSizeErgebnis);

            // Priorities stay within 0..10.
            for (int i = 0; i < 12; i++) d.PrioInc(otherVersion);
            Assert.Equal(10, d.GetJobList().Single(j => j.JobId == otherVersion).Priority);

            // The upload to the worker starts two seconds after on a thread of its own; it ends here (nobody
            // answers), so it cannot reach the calculation service a later test hosts.
            Thread.Sleep(4000);
        }

        [Fact]
        public void FilesTravelIntoTheJobFolderAndResultsBackOut()
        {
            DistributorService d = NewDistributor();
            Guid jobId = Guid.NewGuid();
            Queue(d, jobId, "8.3");
            JobInfo job = d.GetJobList().Single(j => j.JobId == jobId);

            byte[] idbf = Encoding.ASCII.GetBytes("Netzdaten");
            d.UploadFile(new FileUploadMessage { Filename = @"C:\Modelle\netz.idbf", JobId = jobId, FileByteStream = new MemoryStream(idbf) });
            Assert.Equal(idbf, File.ReadAllBytes(job.LocalIdbf));

            File.WriteAllText(job.LocalResultIdbf, "Ergebnis");
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(job.LocalResultIdbf), "netz.log"), "Protokoll");

            // Inside an operation, as the host runs it: the streams close when the operation completes.
            var context = new CoreWCF.OperationContext(null);
            CoreWCF.OperationContext.Current = context;
            try
            {
                FileDownloadReturnMessage result = d.DownloadResultIdbf(new ResultIdbfDownloadMessage { JobId = jobId });
                FileDownloadReturnMessage log = d.DownloadFile(new FileDownloadMessage { Filename = "netz.log", JobId = jobId });
                FileDownloadReturnMessage missing = d.DownloadFile(new FileDownloadMessage { Filename = "fehlt.txt", JobId = jobId });

                Assert.Equal("netz_erg.idbf", result.DownloadedFilename);
                Assert.Equal("Ergebnis", new StreamReader(result.FileByteStream).ReadToEnd());
                Assert.Equal("Protokoll", new StreamReader(log.FileByteStream).ReadToEnd());
                Assert.Equal(0, missing.FileByteStream.Length);
                // An unknown job has no files.
                Assert.Null(d.DownloadFile(new FileDownloadMessage { Filename = "netz.log", JobId = Guid.NewGuid() }));
                context.Complete();
                Assert.False(result.FileByteStream.CanRead);
            }
            finally
            {
                CoreWCF.OperationContext.Current = null;
            }
        }
    }
}
