// Written for the build: the members of 056's IFrmEditorMain that 103's dialogs call on the editor's main window
// and GipsManager lacked; in the CAD the GIPS project is the main window, so they hand on to the EditorManager as
// 103's FrmMain does.
namespace Evdania.Gips
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Evdania.HE_Editor.Core;

    public partial class GipsManager
    {
        public string ProductName
        {
            get { return EditorManager.ProductName; }
        }

        public Dictionary<string, List<string>> DictionarySelectedGroupPartsTabellen
        {
            get { return EditorManager.Manager.DictionarySelectedGroupPartsTabellen; }
        }

        public bool AddFensterToFensterliste(Form fenster)
        {
            return EditorManager.Manager.fensterListe.AddWindowToFensterliste(new WinFormWrapper(fenster));
        }

        public void RemoveFensterFromFensterliste(Form fenster)
        {
            EditorManager.Manager.fensterListe.RemoveFensterFromFensterliste(new WinFormWrapper(fenster));
        }

        bool IFrmEditorMain.CloseAllWindows()
        {
            return EditorManager.Manager.fensterListe.CloseAllWindows(false);
        }

        public bool SaveDB()
        {
            return EditorManager.Manager.SaveDB();
        }
    }
}
