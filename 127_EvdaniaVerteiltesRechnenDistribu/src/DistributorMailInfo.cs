/*
 * Builds mail content. MailInfo exposes receiver, subject and body. DistributorMailInfo collects
 * result entries for one owner, looks up the owner's address in the Windows domain and formats the
 * entries grouped by Parametersatz. Subclasses supply subject and body from resources.
 * ReceiverEmailAddress runs a new directory lookup on every read and is null when the user is not
 * found or the lookup throws.
 */
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Text;

namespace Evdania.VerteiltesRechnen.Distributor
{
    abstract class MailInfo
    {
        /// <summary>
        /// Getter-only auto-properties, so they stay null unless a subclass overrides them.
        /// </summary>
        internal virtual string ReceiverEmailAddress { get; }
        internal bool ReceiverIsValid => !string.IsNullOrEmpty(ReceiverEmailAddress);
        internal virtual string MailSubject { get; }
        internal virtual string MailBody { get; }
    }

    abstract class DistributorMailInfo : MailInfo
    {
        internal string ErgebnisOwnerUserName { get; }
        internal override string ReceiverEmailAddress => GetUserPrincipal(ErgebnisOwnerUserName)?.EmailAddress;

        internal List<ReminderErgebnis> Ergebnisse { get; private set; }
        /// <summary>
        /// Grouped and summed again on every read from the current Ergebnisse.
        /// </summary>
        internal List<IGrouping<string, ReminderErgebnis>> ErgebnisseNachParametersatz => Ergebnisse.GroupBy(e => e.Parametersatz).ToList();
        internal double GesamtgroesseErgebnisse => Ergebnisse.Sum(e => e.ErgebnisGroesse);

        internal DistributorMailInfo(string ownerUsername)
        {
            ErgebnisOwnerUserName = ownerUsername;
            Ergebnisse = new List<ReminderErgebnis>();
        }

        /// <summary>
        /// Searches by account name qualified with the domain of the account running the service;
        /// any exception yields null.
        /// </summary>
        private UserPrincipal GetUserPrincipal(string username)
        {
            using (var ctx = new PrincipalContext(ContextType.Domain, System.Environment.UserDomainName))
            {
                UserPrincipal user;
                try
                {
                    user = UserPrincipal.FindByIdentity(ctx,
                                IdentityType.SamAccountName,
                                System.Environment.UserDomainName + @"\" + username);
                    // Load the properties while the context is still open.
                    string email = user?.EmailAddress;
                }
                catch (System.Exception)
                {
                    return null;
                }
                return user;
            }
        }

        internal void AddErgebnis(ReminderErgebnis ergebnis)
        {
            Ergebnisse.Add(ergebnis);
        }

        /// <summary>
        /// Groups are sorted by Parametersatz and each ends with a blank line. Example: entries
        /// a.idbf of 1.5 and b.idbf of 2 in set P give a header line for P, then "a.idbf - 1.50
        /// MB." and "b.idbf - 2.00 MB."; N2 uses the current culture's separators.
        /// </summary>
        protected string BuildErgebnisList()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var paraGrp in ErgebnisseNachParametersatz.OrderBy(gr => gr.Key))
            {
                sb.AppendLine(Properties.Resources.Parametersatz + ": " + paraGrp.Key);
                foreach (var item in paraGrp)
                {
                    sb.AppendLine($"{item.ErgebnisName} - {item.ErgebnisGroesse:N2} MB.");
                }
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
