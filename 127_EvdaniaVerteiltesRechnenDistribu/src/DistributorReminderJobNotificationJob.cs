/*
 * Quartz job that reminds owners of finished results. It selects finished jobs that have an owner
 * and no reminder yet, leaves out jobs whose program version starts with 8.3, and sends one mail
 * per owner. Jobs of a long-term group are listed only once every job of that group is Fertig. The
 * job list comes from the static field that Distributor sets before scheduling.
 */
using System;
using System.Linq;
using log4net;
using Quartz;
using Evdania.VerteiltesRechnen.Core;

namespace Evdania.VerteiltesRechnen.Distributor
{
    /// <summary>
    /// Holds the values of one mail line: parameter set, result file name and size, set once in the
    /// constructor.
    /// </summary>
    class ReminderErgebnis
    {
        public string Parametersatz { get; private set; }
        public string ErgebnisName { get; private set; }
        public double ErgebnisGroesse { get; private set; }

        public ReminderErgebnis(string parametersatz, string ergebnisName, double ergebnisGroesse)
        {
            Parametersatz = parametersatz;
            ErgebnisName = ergebnisName;
            ErgebnisGroesse = ergebnisGroesse;
        }

        public override string ToString()
        {
            return $"{ErgebnisName} - {ErgebnisGroesse:N2} MB";
        }
    }

    /// <summary>
    /// Quartz starts no second execution of this job while one is still running.
    /// </summary>
    [DisallowConcurrentExecution]
    public class ReminderMailJob : IJob
    {
        [NonSerializedAttribute]
        static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");

        public static InterneJobListe _interneJobListe; 

        public async System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            var result = _interneJobListe.GetJobList(jobInfo =>
                    jobInfo is { Status: EJobState.Fertig} && !jobInfo.ReminderSent && string.IsNullOrEmpty(jobInfo.User) == false);

            // Keeps jobs with no version or with one that does not start with 8.3; the check is a
            // plain prefix test.
            result = result.Where(jobInfo => jobInfo.ProgramVersion == null || jobInfo.ProgramVersion.StartsWith("8.3") == false).ToList();

            log.Debug($"Found {result.Count} Jobs to remind.");

            foreach (var job in result.GroupBy(j => j.User))
            {
                var mailInfo = new ReminderMailInfo(job.Key);
                foreach (var groupedJobs in job.GroupBy(j => j.ParentJobId))
                {
                    var jobsToSendReminderTo = groupedJobs.ToList();
                    // Guid.Empty marks a standalone job; any other key is a long-term group id.
                    var isLongTermJob = groupedJobs.Key != Guid.Empty;
                    if (isLongTermJob)
                    {
                        var longTermJobId = groupedJobs.Key;
                        var jobsFinished = _interneJobListe.GetJobList(longTermJobId);
                        if (jobsFinished.Any(j => j.Status != EJobState.Fertig)) continue; // Parent job not yet finished
                    }

                    foreach (var jobToNotify in jobsToSendReminderTo)
                    {
                        mailInfo.AddErgebnis(new ReminderErgebnis(jobToNotify.Parametersatz, System.IO.Path.GetFileName(jobToNotify.LocalResultIdbf), jobToNotify.FileSizeErgebnis));
                        // Also sets the flag that the job-state mail checks, so that mail is not
                        // sent later for these jobs.
                        jobToNotify.UserMailNotificationAlreadySent = true;
                    }
                }

                log.Debug($"SendReminderMail (MailTo:{mailInfo.ReceiverEmailAddress})");
                // SendMail returns at once and only logs failures; the flags below are set either
                // way.
                DistributorMailer.SendMail(mailInfo);

                // ReminderSent is set on all of the owner's selected jobs, including those in
                // groups skipped above, so none of them is selected again.
                foreach (var jobToNotify in job)
                {
                    jobToNotify.ReminderSent = true;
                }
            }
        }
    }
}
