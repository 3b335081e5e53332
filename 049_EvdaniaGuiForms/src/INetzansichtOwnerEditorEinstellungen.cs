using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Beschreibt Funktionen des EditorManagers, die der NetzansichtOwner verwenden kann
    /// </summary>
    public interface INetzansichtOwnerEditorEinstellungen
    {
        /// <summary>
        /// Öffnet den Einstellungsdialog.
        /// </summary>
        void ShowEinstellungenDialog(IWin32Window parentWindow, bool switchToChecksSettings);

    }
}
