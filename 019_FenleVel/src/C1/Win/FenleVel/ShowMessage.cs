/*
 * Builds a localized message-box text and caption and shows it modally with an OK button. One
 * overload reports an exception under the error caption, and the other picks the caption and icon
 * from a severity level.
 */
using System;
using System.Windows.Forms;

namespace C1.Win.FenleVel
{
    internal class ShowMessage
    {
        public enum Level
        {
            Message,
            Warning,
            Error
        }

        public static void Show(Exception e)
        {
            string text;
            // Only the first inner exception is reported; any deeper chain adds nothing to the
            // text.
            if (e.InnerException != null)
                text = string.Format(Localization.Strings.ShowMessage.ExceptionInnerExceptionFmt, e.Message, e.InnerException.Message);
            else
                text = string.Format(Localization.Strings.ShowMessage.ExceptionFmt, e.Message);

            System.Windows.Forms.MessageBox.Show(text, Localization.Strings.ShowMessage.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Show(ShowMessage.Level level, string text)
        {
            string caption;
            MessageBoxIcon icon = MessageBoxIcon.Error;
            switch (level)
            {
                case Level.Message:
                    caption = Localization.Strings.ShowMessage.MessageCaption;
                    icon = MessageBoxIcon.Information;
                    break;
                case Level.Warning:
                    caption = Localization.Strings.ShowMessage.WarningCaption;
                    icon = MessageBoxIcon.Warning;
                    break;
                case Level.Error:
                    caption = Localization.Strings.ShowMessage.ErrorCaption;
                    icon = MessageBoxIcon.Error;
                    break;
                // Reached only for a Level value outside the three named members, such as (Level)5
                // cast from an integer, which gets the critical caption with the error icon.
                default:
                    caption = Localization.Strings.ShowMessage.CriticalCaption;
                    icon = MessageBoxIcon.Error;
                    break;
            }

            System.Windows.Forms.MessageBox.Show(text, caption, MessageBoxButtons.OK, icon);
        }

    }
}
