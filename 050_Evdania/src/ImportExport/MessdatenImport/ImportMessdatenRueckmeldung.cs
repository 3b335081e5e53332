/*
 * Holds one feedback message of the measurement-data import: a title, a composite format text with
 * up to three string parameters, the row numbers that caused errors and a flag marking the message
 * as a question to the user. GetMessageText fills in the placeholders, and GetFehlerzeilen lists
 * the rows one per line.
 */
using System;
using System.Collections.Generic;

namespace Evdania.ImportExport.MessdatenImport
{
    public class ImportMessdatenRueckmeldung
    {
        public string MessageTitle { get; set; }
        public string Message { get; set; }
        public string Parameter1 { get; set; }
        public string Parameter2 { get; set; }
        public string Parameter3 { get; set; }
        /// <summary>
        /// A set, so a row number that is added twice is kept once.
        /// </summary>
        public HashSet<Int32> FehlerZeilen = new HashSet<Int32>();
        public bool IsFrageAnAnwender { get; set; }

        /// <summary>
        /// Each row number is followed by a newline, so rows 3 and 7 give "3", newline, "7",
        /// newline, in the set's enumeration order. An empty set gives an empty string.
        /// </summary>
        public string GetFehlerzeilen()
        {
            string zeilenNr = "";
            foreach (Int32 zeile in FehlerZeilen)
            {
                zeilenNr += $"{zeile}{Environment.NewLine}";
            }
            return zeilenNr;
        }

        /// <summary>
        /// Picks the string.Format overload from which parameters are non-empty. Parameter2 is only
        /// looked at when Parameter1 is set, and with Parameter1 empty the raw Message is returned.
        /// Placeholders in Message beyond the supplied parameters make string.Format throw a
        /// FormatException.
        /// </summary>
        public string GetMessageText()
        {
            string text = string.Empty;
            if (!string.IsNullOrEmpty(Message))
            {
                if (!string.IsNullOrEmpty(Parameter1))
                {
                    if (!string.IsNullOrEmpty(Parameter3))
                    {
                        text = string.Format(Message, Parameter1, Parameter2, Parameter3);
                    }
                    else if (!string.IsNullOrEmpty(Parameter2))
                    {
                        text = string.Format(Message, Parameter1, Parameter2);
                    }
                    else
                    {
                        text = string.Format(Message, Parameter1);
                    }
                }
                else
                {
                    text = Message;
                }
            }
            return text;
        }
    }
}
