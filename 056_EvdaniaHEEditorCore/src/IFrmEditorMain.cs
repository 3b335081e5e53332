// Written for the build from its callers (EditorManager, the coordinate pickers, Fensterliste) and its
// implementations (103's FrmMain, 119's GipsManager): the editor's main window as the core sees it; the window
// list and saving members as 103's dialogs call them (FrmMain hands them on to the EditorManager).
namespace Evdania.HE_Editor.Core
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Evdania.Gui.Controls;

    /// <summary>
    /// Hauptfenster des Editors (oder das GIPS-Projekt im CAD), wie der EditorManager es anspricht
    /// </summary>
    public interface IFrmEditorMain : IAcad_GetCoords, IGoDia_GetCoords
    {
        Cursor Cursor { get; set; }

        string Text { get; set; }

        bool Focus();

        Form getParentForm();

        void SetViewToolDefault();

        void SetUserControlsEnabledState();

        void SetLastFiles();

        void UpdateLastUsedFiles(string dateiname);

        void UpdateDatabaseAnsicht(bool alles);

        string ProductName { get; }

        Dictionary<string, List<string>> DictionarySelectedGroupPartsTabellen { get; }

        bool AddFensterToFensterliste(Form fenster);

        void RemoveFensterFromFensterliste(Form fenster);

        bool CloseAllWindows();

        bool SaveDB();
    }

    /// <summary>
    /// Hauptfenster mit Andockbereich für Tabellen- und Diagrammseiten
    /// </summary>
    public interface IFrmEditorMain_Ext : IDockPageContainer
    {
    }
}
