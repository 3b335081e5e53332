/*
 * Schedules computation jobs onto worker machines. The job list and the static worker list are
 * shared. Creating, restarting, resuming or running a long-term job, a worker logging off or
 * reporting Ready, and a failed periodic machine check all call RunNextJob, which hands run-list
 * jobs to ready workers with a matching program version. Worker status changes come back through
 * the JobStatusChanged event into OnStatusChanged, which may mail the owner about finished
 * results. Long-term evaluations run one at a time on a queue consumer, and a Quartz cron job
 * sends periodic reminder mails.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Evdania.VerteiltesRechnen.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using Evdania.VerteiltesRechnen.Distributor.Properties;
using log4net;
using Quartz;
using Quartz.Impl;

namespace Evdania.VerteiltesRechnen.Distributor
{
    [Serializable]
    public class Distributor : ServiceBaseImpl, IDistributor
    {
        [NonSerializedAttribute] static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");

        /// <summary>
        /// Static, so every Distributor instance and the static helpers share one worker list;
        /// KillJob, RunNextJob, the logon and machine methods and the background checks lock on it
        /// before touching it.
        /// </summary>
        [NonSerializedAttribute] static WorkerListe workers = new WorkerListe();

        /// <summary>
        /// Created lazily on the first LangzeitAuswertenJob call under lock (this); from then on a
        /// single consumer task takes actions from it for the life of the process.
        /// </summary>
        private BlockingCollection<Action> _langzeitAuswertungsJobQueue;

        public Distributor()
        {
            // liste is also used by the static Close, so it is a static member, and each new
            // Distributor replaces it with a fresh list.
            liste = new InterneJobListe(true);
            
            // Ensures the stage directory exists before any job is created; CreateDirectory also
            // creates any missing parent folders.
            if (!Directory.Exists(GlobalSettings.Instance.StageDirectory))
            {
                Directory.CreateDirectory(GlobalSettings.Instance.StageDirectory);
                log.WarnFormat("Stage directory created: {0}", GlobalSettings.Instance.StageDirectory);
            }

            // Subscribing before the background tasks start means worker status changes raised
            // during the startup restart already reach OnStatusChanged; Dispose removes this
            // handler again.
            workers.JobStatusChanged += new WorkerListe.JobStatusChangedHandler(workers_JobStatusChanged);

            // Not awaited: CheckMachines waits five seconds and then restarts every known worker
            // while the constructor goes on.
            Task.Run(() => CheckMachines());

            // The returned Task is not awaited, so construction continues while the scheduler
            // starts; cron and scheduler errors are logged inside ScheduleReminderMails.
            ScheduleReminderMails();

            // Starts the endless machine check loop, which runs for the life of the process.
            Task.Run(() => TesteMaschinen(this));
        }

        /// <summary>
        /// The base handling runs first; the completion mail follows only when the setting is on.
        /// </summary>
        public override void OnStatusChanged(JobInfo job)
        {
            base.OnStatusChanged(job);

            if (GlobalSettings.Instance.Distributor.EMailJobStateChangedNotificationActive)
            {
                NotifyUserJobStateChanged(job);
            }
        }

        /// <summary>
        /// Mails the owner once per finished standalone job, or once per long-term group when its
        /// last job finishes. A non-empty ParentJobId marks a group member, and the mail waits
        /// until every job of the group is Fertig and then lists them all. Setting
        /// UserMailNotificationAlreadySent on each listed job makes later Fertig reports of those
        /// jobs return early. Example: in a group of three, the third job reporting Fertig sends
        /// one mail with three result lines.
        /// </summary>
        private void NotifyUserJobStateChanged(JobInfo job)
        {
            // The property pattern also rejects a null job.
            if (job is not {Status: EJobState.Fertig} || job.UserMailNotificationAlreadySent)
                return;

            var isLangzeitJob = job.ParentJobId != Guid.Empty;
            var mailInfo = new JobStateChangedMailInfo(job.User);
            var jobsToNotifyUser = new List<JobInfo>();

            if (isLangzeitJob)
            {
                // Locks the job list, as LangzeitErgebnisseLoeschen does, while the group is read
                // and checked.
                lock (liste)
                {
                    var langzeitJobsFinished = liste.GetJobList(job.ParentJobId);
                    if (!langzeitJobsFinished.All(j => j.Status == EJobState.Fertig)) return; // Parent job not yet finished
                    langzeitJobsFinished.ForEach(jobsToNotifyUser.Add);
                }
            }
            else
            {
                jobsToNotifyUser.Add(job);
            }

            foreach (var jobToAdd in jobsToNotifyUser)
            {
                // Only the file name of the local result path is shown, and BuildErgebnisList
                // prints FileSizeErgebnis with an MB suffix.
                mailInfo.AddErgebnis(new ReminderErgebnis(jobToAdd.Parametersatz, Path.GetFileName(jobToAdd.LocalResultIdbf), jobToAdd.FileSizeErgebnis));
                jobToAdd.UserMailNotificationAlreadySent = true;
            }

            log.Debug($"NotifyUser JobId:{job.JobId} ParentJobId:{job.ParentJobId} MailTo:{mailInfo.ReceiverEmailAddress}");
            // SendMail is async void, so this returns before the mail goes out and send failures
            // are only logged.
            DistributorMailer.SendMail(mailInfo);
        }

        void workers_JobStatusChanged(object sender, JobInfo job)
        {
            OnStatusChanged(job);
        }

        /// <summary>
        /// A resumed job may now be runnable, so scheduling runs only when the base call succeeded.
        /// </summary>
        public override bool ResumeJob(Guid jobId)
        {
            bool result = base.ResumeJob(jobId);

            if (result)
            {
                RunNextJob();
            }
            return result;
        }

        /// <summary>
        /// Deletes the result file of each job in a long-term group, sets its size to 0 and its
        /// exit code to -100, and reports the job so OnStatusChanged runs. An exception for one job
        /// is swallowed so the other jobs are still handled. A group id with no jobs returns at
        /// once.
        /// </summary>
        public void LangzeitErgebnisseLoeschen(Guid langzeitJobGroupId)
        {
            lock (liste)
            {
                var jobsToReset = liste.GetJobList(langzeitJobGroupId);
                if (!jobsToReset.Any()) return;

                jobsToReset.ForEach(j =>
                {
                    try
                    {
                        string fileToRemove = j.LocalResultIdbf;
                        if (File.Exists(fileToRemove))
                        {
                            File.Delete(fileToRemove);
                        }
                        j.FileSizeErgebnis = 0.0;
                        j.ExitCode = -100;
                        ReportJobState(j);
                    }
                    catch (Exception) { }
                });
            }
        }

        /// <summary>
        /// Marks the group LangzeitAuswertungLaeuft right away and queues the evaluation. A single consumer
        /// runs evaluations one at a time, in the order they were queued.
        /// </summary>
        public bool LangzeitAuswertenJob(Guid langzeitJobGroupId)
        {
            // lock (this) guards only the lazy creation, so two concurrent first callers cannot
            // create two queues and two consumers.
            lock (this)
            {
                if (_langzeitAuswertungsJobQueue == null)
                {
                    _langzeitAuswertungsJobQueue = new BlockingCollection<Action>();

                    // The consumer blocks in Take and runs one action at a time. Catching per
                    // action keeps a failed evaluation from ending the loop, and the task never
                    // completes.
                    Task.Factory.StartNew(() =>
                    {
                        while (true)
                        {
                            var itemToExecute = _langzeitAuswertungsJobQueue.Take();
                            try
                            {
                                log.Debug($"Processing Langzeit-Auswertung at {DateTime.Now}.)");
                                itemToExecute();
                            }
                            catch (Exception e)
                            {
                                log.Error(e);
                            }
                        }
                    });
                }
            }

            // The queue and consumer exist from here on even when this call returns false for an
            // empty group.
            var jobs = liste.GetJobList(langzeitJobGroupId);
            if (!jobs.Any()) return false;

            jobs.ForEach(j => j.Status = EJobState.LangzeitAuswertungLaeuft);
            // ReportJobState copies each state onto the stored job and raises OnStatusChanged for
            // it.
            jobs.ForEach(ReportJobState);

            log.Debug($"LangzeitAuswertenJob({langzeitJobGroupId}) (queued at {DateTime.Now})");

            // Captures only the group id; LangzeitAuswerten reads the group's jobs again when the
            // action runs.
            _langzeitAuswertungsJobQueue.Add(() => { LangzeitAuswerten(langzeitJobGroupId); });

            return true;
        }

        /// <summary>
        /// Runs the evaluation through the first job of the group. When the process exits, exit
        /// code 0 sets every job to LangzeitAuswertungFertig and any other code sets LangzeitAuswertungFehlerhaft.
        /// </summary>
        public bool LangzeitAuswerten(Guid langzeitJobGroupId)
        {
            var jobs = liste.GetJobList(langzeitJobGroupId);
            if (!jobs.Any()) return false;

            // The first job alone supplies version, command line and working directory for the
            // whole group.
            var dependJob = jobs.First();

            string ver = dependJob.ProgramVersion;
            if (string.IsNullOrEmpty(ver))
            {
                // An empty version defaults to 8.3. Versions are matched as prefixes, so 8.3
                // selects an installation reporting 8.3.1.0.
                ver = "8.3";
            }

            string he7Version = GetHE7Version();
            string heVersion2 = GetHEVersion2();

            string extranDir = null;

            // The first installation is preferred. GetHE7Version returns "-" when extran.exe is
            // missing, and "-" fails the prefix test. If neither installation matches, extranDir
            // stays null and is passed on as null.
            if (!string.IsNullOrEmpty(he7Version) && he7Version.StartsWith(ver))
            {
                extranDir = GlobalSettings.Instance.GetHE7PathDistri();
            }
            else if (!string.IsNullOrEmpty(heVersion2) && heVersion2.StartsWith(ver))
            {
                extranDir = GlobalSettings.Instance.GetHEPath2Distri();
            }

            CommandLineCreator cl =
                new CommandLineCreator(
                    dependJob, 
                    extranDir, 
                    GlobalSettings.Instance.Worker.ControlPath, 
                    true
                );

            ProcessStarter process = new ProcessStarter();
            // In local-only mode the process runs in the folder of the input file; otherwise it
            // runs in the job directory derived from the job id.
            string workingDir = GlobalSettings.Instance.IsLocalOnly
                ? Path.GetDirectoryName(dependJob.LocalIdbf) 
                : GlobalSettings.Instance.GetJobDirectory(dependJob.GetDirectoryJobId());

            // Subscribed before StartProcess so an exit is not missed. On exit it sets status and
            // exit code on every job of the group.
            process.ProcessStateChanged +=
                delegate(object sender, int exitCode)
                {
                    jobs.ForEach(j =>
                    {
                        j.Status = exitCode == 0 ? EJobState.LangzeitAuswertungFertig : EJobState.LangzeitAuswertungFehlerhaft;
                        j.ExitCode = exitCode;
                    });
                };

            log.Debug($"Start Process: {cl.Programm} {cl.Args}  with workingDir {workingDir}");
            process.StartProcess(cl.Programm, cl.Args, workingDir);

            log.Debug($"Trying to execute Langzeit-Auswertung for Job {langzeitJobGroupId} on distribution service..");
            // Reports the LangzeitAuswertungLaeuft state again right after start. The final state arrives
            // through the ProcessStateChanged handler.
            jobs.ForEach(ReportJobState);
            return true;
        }

        /// <summary>
        /// Returns false when the job is unknown or its ExecutingMachine is not in the worker list;
        /// otherwise it returns the worker's own result.
        /// </summary>
        public bool KillJob(Guid jobId)
        {
            JobInfo job = GetJob(jobId);
            if (job != null)
            {
                lock (workers)
                {
                    WorkerInfo worker = workers.GetMachine(job.ExecutingMachine);
                    if (worker != null)
                    {
                        return worker.KillJob(job);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The methods from here to IsJobPaused do nothing in this service: the actions are empty
        /// and the queries return null or false.
        /// </summary>
        public void PauseJob(Guid jobId)
        {
        }

        public JobInfo GetCurrentJob()
        {
            return null;
        }

        public void SuspendService()
        {
        }

        public void ResumeService()
        {
        }

        public bool IsServiceSuspended()
        {
            return false;
        }

        public void KillCurrentJob()
        {

        }

        public void PauseCurrentJob(int pauseMinutes)
        {
            
        }

        public bool IsJobRunning()
        {
            return false;
        }

        public bool IsJobPaused()
        {
            return false;
        }

        /// <summary>
        /// Priority moves by one and stays within 0 to 10: PrioInc at 10 leaves 10, and PrioDec at
        /// 0 leaves 0. Neither call reschedules.
        /// </summary>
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

        /// <summary>
        /// Registers a worker with its installed versions; a control version of "-" later keeps
        /// control jobs away from it. No scheduling runs here, so the worker gets work once
        /// ReportState reports Ready or another call runs RunNextJob.
        /// </summary>
        public void LogOn(string workerName, string he7Version, string controlVersion, string heVersion2)
        {
            log.Debug($"LogOn {workerName} with HE-Version {he7Version} / {heVersion2} and Control-Version {controlVersion}");

            lock (workers)
            {
                workers.LogOn(workerName, he7Version, controlVersion, heVersion2);
            }
        }

        public void LogOff(string workerName)
        {
            log.Debug("LogOff: " + workerName);
            lock (workers)
            {
                workers.LogOff(workerName);
            }
            // Runs after the lock is released; RunNextJob takes the same lock itself.
            RunNextJob();
        }

        void RunNextJob()
        {
            log.Debug("RunNextJob");
            lock (workers)
            {
                List<JobInfo> runJobs = liste.GetRunList();
                foreach (JobInfo job in runJobs)
                {
                    var readyWorker = workers.GetReadyWorker();

                    if (!readyWorker.Any())
                    {
                        return;
                    }

                    // Control parameter types need a worker with control installed. A control
                    // version of "-" means it is not available.
                    bool useHeControl = job.ParameterTyp is EParameterTyp.ControlExtran or EParameterTyp.ControlLangzeit or EParameterTyp.ControlOtterKoeniger;

                    string ver = job.ProgramVersion;
                    if (string.IsNullOrEmpty(ver))
                    {
                        ver = "8.3";
                    }

                    foreach (WorkerInfo worker in readyWorker)
                    {
                        bool controlAvailable = worker.VersionControl != "-";
                        if (useHeControl && !controlAvailable)
                        {
                            continue;
                        }

                        // Either installation can satisfy the version; the second is checked only
                        // when the first is empty or fails.
                        bool workerHasCorrectVersion = false;

                        if (!string.IsNullOrEmpty(worker.VersionHE7))
                        {
                            workerHasCorrectVersion = worker.VersionHE7.StartsWith(ver);
                        }

                        if (!workerHasCorrectVersion && !string.IsNullOrEmpty(worker.Version2HE))
                        {
                            workerHasCorrectVersion = worker.Version2HE.StartsWith(ver);
                        }

                        if (workerHasCorrectVersion)
                        {
                            worker.RunJob(job);
                            // The break gives each job to one worker only.
                            break;
                        }

                    }
                }
            }
        }

        public override void CreateJob(Guid parentJobId, Guid jobId, string idbf,
               EParameterTyp parameterTyp, string parametersatz, string user,
               string auswertungResultIdbf, string resultIdbf, string controlPar,
               List<string> moreFiles, bool local, short priority, string programVersion, string twAusgabedatei)
        {
            // Adds the job through the base class and then tries to dispatch it at once.
            base.CreateJob(parentJobId, jobId, idbf, parameterTyp, parametersatz, user, auswertungResultIdbf, resultIdbf, controlPar, moreFiles, local, priority, programVersion, twAusgabedatei);
            RunNextJob();
        }

        public bool RestartJob(Guid jobId)
        {
            bool result = base.RestartJob(jobId);

            if (result)
            {
                RunNextJob();
            }

            return result;
        }

        public override void RunLZJob(Guid lzJobId)
        {
            base.RunLZJob(lzJobId);

            // The base call prepares the long-term run, and the scheduling pass then dispatches
            // any jobs it made runnable.
            RunNextJob();
        }

        public void ReportState(string workerName, EMachineState state)
        {
            lock (workers)
            {
                log.Debug("ReportState: " + workerName + " " + state.ToString());
                workers.ReportState(workerName, state);
                // Only a Ready report starts scheduling. RunNextJob re-enters the workers lock
                // this thread already holds, which C# locks allow.
                if (state == EMachineState.Ready)
                {
                    RunNextJob();
                }
            }
        }

        public void Dispose()
        {
            // A new delegate with the same target and method counts as equal, so this removes the
            // handler added in the constructor.
            workers.JobStatusChanged -= new WorkerListe.JobStatusChangedHandler(workers_JobStatusChanged);
        }

        #region IDistributor Members

        /// <summary>
        /// Reads the file version of extran.exe in the first installation path. It returns "-" when
        /// the file is missing, and FileVersion is null when the file has no version resource.
        /// </summary>
        public string GetHE7Version()
        {
            string version = "-";
            string extran = Path.Combine(GlobalSettings.Instance.GetHE7PathDistri(), "extran.exe");
            if (File.Exists(extran))
            {
                FileVersionInfo fv = FileVersionInfo.GetVersionInfo(extran);
                if (fv != null)
                {
                    version = fv.FileVersion;
                }
            }
            return version;
        }

        /// <summary>
        /// Same lookup as GetHE7Version, for the second installation path.
        /// </summary>
        public string GetHEVersion2()
        {
            string version = "-";
            string extran = Path.Combine(GlobalSettings.Instance.GetHEPath2Distri(), "extran.exe");
            if (File.Exists(extran))
            {
                FileVersionInfo fv = FileVersionInfo.GetVersionInfo(extran);
                if (fv != null)
                {
                    version = fv.FileVersion;
                }
            }
            return version;
        }

        /// <summary>
        /// Returns the worker list's result without taking the workers lock.
        /// </summary>
        public List<WorkerInfo> GetMachineList()
        {
            return workers.GetMachineList();
        }

        public override bool IsAdmin(string user)
        {
            return AdminListe.Instance.IsAdmin(user);
        }

        #endregion

        /// <summary>
        /// Copies the reported state fields onto the job held by this service and raises
        /// OnStatusChanged for it. A null job or an unknown job id is ignored, and the other fields
        /// of the stored job stay unchanged.
        /// </summary>
        public void ReportJobState(JobInfo job)
        {
            if (job == null) return;

            JobInfo me = GetJob(job.JobId);
            if (me != null)
            {
                me.Status = job.Status;
                me.ZeitpunktFertig = job.ZeitpunktFertig;
                me.FileSizeErgebnis = job.FileSizeErgebnis;
                me.ZeitpunktGestartet = job.ZeitpunktGestartet;
                me.ExitCode = job.ExitCode;

                OnStatusChanged(me);
            }
        }

        /// <summary>
        /// Removes the machine from the worker list and from the base class within one lock.
        /// </summary>
        public override void RemoveMachine(string machineName)
        {
            lock (workers)
            {
                workers.Remove(machineName);
                base.RemoveMachine(machineName);
            }
        }

        public override void RestartMachine(string machineName)
        {
            lock (workers)
            {
                WorkerInfo worker = workers.GetMachine(machineName);
                if (worker != null)
                {
                    worker.RestartMachine();
                }
            }
        }

        /// <summary>
        /// Waits five seconds after startup, then restarts every known worker. The lock is held
        /// throughout, so no other locked worker call runs during the restarts.
        /// </summary>
        static void CheckMachines()
        {
            Thread.Sleep(5000);
            lock (workers)
            {
                log.Debug("Restart calculation nodes");
                foreach (WorkerInfo worker in workers.GetMachineList())
                {
                    worker.RestartMachine();
                }
            }
        }

        /// <summary>
        /// Static: saves the worker list and disposes the shared job list, both inside the workers
        /// lock.
        /// </summary>
        public static void Close()
        {
            lock (workers)
            {
                workers.SaveToFile();
                liste.Dispose();
            }
        }

        #region Scheduling

        [NonSerializedAttribute]
        static IScheduler theScheduler;

        [NonSerializedAttribute]
        private static IJobDetail jobTemplate;

        [NonSerializedAttribute]
        private static ITrigger jobExecutionTrigger;

        /// <summary>
        /// Builds a new one-item read-only list on every read, because ScheduleJob takes a
        /// collection of triggers.
        /// </summary>
        private static ReadOnlyCollection<ITrigger> Triggers
        {
            get
            {
                return new List<ITrigger>
                {
                    jobExecutionTrigger
                }.AsReadOnly();
            }
        }

        /// <summary>
        /// Sets up reminders only when sender address, SMTP host and cron expression are all
        /// configured; otherwise no reminder job is ever scheduled. An invalid cron expression is
        /// logged and ends setup before the scheduler is created. With misfire handling set to do
        /// nothing, a missed fire time is skipped and not caught up.
        /// </summary>
        static async Task ScheduleReminderMails()
        {
            if (string.IsNullOrEmpty(GlobalSettings.Instance.Distributor.SMTP_FROMEMAIL) ||
                string.IsNullOrEmpty(GlobalSettings.Instance.Distributor.SMTP_HOSTNAME) ||
                string.IsNullOrEmpty(GlobalSettings.Instance.Distributor.CRON_EXPR))
            {
                return;
            }

            try
            {
                // The only setting passed to Quartz is the binary serializer.
                var properties = new NameValueCollection
                {
                    { "quartz.serializer.type", "binary" }
                };

                log.Info("Result reminder: Initializing scheduler...");

                try
                {
                    jobExecutionTrigger = TriggerBuilder.Create()
                        .WithIdentity("trigger1", "group1")
                        .WithCronSchedule(
                            GlobalSettings.Instance.Distributor.CRON_EXPR,
                            cs => cs.WithMisfireHandlingInstructionDoNothing()
                        )
                        .Build();
                }
                catch (Exception e)
                {
                    log.Error($"Result reminder: error parsing cron expression ({GlobalSettings.Instance.Distributor.CRON_EXPR})...");
                    log.Error(e);
                    return;
                }

                theScheduler = await new StdSchedulerFactory(properties).GetScheduler();
                await theScheduler.Start();

                // Must be set before the job is scheduled, because ReminderMailJob reaches the job
                // list only through this static field.
                ReminderMailJob._interneJobListe = liste;

                jobTemplate = JobBuilder.Create<ReminderMailJob>()
                    .WithIdentity("job1", "group1")
                    .Build();               

                // The returned Task is not awaited; the next fire time below is read from the
                // trigger object itself.
                theScheduler.ScheduleJob(jobTemplate, Triggers, replace: false);

                {
                    var nextFireTime = jobExecutionTrigger.GetNextFireTimeUtc();
                    if (nextFireTime != null)
                    {
                        log.Info($"Result reminder: next reminder will be sent at {nextFireTime.Value.DateTime.ToLocalTime()}");
                    }
                }
            }
            catch (SchedulerException se)
            {
                log.Error(se);
                Console.WriteLine(se);
            }
        }

        #endregion

        /// <summary>
        /// Every five minutes it copies the working machines under the lock, then checks each one
        /// after a two-second pause. It takes the lock again for each machine, so other worker
        /// calls can run between checks. If any check fails, scheduling runs so queued jobs can go
        /// to the remaining workers. Example: four working machines add about eight seconds to each
        /// round. The method is static, so it reaches RunNextJob through me.
        /// </summary>
        private static void TesteMaschinen(Distributor me)
        {
            int interval = 5;
            while (true)
            {
                log.Debug($"Wait for next check {interval} minutes.");

                Thread.Sleep(new TimeSpan(0, interval, 0));
                List<WorkerInfo> machines; 
                lock (workers)
                {
                      machines= workers.GetWorkingMachineList();
                }
                var err = 0;
                foreach (WorkerInfo machine in machines)
                {
                    Thread.Sleep(2000);
                    lock (workers)
                    {
                        if (!machine.CheckState())
                        {
                            err++;
                        }
                    }
                }
                if (err > 0)
                {
                    log.Debug($"Offline machines: {err}");
                    me.RunNextJob();
                }
            }
        }
    }
}
