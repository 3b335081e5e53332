/*
 * Acts as the client's entry point for submitting and managing calculation jobs over WCF net.tcp.
 * A lazily created singleton holds one duplex worker proxy for job and machine commands and one
 * streamed file-transfer proxy for input and result files. Nearly every public method first calls
 * OpenLocalWorker or OpenFileTransfer, which create the proxy on first use and rebuild it after a
 * fault, and then forwards the request to the service. Creating a job uploads its database, extra
 * files and control file under a fresh job id before registering it. When isLocal is set, uploads
 * are skipped and results are read or copied straight from the paths in JobInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Windows.Forms;
using Evdania.VerteiltesRechnen.Core;

namespace Evdania.VerteiltesRechnen.Client
{
    /// <summary>
    /// Multiple concurrency lets WCF dispatch callback messages to this instance without waiting
    /// for other calls on it to finish.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class JobAdmin : IStatusCallback, IDisposable
    {
        static private readonly log4net.ILog log = log4net.LogManager.GetLogger("VRClient");
        /// <summary>
        /// Duplex proxy for all job and machine commands. It is null until OpenLocalWorker runs and
        /// is reset to null when it is closed or discarded after a fault.
        /// </summary>
        private WorkerClient localWorker = null;
        /// <summary>
        /// Streamed proxy for uploads and downloads, managed the same way by OpenFileTransfer and
        /// CloseFileTransfer.
        /// </summary>
        private FileTransferClient fileTransfer = null;
        /// <summary>
        /// Copied from Einstellungen.IsLocalHost each time the worker proxy is created. UploadFile,
        /// ShowResult and CopyFile branch on it to skip the network transfer.
        /// </summary>
        private bool isLocal = false;
        private static JobAdmin theAdmin = null;
        /// <summary>
        /// HE7 install directory, read once in the constructor; ShowResult starts HE-Viewer.exe
        /// from it.
        /// </summary>
        private string pathHE7 = null;

        public static JobAdmin Instance
        {
            get
            {
                if (theAdmin == null)
                {
                    theAdmin = new JobAdmin();
                }
                return theAdmin;
            }
        }

        /// <summary>
        /// Private, so instances come only through Instance. It reads the HE7 path and logs which
        /// host the settings point at, but opens no connection yet.
        /// </summary>
        private JobAdmin()
        {
            pathHE7 = GlobalSettings.Instance.GetHE7Path();

            if (Einstellungen.Instance.IsLocalHost())
            {
                log.Debug("Using localhost");
            }
            else
            {
                log.Debug("Using distribution service " + Einstellungen.Instance.CurrentHost);
            }
        }

        /// <summary>
        /// The worker proxy needs a callback object, but this class ignores status notifications;
        /// Listener turns them into an event.
        /// </summary>
        void IStatusCallback.OnStatusChanged(JobInfo job)
        {
        }

        ~JobAdmin()
        {
            Dispose();
        }

        /// <summary>
        /// Passed to GlobalSettings.StartCalculationProcess by CheckLocalRunning.
        /// </summary>
        public bool SearchExtranInstallation { get; set; }

        /// <summary>
        /// Probes the local worker endpoint by opening and closing a throwaway proxy. Any
        /// exception, such as no listener being up yet, yields false. CheckLocalRunning's retry
        /// loop uses it.
        /// </summary>
        private bool TestLocalWorker()
        {
            try
            {
                var address = Einstellungen.Instance.CreateAddress("net.tcp://{0}:{1}/tcp/LocalWorker");
                var binding = new NetTcpBinding(SecurityMode.Transport);
                var proxy = new WorkerClient(new InstanceContext(this), binding, address);

                proxy.Open();
                proxy.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Ensures localWorker is an open proxy. A null field leads to a new proxy with
        /// 10,000,000-byte message limits. A faulted one is aborted through CloseLocalWorker and
        /// rebuilt by recursion. A proxy in any other state is left as it is, and errors while
        /// opening reach the caller.
        /// </summary>
        private void OpenLocalWorker()
        {
            if (localWorker == null)
            {
                var address = Einstellungen.Instance.CreateAddress("net.tcp://{0}:{1}/tcp/LocalWorker");
                var binding = new NetTcpBinding(SecurityMode.Transport);
                binding.MaxBufferSize = 10000000;
                binding.MaxReceivedMessageSize = 10000000;

                var context = new InstanceContext(this);
                localWorker = new WorkerClient(context, binding, address);
                localWorker.Open();
                // Refreshed on each new connection, so it follows the current host setting.
                isLocal = Einstellungen.Instance.IsLocalHost();
            }
            else if (localWorker.State == CommunicationState.Faulted)
            {
                CloseLocalWorker();
                OpenLocalWorker();
            }
        }

        /// <summary>
        /// Uses the same create-or-rebuild pattern as OpenLocalWorker. The binding streams message
        /// bodies, so files are not buffered whole. MaxReceivedMessageSize is just under
        /// uint.MaxValue, about 4 GB. Receives may take 20 minutes and sends 5.
        /// </summary>
        private void OpenFileTransfer()
        {
            if (fileTransfer == null)
            {
                var address = Einstellungen.Instance.CreateAddress("net.tcp://{0}:{1}/tcp/FileTransfer");

                var binding = new NetTcpBinding(SecurityMode.Transport);
                binding.TransferMode = TransferMode.Streamed;
                binding.MaxBufferSize = 256000;
                binding.MaxReceivedMessageSize = uint.MaxValue - 1;
                binding.ReceiveTimeout = new TimeSpan(0, 20, 0);
                binding.SendTimeout = new TimeSpan(0, 5, 0);

                fileTransfer = new FileTransferClient(binding, address);
                fileTransfer.Open();
            }
            else if (fileTransfer.State == CommunicationState.Faulted)
            {
                CloseFileTransfer();
                OpenFileTransfer();
            }

        }

        /// <summary>
        /// A faulted channel is aborted because Close on a faulted WCF channel throws. Either way
        /// the field is cleared, so the next Open call builds a new proxy.
        /// </summary>
        private void CloseLocalWorker()
        {
            if (localWorker != null)
            {
                if (localWorker.State == CommunicationState.Faulted)
                {
                    log.Debug("Closing faulted local worker.");
                    localWorker.Abort();
                }
                else
                {
                    localWorker.Close();
                }
                localWorker = null;
            }
        }

        private void CloseFileTransfer()
        {
            if (fileTransfer != null)
            {
                if (fileTransfer.State == CommunicationState.Faulted)
                {
                    log.Debug("Closing faulted file transfer.");
                    fileTransfer.Abort();
                }
                else
                {
                    fileTransfer.Close();
                }
                fileTransfer = null;
            }
        }

        /// <summary>
        /// A second call does nothing more, because each helper nulls its field after closing.
        /// </summary>
        public void Dispose()
        {
            CloseLocalWorker();
            CloseFileTransfer();
        }

        /// <summary>
        /// Acts only when the settings point at localhost and GlobalSettings reports no local
        /// service. If StartCalculationProcess returns false, it calls TestLocalWorker up to 20
        /// times, one second apart. That blocks the caller for up to about 20 seconds, and the
        /// method returns silently whether or not the worker answered.
        /// </summary>
        public void CheckLocalRunning()
        {
            if (Einstellungen.Instance.IsLocalHost())
            {
                if (!GlobalSettings.Instance.HasLocalService)
                {
                    if (!GlobalSettings.StartCalculationProcess(this.SearchExtranInstallation))
                    { 
                        var success = false;
                        int tries = 20;
                        while (!success)
                        {
                            if (tries == 0)
                            {
                                break;
                            }

                            success = TestLocalWorker();

                            if (!success)
                            {
                                Thread.Sleep(1000);
                                --tries;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Evaluation of a long-term series is forwarded to the worker by group id;
        /// LangzeitErgebnisseLoeschen below does the same for deletion.
        /// </summary>
        public void LangzeitAuswerten(Guid langzeitGroupJobId)
        {
            OpenLocalWorker();
            localWorker.LangzeitAuswertenJob(langzeitGroupJobId);
        }

        public void LangzeitErgebnisseLoeschen(Guid langzeitGroupJobId)
        {
            OpenLocalWorker();
            localWorker.LangzeitErgebnisseLoeschen(langzeitGroupJobId);
        }

        /// <summary>
        /// Registers a single job. A new Guid is made on the client, the input files are uploaded
        /// under it, and then the worker creates the job with the current Windows user name. Extra
        /// files are resolved relative to the database's directory.
        /// </summary>
        public Guid CreateJob(string databaseName, EParameterTyp parameterTyp, string parametersatz,
            string auswertungResultIdbf, string resultIdbf, List<string> moreFiles, string controlPar, short priority, string programVersion, string twAusgabedatei)
        {
            OpenLocalWorker();
            var jobId = Guid.NewGuid();

            // A FaultException from an upload or from registration is logged and the proxy
            // discarded, and the new id is returned in either case. Other exception types
            // propagate.
            try
            {
                UploadFile(jobId, databaseName);
                if (moreFiles != null)
                {
                    foreach (string file in moreFiles)
                    {
                        UploadFile(jobId, file, databaseName);
                    }
                }

                if (!string.IsNullOrEmpty(controlPar))
                {
                    UploadFile(jobId, controlPar);
                }

                localWorker.CreateJob(Guid.Empty, jobId, databaseName, parameterTyp, parametersatz, System.Environment.UserName, 
                    auswertungResultIdbf, resultIdbf, controlPar, moreFiles, isLocal, priority, programVersion, twAusgabedatei);
            }
            catch (FaultException fex)
            {
                log.Error(fex);
                // Abort rather than Close, and null the field, so the next call builds a fresh
                // channel.
                localWorker.Abort();
                localWorker = null;
            }

            return jobId;
        }

        /// <summary>
        /// Startet einen bestehenden Job neu.
        /// </summary>
        /// <param name="jobId"></param>
        public void RestartJob(Guid jobId)
        {
            OpenLocalWorker();
            localWorker.RestartJob(jobId);
        }

        /// <summary>
        /// Registers one member of a long-term series under the parent id lzJobId, with its own new
        /// Guid. It uploads nothing itself; CreateLZJob uploads the shared files under the parent
        /// id.
        /// </summary>
        public Guid CreateSingleLZJob(Guid lzJobId, string idbf, string parametersatz, int nr, string auswertungResultIdbf, 
            string resultIdbf, string controlPar, List<string> moreFiles, EParameterTyp typ = EParameterTyp.Langzeit, short priority = 5, string programVersion = "")
        {
            OpenLocalWorker();
            var jobId = Guid.NewGuid();
            localWorker.CreateLZJob(lzJobId, jobId, idbf, parametersatz, nr, System.Environment.UserName, 
                auswertungResultIdbf, resultIdbf, controlPar, moreFiles, isLocal, typ, priority, programVersion);
            return jobId;
        }

        /// <summary>
        /// Creates a series. It uploads the input files once under a new parent id, registers one
        /// child job per entry of lzNr with a result name derived from resultIdbf, and then asks
        /// the worker to run the series. For types other than Langzeit and ControlLangzeit,
        /// dauerstufe must have at least as many entries as lzNr, read in order.
        /// </summary>
        public Guid CreateLZJob(string idbf, string parametersatz, string resultIdbf, string auswertungResultIdbm, 
            List<int> lzNr, List<string> moreFiles, string controlPar, EParameterTyp typ = EParameterTyp.Langzeit, double wiederkehrzeit = 0, List<int> dauerstufe = null, short priority = 5, string programVersion = "")
        {
            OpenLocalWorker();

            // Only the bare name is kept: directory and extension are dropped, and each child gets
            // an .idbr name.
            var parentResultIdbf = Path.GetFileNameWithoutExtension(resultIdbf);

            var lzJobId = Guid.NewGuid();
            UploadFile(lzJobId, idbf);

            if (moreFiles != null)
            {
                foreach (string file in moreFiles)
                {
                    UploadFile(lzJobId, file, idbf);
                }
            }

            if (!string.IsNullOrEmpty(controlPar))
            {
                UploadFile(lzJobId, controlPar);
            }

            int lzIndex = 0;
            // Truncated, not rounded: 2.9 becomes 2.
            int tr = (int)wiederkehrzeit;
            foreach (var nr in lzNr)
            {
                string currResultIdbf;
                if (typ == EParameterTyp.Langzeit || typ == EParameterTyp.ControlLangzeit)
                {
                    // Example: resultIdbf Run.idbf with nr 7 gives Run_0007.idbr.
                    currResultIdbf = string.Format("{0}_{1:0000}.{2}", parentResultIdbf, nr, "idbr");
                }
                else
                {
                    // Example: wiederkehrzeit 100, a dauerstufe entry of 60 and nr 3 give
                    // Run_T100D060_0003.idbr. lzIndex advances only in this branch.
                    currResultIdbf = string.Format("{0}_T{1:000}D{2:000}_{3:0000}.{4}", parentResultIdbf, 
                        tr, dauerstufe[lzIndex++], nr, "idbr");
                }

                CreateSingleLZJob(lzJobId, idbf, parametersatz, nr, auswertungResultIdbm, currResultIdbf, controlPar,
                    moreFiles, typ, priority, programVersion);
            }

            // Issued only after all children are registered.
            localWorker.RunLZJob(lzJobId);

            return lzJobId;
        }

        /// <summary>
        /// Ruft die Job-Liste ab.
        /// </summary>
        /// <returns>Job-Liste.</returns>
        public List<JobInfo> GetJobList()
        {
            OpenLocalWorker();
            return localWorker.GetJobList();
        }

        /// <summary>
        /// First throws InvalidOperationException when no job has that id.
        /// </summary>
        public JobInfo GetJobInfo(Guid jobId)
        {
            OpenLocalWorker();
            return GetJobList().First(j => j.JobId == jobId);
        }

        /// <summary>
        /// The worker service decides who is an admin, and admins get the full list. Other users
        /// get the jobs whose User exactly equals their lower-cased Windows user name.
        /// </summary>
        public List<JobInfo> GetMyJobs()
        {
            var jobList = GetJobList();
            if (IsAdmin(System.Environment.UserName))
            {
                return jobList;
            }

            return jobList.Where(j => j.User == System.Environment.UserName.ToLower()).ToList();
        }

        public List<WorkerInfo> GetMachineList()
        {
            OpenLocalWorker();
            return localWorker.GetMachineList();
        }

        /// <summary>
        /// Deletes either the job whose own id matches or, when jobId is a series parent, each
        /// child that lists it as ParentJobId. A match on the job itself ends the scan; series
        /// matches continue so all children are visited. Entries owned by another user are skipped
        /// unless isAdmin is set, but they still count as found. Returns false if nothing matched
        /// or any delete returned false.
        /// </summary>
        public bool DeleteJobMaster(Guid jobId, bool isAdmin)
        {
            OpenLocalWorker();
            var result = true;
            bool found = false;
            foreach (JobInfo j in localWorker.GetJobList())
            {
                if (jobId == j.JobId)
                {
                    if (isAdmin || j.User == System.Environment.UserName.ToLower())
                    {
                        result &= DeleteJob(jobId);
                    }

                    found = true;
                    break;
                }
                else if (jobId == j.ParentJobId)
                {
                    if (isAdmin || j.User == System.Environment.UserName.ToLower())
                    {
                        result &= DeleteJob(j.JobId);
                    }

                    found = true;
                }
            }

            return result && found;
        }

        /// <summary>
        /// Deletes without an ownership check; DeleteJobMaster applies that check before calling
        /// here.
        /// </summary>
        public bool DeleteJob(Guid jobId)
        {
            OpenLocalWorker();
            return localWorker.DeleteJob(jobId);
        }

        public bool KillJob(Guid jobId)
        {
            OpenLocalWorker();
            return localWorker.KillJob(jobId);
        }

        public void SuspendJob(Guid jobId)
        {
            OpenLocalWorker();
            localWorker.SuspendJob(jobId);
        }

        public void ResumeJob(Guid jobId)
        {
            OpenLocalWorker();
            localWorker.ResumeJob(jobId);
        }

        public void PrioInc(Guid jobId)
        {
            OpenLocalWorker();
            localWorker.PrioInc(jobId);
        }

        public void PrioDec(Guid jobId)
        {
            OpenLocalWorker();
            localWorker.PrioDec(jobId);
        }

        public void SuspendService()
        {
            OpenLocalWorker();
            localWorker.SuspendService();
        }

        public void ResumeService()
        {
            OpenLocalWorker();
            localWorker.ResumeService();
        }

        public void PauseJob(Guid jobId)
        {
            OpenLocalWorker();
            localWorker.PauseJob(jobId);
        }

        public void PauseCurrentJob(int pauseMinutes)
        {
            OpenLocalWorker();
            localWorker.PauseCurrentJob(pauseMinutes);
        }

        /// <summary>
        /// Asks the worker service, so admin status reflects the server's view of the given name.
        /// </summary>
        public bool IsAdmin(string user)
        {
            OpenLocalWorker();
            return localWorker.IsAdmin(user);
        }

        /// <summary>
        /// Resolves a relative name against the directory of relativFilename when the name does not
        /// exist as given. For example, data.dat with relativFilename C:\in\model.idbf becomes
        /// C:\in\data.dat. Rooted paths, existing files and a null relativFilename leave the name
        /// unchanged.
        /// </summary>
        public string CreateFilename(string filename, string relativFilename = null)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return filename;
            }

            if (!File.Exists(filename) && !Path.IsPathRooted(filename) && relativFilename != null)
            {
                filename = Path.Combine(Path.GetDirectoryName(relativFilename), filename);
            }

            return filename;
        }

        /// <summary>
        /// Streams a file to the service under jobId. Empty names and local mode are skipped
        /// outright. A path that still does not exist after CreateFilename is skipped without any
        /// error. Only the file name, not its directory, is sent.
        /// </summary>
        public void UploadFile(Guid jobId, string filename, string relativFilename = null)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            if (isLocal)
            {
                return;
            }

            OpenFileTransfer();
            filename = CreateFilename(filename, relativFilename);

            if (File.Exists(filename))
            {
                FileStream readStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                // Datei an den Server senden
                fileTransfer.UploadFile(Path.GetFileName(filename), jobId, readStream);
                readStream.Close();
            }
        }

        /// <summary>
        /// Copies downloadStream into directory/filename in 250,000-byte chunks, overwriting any
        /// existing file. Returns the written path, or null when filename is empty or the stream
        /// gave no bytes; in that case the empty file is deleted.
        /// </summary>
        private string WriteFile(string directory, string filename, Stream downloadStream)
        {
            string tempFile = null;

            if (!string.IsNullOrEmpty(filename))
            {
                tempFile = Path.Combine(directory, filename);

                int size = 0;
                using (var targetfileStream = new FileStream(tempFile, FileMode.Create))
                {
                    byte[] buffer = new byte[250000];
                    int count = downloadStream.Read(buffer, 0, 250000);
                    while (count > 0)
                    {
                        targetfileStream.Write(buffer, 0, count);
                        size += count;
                        count = downloadStream.Read(buffer, 0, 250000);
                    }
                }

                if (size == 0)
                {
                    File.Delete(tempFile);
                    tempFile = null;
                }
            }

            return tempFile;
        }

        /// <summary>
        /// Opens a job's result database in HE-Viewer. Jobs without IsErgebnisAbholbar are ignored.
        /// In local mode the viewer opens LocalResultIdbf directly; otherwise the result is first
        /// downloaded into the temp directory. A missing or empty result shows a message box naming
        /// the source database, and any exception is only logged.
        /// </summary>
        public void ShowResult(JobInfo job)
        {
            OpenFileTransfer();

            if (!job.IsErgebnisAbholbar)
            {
                return;
            }

            try
            {
                string tempDb = string.Empty;
                string sourceDb = string.Empty;

                if (isLocal)
                {
                    tempDb = job.LocalResultIdbf;
                    sourceDb = job.ResultIdbf;
                }
                else
                {
                    Stream downloadStream;
                    tempDb = fileTransfer.DownloadResultIdbf(job.JobId, out downloadStream);
                    // Keeps the server-side name for the message box, because WriteFile returns
                    // null for an empty download.
                    sourceDb = tempDb;
                    using (downloadStream)
                    {
                        tempDb = WriteFile(Path.GetTempPath(), tempDb, downloadStream);
                        downloadStream.Close();
                    }
                }

                if (!string.IsNullOrEmpty(tempDb))
                {
                    Process proc = new Process();
                    // Exited fires only because EnableRaisingEvents is set below. The handler then
                    // tries to delete the file named in the arguments.
                    proc.Exited += new EventHandler(proc_Exited);
                    proc.StartInfo.FileName = Path.Combine(pathHE7, "HE-Viewer.exe");
                    proc.StartInfo.Arguments = "\"" + tempDb + "\"";
                    proc.EnableRaisingEvents = true;
                    proc.Start();
                }
                else
                {
                    MessageBox.Show("Die Ergebnisdatenbank " + sourceDb + " ist nicht vorhanden.");
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Raised when the viewer process exits; any failure to delete is swallowed.
        /// </summary>
        void proc_Exited(object sender, EventArgs e)
        {
            Process proc = sender as Process;
            if (proc != null)
            {
                try
                {
                    // Temporäre Datenbank löschen
                    File.Delete(proc.StartInfo.Arguments);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Speichert alle Ergebnisse eines Jobs in ein Verzeichnis.
        /// </summary>
        /// <param name="jobId">ID des Jobs.</param>
        /// <param name="destination">Zielverzeichnis für die Ergebnisse.</param>
        public string CopyFilesMaster(Guid jobId, string destination, bool isAdmin)
        {
            // Looks up jobId either as a single job or as a series parent and returns a text
            // report. Ownership is checked as in DeleteJobMaster, and a non-owner gets the
            // notOwner text instead of files. The first match of either kind ends the scan, and no
            // match gives msgJobNotFound.
            OpenLocalWorker();
            StringBuilder sb = new StringBuilder();

            List<JobInfo> jobList = localWorker.GetJobList();

            bool found = false;
            foreach (JobInfo j in jobList)
            {
                if (jobId == j.JobId)
                {
                    if (isAdmin || j.User == System.Environment.UserName.ToLower())
                    {
                        sb.AppendLine(CopySingleResult(jobId, destination));
                    }
                    else
                    {
                        sb.AppendLine(Properties.Resources.notOwner);
                    }

                    found = true;
                    break;
                }
                else if (jobId == j.ParentJobId)
                {
                    if (isAdmin || j.User == System.Environment.UserName.ToLower())
                    {
                        sb.AppendLine(CopySeriesAllResults(jobId, destination));
                    }
                    else
                    {
                        sb.AppendLine(Properties.Resources.notOwner);
                    }

                    found = true;
                    break;
                }
            }

            if (!found)
            {
                sb.AppendLine(string.Format(Properties.Resources.msgJobNotFound, jobId));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Copies a job's result database, and also the TW output file when the first copy exists
        /// and TwAusgabedatei is set. Throws a plain Exception for an unknown id. cnt starts at 1
        /// for the database and reaches 2 only when the second file exists. Whether the message
        /// reports success depends on the last file copied.
        /// </summary>
        public string CopySingleResult(Guid jobId, string destination)
        {
            JobInfo job = GetJobList().FirstOrDefault(j => j.JobId == jobId);
            if (job == null)
            {
                throw new Exception();
            }

            int cnt = 0;

            var fileName = CopyFile(jobId, job.ResultIdbf, destination);
            ++cnt;

            if (File.Exists(fileName) && !string.IsNullOrEmpty(job.TwAusgabedatei))
            {
                fileName = CopyFile(jobId, job.TwAusgabedatei, destination);

                if (File.Exists(fileName))
                {
                    ++cnt;
                }
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(File.Exists(fileName) ? Properties.Resources.msgCopyFiles : Properties.Resources.msgCopyFilesUnsuccessful, cnt);
            return sb.ToString();
        }

        /// <summary>
        /// Copies each child's result in a series into destination, passing the parent id as the
        /// job id for each download. The report counts files that exist afterwards and, separately,
        /// those that did not arrive. For example, 5 children with 4 copies give a success part
        /// with 4 and a failure part with 1, each preceded by a space.
        /// </summary>
        public string CopySeriesAllResults(Guid lzSerieJobId, string destination)
        {
            OpenLocalWorker();
            List<JobInfo> jobList = GetJobList().Where(j => j.ParentJobId == lzSerieJobId).ToList();
            if (jobList == null)
            {
                throw new Exception();
            }

            int cnt = 0;

            foreach (JobInfo j in jobList)
            {
                var fileName = CopyFile(lzSerieJobId, j.ResultIdbf, destination);
                if (File.Exists(fileName))
                {
                    ++cnt;
                }
            }

            StringBuilder sb = new StringBuilder();
            if (cnt != 0)
            {
                sb.Append(" ");
                sb.AppendFormat(Properties.Resources.msgCopyFiles, cnt);
            }

            int failed = jobList.Count() - cnt;
            if (failed != 0)
            {
                sb.Append(" ");
                sb.AppendFormat(Properties.Resources.msgCopyFilesUnsuccessful, failed);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Fetches the series' long-term evaluation output, taking its name from the first child of
        /// lzSerieJobId, and throws when the series has no children. The count in the message is
        /// always 1.
        /// </summary>
        public string CopyLangzeitAuswertung(Guid lzSerieJobId, string destination)
        {
            OpenLocalWorker();
            JobInfo job = GetJobList().FirstOrDefault(j => j.ParentJobId == lzSerieJobId);
            if (job == null)
            {
                throw new Exception();
            }

            var fileName = CopyFile(lzSerieJobId, job.LangzeitAuswertungAusgabeIdbf, destination);
            return string.Format(File.Exists(fileName) ? Properties.Resources.msgCopyFiles : Properties.Resources.msgCopyFilesUnsuccessful, 1);
        }


        /// <summary>
        /// In remote mode it downloads fileToCopy for jobId and writes it under the name the server
        /// returns. In local mode it copies the file directly, overwriting any existing copy. The
        /// returned path may not exist, since WriteFile gives null for an empty download, so
        /// callers test it with File.Exists.
        /// </summary>
        private string CopyFile(Guid jobId, string fileToCopy, string destination)
        {
            OpenLocalWorker();
            OpenFileTransfer();
            var downloadedFile = string.Empty;
            if (!isLocal)
            {
                Stream downloadStream;
                string sourceFile = fileTransfer.DownloadFile(fileToCopy, jobId, out downloadStream);
                using (downloadStream)
                {
                    downloadedFile = WriteFile(destination, Path.GetFileName(sourceFile), downloadStream);
                    downloadStream.Close();
                }
            }
            else
            {
                downloadedFile = Path.Combine(destination, Path.GetFileName(fileToCopy));
                File.Copy(fileToCopy, downloadedFile, true);
            }

            return downloadedFile;
        }

        public bool IsServiceSuspended()
        {
            OpenLocalWorker();
            return localWorker.IsServiceSuspended();
        }

        public bool IsJobRunning()
        {
            OpenLocalWorker();
            return localWorker.IsJobRunning();
        }

        public bool IsJobPaused()
        {
            OpenLocalWorker();
            return localWorker.IsJobPaused();
        }

        /// <summary>
        /// A null machine is ignored; the service is addressed by machine name only.
        /// </summary>
        public void RemoveMachine(WorkerInfo machine)
        {
            if (machine == null)
            {
                return;
            }

            OpenLocalWorker();
            localWorker.RemoveMachine(machine.MachineName);
        }

        public void RestartMachine(WorkerInfo machine)
        {
            if (machine == null)
            {
                return;
            }

            OpenLocalWorker();
            localWorker.RestartMachine(machine.MachineName);
        }

    }
}
