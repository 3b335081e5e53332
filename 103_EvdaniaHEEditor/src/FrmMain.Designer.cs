namespace Evdania.HE_Editor
{
    public partial class FrmMain : Evdania.Gui.Controls.FrmBasis,
        Evdania.Gui.Forms.INetzansichtOwner, 
        Evdania.Gui.Controls.IEvdaniaSucheInNetzansicht,
        Evdania.Gui.Forms.INetzansichtGruppe,
        Evdania.Gui.Forms.INetzansichtULF,
        Evdania.Gis.Editor.INetzansichtOwnerEditor, 
        Evdania.Gui.Forms.INetzansichtOwnerEditorEinstellungen,
        Evdania.HE_Editor.Core.IFrmEditorMain_Ext,
        Evdania.HE_Editor.Core.IFrmEditorMain, 
        Evdania.HE_Editor.Core.IAcad_GetCoords, 
        Evdania.HE_Editor.Core.IGoDia_GetCoords, 
        Evdania.HE_Editor.Core.IGetClickCoords,
        Evdania.Gui.Controls.IDockPageContainer,
        HEManagerInterface.IFrmMain, Evdania.Basestructures.IMainFormUpdateInfo, Evdania.Gui.Controls.IEvdaniaShowObjDialog
    {
        //im laufenden Betrieb verwendete variablen
        public Evdania.HE_Editor.Core.MenuStarter starter;
        private string programmName;

        private Evdania.HE_Editor.Core.EvdaniaHub evdaniaHub;

        //Ein Referenz auf die Kartenansichts-Klasse:
        private Evdania.Gis.Editor.EvdaniaEditorView editorView;

        private System.Windows.Forms.ToolStripLabel lblGruppe;
        private System.Windows.Forms.ToolStripLabel lblDarstellungsprofil;

        private Evdania.Gui.Forms.EditorEinstellungen editorEinstellungen;

        private DarstellungsprofilWrapper m_aktuellesDarstellungsprofil;

        private Gruppenfilter _aktuellerGruppenfilter;

        private System.Windows.Forms.Timer timerFehler;

        private readonly System.Threading.AsyncLocal<bool> m_IsLaengsschnittSelection;

        private int m_SelectionAttemptCounter;
        private int m_LastReportedSelectionAttempt;

        private bool m_IsUpdateDatabaseAnsichtRunning;

        private System.Collections.Generic.Dictionary<C1.Win.Command.C1DockingTabPage, System.Windows.Forms.ToolStripMenuItem> pairsMenuItem_Tabpage;


        //Das Dialogfenster für das Öffnen von Dateien:

        private string startDatenbank;

        internal C1.Win.Command.C1DockingTab dockTabVorlage;
        private readonly ComboBoxWrapper<DarstellungsprofilComboboxItem> _cbWrapperDarstellungsProfile;
        private bool m_isLoaded;
        private bool isToggleTabPageVisibleRunning;
        private Evdania.Extran.Data.DataObjects.HintergrundbildDO bildSelectable;
        private Evdania.VerteiltesRechnen.Client.FrmJobList frmjobliste;
        private Evdania.Gui.Forms.IAuswahlAktionProvider auswahlAktionProvider;
        private Evdania.Gui.Controls.UCGruppenfilter _ucGruppenfilter;
        private Evdania.Gis.UI.EvdaniaMap map;
    }
}
