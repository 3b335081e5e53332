// Written for the build from its caller (the Manager property, which creates the one GipsManager and initialises it):
// Init, which no file held. In the CAD the GIPS manager is the editor's main window (056's IFrmEditorMain, as 103's
// Program sets its FrmMain), it sets the number format of the user's settings and connects the result viewer
// (InitViewerInterface, which nothing else calls).
namespace Evdania.Gips
{
    using Evdania.HE_Editor.Core;

    public partial class GipsManager
    {
        private void Init()
        {
            EditorManager.MainWindow = this;
            SetNumberFormat();
            InitViewerInterface();
        }
    }
}
