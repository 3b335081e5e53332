// Written for the build: FrmMain's constructor, which none of its pieces holds. It creates what the pieces only
// read: the map in the content panel with its legend, 097's editor view on it, the menu starter, the hub, the
// editor settings (the EditorManager's), the toolbar labels, the error timer, the table dialogs' action provider and
// the start database.
using System.Threading;
using System.Windows.Forms;
using Evdania.Gis.Editor;
using Evdania.Gis.UI;
using Evdania.HE_Editor.Core;

namespace Evdania.HE_Editor
{
    public partial class FrmMain
    {
        /// <summary>
        /// Hauptfenster des Editors; die angegebene Datenbank wird beim Laden geöffnet.
        /// </summary>
        public FrmMain(string startDatenbank)
        {
            m_IsLaengsschnittSelection = new AsyncLocal<bool>();
            this.startDatenbank = startDatenbank;
            programmName = "HYSTEM-EXTRAN";

            InitializeComponent();

            editorEinstellungen = EditorManager.Manager.Einstellungen;
            // The open dialogs are listed on the window page (listViewFenster); dialogs show themselves.
            EditorManager.Manager.fensterListe = new Fensterliste(listViewFenster, EditorManager.Manager.Icon, null);
            _cbWrapperDarstellungsProfile = new ComboBoxWrapper<DarstellungsprofilComboboxItem>(cbDarstellungsprofile);

            lblDarstellungsprofil = new ToolStripLabel();
            lblGruppe = new ToolStripLabel();
            ToolStrip leiste = cbDarstellungsprofile.Owner;
            leiste.Items.Insert(leiste.Items.IndexOf(cbDarstellungsprofile), lblDarstellungsprofil);
            leiste.Items.Insert(leiste.Items.IndexOf(btnGruppenfilter), lblGruppe);

            timerFehler = new System.Windows.Forms.Timer(components);

            map = new EvdaniaMap { Dock = DockStyle.Fill, Legend = mapLegend };
            toolStripContainer1.ContentPanel.Controls.Add(map);
            map.BringToFront();
            editorView = new EvdaniaEditorView(map, c1SuperTooltip1, new EditorManagerNetzansicht(EditorManager.Manager));

            starter = new MenuStarter(this);
            evdaniaHub = new EvdaniaHub();
            // The table dialogs' batch and distributed computing actions (the getter hands it the open model).
            AuswahlAktionenTabelle = new AuswahlAktionTabelleProvider();
        }
    }
}
