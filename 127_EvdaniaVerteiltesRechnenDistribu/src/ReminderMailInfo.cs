/*
 * Periodic reminder mail: subject and body come from the weekly reminder resources, with the
 * formatted result list as format argument {0} and the summed result size as {1}.
 */
using Evdania.VerteiltesRechnen.Distributor.Properties;

namespace Evdania.VerteiltesRechnen.Distributor
{
    internal class ReminderMailInfo : DistributorMailInfo
    {
        internal override string MailBody
        {
            get
            {
                string ergebnisse = BuildErgebnisList();
                return string.Format(Resources.mailWeeklyReminder, ergebnisse, GesamtgroesseErgebnisse);
            }
        }
        
        internal override string MailSubject
        {
            get
            {
                return Resources.mailWeeklyReminderBetreff;
            }
        }

        public ReminderMailInfo(string ownerUsername) : base(ownerUsername)
        {}
        
    }
}
