using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Evdania.VerteiltesRechnen.Core;
using Evdania.VerteiltesRechnen.Worker;
using log4net;

namespace Evdania.VerteiltesRechnen.BerechnungService
{
    /// <summary>
    /// The calculation service on a machine (ILocalWorker, IFileTransfer). It keeps the machine's job
    /// list, runs one job at a time through the Starter and reports the machine's and the jobs'
    /// states to the distributor it signs on to (none in local-only mode). The service host makes an
    /// instance per session, so the list, the starter and the distributor connection are shared.
    /// </summary>
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class LocalWorker : ServiceBaseImpl, ILocalWorker
    {
        private static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");
        private static readonly object sync = new object();
        private static Starter starter;
        private static ConnectDistributor distributor;

        public LocalWorker()
        {
            lock (sync)
            {
                if (starter == null)
                {
                    liste = new InterneJobListe(true);
                    starter = new Starter(liste);
                    starter.SetHEVersions(GetHE7Version(), GetHEVersion2());
                    starter.StatusChanged += Starter_StatusChanged;
                    distributor = new ConnectDistributor();
                    distributor.LogOn(GetHE7Version(), GetControlVersion(), GetHEVersion2());
                    distributor.ServiceReady();
                }
            }
        }

        private void Starter_StatusChanged(object sender, JobInfo job)
        {
            OnStatusChanged(job);
            if (job != null)
            {
                distributor.ReportJobState(job);
            }
            Starter reporting = (Starter)sender;
            if (reporting.IsRunning())
            {
                distributor.Working();
            }
            else if (!reporting.IsSuspended())
            {
                distributor.ServiceReady();
            }
        }

        /// <summary>
        /// Signs off from the distributor and keeps the job list for the next start.
        /// </summary>
        public static void Close()
        {
            lock (sync)
            {
                if (starter == null)
                {
                    return;
                }
                distributor.LogOff();
                lock (liste)
                {
                    liste.Dispose();
                }
                starter = null;
            }
        }

        public override void CreateJob(Guid parentJobId, Guid jobId, string idbf, EParameterTyp parameterTyp,
                                       string parametersatz, string user, string auswertungResultIdbf, string resultIdbf,
                                       string controlPar, List<string> moreFiles, bool local, short priority, string programVersion,
                                       string twAusgabedatei)
        {
            log.Debug("CreateJob: " + jobId);
            base.CreateJob(parentJobId, jobId, idbf, parameterTyp, parametersatz, user, auswertungResultIdbf, resultIdbf,
                           controlPar, moreFiles, local, priority, programVersion, twAusgabedatei);
            starter.Run();
        }

        /// <summary>
        /// The members of the group are created first; this starts them.
        /// </summary>
        public override void RunLZJob(Guid lzJobId)
        {
            log.Debug("RunLZJob: " + lzJobId);
            starter.Run();
        }

        public override bool ResumeJob(Guid jobId)
        {
            bool result = base.ResumeJob(jobId);
            starter.Run();
            return result;
        }

        public override bool RestartJob(Guid jobId)
        {
            bool result = base.RestartJob(jobId);
            starter.Run();
            return result;
        }

        public new bool DeleteJob(Guid jobId)
        {
            JobInfo current = starter.GetCurrentJob();
            if (current != null && (current.JobId == jobId || current.ParentJobId == jobId))
            {
                starter.DeleteCurrentJob();
            }
            bool result = base.DeleteJob(jobId);
            starter.Run();
            return result;
        }

        public bool KillJob(Guid jobId)
        {
            log.Debug("KillJob: " + jobId);
            JobInfo current = starter.GetCurrentJob();
            starter.KillJob(jobId);
            return current != null && current.JobId == jobId;
        }

        public void PauseJob(Guid jobId)
        {
            starter.PauseJob(jobId, GlobalSettings.Instance.Worker.DauerPause);
        }

        public void PrioInc(Guid jobId)
        {
            JobInfo job = GetJob(jobId);
            if (job != null && job.Priority < 10)
            {
                job.Priority++;
            }
        }

        public void PrioDec(Guid jobId)
        {
            JobInfo job = GetJob(jobId);
            if (job != null && job.Priority > 0)
            {
                job.Priority--;
            }
        }

        public void SuspendService()
        {
            starter.Suspend();
            distributor.SuspendService();
        }

        public void ResumeService()
        {
            starter.Resume();
            distributor.ServiceReady();
        }

        public bool IsServiceSuspended()
        {
            return starter.IsSuspended();
        }

        public void KillCurrentJob()
        {
            starter.KillCurrentJob();
        }

        public void PauseCurrentJob(int pauseMinutes)
        {
            starter.PauseCurrentJob(pauseMinutes);
        }

        public JobInfo GetCurrentJob()
        {
            return starter.GetCurrentJob();
        }

        public bool IsJobRunning()
        {
            return starter.IsRunning();
        }

        public bool IsJobPaused()
        {
            return starter.IsJobPaused();
        }

        public string GetHE7Path()
        {
            return GlobalSettings.Instance.GetHE7Path();
        }

        public string GetHEPath2()
        {
            return GlobalSettings.Instance.GetHEPath2();
        }

        public string GetControlPath()
        {
            return GlobalSettings.Instance.Worker.ControlPath;
        }

        public string GetHE7Version()
        {
            return GetFileVersion(GlobalSettings.Instance.GetHE7Path(), "extran.exe");
        }

        public string GetHEVersion2()
        {
            return GetFileVersion(GlobalSettings.Instance.GetHEPath2(), "extran.exe");
        }

        public string GetControlVersion()
        {
            return GetFileVersion(GlobalSettings.Instance.Worker.ControlPath, "CtlExtran.exe");
        }

        /// <summary>
        /// The file version of the program, or "-" when it is not there; "-" matches no version.
        /// </summary>
        private static string GetFileVersion(string directory, string program)
        {
            if (string.IsNullOrEmpty(directory))
            {
                return "-";
            }
            string file = Path.Combine(directory, program);
            if (!File.Exists(file))
            {
                return "-";
            }
            return FileVersionInfo.GetVersionInfo(file).FileVersion ?? "-";
        }

        /// <summary>
        /// A worker knows no other machines.
        /// </summary>
        public List<WorkerInfo> GetMachineList()
        {
            return new List<WorkerInfo>();
        }

        public EMachineState GetMachineState()
        {
            if (starter.IsSuspended())
            {
                return EMachineState.Suspended;
            }
            return starter.IsRunning() ? EMachineState.Working : EMachineState.Ready;
        }

        /// <summary>
        /// Evaluates the results of a long-term group with lz-result.exe on this machine. The group
        /// is marked as running and, when the program ends, as done or failed by its exit code.
        /// </summary>
        public bool LangzeitAuswertenJob(Guid langzeitJobGroupId)
        {
            List<JobInfo> jobs;
            lock (liste)
            {
                jobs = liste.GetJobList(langzeitJobGroupId);
            }
            if (!jobs.Any())
            {
                return false;
            }

            JobInfo dependJob = jobs.First();
            CommandLineCreator cl = new CommandLineCreator(dependJob, GlobalSettings.Instance.GetHE7Path(), GlobalSettings.Instance.Worker.ControlPath, true);
            jobs.ForEach(j => j.Status = EJobState.LangzeitAuswertungLaeuft);
            jobs.ForEach(OnStatusChanged);

            ProcessStarter process = new ProcessStarter();
            process.ProcessStateChanged += delegate (object sender, int exitCode)
            {
                jobs.ForEach(j =>
                {
                    j.Status = exitCode == 0 ? EJobState.LangzeitAuswertungFertig : EJobState.LangzeitAuswertungFehlerhaft;
                    j.ExitCode = exitCode;
                    OnStatusChanged(j);
                });
            };
            string workingDir = Path.GetDirectoryName(dependJob.LocalIdbf);
            System.Threading.Tasks.Task.Run(() => process.StartProcess(cl.Programm, cl.Args, workingDir));
            return true;
        }

        /// <summary>
        /// Deletes the result files of a long-term group; -100 marks a deleted result.
        /// </summary>
        public void LangzeitErgebnisseLoeschen(Guid langzeitJobGroupId)
        {
            lock (liste)
            {
                foreach (JobInfo j in liste.GetJobList(langzeitJobGroupId))
                {
                    if (!string.IsNullOrEmpty(j.LocalResultIdbf) && File.Exists(j.LocalResultIdbf))
                    {
                        File.Delete(j.LocalResultIdbf);
                    }
                    j.FileSizeErgebnis = 0.0;
                    j.ExitCode = -100;
                    OnStatusChanged(j);
                }
            }
        }
    }
}
