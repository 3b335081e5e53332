using System;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;

namespace Evdania.Email
{
    /// <summary>
    /// Eine Klasse zum Senden von E-Mails per MAPI (Simple MAPI) über den Standard-E-Mail-Client.
    /// </summary>
    public class EvdaniaMAPI
    {
        #region Field

        private string m_recipient;

        private string m_subject;

        private string m_message;

        private string[] m_attachments;

        private Thread thread;
        
        #endregion

        #region External Function

        /// <summary>
        /// Perform essential initialization required prior to using any other functions in the MAPI DLL.
        /// </summary>
        /// <param name="lpMapiInit"></param>
        /// <returns></returns>
        [DllImport("MAPI32.DLL", CharSet = CharSet.Unicode)]
        public static extern int MAPIInitialize(IntPtr lpMapiInit);

        #endregion



        #region Methodes

        /// <summary>
        /// Eine Klasse zum Senden von E-Mails per MAPI (Simple MAPI) über den Standard-E-Mail-Client.
        /// </summary>
        /// <param name="recipient"></param>
        /// <param name="subject"></param>
        /// <param name="message"></param>
        /// <param name="attachments"></param>
        [STAThread]
        public void SendMailViaMAPI(
            string recipient,
            string subject,
            string message,
            string[] attachments)
        {
            // The arguments go into fields for SendMailViaMAPI_THREAD, which runs on the calling
            // thread.
            m_recipient = recipient;
            m_subject = subject;
            m_message = message;
            m_attachments = attachments;

            SendMailViaMAPI_THREAD();
        }

        private void SendMailViaMAPI_THREAD()
        {            
                MAPI mapi = new MAPI();

                // The check only needs a non-blank value containing '@', so "a@" passes. Anything
                // else throws EvdaniaMAPIException before the mail client is involved.
                if (!String.IsNullOrWhiteSpace(m_recipient) && m_recipient.Contains("@"))
                    mapi.AddRecipientTo(m_recipient);
                else
                    throw new EvdaniaMAPIException("E-Mail Adresse hat das falsche Format [ " + m_recipient + " ]");

                // Blank or non-existent attachment paths are skipped without notice.
                if (m_attachments != null)
                    foreach (var anhang in m_attachments)
                        if (!String.IsNullOrWhiteSpace(anhang) && File.Exists(anhang))
                            mapi.AddAttachment(anhang);

                mapi.SendMailPopup(m_subject, m_message);
        }

        /// <summary>
        /// Same as SendMailViaMAPI for several recipients. One invalid address throws before any
        /// mail is shown, even if the others are valid.
        /// </summary>
        public void SendMailsViaMAPI(
            string[] recipients,
            string subject,
            string message,
            string[] attachments)
        {
                MAPI mapi = new MAPI();

                foreach (var recipient in recipients)
                {
                    if (!String.IsNullOrWhiteSpace(recipient) && recipient.Contains("@"))
                        mapi.AddRecipientTo(recipient);
                    else
                        throw new EvdaniaMAPIException("E-Mail Adresse hat das falsche Format [ " + recipient + " ]");
                }

                if (attachments != null)
                    foreach (var anhang in attachments)
                        if (!String.IsNullOrWhiteSpace(anhang) && File.Exists(anhang))
                            mapi.AddAttachment(anhang);

                mapi.SendMailPopup(subject, message);

        }

        #endregion
    }
}
