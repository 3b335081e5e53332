/*
 * Quartz job that, when the email reminder setting is on, reads the shared static job list, groups
 * its jobs by user and sends each user one mail listing every collectable result whose local
 * result file still exists. The static list must be assigned from outside before a run; while it
 * is null, runs return without doing anything. Any exception during a run is logged and not
 * rethrown.
 */
using Evdania.VerteiltesRechnen.Core;
using log4net;
using Quartz;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace Evdania.VerteiltesRechnen.Distributor
{
    /// <summary>
    /// Hintergrund-Job, der Benutzer daran erinnert, abholbare Ergebnisse abzuholen.
    /// Wenn EMailReminderActive aktiv ist, aggregiert der Job alle abholbaren Jobs des Benutzers
    /// (LocalResultIdbf existiert) und versendet eine konsolidierte Erinnerung pro Benutzer
    /// (Liste von Parametersätzen + Größe der fertigen IDBF-Datei).
    /// </summary>
    class ReminderMailJob : IJob
    {
        private static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");
        
        #region -- Attributes declaration  --------

        /// <summary>
        /// Referenz auf die interne JobListe im Hauptprozess.
        /// Muss von outside gesetzt werden
        /// </summary>
        public static InterneJobListe _interneJobListe = null;

        #endregion
        #region -- Operations  --------

        private List<ReminderMailInfo> BuildReminders()
        {
            List<ReminderMailInfo> result = new List<ReminderMailInfo>();

            // Requires a non-null list, which InternalExecute checks before calling; the whole
            // read happens under this lock.
            lock (_interneJobListe)
            {
                // Every user in the list gets an entry, even one with no collectable results, so
                // the count logged below includes such users; InternalExecute filters them out
                // before mailing.
                var groupsByUser = _interneJobListe.GetJobList().GroupBy(jl => jl.User);
                foreach (var userGroup in groupsByUser)
                {
                    ReminderMailInfo reminderMailInfo = new ReminderMailInfo(userGroup.Key);
                    // This grouping only sets the order of results: GroupBy keeps keys in order of
                    // first appearance, so jobs with sets P1, P2, P1 are added as P1, P1, P2.
                    var parameterSetGroups = userGroup.GroupBy(g => g.Parametersatz);
                    foreach (var parameterSetGroup in parameterSetGroups)
                    {
                        foreach (var job in parameterSetGroup)
                        {
                            // Both conditions are needed: a job flagged as collectable is skipped
                            // if its result file is no longer on disk.
                            if (job.IsErgebnisAbholbar && System.IO.File.Exists(job.LocalResultIdbf))
                            {
                                reminderMailInfo.AddErgebnis(
                                    new ReminderErgebnis(
                                        job.Parametersatz,
                                        System.IO.Path.GetFileName(job.LocalResultIdbf),
                                        job.FileSizeErgebnis));
                            }
                        }
                    }
                    result.Add(reminderMailInfo);
                }
            }

            log.Info(result.Any()
                ? $"Result reminder: notifying { result.Count} users."
                : "Result reminder: no users to notify.");

            return result;
        }


        private void InternalExecute(IJobExecutionContext context)
        {
            if (!GlobalSettings.Instance.Distributor.EMailReminderActive)
            {
                return;
            }
            if (_interneJobListe == null)
            {
                return;
            }
            log.Debug("Result reminder: starting send job...");

            var reminders = BuildReminders();
            if (reminders == null)
            {
                return;
            }

            foreach (var reminder in reminders)
            {
                // Users without results or without a valid receiver get no mail.
                if (reminder.Ergebnisse.Any() && reminder.ReceiverIsValid)
                {
                    DistributorMailer.SendMail(reminder);
                }
            }
        }



        /// <summary>
        /// Steuerung des Jobs, der die Mail verschickt.
        /// </summary>
        public async Task Execute(IJobExecutionContext context)
        {
            // Catching everything here means a failed send stops the remaining reminders of this
            // run but is only logged.
            try
            {
                InternalExecute(context);
            }
            catch (Exception ex)
            {
                log.Error("Result reminder: ");
                log.Error(ex);
            }
        }
        #endregion
    }
}
