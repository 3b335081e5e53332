using System;

namespace Evdania.ImportExport.MessdatenImport
{
    /// <summary>
    /// The rueckmeldung form the messdaten import
    /// </summary>
    public class ImportMessdatenRueckmeldung
    {
        #region Properties

        /// <summary>
        /// The title of the messagebox
        /// </summary>
        public string MessageTitle { get; set; }

        /// <summary>
        /// Message das angezeigt wird, unveränderter Text der resources,
        /// Format auf {0} {1} formatiert, falls Parameter1 / Parameter2 vorhanden sind
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Param1 für die Meldung
        /// </summary>
        public string Parameter1 { get; set; }

        /// <summary>
        /// Param2 für die Meldung
        /// </summary>
        public string Parameter2 { get; set; }

        /// <summary>
        /// Wenn Message eine Frage ist, status auf true setzen, andernfalls auf false lassen
        /// </summary>
        public bool IsFrageAnAnwender { get; set; }

        #endregion Properties

        #region public Methods

        /// <summary>
        /// Gibt den MessageText der Datenreihe formatiert zurück
        /// </summary>
        /// <returns></returns>
        public string GetMessageText()
        {
            // The text stays empty when Message is empty, so callers get "" instead of null.
            string messageText = String.Empty;
            if (!String.IsNullOrEmpty(Message))
            {
                // Parameter2 is used only together with Parameter1; a lone Parameter2 is ignored
                // and Message is returned without formatting.
                if (!String.IsNullOrEmpty(Parameter1))
                {
                    if (!String.IsNullOrEmpty(Parameter2))
                    {
                        // Message is a format string here, so braces in resource text must match
                        // the supplied parameters or String.Format throws.
                        messageText = (String.Format(Message, Parameter1, Parameter2));
                        return messageText;
                    }

                    messageText = (String.Format(Message, Parameter1));
                    return messageText;
                }

                messageText = Message;
            }

            return messageText;
        }

        #endregion public Methods
    }
}
