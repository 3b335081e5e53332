/*
 * Holds static state shared across the editor: the catalog definition, main window, editor
 * settings and the UPDATEURL string.
 */
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    class EditorManager
    {
        internal static Katalogdefinition Katalog;

        internal static FrmMain MainWindow;

        internal static EditorEinstellungen Einstellungen;

        internal static string UPDATEURL;
    }
}
