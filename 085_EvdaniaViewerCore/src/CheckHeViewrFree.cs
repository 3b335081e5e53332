using System.Windows.Forms;
using Evdania.Extran.Database;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Prüft nach dem Öffnen, ob die Datenbank für den Viewer bereitsteht (geöffnet, nicht von einem anderen
    /// Programm gesperrt); sonst Meldung und false, worauf der Dateidialog erneut aufgeht.
    /// </summary>
    internal static class CheckHeViewrFree
    {
        internal static bool CheckWithMessage(DirectDatabase datenbank, bool noGUI)
        {
            if (datenbank != null && datenbank.IsOpen)
            {
                return true;
            }

            if (!noGUI)
            {
                MessageBox.Show(Resources.DatenbankNichtGeoeffnet, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return false;
        }
    }
}
