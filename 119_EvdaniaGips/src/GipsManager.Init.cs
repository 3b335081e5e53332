// Written for the build from its caller (the Manager property, which creates the one GipsManager and initialises it):
// Init, which no file held. In the CAD the GIPS manager is the editor's main window (056's IFrmEditorMain, as 103's
// Program sets its FrmMain); its language is the settings' one, as the settings page sets it (German unless the
// settings name English); it sets the number format, gives the editor manager its window list (the CAD shows no list
// of the open dialogs, so it is kept in an unshown list view; dialogs open modeless through the host) and the ISYBAU
// dialogs' picks in the drawing (AcadDelegate, in place of the editor's no-op default), connects the
// result viewer (InitViewerInterface) and creates the menus and palette that Start reads (CreateGuiIntegration);
// nothing else calls the last two.
namespace Evdania.Gips
{
    using System.Windows.Forms;
    using Evdania.HE_Editor.Core;

    public partial class GipsManager
    {
        private void Init()
        {
            EditorManager.MainWindow = this;
            Language = (GipsEinstellungen.Settings.Language ?? "de").Contains("de") ? "de" : "en";
            SetNumberFormat();
            EditorManager.Manager.fensterListe = new Fensterliste(new ListView(), EditorManager.Manager.Icon, ShowModelessDialog);
            EditorManager.SearchDelegates = new global::ISYLtg.gui.gips.AcadDelegate();
            InitViewerInterface();
            CreateGuiIntegration();
        }
    }
}
