// Added with the build: help topic ids of the whole suite that the dialogs pass to EvdaniaHelp and no
// file held (only the ones called).
namespace Evdania.Gui.Controls
{
    public static class EvdaniaHelpTopicId_Gesamt
    {
        public const string Isybau2006ImportLeitungsdaten = "Isybau2006ImportLeitungsdaten";
        public const string Isybau2006ExportLeitungsdaten = "Isybau2006ExportLeitungsdaten";
    }
}
