using System.Net;
using System.Net.Mail;
using Evdania.VerteiltesRechnen.Core;
using log4net;

namespace Evdania.VerteiltesRechnen.Distributor
{
    class DistributorMailer
    {
        [System.NonSerializedAttribute]
        static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");

        /// <summary>
        /// Async void: the caller cannot wait for it, and every exception inside the try is only
        /// logged. If SMTP_PORT is not a number, int.Parse throws inside the try and is logged too.
        /// </summary>
        internal static async void SendMail(MailInfo info)
        {
            var smtpClient = new SmtpClient(GlobalSettings.Instance.Distributor.SMTP_HOSTNAME)
            {
                UseDefaultCredentials = false,
                Credentials = new NetworkCredential(GlobalSettings.Instance.Distributor.SMTP_USER, GlobalSettings.Instance.Distributor.SMTP_PASSWD),
                DeliveryMethod = SmtpDeliveryMethod.Network
            };

            using (smtpClient)
            {
                try
                {
                    smtpClient.Port = int.Parse(GlobalSettings.Instance.Distributor.SMTP_PORT);
                    // An empty receiver address makes the MailMessage constructor throw, and that
                    // ends up in the warning log.
                    var mailMessage = new MailMessage(GlobalSettings.Instance.Distributor.SMTP_FROMEMAIL, info.ReceiverEmailAddress, info.MailSubject, info.MailBody);
                    await smtpClient.SendMailAsync(mailMessage);
                }
                catch (System.Exception e)
                {
                    log.Warn("Result reminder: Could not send result reminder to " + info.ReceiverEmailAddress + ".");
                    log.Warn(e);
                }
            }
        }
    }
}
