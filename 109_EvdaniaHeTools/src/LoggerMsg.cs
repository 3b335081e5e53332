/*
 * Collects message lines in a static buffer that the first WriteLine creates. Show displays the
 * buffer in an info dialog, and Clear drops it. HasMessages is false before the first line and
 * after Clear.
 */
using System.Text;

namespace Evdania.HeTools
{
    public class LoggerMsg
    {
        static StringBuilder sb;

        public static void WriteLine(string strMessage)
        {
            if (sb == null)
            {
                sb = new StringBuilder();
            }

            sb.AppendLine(strMessage);
        }

        public static void Show()
        {

            FrmInfoLog frmInfoLog = new FrmInfoLog();
            frmInfoLog.Content(sb);
            frmInfoLog.ShowDialog();
        }

        public static void Clear()
        {
            sb = null;
        }

        public static bool HasMessages()
        {
            return (sb != null && sb.Length > 0);
        }

    }
}
