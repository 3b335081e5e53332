/*
 * Mail for a finished job or a finished long-term group: subject and body come from resources,
 * with the formatted result list as format argument {0} and the summed result size as {1}.
 */
namespace Evdania.VerteiltesRechnen.Distributor
{
    internal class JobStateChangedMailInfo : DistributorMailInfo
    {
        internal override string MailBody
        {
            get
            {
                string ergebnisse = BuildErgebnisList();
                return string.Format(Properties.Resources.mailJobStateChangedBody, ergebnisse, GesamtgroesseErgebnisse);
            }
        }
        
        internal override string MailSubject
        {
            get
            {
                return Properties.Resources.mailJobStateChangedBetreff;
            }
        }

        public JobStateChangedMailInfo(string ownerUsername) : base(ownerUsername)
        {}
        
    }
}
