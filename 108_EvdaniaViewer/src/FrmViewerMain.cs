/*
 * Runs the viewer's main window. It hosts the network diagram (netzansicht) with its overview, a
 * docked tree and tab area, toolbars and menus, and passes most actions to a ViewerManager and its
 * current DatenbankManager. The constructor connects the tree view and the dock template. Load
 * restores the window geometry, checks the licence and sets the first toggle states. Shown opens
 * databases or runs an import. FormClosing closes the databases and saves the layout. Every
 * display switch is mirrored between a menu item and a toolbar checkbox and goes through one
 * Toggle method, which updates both controls, the view and the current database.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using C1.Win.C1Command;

using Evdania.Viewer.Core;
using Evdania.Viewer.Properties;

using Northwoods.Go;

using Evdania.Gui.Controls;

using HEManagerInterface;

namespace Evdania.Viewer
{
    /// <summary>
    /// Hauptfenster des Viewers.
    /// </summary>
    public class FrmViewerMain : Form, Evdania.Gui.Controls.IEvdaniaSucheInNetzansicht, Evdania.Viewer.Core.IFrmViewerMain, Evdania.Gui.Controls.IDockPageContainer, HEManagerInterface.IFrmMain
    {
        /// <summary>
        /// Source of the database list, the current database and most menu actions. It is set once
        /// in the constructor, and the constructor also registers this form as the manager's
        /// MainForm.
        /// </summary>
        private ViewerManager m_ViewerManager;

        /// <summary>
        /// Import request handed to the constructor. Form1_Shown reads its Typ and closeWhenDone
        /// without a null check, so it must be set by the time the form is shown. A Typ other than
        /// INVALID makes startup import instead of opening files.
        /// </summary>
        private Importdefinition importDefinition;

        /// <summary>
        /// These checkbox properties let other viewer code reach the toolbar checkboxes. Setting
        /// Checked on them raises the same CheckedChanged handlers as a user click, and so runs the
        /// matching Toggle method.
        /// </summary>
        public CheckBox CboxShowKnotennamen
        {
            get { return cboxShowKnotennamen; }
        }

        public CheckBox CboxShowKantennamen
        {
            get { return cboxShowKantennamen; }
        }

        public CheckBox Cbox0KoordIgnore
        {
            get { return cbox0KoordIgnore; }
        }

        public CheckBox CboxEEL
        {
            get { return cboxEEL; }
        }

        public CheckBox CboxHintergrundbild
        {
            get { return cboxHintergrundbild; }
        }

        /// <summary>
        /// Returns this form for callers that only hold one of the implemented interfaces.
        /// </summary>
        public Form GetForm()
        {
            return this;
        }

        /// <summary>
        /// Liste aller Datenbanken.
        /// </summary>
        internal List<DatenbankManager> DatenbankListe
        {
            // The manager's own list is returned without a copy, so any change a caller makes to
            // it also changes the manager.
            get
            {
                return m_ViewerManager.DatenbankListe;
            }
        }

        /// <summary>
        /// Die aktuelle Datenbank oder null, wenn keine vorhanden ist.
        /// </summary>
        private DatenbankManager AktuelleDatenbank
        {
            // Read from the manager on every access and never cached here, so a database switch is
            // seen at once. The value is null when no database is open.
            get
            {
                return m_ViewerManager.AktuelleDatenbank;
            }
        }

        /// <value>Get. Sind die Ganglinien mit Konstanten angeschaltet</value>
        public bool IsGLmitKonstanten
        {
            // ToggleGLmitKonstantenChecked keeps this menu item and cboxGLmitKonstanten equal, so
            // the menu state stands for both.
            get
            {
                return mnuGLmitKonstanten.Checked;
            }
        }

        /// <summary>
        /// Non-modal dialog kept between uses. It is created lazily in
        /// mnuNetzansichtAuswahlNachFarbe_Click and created again there when Show finds it
        /// disposed.
        /// </summary>
        private FrmNetzelementAuswahlNachFarbe dialogAuswahlNachFarbe = null;

        /// <summary>Die Netzansicht</summary>
        public NetzansichtView Netzansicht
        {
            get { return netzansicht; }
        }

        /// <summary>Get. Liste der selektierten Netzansichtsobjekte</summary>
        public List<GefundenesNetzobjekt> ListeGefundenerNetzobjekte2
        {
            // A new list is built from the current selection on every get. Selected objects of any
            // other type, and objects whose Name is empty, are left out. For example, a selection
            // holding a DiagramNode named "S1" and a plain text object gives one entry, ("S1", its
            // Art).
            get
            {
                List<GefundenesNetzobjekt> selectedList = new List<GefundenesNetzobjekt>();

                // The result keeps the order in which the objects appear in the selection.
                foreach (GoObject gobj in netzansicht.Selection)
                {
                    string name = string.Empty;
                    string art = string.Empty;

                    if (gobj is DiagramNode)
                    {
                        name = (gobj as DiagramNode).Name;
                        art = (gobj as DiagramNode).Art;
                    }
                    else if (gobj is DiagramLink)
                    {
                        name = (gobj as DiagramLink).Name;
                        art = (gobj as DiagramLink).Art;
                    }
                    else if (gobj is DiagramEel)
                    {
                        name = (gobj as DiagramEel).Name;
                        art = (gobj as DiagramEel).Art;
                    }
                    // An object that matched none of the three types still has the empty name
                    // here, so it is dropped.
                    if (name.Length > 0)
                    {
                        selectedList.Add(new GefundenesNetzobjekt(name, art));
                    }
                }
                return selectedList;
            }//get
        }//ListeGefundenerNetzobjekte

        /// <summary>
        /// Template dock tab. The constructor fills it from dockTabDiagramm through
        /// DockPageManager.CopyDockTabPage, and DockTabVorlage hands it out.
        /// </summary>
        internal C1DockingTab dockTabVorlage;

        /// <summary>
        /// The constructor receives the command-line database paths and the import request. Both
        /// are only stored here and are used later in Form1_Shown, after the window is visible.
        /// </summary>
        public FrmViewerMain(ViewerManager viewerMan, List<string> dbs, Importdefinition importdefinition)
        {
            // Must run first, because every following line uses controls it creates.
            InitializeComponent();
            m_ViewerManager = viewerMan;
            importDefinition = importdefinition;
            datenbanken = dbs;
            // Gives the manager its back reference to this form before any manager call below.
            viewerMan.MainForm = this;
            viewerMan.SetTreeViewControl(ucTreeView1, Properties.Settings.Default.InterneDarstellung, null, true, true, true);

            // This is a static setting, so it applies to every UcBasis created after this point in
            // the process, not only to those of this form.
            UcBasis.ucUseStandard = HEManagerInterface.eUcUse.DOCKPAGE;

            // The status labels start empty. SetzeAktuelleDatenbank fills them once a database
            // becomes current.
            lblDateidatum.Text = "";
            lblDateityp.Text = "";
            lblAnzahl.Text = "";

            // Lets the manager supply the recent-file list. SetLastFiles on this form is the
            // public method that rebuilds that submenu from a list.
            viewerMan.SetLastFiles();

            // Links the overview to the main view, so it shows the same document and the visible
            // area of the main view.
            netzansichtÜbersicht.Observed = netzansicht;

            dockTabVorlage = new C1DockingTab();
            // Takes a snapshot of the designer-configured diagram dock tab, so new dock tabs can
            // be given the same settings later.
            DockPageManager.CopyDockTabPage(dockTabDiagramm, dockTabVorlage);

            // The info tab is removed at runtime, so only the overview tab remains visible.
            // SetInfoText still writes into txtInfo on the removed page.
            tabControl1.Controls.Remove(tabInfo);

            // The SQL entry and its separator are shown only when HE7intern returns true.
            // mnuExtras_DropDownOpening checks the separator again each time that menu opens.
            mnuSQL.Visible = HelperClassGeneral.HE7intern();
            sepSQL.Visible = HelperClassGeneral.HE7intern();
        }

        /// <summary>
        /// Rebuilds the recent-files submenu from scratch. A null or empty list leaves it empty and
        /// disabled. Each entry's text is the full path, which mnuFileLast_Click passes unchanged
        /// to OpenDatabase.
        /// </summary>
        public void SetLastFiles(StringCollection lastFiles)
        {
            mnuFileLast.Enabled = false;
            mnuFileLast.DropDownItems.Clear();

            if (lastFiles != null && lastFiles.Count > 0)
            {
                mnuFileLast.Enabled = true;

                ToolStripMenuItem item;

                foreach (string file in lastFiles)
                {
                    item = new ToolStripMenuItem(file);
                    // Every entry shares one handler, which tells the entries apart by the
                    // sender's text.
                    item.Click += new System.EventHandler(this.mnuFileLast_Click);
                    mnuFileLast.DropDownItems.Add(item);
                }
            }
        }

        /// <summary>
        /// The clicked entry's text is the stored path. A sender that is not a menu item is
        /// ignored.
        /// </summary>
        private void mnuFileLast_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                OpenDatabase(item.Text);
            }
        }

        /// <summary>
        /// FileName is cleared so the dialog does not preselect the previous choice. A cancelled
        /// dialog opens nothing.
        /// </summary>
        private void mnuDatabaseOpen_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Title = Properties.Resources.OpenFileTitle;
            openFileDialog1.Filter = Properties.Resources.OpenFileFilter;
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                OpenDatabase(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Database paths given at startup, or null. Form1_Shown opens them one after another.
        /// </summary>
        private List<string> datenbanken;

        /// <summary>
        /// Wraps a single path in a list for the manager. A null path is passed on as it is, and
        /// Form1_Shown uses that for startup without a file.
        /// </summary>
        public void OpenDatabase(string db)
        {
            List<string> list1 = new List<string>();
            list1.Add(db);
            m_ViewerManager.OpenDatabase(list1);
        }

        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void mnuFileClose_Click(object sender, System.EventArgs e)
        {
            m_ViewerManager.FileClose();
        }

        /// <summary>
        /// Builds the window caption. With a school licence the licence marker is added and only
        /// the file name without its folder is shown; for example C:\a\b.idbf is shown as b.idbf. A
        /// null or empty name gives a caption with no file part.
        /// </summary>
        public void SetWindowTitel(string strDateiName)
        {
            string dateiname = "";
            if (string.IsNullOrEmpty(strDateiName))
            {
                dateiname = strDateiName;
                this.Text = "HE-Viewer " + (LizenzManager.Instance.IsSchullizenz ? Resources.Schullizenz : "");
            }
            else
            {
                dateiname = LizenzManager.Instance.IsSchullizenz ? System.IO.Path.GetFileName(strDateiName) : strDateiName;
                this.Text = "HE-Viewer - " + (LizenzManager.Instance.IsSchullizenz ? Resources.Schullizenz : "") + dateiname;
            }
        }

        /// <summary>
        /// Brings every file-related control into line with the current database. The state is read
        /// from AktuelleDatenbank and not from the parameter. The project-settings menus are
        /// enabled as soon as the manager's list holds any database, even when none is current.
        /// </summary>
        public void SetzeAktuelleDatenbank(DatenbankManager db)
        {
            bool hatDatenbanken = DatenbankListe.Count > 0;
            mnuProjFileSave.Enabled = hatDatenbanken;
            mnuProjFileOpen.Enabled = hatDatenbanken;

            if (AktuelleDatenbank != null)
            {
                lblDateidatum.Text = AktuelleDatenbank.LblDateidatum;
                lblDateityp.Text = AktuelleDatenbank.LblDateityp;
                lblAnzahl.Text = "";

                SetWindowTitel(AktuelleDatenbank.Dateiname);

                // The current database fills the external-view, tools and file submenus, so their
                // entries change with each database switch.
                AktuelleDatenbank.SetExtrasMenu(mnuAnsichtExtern, this.btnReports);
                AktuelleDatenbank.SetToolsMenu(mnuExtrasTools);
                AktuelleDatenbank.SetFileSubmenus(mnuFileImport, mnuFileExport, mnuFileArchivInput, mnuFileArchivOutput, mnuFileArchivAlles);

                // The flag is raised only while the product combo is being filled. Filling it can
                // fire cbProdukte_SelectedIndexChanged, which calls SaveView.
                AktuelleDatenbank.NoSaveView = true; // zunaechst nicht speichern
                AktuelleDatenbank.SetProduktAuswahl(cbProdukte);
                AktuelleDatenbank.NoSaveView = false; // jetzt speichern

                // Copies the view's current label and coordinate states into the checkboxes. Each
                // change fires the matching handler, whose Toggle method then finds the view
                // already in that state and does no further work.
                this.cboxShowKnotennamen.Checked = netzansicht.KnotenLabelsVisible;
                this.cboxShowKantennamen.Checked = netzansicht.KantenLabelsVisible;
                this.cbox0KoordIgnore.Checked = netzansicht.Koordinaten0Ignoriert;
            }
            else
            {
                lblDateidatum.Text = "";
                lblDateityp.Text = "";
                lblAnzahl.Text = "";

                SetWindowTitel(String.Empty);

                this.txtInfo.Text = "";

                // With no current database the dynamic submenus are emptied and disabled, so no
                // entry still points at a closed database.
                mnuAnsichtExtern.DropDownItems.Clear();
                mnuAnsichtExtern.Enabled = false;
                mnuFileImport.DropDownItems.Clear();
                mnuFileImport.Enabled = false;
                mnuFileExport.DropDownItems.Clear();
                mnuFileExport.Enabled = false;
                mnuFileArchivInput.Enabled = false;
                mnuFileArchivOutput.Enabled = false;
                mnuFileArchivAlles.Enabled = false;
                mnuNetzansicht.Enabled = false;
            }

            // A current database with an empty Dateiname counts as having no network, just like no
            // database at all.
            EnableNetzansichtMenue(AktuelleDatenbank != null && !string.IsNullOrEmpty(AktuelleDatenbank.Dateiname));

            // Runs last, so the error icon matches the database that has just been applied.
            UpdateLabelFehlerStatus();
        }

        /// <summary>
        /// Redraws the current database's network and passes the three flags on unchanged. When the
        /// database reports failure, the view gets an empty GoDocument, so no network from an
        /// earlier state stays visible.
        /// </summary>
        internal void AktualisiereNetzansicht(bool erzwingeNeuzeichnen, bool returnToLastZoomScaleState, bool keepEELState)
        {
            if (AktuelleDatenbank == null)
            {
                EnableNetzansichtMenue(false);
                return;
            }

            if (AktuelleDatenbank.AktualisiereNetzdarstellung(erzwingeNeuzeichnen, returnToLastZoomScaleState, keepEELState))
            {
                EnableNetzansichtMenue(true);
                // Both colour entries follow HatEinfaerben, and it is read only after the redraw
                // has set it.
                this.mnuNetzansichtColor.Enabled =
                    this.mnuNetzansichtAuswahlNachFarbe.Enabled =
                        netzansicht.HatEinfaerben;
                // Fits the overview to the extent of the newly drawn document.
                netzansichtÜbersicht.RescaleToFit();
            }
            else
            {
                netzansicht.Document = new GoDocument();
                EnableNetzansichtMenue(false);
            }
        }
        
        /// <summary>
        /// Enables or disables all network controls and brings the checkboxes into line with the
        /// current database. When status is false, AktuelleDatenbank may be null; the status
        /// &amp;&amp; tests below stop at false and skip reading its properties.
        /// </summary>
        private void EnableNetzansichtMenue(bool status)
        {
            this.mnuNetzansicht.Enabled = status;

            // Toolbar:
            this.btnPanTool.Enabled = status;
            this.btnZoomIn.Enabled = status;
            this.btnZoomOut.Enabled = status;
            this.btnZoomToFit.Enabled = status;
            this.btnZoomTool.Enabled = status;
            this.btnToolDefault.Enabled = status;
            // Back and forward are offered only when the zoom history has entries in that
            // direction. ZoomSkaleVerlaufListe_Changed keeps these buttons current afterwards.
            this.btnVorherigeAnsicht.Enabled = status && !this.netzansicht.IsZoomSkaleVerlaufLeer;
            this.btnNaechsteAnsicht.Enabled = status && !this.netzansicht.IsZoomSkaleVerlaufVorwaertsLeer;

            bool hatHintergrundbilder = status && AktuelleDatenbank.HatHintergrundbilder;
            bool hintergrundbildIstAngezeigt = status && AktuelleDatenbank.HintergrundbildVisible;
            this.mnuHintergrundbildAnzeigen.Enabled = hatHintergrundbilder;
            this.cboxHintergrundbild.Enabled = hatHintergrundbilder;
            this.mnuHintergrundbildAnzeigen.Checked = hintergrundbildIstAngezeigt;
            this.cboxHintergrundbild.Checked = hintergrundbildIstAngezeigt;

            // Rain raster display has only a menu item and no toolbar checkbox.
            bool hatRegenraster = status && AktuelleDatenbank.HatRegenrasterbilder;  // z.B. Regenhoehe
            bool isRegenrasterbildAngezeigt = status && AktuelleDatenbank.RegenrasterbildVisible;
            this.mnuRegenhoehen.Enabled = hatRegenraster;
            this.mnuRegenhoehen.Checked = isRegenrasterbildAngezeigt;
            
            bool hatEEL = status && AktuelleDatenbank.HatEinzeleinleiter;
            bool isEELAngezeigt = status && AktuelleDatenbank.EinzeleinleiterVisible;
            // The menu item and the checkbox are enabled together from the same value.
            this.mnuNetzEEL.Enabled = this.cboxEEL.Enabled = hatEEL;
            // Assigned only on a real change, because each assignment raises CheckedChanged, and
            // that runs ToggleShowEEL, which writes the value back to the database.
            if (this.mnuNetzEEL.Checked != isEELAngezeigt)
                this.mnuNetzEEL.Checked = isEELAngezeigt;

            // Knotennamen und Kantennamen ein-/ausblenden
            if (AktuelleDatenbank != null)
            {
                if (this.cboxShowKnotennamen.Checked != AktuelleDatenbank.KnotenLabelsVisible)
                    this.cboxShowKnotennamen.Checked = AktuelleDatenbank.KnotenLabelsVisible;
                if (this.cboxShowKantennamen.Checked != AktuelleDatenbank.KantenLabelsVisible)
                    this.cboxShowKantennamen.Checked = AktuelleDatenbank.KantenLabelsVisible;
                // 0-Koordinaten ignorieren
                if (this.cbox0KoordIgnore.Checked != AktuelleDatenbank.Koordinaten0Ignoriert)
                    this.cbox0KoordIgnore.Checked = AktuelleDatenbank.Koordinaten0Ignoriert;
            }
            // The checkbox is compared on its own, since both it and mnuNetzEEL lead into
            // ToggleShowEEL.
            if (this.cboxEEL.Checked != isEELAngezeigt)
                this.cboxEEL.Checked = isEELAngezeigt;

            // Aktive Tools behandeln
            if( !status )   // Datenbank ist nicht open
            {
                this.netzansicht.SetToolDefault();
                this.btnPanTool.Checked = false;
                this.btnZoomTool.Checked = false;
            }
            else
            {
                if( this.btnPanTool.Checked )
                    this.netzansicht.SetToolPan();
                else if( this.btnZoomTool.Checked )
                    this.netzansicht.SetToolZooming();
            }
        }

        /// <summary>
        /// txtInfo lies on the info tab that the constructor removed, so this text is not visible
        /// in the window.
        /// </summary>
        public void SetInfoText(string text)
        {
            this.txtInfo.Text = text;
        }

        /// <summary>
        /// Shows a count text in the status bar. SetzeAktuelleDatenbank clears it on every database
        /// switch.
        /// </summary>
        public void SetLabelAnzahlText(String text)
        {
            this.lblAnzahl.Text = text;
        }

        /// <summary>
        /// Decides what startup does. With an import request it opens a database from a null path,
        /// imports into it, and then either closes the form or shows MELDUNGEN if that table has
        /// rows. With startup paths it opens each one and closes if closeWhenDone is set. Otherwise
        /// it opens from a null path only.
        /// </summary>
        private void Form1_Shown(object sender, System.EventArgs e)
        {
            if (importDefinition.Typ != EImportTyp.INVALID)
            {
                OpenDatabase(null);
                // Relies on OpenDatabase(null) having made a database current, since
                // AktuelleDatenbank is used here without a null check.
                AktuelleDatenbank.Import(importDefinition);
                if (importDefinition.closeWhenDone)
                {
                    this.Close();
                }
                else
                {
                    // The message table is shown only when it has at least one row.
                    if (AktuelleDatenbank.DB.RowCountTable("MELDUNGEN") > 0)
                        AktuelleDatenbank.ShowTable("MELDUNGEN", Resources.Fehlermeldungen, "Tabelle");
                }
            }
            else if (datenbanken != null)
            {
                foreach (string db in datenbanken)
                {
                    OpenDatabase(db);
                }
                // closeWhenDone is honoured here as well, for example after opening the given
                // files when no import is requested.
                if (importDefinition.closeWhenDone)
                {
                    this.Close();
                }
            }
            else
            {
                OpenDatabase(null);
            }

            // The splash screen is closed only after the databases have been opened or the import
            // has run.
            FrmAbout.CloseSplashScreen();

            Activate();
        }

        /// <summary>
        /// Offers a copy effect only for file drops whose data is a string array. Any other data is
        /// refused.
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                if (e.Data.GetData(DataFormats.FileDrop) is string[])
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Opens each dropped file in the order given. Drops of any other data do nothing.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                Object filenames = e.Data.GetData(DataFormats.FileDrop);
                if (filenames is string[])
                {
                    string[] s = (string[])filenames;
                    foreach (string aktDatei in s)
                    {
                        OpenDatabase(aktDatei);
                    }
                }
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn Form geschlossen wird. Speichert die Formposition.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the databases first, then saves the layout, then the settings and the
            // licence, and last deletes the temporary layout files.
            m_ViewerManager.CloseAllDatabases();
            FrmAbout.CloseSplashScreen();

            // Size and position are stored only in the Normal state, so a maximized or minimized
            // window does not overwrite the normal bounds. The state itself is stored in every
            // case.
            if (WindowState == FormWindowState.Normal)
            {
                ViewerManager.Settings.FrmViewerMain.Height = this.Height;
                ViewerManager.Settings.FrmViewerMain.Width = this.Width;
                ViewerManager.Settings.FrmViewerMain.X = Location.X;
                ViewerManager.Settings.FrmViewerMain.Y = Location.Y;
            }

            ViewerManager.Settings.FrmViewerMain.WindowState = (int) WindowState;
            ViewerManager.Settings.FrmViewerMain.AutohideTree = this.dockTabTree.AutoHiding;
            // The tree side is saved as a flag: right-docked or not. FrmViewerMain_Load docks it
            // left when the flag is false.
            ViewerManager.Settings.FrmViewerMain.TreeOnRightSide = this.dockTabTree.Parent.Dock == DockStyle.Right;
            ViewerManager.Settings.FrmViewerMain.SplitterDistance2 = this.splitContainer2.SplitterDistance;
            if (!this.dockTabTree.AutoHiding)
                ViewerManager.Settings.FrmViewerMain.SplitterDistance1 = this.dockTabTree.Size.Width;
            else
            {
                // The width is read with auto-hiding switched off and then switched back on, so
                // the stored value is the docked width and not the auto-hidden one.
                this.dockTabTree.AutoHiding = false;
                ViewerManager.Settings.FrmViewerMain.SplitterDistance1 = this.dockTabTree.Size.Width;
                this.dockTabTree.AutoHiding = true;
            }
            Size size = this.dockTabDiagramm.Size;
            // A height of 0 is not stored. FrmViewerMain_Load also ignores a DiagramDockHeight of
            // 0 or less.
            if (size.Height > 0)
            {
                if (!this.dockTabDiagramm.AutoHiding)      // nur, wenn das gedockte Fenster nicht autoversteckt ist
                    ViewerManager.Settings.FrmViewerMain.DiagramDockHeight = this.dockTabDiagramm.Size.Height;
                else
                {
                    this.dockTabDiagramm.AutoHiding = false;
                    ViewerManager.Settings.FrmViewerMain.DiagramDockHeight = this.dockTabDiagramm.Size.Height;
                    this.dockTabDiagramm.AutoHiding = true;
                }
            }

            // Two stores are saved: the application settings and the viewer's own settings object.
            Properties.Settings.Default.Save();
            ViewerManager.Settings.Save();

            // The licence is released only after all settings have been saved.
            LizenzManager.Instance.QuitLicence();

            // Temp-Layout-Dateien löschen
            HelperClassGeneral.DeleteAllTempFileGridLayouts();
        }

        /// <summary>
        /// Has no null check of its own. mnuAnsicht_DropDownOpening disables this item unless the
        /// current database has Ganglinien.
        /// </summary>
        private void mnuGanglinie_Click(object sender, System.EventArgs e)
        {
            AktuelleDatenbank.ShowGanglinien(null);
        }

        /// <summary>
        /// Runs each time the File menu opens. Close is enabled only for a current database that
        /// has a file name.
        /// </summary>
        private void mnuFile_DropDownOpening(object sender, System.EventArgs e)
        {
            if (AktuelleDatenbank == null || AktuelleDatenbank.Dateiname.Length == 0)
                mnuFileClose.Enabled = false;
            else mnuFileClose.Enabled = true;
        }

        /// <summary>
        /// Checked again on every opening, because the current database and its contents can change
        /// between openings.
        /// </summary>
        private void mnuAnsicht_DropDownOpening(object sender, System.EventArgs e)
        {
            mnuGanglinie.Enabled = false;

            if (AktuelleDatenbank != null && AktuelleDatenbank.HatGanglinien)
                mnuGanglinie.Enabled = true;

            if (AktuelleDatenbank != null && AktuelleDatenbank.HatLaengsschnitt)
                mnuLaengsschnitt.Enabled = true;
            else mnuLaengsschnitt.Enabled = false;
        }

        /// <summary>
        /// The item uses CheckOnClick, so Checked already holds the new state when Click runs.
        /// Showing the view redraws it with the last zoom restored and the EEL state kept.
        /// </summary>
        private void mnuNetzansichtDisplay_Click(object sender, System.EventArgs e)
        {
            if (mnuNetzansichtDisplay.Checked)
            {
                netzansicht.Visible = true;
                AktuelleDatenbank.AktualisiereNetzdarstellung(false, true, true);
                netzansichtÜbersicht.RescaleToFit();
            }
            else
            {
                netzansicht.Visible = false;
            }
        }
        /// <summary>
        /// These zoom handlers are shared with the toolbar buttons btnZoomToFit, btnZoomIn and
        /// btnZoomOut, as wired in InitializeComponent.
        /// </summary>
        private void mnuNetzansichtZoomAll_Click(object sender, System.EventArgs e)
        {
            this.netzansicht.ExecuteZoomToFit();
        }

        private void mnuNetzansichtZoomIn_Click(object sender, System.EventArgs e)
        {
            netzansicht.ExecuteZoomIn();
        }

        private void mnuNetzansichtZoomOut_Click(object sender, System.EventArgs e)
        {
            netzansicht.ExecuteZoomOut();
        }

        /// <summary>
        /// Each archive entry passes its own scope: Input, Output or Full. With no current database
        /// nothing happens.
        /// </summary>
        private void mnuFileArchivInput_Click(object sender, System.EventArgs e)
        {
            if (AktuelleDatenbank != null)
                AktuelleDatenbank.DoArchive(DatenbankManager.ArchiveEnum.Input);
        }

        private void mnuFileArchivOutput_Click(object sender, System.EventArgs e)
        {
            if (AktuelleDatenbank != null)
                AktuelleDatenbank.DoArchive(DatenbankManager.ArchiveEnum.Output);
        }

        private void mnuFileArchivAlles_Click(object sender, System.EventArgs e)
        {
            if (AktuelleDatenbank != null)
                AktuelleDatenbank.DoArchive(DatenbankManager.ArchiveEnum.Full);
        }

        /// <summary>
        /// Opens the search dialog without blocking, with this form acting as its search target. It
        /// then searches at once with the dialog's starting text; an empty text makes
        /// DoSearchAndSelectInNetzansicht do nothing.
        /// </summary>
        private void mnuNetzansichtSearch_Click(object sender, System.EventArgs e)
        {
            FrmInNetzansichtSuchen frmSuche = new FrmInNetzansichtSuchen(this);
            frmSuche.Icon = this.Icon;  // Icon von aktuellem Hauptfenster uebernehmen
            frmSuche.Show();

            DoSearchAndSelectInNetzansicht(frmSuche.SuchText);
        }

        private void mnuReports_Click(object sender, System.EventArgs e)
        {
            // The same handler also serves the btnReports toolbar button.
            m_ViewerManager.ShowReportAssistant();
        }

        /// <summary>
        /// SaveView runs while the database still holds the old product, so the view is saved for
        /// the product being left. Only then does Aktualisiere_DB_Netzansicht switch to the new
        /// product.
        /// </summary>
        private void cbProdukte_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.netzansicht != null)
                AktuelleDatenbank.SaveView(this.netzansicht);
            Aktualisiere_DB_Netzansicht();
        }

        /// <summary>
        /// Takes the product from the combo text, applies it, redraws without forcing it or
        /// restoring zoom, and then sets the EEL checkbox from the database.
        /// </summary>
        private void Aktualisiere_DB_Netzansicht()
        {
            AktuelleDatenbank.SetProdukt(cbProdukte.SelectedItem.ToString());
            AktualisiereNetzansicht(false, false, false);
            this.cboxEEL.Checked = AktuelleDatenbank.EinzeleinleiterVisible;
        }

        /// <summary>
        /// The handler is removed while the selection is set in code, so the current view is not
        /// saved under the old product. The update then runs once, directly.
        /// </summary>
        public void SetProduktSelected(string produktname)
        {
            cbProdukte.SelectedIndexChanged -= new System.EventHandler(this.cbProdukte_SelectedIndexChanged);
            cbProdukte.SelectedItem = produktname;
            cbProdukte.SelectedIndexChanged += new System.EventHandler(this.cbProdukte_SelectedIndexChanged);
            Aktualisiere_DB_Netzansicht();
        }

        /// <summary>
        /// Keeps the whole network fitted in the overview whenever the overview changes size.
        /// </summary>
        private void netzansichtÜbersicht_Resize(object sender, EventArgs e)
        {
            netzansichtÜbersicht.RescaleToFit();
        }

        /// <summary>
        /// All three help entries open the same help file with a different navigator. Contents and
        /// search start at the welcome topic.
        /// </summary>
        private void mnuHelpInhalt_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TableOfContents, EvdaniaHelpTopicId_HEViewer.Willkommen);
        }

        private void mnuHelpIndex_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.Index);
        }

        private void mnuHelpSuchen_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.Find, EvdaniaHelpTopicId_HEViewer.Willkommen);
        }

        /// <summary>
        /// Hands a fixed web address to the shell, which opens it with the system's default
        /// handler.
        /// </summary>
        private void mnuHelpHomepage_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private void mnuHelpInfo_Click(object sender, EventArgs e)
        {
            // The About dialog is shown modally, so the main window is blocked until it closes.
            FrmAbout frmAbout = new FrmAbout();
            frmAbout.ShowDialog();
        }

        /// <summary>
        /// Each click moves on to the next object in the current selection; see
        /// DoZoomToNextSelectedObj.
        /// </summary>
        private void mnuNetzansichtNext_Click(object sender, System.EventArgs e)
        {
            this.DoZoomToNextSelectedObj();
        }

        /// <summary>
        /// A ToolStrip cannot hold a CheckBox directly, so each one is wrapped in a
        /// ToolStripControlHost. The order of the Add calls sets their order on the toolbar.
        /// </summary>
        private void FrmViewerMain_Load(object sender, EventArgs e)
        {
            toolbar.Items.Add(new ToolStripControlHost(this.cboxGLmitKonstanten));
            toolbar.Items.Add(new ToolStripControlHost(this.cboxShowKnotennamen));
            toolbar.Items.Add(new ToolStripControlHost(this.cboxShowKantennamen));
            toolbar.Items.Add(new ToolStripControlHost(this.cbox0KoordIgnore));
            toolbar.Items.Add(new ToolStripControlHost(this.cboxEEL));
            toolbar.Items.Add(new ToolStripControlHost(this.cboxHintergrundbild));

            // The error label is hosted in the status strip the same way, after the three status
            // labels.
            this.statusStrip1.Items.Add(new ToolStripControlHost(this.lbFehlerStatus));

            // These are assigned with = and not +=, so any earlier handler on these members is
            // replaced.
            this.netzansicht.ViewToolStartedEvent = new ViewToolEvent(netzansicht_ViewToolStarted);
            this.netzansicht.ViewToolStoppedEvent = new ViewToolEvent(netzansicht_ViewToolStopped);

            int y;
            // Geometry is restored only when a height greater than 0 has been saved before. A
            // first start keeps the designer layout.
            if (ViewerManager.Settings.FrmViewerMain != null &&
                ViewerManager.Settings.FrmViewerMain.Height > 0)
            {
                // When the window starts minimized, its size and position are left as they are.
                if (this.WindowState != System.Windows.Forms.FormWindowState.Minimized)
                {
                    this.Height = ViewerManager.Settings.FrmViewerMain.Height;
                    this.Width = ViewerManager.Settings.FrmViewerMain.Width;
                    // The saved position is used only when HelperClassGeneral.IsCoordinateValid
                    // accepts it. Otherwise the default position stays.
                    if (HelperClassGeneral.IsCoordinateValid(ViewerManager.Settings.FrmViewerMain.X,
                                                                     ViewerManager.Settings.FrmViewerMain.Y))
                        this.SetDesktopLocation(ViewerManager.Settings.FrmViewerMain.X,
                                                ViewerManager.Settings.FrmViewerMain.Y);
                }

                // The state is set after size and position, so the normal bounds are already in
                // place when the window is maximized or restored.
                this.WindowState = (FormWindowState) ViewerManager.Settings.FrmViewerMain.WindowState;
                this.dockTabTree.Size = new System.Drawing.Size(ViewerManager.Settings.FrmViewerMain.SplitterDistance1,
                                                                this.dockTabTree.Size.Height);
                this.splitContainer2.SplitterDistance = ViewerManager.Settings.FrmViewerMain.SplitterDistance2;
                this.dockTabTree.AutoHiding = ViewerManager.Settings.FrmViewerMain.AutohideTree;
                if (!ViewerManager.Settings.FrmViewerMain.TreeOnRightSide)
                    this.dockTabTree.Parent.Dock = DockStyle.Left;

                // Clamps the saved height. For example, a saved 800 with a view height of 600
                // gives 580, and a saved 30 gives 50. The lower bound is applied last, so it wins
                // when the view is lower than 70.
                if (ViewerManager.Settings.FrmViewerMain.DiagramDockHeight > 0)
                {
                    y = ViewerManager.Settings.FrmViewerMain.DiagramDockHeight;
                    if (y > this.Netzansicht.Height - 20)
                    {
                        y = this.Netzansicht.Height - 20;
                    }
                    if (y < 50)
                    {
                        y = 50;
                    }

                    this.dockTabDiagramm.Size = new System.Drawing.Size(dockBottom.Width / 2, y);
                }
            }
            // 1. Licensierungsdaten überprüfen
            LizenzManager lizenzMang = LizenzManager.Instance;
            // Validates the licence first. A calculation licence shows its message and closes the
            // form.
            lizenzMang.ValidateLicence();
            // 2. Programmstart bei Berechnungslizenz verhindern.
            if (lizenzMang.IsBerechnungsLizenz)
            {
                MessageBox.Show(lizenzMang.BerechnungsLizenzMeldungText);
                this.Close();
            }
            SetWindowTitel(string.Empty);
            
            // Constant lines in Ganglinien are always switched on at start, whatever was set last
            // time.
            ToggleGLmitKonstantenChecked(true);

            // The zero-coordinate switch starts from the application setting. Node and edge labels
            // always start switched off.
            Toggle0KoordsIgnoreChecked(Properties.Settings.Default.IgnoreKoordinate0);

            ToggleStateShowKnotennamen(false);

            ToggleStateShowKantennamen(false);

            // Subscribed last, so the history buttons follow every later change to the zoom
            // history.
            this.netzansicht.ListeZoomVerlaufChanged += new EventHandler(ZoomSkaleVerlaufListe_Changed);
        }//FrmViewerMain_Load

        private void mnuLaengsschnitt_Click(object sender, System.EventArgs e)
        {
            // Opens the longitudinal-section options without blocking. It passes the view, the
            // database's section settings and folder, a delegate that makes paths absolute, and
            // the relative path of the section file.
            FrmLaengsschnitt laengsschnittOptionen = new FrmLaengsschnitt(netzansicht,
                                                AktuelleDatenbank.ProjEinstLaengsschnitt,
                                                AktuelleDatenbank.DB.DatabaseDirectory,
                                                Evdania.Extran.Database.HelperClass.GetAbsolutenDateipfad,
                                                AktuelleDatenbank.RelPathLaengsschnittdatei);
            laengsschnittOptionen.Icon = this.Icon;  // Icon von aktuellem Hauptfenster uebernehmen
            laengsschnittOptionen.Show();
        }

        /// <summary>
        /// Empty handler.
        /// </summary>
        private void cmnuShowTable_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Opens a new colouring dialog without blocking on every click. Nothing is kept between
        /// uses.
        /// </summary>
        private void mnuNetzansichtColor_Click(object sender, System.EventArgs e)
        {
            FrmEinfaerben frmEinfaerben = new FrmEinfaerben();
            frmEinfaerben.Show();
        }

        /// <summary>
        /// Reuses the cached dialog. Show on a closed and disposed instance throws
        /// ObjectDisposedException, which is logged, and a new instance is created and shown
        /// instead. In both cases a minimized dialog is restored and brought to the front.
        /// </summary>
        private void mnuNetzansichtAuswahlNachFarbe_Click(object sender, EventArgs e)
        {
            if (this.dialogAuswahlNachFarbe == null)
                this.dialogAuswahlNachFarbe = new FrmNetzelementAuswahlNachFarbe(this.netzansicht);
            try
            {
                this.dialogAuswahlNachFarbe.Icon = this.Icon;
                this.dialogAuswahlNachFarbe.Show();     // ggf wird eine ObjectDisposedException geworfen
            }
            catch (ObjectDisposedException ex)
            {
                this.dialogAuswahlNachFarbe = new FrmNetzelementAuswahlNachFarbe(this.netzansicht);
                this.dialogAuswahlNachFarbe.Icon = this.Icon;
                this.dialogAuswahlNachFarbe.Show();
                Evdania.IO.Logger.Log.Message(ex);
            }
            if (this.dialogAuswahlNachFarbe.WindowState == FormWindowState.Minimized)
                this.dialogAuswahlNachFarbe.WindowState = FormWindowState.Normal;

            this.dialogAuswahlNachFarbe.Activate();
        }

        /// <summary>
        /// The format is chosen by a case-sensitive test on the extension. Only a name ending in
        /// lowercase ".jpg" is saved as JPEG; any other name, such as "a.JPG", takes the Wmf
        /// branch. The dialog's DefaultExt is "wmf".
        /// </summary>
        private void mnuNetzansichtSpeichern_Click(object sender, System.EventArgs e)
        {
            if (this.saveBitmapDialog.ShowDialog() == DialogResult.OK)
            {
                Bitmap b = netzansicht.GetBitmap();

                if (saveBitmapDialog.FileName.EndsWith (".jpg"))
                    b.Save(saveBitmapDialog.FileName, ImageFormat.Jpeg);
                else
                    b.Save(saveBitmapDialog.FileName, ImageFormat.Wmf);
            }
        }

        /// <summary>
        /// Closes windows through the manager, as opposed to cmnuCloseAllWindows_Click, which
        /// closes only the current database's windows.
        /// </summary>
        private void mnuFensterClose_Click(object sender, EventArgs e)
        {
            m_ViewerManager.CloseAllWindows();
        }

        /// <summary>
        /// Laedt Projekst-Einstellungen
        /// </summary>
        private void mnuProjFileOpen_Click(object sender, EventArgs e)
        {
            // Loads a project settings file. A load error is shown and logged, and nothing else
            // changes. Otherwise the dialog can apply it to the report settings, and only an OK
            // result stores the settings on the current database.
            openFileDialog1.Title = Resources.OpenProjFileTitle;
            openFileDialog1.Filter = Resources.OpenProjFileFilter;
            openFileDialog1.FileName = "";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Exception exc = null;
                Projekteinstellung settings = new Projekteinstellung();

                Projekteinstellung.LoadFromFile(openFileDialog1.FileName, out settings, out exc);

                if (exc != null)
                {
                    MessageBox.Show(String.Format(Resources.KonnteProjDateiNichtOeffnen, openFileDialog1.FileName) + "\n\n" +
                                    exc.Message,
                                    Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    Evdania.IO.Logger.Log.Message(exc);
                }
                else
                {
                    settings.Dateiname = openFileDialog1.FileName;
                    // Report settings are created when missing, so the load dialog always gets an
                    // object to write into.
                    if (AktuelleDatenbank.Reporteinstellungen == null)
                        AktuelleDatenbank.Reporteinstellungen = new ReportEinstellung();
                    FrmProjEinstellungenLoad projEinstLoad = new FrmProjEinstellungenLoad(settings, AktuelleDatenbank.CurrentMode.XmlGanglinien, AktuelleDatenbank.Reporteinstellungen);

                    if (projEinstLoad.ShowDialog() == DialogResult.OK)
                    {
                        AktuelleDatenbank.Projekteinstellungen = settings;
                    }
                }
            }
        }//mnuProjFileOpen_Click

        /// <summary>
        /// Speichert Projekt-Einstellungen
        /// </summary>
        private void mnuProjFileSave_Click(object sender, EventArgs e)
        {
            // Builds the project settings from the current state before the save dialog. The
            // object is created when missing, and the project name is filled from the database
            // when it is empty.
            if (AktuelleDatenbank.Projekteinstellungen == null)
                AktuelleDatenbank.Projekteinstellungen = new Projekteinstellung();

            if (AktuelleDatenbank.Projekteinstellungen.Projektbezeichnung == null ||
                AktuelleDatenbank.Projekteinstellungen.Projektbezeichnung.Length == 0)
            {
                // If the project has no name, it is read from the PROJEKT column of the first
                // EVDANIA$PROGINFO row. A missing column or a non-string value gives an empty
                // name. With no rows the name stays unset.
                DbDataReader dbReader = AktuelleDatenbank.DB.ReadTable("EVDANIA$PROGINFO");
                if (dbReader.Read())
                {
                    try
                    {
                        // Reads the column position by name, so the column order in the table does
                        // not matter.
                        dbReader.GetSchemaTable();
                        int indexSpalte = dbReader.GetOrdinal("PROJEKT");
                        AktuelleDatenbank.Projekteinstellungen.Projektbezeichnung = dbReader.GetString(indexSpalte);
                    }
                    catch (Exception)
                    {
                        AktuelleDatenbank.Projekteinstellungen.Projektbezeichnung = string.Empty;
                    }
                }
            }

            // Takes the zero-coordinate switch from the toolbar checkbox.
            AktuelleDatenbank.Projekteinstellungen.IgnoreKoordinate0 = this.cbox0KoordIgnore.Checked;

            ProjekteinstellungProduktbezogeneEinstellungen prodSettings = null;
            // Looks for the current product's entry by exact name, and the first match wins. If
            // none is found, a new entry is created and added.
            foreach (ProjekteinstellungProduktbezogeneEinstellungen pe in AktuelleDatenbank.Projekteinstellungen.ProduktbezogeneEinstellungen)
            {
                if (pe.Produkt.Equals(this.cbProdukte.SelectedItem.ToString()))
                {
                    prodSettings = pe;
                    break;
                }
            }
            if (prodSettings == null)
            {
                prodSettings = new ProjekteinstellungProduktbezogeneEinstellungen();
                prodSettings.Produkt = this.cbProdukte.SelectedItem.ToString();
                AktuelleDatenbank.Projekteinstellungen.ProduktbezogeneEinstellungen.Add(prodSettings);
            }

            // The three lists are emptied first, so windows that have since been closed are not
            // saved again, even when no window is open now.
            prodSettings.GanglinienFenster.Clear();
            prodSettings.LaengsschnittFenster.Clear();
            prodSettings.TabellenFenster.Clear();

            if (AktuelleDatenbank.fensterListe.Count > 0)
            {
                // Works on a copy of the database's window list, so the loops below do not run
                // over the database's own list.
                List<IUcManager> fensterListe = new List<IUcManager>(AktuelleDatenbank.fensterListe);

                List<UcShowGraph> ganglinienFenster = new List<UcShowGraph>();
                List<UcShowLaengsschnitt> laengsschnittFenster = new List<UcShowLaengsschnitt>();
                List<UcShowTable> tabellenFenster = new List<UcShowTable>();

                // Each window is sorted by its type into one of three lists. Windows of any other
                // type are not saved.
                foreach (IUcManager ucMan in fensterListe)
                {
                    if (ucMan is UcShowGraph)
                    {
                        ganglinienFenster.Add(ucMan as UcShowGraph);
                    }
                    else if (ucMan is UcShowLaengsschnitt)
                    {
                        laengsschnittFenster.Add(ucMan as UcShowLaengsschnitt);
                    }
                    else if (ucMan is UcShowTable)
                    {
                        tabellenFenster.Add(ucMan as UcShowTable);
                    }
                }

                // A new list replaces the one emptied above only when there is at least one
                // Ganglinie window.
                if (ganglinienFenster.Count > 0)
                {
                    prodSettings.GanglinienFenster = new List<TypDiagramm>();
                    TypDiagramm diagramm;
                    foreach (UcShowGraph ganglinie in ganglinienFenster)
                    {
                        diagramm = new TypDiagramm();

                        diagramm.X = ganglinie.Location.X;
                        diagramm.Y = ganglinie.Location.Y;
                        diagramm.Height = ganglinie.Height;
                        diagramm.Width = ganglinie.Width;
                        // Splits the window title at '-'. "Q - K1" gives type "Q" and name "K1".
                        // With three or more parts, the later parts are added to the name with " -
                        // " and are not trimmed. A title without '-' uses the control's Name
                        // instead.
                        string[] name = ganglinie.Text.Split('-');
                        if (name != null && name.Length >= 2)
                        {
                            diagramm.Ganglinientyp = name[0].Trim();
                            diagramm.Name = name[1].Trim();
                            for (int i = 2; i < name.Length; i++)
                            {
                                diagramm.Name = diagramm.Name + " - " + name[i];
                            }
                        }
                        else
                        {
                            diagramm.Name = ganglinie.Name;
                        }
                        prodSettings.GanglinienFenster.Add(diagramm);
                    }

                    // Ordered with TypDiagramm.CompareByGLTyp before saving, so the saved order
                    // does not depend on the order the windows were opened.
                    prodSettings.GanglinienFenster.Sort((x, y) => TypDiagramm.CompareByGLTyp(x, y));
                }

                if (laengsschnittFenster.Count > 0)
                {
                    prodSettings.LaengsschnittFenster = new List<TypLaengsschnitt>();
                    TypLaengsschnitt laengsschnitt;
                    foreach (UcShowLaengsschnitt laengsschnittDialog in laengsschnittFenster)
                    {
                        laengsschnitt = new TypLaengsschnitt();
                        laengsschnitt.Name = laengsschnittDialog.LaengsschnittName;
                        laengsschnitt.X = laengsschnittDialog.Location.X;
                        laengsschnitt.Y = laengsschnittDialog.Location.Y;
                        laengsschnitt.Height = laengsschnittDialog.Height;
                        laengsschnitt.Width = laengsschnittDialog.Width;
                        // Node and edge lists are taken over from the window as they are.
                        laengsschnitt.Knotenliste = laengsschnittDialog.ListeKnoten;
                        laengsschnitt.Kantenliste = laengsschnittDialog.ListeKanten;
                        prodSettings.LaengsschnittFenster.Add(laengsschnitt);
                    }
                }

                if (tabellenFenster.Count > 0)
                {
                    prodSettings.TabellenFenster = new List<TypTabelle>();
                    TypTabelle typTabelle;
                    foreach (UcShowTable tabelle in tabellenFenster)
                    {
                        // Only tables whose TableText is a key in Uebersicht are saved. Other
                        // table windows are skipped.
                        if (AktuelleDatenbank.Uebersicht.ContainsKey(tabelle.TableText))
                        {
                            typTabelle = new TypTabelle();
                            typTabelle.Name = tabelle.TableText;
                            typTabelle.X = tabelle.Location.X;
                            typTabelle.Y = tabelle.Location.Y;
                            typTabelle.Height = tabelle.Height;
                            typTabelle.Width = tabelle.Width;
                            typTabelle.Tabellentitel = tabelle.Text;
                            typTabelle.Art = tabelle.Art;
                            prodSettings.TabellenFenster.Add(typTabelle);
                        }
                    }
                }
            }
            // Reportsparams-Ganglinien speichern:
            prodSettings.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs = false;
            // Reset first, so report Ganglinien from an earlier save do not stay when the option
            // is now off.
            prodSettings.Berichtseinstellungen.GanglinienBericht.Clear();
            if (AktuelleDatenbank.Reporteinstellungen != null)
            {
                // Checkbox (ggf nachträglich) definierte GLs im Bericht mitausgeben:
                prodSettings.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs = AktuelleDatenbank.Reporteinstellungen.mitEigenerGLDef;
                // The Ganglinien list is copied only when the option is on and a list exists. Only
                // section, type and name are kept for each entry.
                if (AktuelleDatenbank.Reporteinstellungen.mitEigenerGLDef && AktuelleDatenbank.Reporteinstellungen.listNachtrSelectedGLs != null)
                {
                    prodSettings.Berichtseinstellungen.GanglinienBericht = new List<TypDiagramm>();
                    TypDiagramm item;
                    foreach (Evdania.Viewer.Core.Report.TypDiagrammausgabe diaOptTOC in AktuelleDatenbank.Reporteinstellungen.listNachtrSelectedGLs)
                    {
                        item = new TypDiagramm();
                        item.Abschnittsname = diaOptTOC.Abschnittsname;
                        item.Ganglinientyp = diaOptTOC.Ganglinientyp;
                        item.Name = diaOptTOC.Name;
                        prodSettings.Berichtseinstellungen.GanglinienBericht.Add(item);
                    }
                }
            }
            // The modal save dialog receives the assembled settings and the program name of the
            // database's current mode.
            FrmProjEinstellungenSave projEinstSave = new FrmProjEinstellungenSave(AktuelleDatenbank.Projekteinstellungen, AktuelleDatenbank.CurrentMode.Programmname);
            projEinstSave.ShowDialog();
        }//mnuProjFileSave_Click

        /// <summary>
        /// Menu item and checkbox both lead here. The item uses CheckOnClick, so Checked already
        /// shows the new state.
        /// </summary>
        private void mnuGLmitKonstanten_Click(object sender, System.EventArgs e)
        {
            ToggleGLmitKonstantenChecked(mnuGLmitKonstanten.Checked);
        }

        private void cboxKonstLinienGL_CheckedChanged(object sender, EventArgs e)
        {
            ToggleGLmitKonstantenChecked(cboxGLmitKonstanten.Checked);
        }

        /// <summary>
        /// Sets both controls. Setting the checkbox fires cboxKonstLinienGL_CheckedChanged, which
        /// calls this method again with the same value; that nested call changes nothing, so no
        /// further events follow. The menu item reacts to Click only, so setting it raises nothing.
        /// </summary>
        private void ToggleGLmitKonstantenChecked(bool isChecked)
        {
            mnuGLmitKonstanten.Checked = isChecked;
            cboxGLmitKonstanten.Checked = isChecked;

            if (isChecked)
            {
                mnuGLmitKonstanten.ToolTipText = Resources.GanglinienKonstantenAngeschaltet;
            }
            else
            {
                mnuGLmitKonstanten.ToolTipText = Resources.GanglinienKonstantenAusgeschaltet;
            }
        }

        /// <summary>
        /// Checkbox and menu item both lead to Toggle0KoordsIgnoreChecked with their own new state.
        /// </summary>
        private void cbox0KoordIgnore_CheckedChanged(object sender, EventArgs e)
        {
            Toggle0KoordsIgnoreChecked(cbox0KoordIgnore.Checked);
        }

        private void mnu0KoordsIgnore_Click(object sender, System.EventArgs e)
        {
            Toggle0KoordsIgnoreChecked(mnu0KoordsIgnore.Checked);
        }

        /// <summary>
        /// Setzt den Status, ob 0-Koordinaten-Knoten ausgeblendet werden soll.
        /// </summary>
        /// <param name="isChecked">true, wenn ausgeblendet, sonst false</param>
        public void Toggle0KoordsIgnoreChecked(bool isChecked)
        {
            this.cbox0KoordIgnore.Checked = isChecked;
            this.mnu0KoordsIgnore.Checked = isChecked;
            // Only a real change to the view causes the forced redraw. When the checkbox change
            // fires the nested call, that call does the redraw, and the outer call then finds the
            // view already updated.
            if (this.netzansicht != null && this.netzansicht.Koordinaten0Ignoriert != isChecked)
            {
                this.Cursor = Cursors.WaitCursor;
                this.netzansicht.Koordinaten0Ignoriert = isChecked;
                if (this.AktuelleDatenbank != null)
                    this.AktuelleDatenbank.Koordinaten0Ignoriert = isChecked;
                // The redraw is forced, with zoom restored and EEL kept, because hiding or showing
                // zero-coordinate nodes changes the document's content.
                this.AktualisiereNetzansicht(true, true, true);
                this.Cursor = Cursors.Default;
            }
        }//Toggle0KoordsIgnoreChecked

        private void cboxShowKnotennamen_CheckedChanged(object sender, EventArgs e)
        {
            ToggleStateShowKnotennamen(cboxShowKnotennamen.Checked);
        }

        private void mnuShowKnotennamen_Click(object sender, System.EventArgs e)
        {
            ToggleStateShowKnotennamen(mnuShowKnotennamen.Checked);
        }

        /// <summary>
        /// Called with false from FrmViewerMain_Load, and from the checkbox and menu handlers with
        /// their new state.
        /// </summary>
        internal void ToggleStateShowKnotennamen(bool isChecked)
        {
            cboxShowKnotennamen.Checked = isChecked;
            mnuShowKnotennamen.Checked = isChecked;
            // As with the coordinates, the label state is written only on a real change. Here
            // AktuelleDatenbank is updated only when a current database exists.
            if (this.netzansicht != null && this.netzansicht.KnotenLabelsVisible != isChecked)
            {
                this.Cursor = Cursors.WaitCursor;
                this.netzansicht.KnotenLabelsVisible = isChecked;
                if (this.AktuelleDatenbank != null)
                    this.AktuelleDatenbank.KnotenLabelsVisible = isChecked;
                this.Cursor = Cursors.Default;
            }
        }

        private void cboxShowKantennamen_CheckedChanged(object sender, EventArgs e)
        {
            ToggleStateShowKantennamen(cboxShowKantennamen.Checked);
        }

        private void mnuShowKantennamen_Click(object sender, System.EventArgs e)
        {
            ToggleStateShowKantennamen(mnuShowKantennamen.Checked);
        }

        /// <summary>
        /// Called with false from FrmViewerMain_Load, and from the checkbox and menu handlers with
        /// their new state.
        /// </summary>
        internal void ToggleStateShowKantennamen(bool isChecked)
        {
            cboxShowKantennamen.Checked = isChecked;
            mnuShowKantennamen.Checked = isChecked;
            // Same rule as for node labels: the work is done only on a real change, and
            // AktuelleDatenbank is updated only when it is set.
            if (this.netzansicht != null && this.netzansicht.KantenLabelsVisible != isChecked)
            {
                this.Cursor = Cursors.WaitCursor;
                this.netzansicht.KantenLabelsVisible = isChecked;
                if (this.AktuelleDatenbank != null)
                    this.AktuelleDatenbank.KantenLabelsVisible = isChecked;
                this.Cursor = Cursors.Default;
            }
        }

        private void mnuHintergrundbildAnzeigen_CheckStateChanged(object sender, EventArgs e)
        {
            ToggleShowHintergrundbilder(mnuHintergrundbildAnzeigen.Checked);
        }

        private void cboxHintergrundbild_CheckStateChanged(object sender, EventArgs e)
        {
            ToggleShowHintergrundbilder(cboxHintergrundbild.Checked);
        }

        /// <summary>
        /// Schaltet die Anzeige der Hintergrundbilder ein bzw aus
        /// </summary>
        /// <param name="isChecked">true = anzeigen</param>
        private void ToggleShowHintergrundbilder(bool isChecked)
        {
            // There is no re-entry flag. The chain of events ends because setting Checked to its
            // current value raises no event. The nested calls each reach SetHintergrundbildVisible
            // with the same value.
            mnuHintergrundbildAnzeigen.Checked = isChecked;
            cboxHintergrundbild.Checked = isChecked;
            if (this.netzansicht != null)
            {
                this.Cursor = Cursors.WaitCursor;
                this.netzansicht.SetHintergrundbildVisible(isChecked);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Only the menu item controls the rain raster display, so there is no mirroring here.
        /// </summary>
        private void mnuRegenhoehen_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.netzansicht != null)
            {
                this.Cursor = Cursors.WaitCursor;
                this.netzansicht.SetRegenrasterbildVisible(mnuRegenhoehen.Checked);
                this.Cursor = Cursors.Default;
            }
        }

        private void cboxEEL_CheckStateChanged(object sender, EventArgs e)
        {
            ToggleShowEEL(cboxEEL.Checked);
        }

        private void mnuNetzEEL_CheckStateChanged(object sender, EventArgs e)
        {
            ToggleShowEEL(mnuNetzEEL.Checked);
        }

        /// <summary>
        /// Re-entry flag for ToggleShowEEL. Setting mnuNetzEEL or cboxEEL below raises
        /// CheckedChanged and comes back here; the flag makes those nested calls return, so the
        /// view and the database are updated once.
        /// </summary>
        private bool inToggleShowEEL = false;
        private void ToggleShowEEL(bool isChecked)
        {
            if( this.inToggleShowEEL )
                return;
            this.inToggleShowEEL = true;
            this.mnuNetzEEL.Checked = isChecked;
            this.cboxEEL.Checked = isChecked;
            this.Cursor = Cursors.WaitCursor;
            if (this.netzansicht != null)
                this.netzansicht.SetEinzeleinleiterVisible(isChecked);
            // The database keeps its own copy of the EEL state. EnableNetzansichtMenue and
            // Aktualisiere_DB_Netzansicht read it back from there.
            if (this.AktuelleDatenbank != null)
                this.AktuelleDatenbank.EinzeleinleiterVisible = isChecked;
            this.Cursor = Cursors.Default;
            this.inToggleShowEEL = false;
        }

        private void mnuMassenauswertg_Click(object sender, EventArgs e)
        {
            m_ViewerManager.ShowMassDataAnalysis();
        }

        /// <summary>
        /// The tool buttons work as a radio group. Every ToolStripButton in the strip is unchecked
        /// first, including zoom and history buttons, and then only the chosen one is checked.
        /// </summary>
        private void btnPanTool_Click(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in this.toolStripNetzansicht.Items)
            {
                if (item is ToolStripButton)
                    (item as ToolStripButton).Checked = false;
            }
            this.btnPanTool.Checked = true;
            this.netzansicht.SetToolPan();
        }

        private void btnZoomTool_Click(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in this.toolStripNetzansicht.Items)
            {
                if (item is ToolStripButton)
                    (item as ToolStripButton).Checked = false;
            }
            this.btnZoomTool.Checked = true;
            this.netzansicht.SetToolZooming();
        }

        private void btnToolDefault_Click(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in this.toolStripNetzansicht.Items)
            {
                if (item is ToolStripButton)
                    (item as ToolStripButton).Checked = false;
            }
            this.btnToolDefault.Checked = true;
            this.netzansicht.SetToolDefault();
        }

        #region IFrmViewerMain Members

        /// <summary>
        /// Explicit interface member that passes the call on to Form.Activate.
        /// </summary>
        void IFrmViewerMain.Activate()
        {
            this.Activate();
        }

        #endregion

        #region IFrmMain Members

        /// <summary>
        /// Gives interface users the window icon, which the other dialogs here also take over.
        /// </summary>
        System.Drawing.Icon IFrmMain.Icon
        {
            get { return this.Icon; }
        }

        #endregion

        /// <summary>
        /// The tool buttons are kept in step by the ViewToolStarted and ViewToolStopped handlers,
        /// so these also reflect tools the view starts on its own.
        /// </summary>
        public bool IsZoomToolOn
        {
            get { return this.btnZoomTool.Checked; }
        }

        public bool IsPanToolOn
        {
            get { return this.btnPanTool.Checked; }
        }

        /// <summary>
        /// Steps back and forward through the view's zoom history. The buttons are enabled only
        /// when the history has entries in that direction.
        /// </summary>
        private void btnVorherigeAnsicht_Click(object sender, EventArgs e)
        {
            this.netzansicht.SetLastZoomScaleStatus();
        }

        private void btnNaechsteAnsicht_Click(object sender, EventArgs e)
        {
            this.netzansicht.SetNextZoomScaleStatus();
        }

        /// <summary>
        /// Raised by the view whenever its zoom history changes. It keeps both history buttons
        /// enabled or disabled to match.
        /// </summary>
        private void ZoomSkaleVerlaufListe_Changed(object sender, EventArgs e)
        {
            btnVorherigeAnsicht.Enabled = !this.netzansicht.IsZoomSkaleVerlaufLeer;
            btnNaechsteAnsicht.Enabled = !this.netzansicht.IsZoomSkaleVerlaufVorwaertsLeer;
        }

        /// <summary>
        /// Closes only the current database's windows. With no database it does nothing.
        /// </summary>
        private void cmnuCloseAllWindows_Click(object sender, EventArgs e)
        {
            if (this.AktuelleDatenbank != null)
                AktuelleDatenbank.CloseAllWindows();
        }

        private void mnuLizenzassistent_Click(object sender, EventArgs e)
        {
            Evdania.Gui.Controls.LizenzManager.Instance.StartAssistent();
        }

        private void problemberichtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The problem report receives the path of the current log file.
            FrmProblembericht frmProblembericht = new FrmProblembericht(Evdania.IO.Logger.Log.Filename);
            frmProblembericht.Icon = this.Icon;
            frmProblembericht.ShowDialog();
        }

        /// <summary>
        /// Shows the database's error status as an icon in the status strip. No database, NONE and
        /// NO_ERRORS hide it. The three error levels use images 2, 1 and 0 with the tooltip shown
        /// here. Any other value leaves the label as it was.
        /// </summary>
        public void UpdateLabelFehlerStatus()
        {
            if (AktuelleDatenbank == null)
            {
                lbFehlerStatus.Visible = false;
                lbFehlerStatus.Image = null;
                toolTip1.SetToolTip(this.lbFehlerStatus, "");
                return ;
            }

            switch (AktuelleDatenbank.Fehlerstatus)
            {
                case DatenbankManager.EnumFehlerstatus.NONE:
                    lbFehlerStatus.Visible = false;
                    lbFehlerStatus.Image = null;
                    
                    toolTip1.SetToolTip(this.lbFehlerStatus, "");
                    break;

                case DatenbankManager.EnumFehlerstatus.NO_ERRORS:
                    lbFehlerStatus.Visible = false;
                    lbFehlerStatus.Image = null;

                    toolTip1.SetToolTip(this.lbFehlerStatus, "");
                    break;

                case DatenbankManager.EnumFehlerstatus.ERRORS_SEVERE:
                    lbFehlerStatus.Visible = true;
                    lbFehlerStatus.Image = imageListFehler.Images[2];
                    lbFehlerStatus.BorderStyle = BorderStyle.Fixed3D;
                    toolTip1.SetToolTip(this.lbFehlerStatus, Resources.ImportErg_Meldungen);
                    break;

                case DatenbankManager.EnumFehlerstatus.ERRORS_VERY_SEVERE:
                    lbFehlerStatus.Visible = true;
                    lbFehlerStatus.Image = imageListFehler.Images[1];
                    lbFehlerStatus.BorderStyle = BorderStyle.Fixed3D;
                    toolTip1.SetToolTip(this.lbFehlerStatus, Resources.ImportErg_Meldungen);
                    break;

                case DatenbankManager.EnumFehlerstatus.ERRORS:
                    lbFehlerStatus.Visible = true;
                    lbFehlerStatus.Image = imageListFehler.Images[0]  ;
                    lbFehlerStatus.BorderStyle = BorderStyle.None;
                    toolTip1.SetToolTip(this.lbFehlerStatus, Resources.ImportErg_KeineMeldungen);
                    break;
            }

            
        }

        /// <summary>
        /// Ermittelt die Anzahl der Tabelleneintraege im Meldungsbereich der Datenbank.
        /// </summary>
        /// <returns>-1, falls Tabelle fehlerhaft, ansonsten >= 0</returns>
        private int GetAnzahlDbMeldungen()
        {
            // Returns -1 when there is no database or the row count throws; otherwise it returns
            // the number of rows.
            int fehlerstatus = -1;
            if (AktuelleDatenbank != null)
            {
                try
                {
                    fehlerstatus = AktuelleDatenbank.DB.RowCountTable("MELDUNGEN");
                }
                catch
                {
                }
            }
            return fehlerstatus;
        }

        /// <summary>
        /// Clicking the icon shows the message table only when it has rows. A result of -1 or 0
        /// does nothing.
        /// </summary>
        private void lbFehlerStatus_Click(object sender, EventArgs e)
        {
            int fehlerstatus = GetAnzahlDbMeldungen();
            if (fehlerstatus > 0)
                AktuelleDatenbank.ShowTable("MELDUNGEN", Resources.Fehlermeldungen, "Tabelle");
        }

        #region IEvdaniaSucheInNetzansicht Members

        /// <summary>
        /// Case-insensitive substring search over each object's tooltip, done by upper-casing both
        /// sides. Only selectable objects are added. An empty search string leaves the current
        /// selection untouched.
        /// </summary>
        public void DoSearchAndSelectInNetzansicht(string suchString)
        {
            if (suchString.Length > 0)
            {
                this.netzansicht.Selection.Clear();
                string searchCleaned = suchString.ToUpper();

                foreach (GoObject netzObj in netzansicht.Document)
                {
                    string netzObjToolTip = netzObj.GetToolTip(netzansicht);
                    if (!string.IsNullOrEmpty(netzObjToolTip) &&
                        netzObjToolTip.ToUpper().Contains(searchCleaned)
                        && NetzansichtView.GetIsSelectable(netzObj))
                        this.netzansicht.Selection.Add(netzObj);
                }
                // With at least one hit, stepping starts over at the primary selection and zooms
                // to it.
                if (this.netzansicht.Selection.Count > 0)
                {
                    this.lastSelected = null;
                    DoZoomToNextSelectedObj();
                }
            }
        }

        #endregion

        /// <summary>
        /// Object last zoomed to by DoZoomToNextSelectedObj. A new search resets it to null.
        /// </summary>
        GoObject lastSelected = null;
        /// <summary>
        /// Moves through the selection in a cycle. The first call takes Primary; each later call
        /// takes the object after lastSelected. If that was the last one, or is no longer selected,
        /// it goes back to Primary. For example, [A, B, C] with primary A gives A, B, C, A.
        /// </summary>
        public void DoZoomToNextSelectedObj()
        {
            if (lastSelected == null)
                lastSelected = netzansicht.Selection.Primary;
            else
            {
                bool hatAktuellen = true;
                bool hatNaechsten = false;
                foreach (GoObject obj in netzansicht.Selection)
                {
                    if (!hatAktuellen)
                    {
                        lastSelected = obj;
                        hatNaechsten = true;
                        break;
                    }
                    if (obj == lastSelected)
                        hatAktuellen = false;
                }
                if (!hatNaechsten)
                    lastSelected = netzansicht.Selection.Primary;
            }
            // An empty selection leaves Primary null, so nothing is zoomed.
            if (lastSelected != null)
                DoZoomToObj(lastSelected, this.netzansicht.DocScale);
        }

        /// <summary>
        /// Centres the object at the given scale and then records the new state in the zoom
        /// history, so the back button can return to it.
        /// </summary>
        private void DoZoomToObj(GoObject goObj, float docScale)
        {
            this.netzansicht.RescaleWithCenter(docScale, goObj.Center);
            this.netzansicht.RememberZoomScaleStatus(false);
        }

        /// <summary>
        /// Searches the document in order for the first object whose Name and Art both match
        /// exactly. It zooms to it and then selects it. Without a match nothing changes.
        /// </summary>
        public void DoZoomToObj(string objName, string objTyp, int id, float docScale)
        {
            GoObject select = null;             // das Sollobjekt, was letztlich angesprungen wird

            foreach (GoObject aItem in netzansicht.Document)
            {
                if (aItem is DiagramLink)
                {
                    DiagramLink link = aItem as DiagramLink;
                    if (!(link.Name.Equals(objName) && link.Art.Equals(objTyp)))
                        continue;

                    select = link;
                    break;
                }
                else if (aItem is DiagramNode)
                {
                    DiagramNode node = aItem as DiagramNode;
                    if (!(node.Name.Equals(objName) && node.Art.Equals(objTyp)))
                        continue;

                    select = node;
                    break;
                }
                else if (aItem is DiagramEel)
                {
                    DiagramEel eel = aItem as DiagramEel;
                    if (eel.Name.Equals(objName) && eel.Art.Equals(objTyp))
                    {
                        select = eel;
                        break;
                    }
                }
            }
            if (select != null)
            {
                DoZoomToObj(select, docScale);
                netzansicht.Selection.Select(select);   // entspricht "netzansicht.Select(select)"
            }
        }

        /// <summary>
        /// Zero means unset. The getter then stores and returns 9, so setting 0 gives 9 on the next
        /// read.
        /// </summary>
        private float geheZuDocScale = 0;
        public float GeheZuDocScale
        {
            get
            {
                if (this.geheZuDocScale == 0)
                    this.geheZuDocScale = 9;
                return this.geheZuDocScale;
            }
            set
            {
                this.geheZuDocScale = value;
            }
        }

        /// <summary>
        /// Always true.
        /// </summary>
        public bool HasDocScale
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// After OK the current network is redrawn, and every other open database is marked as
        /// having changed settings.
        /// </summary>
        private void mnuExtrasEinstellungen_Click(object sender, EventArgs e)
        {
            FrmViewerEinstellungen frmVEi = new FrmViewerEinstellungen(AktuelleDatenbank);
            frmVEi.Icon = this.Icon;
            if (frmVEi.ShowDialog(this) == DialogResult.OK)
            {
                this.AktualisiereNetzansicht(true, true, true);
                foreach (DatenbankManager db in this.DatenbankListe)
                {
                    if (db != AktuelleDatenbank)
                        db.SetSettingsChanged();
                }
            }
        }

        #region IFrmMain Members


        /// <summary>
        /// Each read returns a new delegate bound to ShowMessdatenFormatDialog.
        /// </summary>
        public ShowMessdatenFormatDlgHandler ShowMessdatenFormatDlg
        {
            get
            {
                return new ShowMessdatenFormatDlgHandler(ShowMessdatenFormatDialog);
            }
        }

        /// <summary>
        /// Shows the format dialog modally and returns its result and the selected format. If
        /// ObjectDisposedException occurs, the error is logged and a new dialog is shown without
        /// blocking; the method then returns DialogResult.None and the out value stays null.
        /// </summary>
        public DialogResult ShowMessdatenFormatDialog(string currentFormat, out string currentFormatnameNew, string quelldatei)
        {
            DialogResult result = DialogResult.None;

            currentFormatnameNew = null;
            FrmMessdatenFormat frmMessFormat = new FrmMessdatenFormat();
            try
            {
                if (!string.IsNullOrEmpty(currentFormat))
                    frmMessFormat.SetSelectedFormat(currentFormat);
                if (!string.IsNullOrEmpty(quelldatei))
                    frmMessFormat.SetQuelldatei(quelldatei);
                result = frmMessFormat.ShowDialog();
                currentFormatnameNew = frmMessFormat.GetSelectedFormat();
            }
            catch (ObjectDisposedException ex)  //trotzdem öffnen
            {
                frmMessFormat = new FrmMessdatenFormat();
                frmMessFormat.Show();
                Evdania.IO.Logger.Log.Message(ex);
            }
            if (frmMessFormat.WindowState == FormWindowState.Minimized)
            {
                frmMessFormat.WindowState = FormWindowState.Normal;
            }
            frmMessFormat.Activate();

            return result;
        }

        #endregion

        /// <summary>
        /// Stores the dock height while the dock is pinned and its height is above 0. FormClosing
        /// also stores it on exit, even when the dock is auto-hidden.
        /// </summary>
        private void dockTabDiagramm_SizeChanged(object sender, EventArgs e)
        {
            if (!this.dockTabDiagramm.AutoHiding)      // nur, wenn das gedockte Fenster nicht autoversteckt ist
            {
                Size size = this.dockTabDiagramm.Size;
                if (size.Height > 0)
                    ViewerManager.Settings.FrmViewerMain.DiagramDockHeight = this.dockTabDiagramm.Size.Height;
            }
        }

        private void mnuNetzansichtKopieren_Click(object sender, EventArgs e)
        {
            // Puts the view's bitmap on the clipboard. The true argument keeps it there after the
            // application ends.
            Bitmap bm = this.netzansicht.GetBitmap();
            Clipboard.SetDataObject(bm, true);  // Bild in Zwischenablage kopieren
        }

        /// <summary>
        /// When the view starts a pan or zoom tool by itself, the matching button is checked, and
        /// only if it is not already checked.
        /// </summary>
        private void netzansicht_ViewToolStarted(IGoTool sender, EventArgs e)
        {
            if (sender is NetzansichtToolPanning && !this.btnPanTool.Checked)
                this.btnPanTool.Checked = true;
            else if (sender is NetzansichtToolZooming && !this.btnZoomTool.Checked)
                this.btnZoomTool.Checked = true;
        }

        /// <summary>
        /// The reverse of ViewToolStarted: the matching button is cleared when its tool stops.
        /// </summary>
        private void netzansicht_ViewToolStopped(IGoTool sender, EventArgs e)
        {
            if (sender is NetzansichtToolPanning && this.btnPanTool.Checked)
                this.btnPanTool.Checked = false;
            else if (sender is NetzansichtToolZooming && this.btnZoomTool.Checked)
                this.btnZoomTool.Checked = false;
        }

        /// <summary>
        /// Auto-property from the interface. This class only stores the value.
        /// </summary>
        public Form CurrentForm
        {
            get;
            set;
        }

        #region IFrmViewerMain Members

        /// <summary>
        /// The dock members below give the docking code the bottom dock, the template tab and live
        /// values read from the viewer settings.
        /// </summary>
        public C1.Win.C1Command.C1CommandDock DockBottom
        {
            get { return dockBottom; }
        }

        public C1.Win.C1Command.C1DockingTab DockTabVorlage
        {
            get { return dockTabVorlage; }
        }

        public int SettingsDiagramDockHeight
        {
            get { return ViewerManager.Settings.FrmViewerMain.DiagramDockHeight; }
        }

        public bool SettingsMultipleDockingDialogs
        {
            get
            {
                return ViewerManager.Settings.FrmViewerMain.MultipleDockingDialogs;
            }
        }

        public bool SettingsShowMenueAktion
        {
            get { return ViewerManager.Settings.FrmViewerMain.ShowMenueAktion; }
        }

        #endregion

        /// <summary>
        /// Window registration goes through the static ViewerManager.Manager and not through
        /// m_ViewerManager.
        /// </summary>
        public void AddWindow(IUcManager ucManager)
        {
            ViewerManager.Manager.AddWindow(ucManager);
        }

        public void RemoveWindow(IUcManager ucManager)
        {
            ViewerManager.Manager.RemoveWindow(ucManager);
        }

        /// <summary>
        /// Passed on from the manager each time it is read.
        /// </summary>
        public string ActiveDatabase
        {
            get { return m_ViewerManager.ActiveDatabase; }
        }

        private void mnuMaximalauswrtg_Click(object sender, EventArgs e)
        {
            m_ViewerManager.ShowMaximumDataAnalysis();
        }

        private void mnuErgebnisvergleich_Click(object sender, EventArgs e)
        {
            m_ViewerManager.ShowErgebnisvergleich();
        }

        /// <summary>
        /// Visibility is checked again on every opening. mnuSQL itself is hidden or shown only in
        /// the constructor. SQL and animation are enabled only while the current database is open.
        /// </summary>
        private void mnuExtras_DropDownOpening(object sender, EventArgs e)
        {
            sepSQL.Visible = HelperClassGeneral.HE7intern();
            mnuAnimation.Visible = HelperClassGeneral.HE7intern();
            mnuModelvergleich.Visible = HelperClassGeneral.HE7intern();
            if (AktuelleDatenbank == null || !AktuelleDatenbank.IsOpen)
            {
                mnuSQL.Enabled = false;
                mnuAnimation.Enabled = false;
            }
            else
            {
                mnuSQL.Enabled = true;
                mnuAnimation.Enabled = true;
            }
        }

        private void mnuSQL_Click(object sender, EventArgs e)
        {
            AktuelleDatenbank.ShowSqlDialog();
        }

        private void mnuAnimation_Click(object sender, EventArgs e)
        {
            FrmAnimation.ShowInstance();
        }

        /// <summary>
        /// Floating is allowed as soon as any control other than the tree tab is added to the side
        /// dock.
        /// </summary>
        private void dockSide_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control != dockTabTree)
            {
                dockSide.AllowFloat = true;
            }
        }

        /// <summary>
        /// Floating is switched off again once the side dock holds only the tree tab or nothing.
        /// For example, removing the last other page leaves only the tree, so AllowFloat becomes
        /// false.
        /// </summary>
        private void dockSide_ControlRemoved(object sender, ControlEventArgs e)
        {
            foreach (Object item in dockSide.Controls)
            {
                if ((Control) item != dockTabTree)
                {
                    return;
                }
            }
            dockSide.AllowFloat = false;
        }

        private void mnuModelvergleich_Click(object sender, EventArgs e)
        {
            m_ViewerManager.ShowModelvergleich();
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Designer container. Its components, such as toolTip1 and imageListFehler, are disposed
        /// in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuFileClose;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLast;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDateidatum;
        private System.Windows.Forms.ToolStripStatusLabel lblDateityp;
        private System.Windows.Forms.ToolStripStatusLabel lblAnzahl;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuGanglinie;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansicht;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtDisplay;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtZoomIn;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtZoomOut;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtAlles;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchiv;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivInput;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivOutput;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivAlles;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtExtern;
        private System.Windows.Forms.ToolStripMenuItem mnuFileImport;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExport;
        private System.Windows.Forms.ToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton btnReports;
        /// <summary>
        /// Uses DropDownList style, so only products that the database put into the list can be
        /// chosen.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox cbProdukte;
        private System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// Built by the designer but removed from tabControl1 in the constructor.
        /// </summary>
        private System.Windows.Forms.TabPage tabInfo;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.TabPage tabOverview;
        /// <summary>
        /// Overview of netzansicht. The constructor links it and resizing refits it.
        /// </summary>
        private Northwoods.Go.GoOverview netzansichtÜbersicht;
        private System.Windows.Forms.ToolStripMenuItem mnuExtras;
        private System.Windows.Forms.ToolStripMenuItem mnuLizenzassistent;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpInhalt;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpIndex;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpSuchen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpHomepage;
        private System.Windows.Forms.ToolStripMenuItem mnuFenster;
        /// <summary>
        /// These three Fenster submenus are internal and get no items from the designer, so other
        /// code in the assembly fills them.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem mnuFensterTabellen;
        internal System.Windows.Forms.ToolStripMenuItem mnuFensterGanglinien;
        private System.Windows.Forms.ToolStripMenuItem mnuLaengsschnitt;
        internal System.Windows.Forms.ToolStripMenuItem mnuFensterLaengsschnitte;
        /// <summary>
        /// Main network view. The designer turns off every editing and moving option, so users can
        /// only look, select and zoom.
        /// </summary>
        private Evdania.Viewer.Core.NetzansichtView netzansicht;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtColor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtSpeichern;
        /// <summary>
        /// Default extension "wmf"; mnuNetzansichtSpeichern_Click uses the JPEG format only for
        /// names ending in ".jpg".
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveBitmapDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem mnuFensterClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasTools;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem mnuGLmitKonstanten;
        private System.Windows.Forms.ToolStripMenuItem mnu0KoordsIgnore;
        /// <summary>
        /// Hosted in the main toolbar at Load and kept in step with mnuGLmitKonstanten.
        /// </summary>
        private System.Windows.Forms.CheckBox cboxGLmitKonstanten;
        private System.Windows.Forms.CheckBox cbox0KoordIgnore;
        private System.Windows.Forms.CheckBox cboxShowKnotennamen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PropertyGrid pgridInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuShowKnotennamen;
        private System.Windows.Forms.ToolStripMenuItem mnuMassenauswertg;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStrip toolStripNetzansicht;
        private System.Windows.Forms.ToolStripButton btnPanTool;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnZoomToFit;
        private System.Windows.Forms.ToolStripButton btnZoomTool;
        private C1.Win.C1Command.C1CommandDock dockSide;
        private C1.Win.C1Command.C1DockingTab dockTabTree;
        private C1.Win.C1Command.C1DockingTabPage pageTree;
        /// <summary>
        /// Internal, so other code in the assembly can reach the bottom dock and its diagram tab.
        /// The diagram tab starts auto-hidden.
        /// </summary>
        internal C1.Win.C1Command.C1DockingTab dockTabDiagramm;
        internal C1.Win.C1Command.C1CommandDock dockBottom;
        private System.Windows.Forms.ToolStripMenuItem problemberichtToolStripMenuItem;
        private System.Windows.Forms.CheckBox cboxShowKantennamen;
        private System.Windows.Forms.ToolStripMenuItem mnuShowKantennamen;
        private System.Windows.Forms.ToolStripButton btnVorherigeAnsicht;
        private System.Windows.Forms.ToolStripButton btnNaechsteAnsicht;
        /// <summary>
        /// Holds the three status images, which UpdateLabelFehlerStatus selects by index 0, 1 or 2.
        /// </summary>
        private System.Windows.Forms.ImageList imageListFehler;
        /// <summary>
        /// Placed in dockBottom by the designer and moved into the status strip by
        /// FrmViewerMain_Load.
        /// </summary>
        private System.Windows.Forms.Label lbFehlerStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtAuswahlNachFarbe;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasEinstellungen;
        private System.Windows.Forms.ToolStripSeparator sepSQL;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtKopieren;
        private Evdania.HE_Viewer.Controls.UcTreeView ucTreeView1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.CheckBox cboxHintergrundbild;
        private System.Windows.Forms.ToolStripMenuItem mnuHintergrundbildAnzeigen;
        private System.Windows.Forms.ToolStripButton btnToolDefault;
        private System.Windows.Forms.CheckBox cboxEEL;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzEEL;
        private System.Windows.Forms.ToolStripMenuItem mnuRegenhoehen;
        private System.Windows.Forms.ToolStripMenuItem mnuMaximalauswrtg;
        private System.Windows.Forms.ToolStripMenuItem mnuErgebnisvergleich;
        private System.Windows.Forms.ToolStripMenuItem mnuSQL;
        private System.Windows.Forms.ToolStripMenuItem mnuAnimation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem mnuModelvergleich;

        /// <summary>
        /// Disposes the designer container's components, then passes the call on to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The checkboxes react through CheckedChanged or
        /// CheckStateChanged, and most check menu items through Click with CheckOnClick, so Checked
        /// already holds the new state when the handlers run. mnuNetzEEL,
        /// mnuHintergrundbildAnzeigen and mnuRegenhoehen react to the change event instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmViewerMain));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblDateityp = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblDateidatum = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblAnzahl = new System.Windows.Forms.ToolStripStatusLabel();
            this.netzansicht = new Evdania.Viewer.Core.NetzansichtView();
            this.dockBottom = new C1.Win.C1Command.C1CommandDock();
            this.cboxEEL = new System.Windows.Forms.CheckBox();
            this.cboxHintergrundbild = new System.Windows.Forms.CheckBox();
            this.lbFehlerStatus = new System.Windows.Forms.Label();
            this.cboxShowKantennamen = new System.Windows.Forms.CheckBox();
            this.dockTabDiagramm = new C1.Win.C1Command.C1DockingTab();
            this.dockSide = new C1.Win.C1Command.C1CommandDock();
            this.dockTabTree = new C1.Win.C1Command.C1DockingTab();
            this.pageTree = new C1.Win.C1Command.C1DockingTabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ucTreeView1 = new Evdania.HE_Viewer.Controls.UcTreeView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabOverview = new System.Windows.Forms.TabPage();
            this.netzansichtÜbersicht = new Northwoods.Go.GoOverview();
            this.tabInfo = new System.Windows.Forms.TabPage();
            this.pgridInfo = new System.Windows.Forms.PropertyGrid();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.toolStripNetzansicht = new System.Windows.Forms.ToolStrip();
            this.btnToolDefault = new System.Windows.Forms.ToolStripButton();
            this.btnPanTool = new System.Windows.Forms.ToolStripButton();
            this.btnZoomTool = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.btnZoomIn = new System.Windows.Forms.ToolStripButton();
            this.btnZoomOut = new System.Windows.Forms.ToolStripButton();
            this.btnZoomToFit = new System.Windows.Forms.ToolStripButton();
            this.btnVorherigeAnsicht = new System.Windows.Forms.ToolStripButton();
            this.btnNaechsteAnsicht = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileImport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileArchiv = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileArchivInput = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileArchivOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileArchivAlles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuProjFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProjFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileLast = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAnsicht = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGanglinie = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGLmitKonstanten = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuLaengsschnitt = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAnsichtExtern = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNetzansicht = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNetzansichtDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowKnotennamen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowKantennamen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu0KoordsIgnore = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNetzEEL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHintergrundbildAnzeigen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegenhoehen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNetzansichtZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNetzansichtZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNetzansichtAlles = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNetzansichtSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNetzansichtColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNetzansichtAuswahlNachFarbe = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNetzansichtSpeichern = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNetzansichtKopieren = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtras = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtrasEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExtrasTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMassenauswertg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMaximalauswrtg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuErgebnisvergleich = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModelvergleich = new System.Windows.Forms.ToolStripMenuItem();
            this.sepSQL = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSQL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAnimation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.problemberichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLizenzassistent = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFenster = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFensterGanglinien = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFensterTabellen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFensterLaengsschnitte = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFensterClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpInhalt = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpSuchen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpHomepage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuHelpInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.cbProdukte = new System.Windows.Forms.ToolStripComboBox();
            this.btnReports = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.cboxShowKnotennamen = new System.Windows.Forms.CheckBox();
            this.cboxGLmitKonstanten = new System.Windows.Forms.CheckBox();
            this.cbox0KoordIgnore = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveBitmapDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageListFehler = new System.Windows.Forms.ImageList(this.components);
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.LeftToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockBottom)).BeginInit();
            this.dockBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockTabDiagramm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockSide)).BeginInit();
            this.dockSide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockTabTree)).BeginInit();
            this.dockTabTree.SuspendLayout();
            this.pageTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabOverview.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.toolStripNetzansicht.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.Controls.Add(this.netzansicht);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dockBottom);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dockSide);
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.LeftToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.LeftToolStripPanel.Controls.Add(this.toolStripNetzansicht);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mnuMain);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolbar);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateityp,
            this.lblDateidatum,
            this.lblAnzahl});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblDateityp
            // 
            this.lblDateityp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblDateityp.Name = "lblDateityp";
            resources.ApplyResources(this.lblDateityp, "lblDateityp");
            // 
            // lblDateidatum
            // 
            this.lblDateidatum.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lblDateidatum.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.lblDateidatum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblDateidatum.Name = "lblDateidatum";
            resources.ApplyResources(this.lblDateidatum, "lblDateidatum");
            // 
            // lblAnzahl
            // 
            this.lblAnzahl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblAnzahl.Name = "lblAnzahl";
            resources.ApplyResources(this.lblAnzahl, "lblAnzahl");
            // 
            // netzansicht
            // 
            this.netzansicht.AllowCopy = false;
            this.netzansicht.AllowDelete = false;
            this.netzansicht.AllowDragOut = false;
            this.netzansicht.AllowDrop = false;
            this.netzansicht.AllowEdit = false;
            this.netzansicht.AllowInsert = false;
            this.netzansicht.AllowLink = false;
            this.netzansicht.AllowMove = false;
            this.netzansicht.AllowReshape = false;
            this.netzansicht.AllowResize = false;
            this.netzansicht.ArrowMoveLarge = 10F;
            this.netzansicht.ArrowMoveSmall = 1F;
            this.netzansicht.BackColor = System.Drawing.Color.White;
            this.netzansicht.ContextClickSingleSelection = false;
            this.netzansicht.CurrentForm = null;
            resources.ApplyResources(this.netzansicht, "netzansicht");
            this.netzansicht.HatEinfaerben = false;
            this.netzansicht.KantenLabelsVisible = false;
            this.netzansicht.KnotenLabelsVisible = false;
            this.netzansicht.Koordinaten0Ignoriert = false;
            this.netzansicht.ListeZoomVerlaufChanged = null;
            this.netzansicht.Name = "netzansicht";
            this.netzansicht.ViewToolStartedEvent = null;
            this.netzansicht.ViewToolStoppedEvent = null;
            // 
            // dockBottom
            // 
            this.dockBottom.AutoDockLeft = false;
            this.dockBottom.AutoDockRight = false;
            this.dockBottom.Controls.Add(this.cboxEEL);
            this.dockBottom.Controls.Add(this.cboxHintergrundbild);
            this.dockBottom.Controls.Add(this.lbFehlerStatus);
            this.dockBottom.Controls.Add(this.cboxShowKantennamen);
            this.dockBottom.Controls.Add(this.dockTabDiagramm);
            resources.ApplyResources(this.dockBottom, "dockBottom");
            this.dockBottom.Id = 1;
            this.dockBottom.Name = "dockBottom";
            // 
            // cboxEEL
            // 
            resources.ApplyResources(this.cboxEEL, "cboxEEL");
            this.cboxEEL.Name = "cboxEEL";
            this.toolTip1.SetToolTip(this.cboxEEL, resources.GetString("cboxEEL.ToolTip"));
            this.cboxEEL.UseVisualStyleBackColor = true;
            this.cboxEEL.CheckedChanged += new System.EventHandler(this.cboxEEL_CheckStateChanged);
            // 
            // cboxHintergrundbild
            // 
            resources.ApplyResources(this.cboxHintergrundbild, "cboxHintergrundbild");
            this.cboxHintergrundbild.Name = "cboxHintergrundbild";
            this.toolTip1.SetToolTip(this.cboxHintergrundbild, resources.GetString("cboxHintergrundbild.ToolTip"));
            this.cboxHintergrundbild.UseVisualStyleBackColor = true;
            this.cboxHintergrundbild.CheckStateChanged += new System.EventHandler(this.cboxHintergrundbild_CheckStateChanged);
            // 
            // lbFehlerStatus
            // 
            this.lbFehlerStatus.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.lbFehlerStatus, "lbFehlerStatus");
            this.lbFehlerStatus.Name = "lbFehlerStatus";
            this.lbFehlerStatus.Click += new System.EventHandler(this.lbFehlerStatus_Click);
            // 
            // cboxShowKantennamen
            // 
            resources.ApplyResources(this.cboxShowKantennamen, "cboxShowKantennamen");
            this.cboxShowKantennamen.Name = "cboxShowKantennamen";
            this.toolTip1.SetToolTip(this.cboxShowKantennamen, resources.GetString("cboxShowKantennamen.ToolTip"));
            this.cboxShowKantennamen.UseVisualStyleBackColor = true;
            this.cboxShowKantennamen.CheckedChanged += new System.EventHandler(this.cboxShowKantennamen_CheckedChanged);
            // 
            // dockTabDiagramm
            // 
            this.dockTabDiagramm.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.dockTabDiagramm.AutoHiding = true;
            this.dockTabDiagramm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dockTabDiagramm.CanAutoHide = true;
            this.dockTabDiagramm.CanCloseTabs = true;
            this.dockTabDiagramm.CanMoveTabs = true;
            this.dockTabDiagramm.KeepClosedPages = false;
            resources.ApplyResources(this.dockTabDiagramm, "dockTabDiagramm");
            this.dockTabDiagramm.MultiLine = true;
            this.dockTabDiagramm.Name = "dockTabDiagramm";
            this.dockTabDiagramm.ShowCaption = true;
            this.dockTabDiagramm.TabsSpacing = 5;
            this.dockTabDiagramm.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2010;
            this.dockTabDiagramm.UIStrings.Content = ((string[])(resources.GetObject("dockTabDiagramm.UIStrings.Content")));
            this.dockTabDiagramm.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Silver;
            this.dockTabDiagramm.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Silver;
            this.dockTabDiagramm.SizeChanged += new System.EventHandler(this.dockTabDiagramm_SizeChanged);
            // 
            // dockSide
            // 
            this.dockSide.AllowFloat = false;
            this.dockSide.AutoDockBottom = false;
            this.dockSide.AutoDockTop = false;
            this.dockSide.Controls.Add(this.dockTabTree);
            resources.ApplyResources(this.dockSide, "dockSide");
            this.dockSide.Id = 5;
            this.dockSide.Name = "dockSide";
            this.dockSide.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.dockSide_ControlAdded);
            this.dockSide.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.dockSide_ControlRemoved);
            // 
            // dockTabTree
            // 
            this.dockTabTree.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.dockTabTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dockTabTree.CanAutoHide = true;
            this.dockTabTree.Controls.Add(this.pageTree);
            resources.ApplyResources(this.dockTabTree, "dockTabTree");
            this.dockTabTree.Name = "dockTabTree";
            this.dockTabTree.ShowCaption = true;
            this.dockTabTree.ShowSingleTab = false;
            this.dockTabTree.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.Fit;
            this.dockTabTree.TabsSpacing = 5;
            this.dockTabTree.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2010;
            this.dockTabTree.UIStrings.Content = ((string[])(resources.GetObject("dockTabTree.UIStrings.Content")));
            this.dockTabTree.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;
            this.dockTabTree.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // pageTree
            // 
            this.pageTree.CaptionVisible = true;
            this.pageTree.Controls.Add(this.splitContainer2);
            resources.ApplyResources(this.pageTree, "pageTree");
            this.pageTree.Name = "pageTree";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.ucTreeView1);
            this.splitContainer2.Panel2.Controls.Add(this.tabControl1);
            // 
            // ucTreeView1
            // 
            resources.ApplyResources(this.ucTreeView1, "ucTreeView1");
            this.ucTreeView1.FileClose_Click = null;
            this.ucTreeView1.Name = "ucTreeView1";
            this.ucTreeView1.TreeViewControl_AfterSelect = null;
            this.ucTreeView1.UcManagerDelegate = null;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabOverview);
            this.tabControl1.Controls.Add(this.tabInfo);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabOverview
            // 
            this.tabOverview.Controls.Add(this.netzansichtÜbersicht);
            resources.ApplyResources(this.tabOverview, "tabOverview");
            this.tabOverview.Name = "tabOverview";
            this.tabOverview.UseVisualStyleBackColor = true;
            // 
            // netzansichtÜbersicht
            // 
            this.netzansichtÜbersicht.AllowCopy = false;
            this.netzansichtÜbersicht.AllowDelete = false;
            this.netzansichtÜbersicht.AllowDragOut = false;
            this.netzansichtÜbersicht.AllowDrop = false;
            this.netzansichtÜbersicht.AllowEdit = false;
            this.netzansichtÜbersicht.AllowInsert = false;
            this.netzansichtÜbersicht.AllowLink = false;
            this.netzansichtÜbersicht.AllowReshape = false;
            this.netzansichtÜbersicht.AllowResize = false;
            this.netzansichtÜbersicht.ArrowMoveLarge = 10F;
            this.netzansichtÜbersicht.ArrowMoveSmall = 1F;
            this.netzansichtÜbersicht.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.netzansichtÜbersicht, "netzansichtÜbersicht");
            this.netzansichtÜbersicht.DocScale = 0.125F;
            this.netzansichtÜbersicht.DragsRealtime = true;
            this.netzansichtÜbersicht.Name = "netzansichtÜbersicht";
            this.netzansichtÜbersicht.ShowsNegativeCoordinates = false;
            this.netzansichtÜbersicht.Resize += new System.EventHandler(this.netzansichtÜbersicht_Resize);
            // 
            // tabInfo
            // 
            this.tabInfo.Controls.Add(this.pgridInfo);
            this.tabInfo.Controls.Add(this.txtInfo);
            resources.ApplyResources(this.tabInfo, "tabInfo");
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.UseVisualStyleBackColor = true;
            // 
            // pgridInfo
            // 
            resources.ApplyResources(this.pgridInfo, "pgridInfo");
            this.pgridInfo.Name = "pgridInfo";
            // 
            // txtInfo
            // 
            resources.ApplyResources(this.txtInfo, "txtInfo");
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            // 
            // toolStripNetzansicht
            // 
            this.toolStripNetzansicht.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.toolStripNetzansicht, "toolStripNetzansicht");
            this.toolStripNetzansicht.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnToolDefault,
            this.btnPanTool,
            this.btnZoomTool,
            this.toolStripSeparator17,
            this.btnZoomIn,
            this.btnZoomOut,
            this.btnZoomToFit,
            this.btnVorherigeAnsicht,
            this.btnNaechsteAnsicht,
            this.toolStripButton1});
            this.toolStripNetzansicht.Name = "toolStripNetzansicht";
            // 
            // btnToolDefault
            // 
            resources.ApplyResources(this.btnToolDefault, "btnToolDefault");
            this.btnToolDefault.BackColor = System.Drawing.SystemColors.Control;
            this.btnToolDefault.CheckOnClick = true;
            this.btnToolDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnToolDefault.Name = "btnToolDefault";
            this.btnToolDefault.Click += new System.EventHandler(this.btnToolDefault_Click);
            // 
            // btnPanTool
            // 
            this.btnPanTool.CheckOnClick = true;
            this.btnPanTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnPanTool, "btnPanTool");
            this.btnPanTool.Name = "btnPanTool";
            this.btnPanTool.Click += new System.EventHandler(this.btnPanTool_Click);
            // 
            // btnZoomTool
            // 
            resources.ApplyResources(this.btnZoomTool, "btnZoomTool");
            this.btnZoomTool.CheckOnClick = true;
            this.btnZoomTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomTool.Name = "btnZoomTool";
            this.btnZoomTool.Click += new System.EventHandler(this.btnZoomTool_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            resources.ApplyResources(this.toolStripSeparator17, "toolStripSeparator17");
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZoomIn, "btnZoomIn");
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Click += new System.EventHandler(this.mnuNetzansichtZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZoomOut, "btnZoomOut");
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Click += new System.EventHandler(this.mnuNetzansichtZoomOut_Click);
            // 
            // btnZoomToFit
            // 
            resources.ApplyResources(this.btnZoomToFit, "btnZoomToFit");
            this.btnZoomToFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomToFit.Name = "btnZoomToFit";
            this.btnZoomToFit.Click += new System.EventHandler(this.mnuNetzansichtZoomAll_Click);
            // 
            // btnVorherigeAnsicht
            // 
            resources.ApplyResources(this.btnVorherigeAnsicht, "btnVorherigeAnsicht");
            this.btnVorherigeAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnVorherigeAnsicht.Name = "btnVorherigeAnsicht";
            this.btnVorherigeAnsicht.Click += new System.EventHandler(this.btnVorherigeAnsicht_Click);
            // 
            // btnNaechsteAnsicht
            // 
            resources.ApplyResources(this.btnNaechsteAnsicht, "btnNaechsteAnsicht");
            this.btnNaechsteAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNaechsteAnsicht.Name = "btnNaechsteAnsicht";
            this.btnNaechsteAnsicht.Click += new System.EventHandler(this.btnNaechsteAnsicht_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Name = "toolStripButton1";
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            // 
            // mnuMain
            // 
            this.mnuMain.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuAnsicht,
            this.mnuNetzansicht,
            this.mnuExtras,
            this.mnuFenster,
            this.mnuHelp});
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileOpen,
            this.mnuFileClose,
            this.toolStripSeparator7,
            this.mnuFileImport,
            this.mnuFileExport,
            this.mnuFileArchiv,
            this.toolStripSeparator9,
            this.mnuProjFileOpen,
            this.mnuProjFileSave,
            this.toolStripSeparator2,
            this.mnuFileLast,
            this.toolStripSeparator1,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            resources.ApplyResources(this.mnuFile, "mnuFile");
            this.mnuFile.DropDownOpening += new System.EventHandler(this.mnuFile_DropDownOpening);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Name = "mnuFileOpen";
            resources.ApplyResources(this.mnuFileOpen, "mnuFileOpen");
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuDatabaseOpen_Click);
            // 
            // mnuFileClose
            // 
            this.mnuFileClose.Name = "mnuFileClose";
            resources.ApplyResources(this.mnuFileClose, "mnuFileClose");
            this.mnuFileClose.Click += new System.EventHandler(this.mnuFileClose_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // mnuFileImport
            // 
            resources.ApplyResources(this.mnuFileImport, "mnuFileImport");
            this.mnuFileImport.Name = "mnuFileImport";
            // 
            // mnuFileExport
            // 
            resources.ApplyResources(this.mnuFileExport, "mnuFileExport");
            this.mnuFileExport.Name = "mnuFileExport";
            // 
            // mnuFileArchiv
            // 
            this.mnuFileArchiv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileArchivInput,
            this.mnuFileArchivOutput,
            this.mnuFileArchivAlles});
            this.mnuFileArchiv.Name = "mnuFileArchiv";
            resources.ApplyResources(this.mnuFileArchiv, "mnuFileArchiv");
            // 
            // mnuFileArchivInput
            // 
            resources.ApplyResources(this.mnuFileArchivInput, "mnuFileArchivInput");
            this.mnuFileArchivInput.Name = "mnuFileArchivInput";
            this.mnuFileArchivInput.Click += new System.EventHandler(this.mnuFileArchivInput_Click);
            // 
            // mnuFileArchivOutput
            // 
            resources.ApplyResources(this.mnuFileArchivOutput, "mnuFileArchivOutput");
            this.mnuFileArchivOutput.Name = "mnuFileArchivOutput";
            this.mnuFileArchivOutput.Click += new System.EventHandler(this.mnuFileArchivOutput_Click);
            // 
            // mnuFileArchivAlles
            // 
            resources.ApplyResources(this.mnuFileArchivAlles, "mnuFileArchivAlles");
            this.mnuFileArchivAlles.Name = "mnuFileArchivAlles";
            this.mnuFileArchivAlles.Click += new System.EventHandler(this.mnuFileArchivAlles_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // mnuProjFileOpen
            // 
            this.mnuProjFileOpen.Name = "mnuProjFileOpen";
            resources.ApplyResources(this.mnuProjFileOpen, "mnuProjFileOpen");
            this.mnuProjFileOpen.Click += new System.EventHandler(this.mnuProjFileOpen_Click);
            // 
            // mnuProjFileSave
            // 
            this.mnuProjFileSave.Name = "mnuProjFileSave";
            resources.ApplyResources(this.mnuProjFileSave, "mnuProjFileSave");
            this.mnuProjFileSave.Click += new System.EventHandler(this.mnuProjFileSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuFileLast
            // 
            resources.ApplyResources(this.mnuFileLast, "mnuFileLast");
            this.mnuFileLast.Name = "mnuFileLast";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuAnsicht
            // 
            this.mnuAnsicht.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuGanglinie,
            this.toolStripSeparator13,
            this.mnuGLmitKonstanten,
            this.toolStripSeparator14,
            this.mnuLaengsschnitt,
            this.mnuAnsichtExtern});
            this.mnuAnsicht.Name = "mnuAnsicht";
            resources.ApplyResources(this.mnuAnsicht, "mnuAnsicht");
            this.mnuAnsicht.DropDownOpening += new System.EventHandler(this.mnuAnsicht_DropDownOpening);
            // 
            // mnuGanglinie
            // 
            this.mnuGanglinie.Name = "mnuGanglinie";
            resources.ApplyResources(this.mnuGanglinie, "mnuGanglinie");
            this.mnuGanglinie.Click += new System.EventHandler(this.mnuGanglinie_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // mnuGLmitKonstanten
            // 
            this.mnuGLmitKonstanten.CheckOnClick = true;
            this.mnuGLmitKonstanten.Name = "mnuGLmitKonstanten";
            resources.ApplyResources(this.mnuGLmitKonstanten, "mnuGLmitKonstanten");
            this.mnuGLmitKonstanten.Click += new System.EventHandler(this.mnuGLmitKonstanten_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // mnuLaengsschnitt
            // 
            resources.ApplyResources(this.mnuLaengsschnitt, "mnuLaengsschnitt");
            this.mnuLaengsschnitt.Name = "mnuLaengsschnitt";
            this.mnuLaengsschnitt.Click += new System.EventHandler(this.mnuLaengsschnitt_Click);
            // 
            // mnuAnsichtExtern
            // 
            resources.ApplyResources(this.mnuAnsichtExtern, "mnuAnsichtExtern");
            this.mnuAnsichtExtern.Name = "mnuAnsichtExtern";
            // 
            // mnuNetzansicht
            // 
            this.mnuNetzansicht.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNetzansichtDisplay,
            this.mnuShowKnotennamen,
            this.mnuShowKantennamen,
            this.mnu0KoordsIgnore,
            this.mnuNetzEEL,
            this.mnuHintergrundbildAnzeigen,
            this.mnuRegenhoehen,
            this.toolStripSeparator3,
            this.mnuNetzansichtZoomOut,
            this.mnuNetzansichtZoomIn,
            this.mnuNetzansichtAlles,
            this.toolStripSeparator5,
            this.mnuNetzansichtSearch,
            this.toolStripSeparator4,
            this.mnuNetzansichtColor,
            this.mnuNetzansichtAuswahlNachFarbe,
            this.toolStripSeparator10,
            this.mnuNetzansichtSpeichern,
            this.mnuNetzansichtKopieren});
            this.mnuNetzansicht.Name = "mnuNetzansicht";
            resources.ApplyResources(this.mnuNetzansicht, "mnuNetzansicht");
            // 
            // mnuNetzansichtDisplay
            // 
            this.mnuNetzansichtDisplay.Checked = true;
            this.mnuNetzansichtDisplay.CheckOnClick = true;
            this.mnuNetzansichtDisplay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuNetzansichtDisplay.Name = "mnuNetzansichtDisplay";
            resources.ApplyResources(this.mnuNetzansichtDisplay, "mnuNetzansichtDisplay");
            this.mnuNetzansichtDisplay.Click += new System.EventHandler(this.mnuNetzansichtDisplay_Click);
            // 
            // mnuShowKnotennamen
            // 
            this.mnuShowKnotennamen.CheckOnClick = true;
            this.mnuShowKnotennamen.Name = "mnuShowKnotennamen";
            resources.ApplyResources(this.mnuShowKnotennamen, "mnuShowKnotennamen");
            this.mnuShowKnotennamen.Click += new System.EventHandler(this.mnuShowKnotennamen_Click);
            // 
            // mnuShowKantennamen
            // 
            this.mnuShowKantennamen.CheckOnClick = true;
            this.mnuShowKantennamen.Name = "mnuShowKantennamen";
            resources.ApplyResources(this.mnuShowKantennamen, "mnuShowKantennamen");
            this.mnuShowKantennamen.Click += new System.EventHandler(this.mnuShowKantennamen_Click);
            // 
            // mnu0KoordsIgnore
            // 
            this.mnu0KoordsIgnore.CheckOnClick = true;
            this.mnu0KoordsIgnore.Name = "mnu0KoordsIgnore";
            resources.ApplyResources(this.mnu0KoordsIgnore, "mnu0KoordsIgnore");
            this.mnu0KoordsIgnore.Click += new System.EventHandler(this.mnu0KoordsIgnore_Click);
            // 
            // mnuNetzEEL
            // 
            this.mnuNetzEEL.CheckOnClick = true;
            resources.ApplyResources(this.mnuNetzEEL, "mnuNetzEEL");
            this.mnuNetzEEL.Name = "mnuNetzEEL";
            this.mnuNetzEEL.CheckedChanged += new System.EventHandler(this.mnuNetzEEL_CheckStateChanged);
            // 
            // mnuHintergrundbildAnzeigen
            // 
            this.mnuHintergrundbildAnzeigen.CheckOnClick = true;
            resources.ApplyResources(this.mnuHintergrundbildAnzeigen, "mnuHintergrundbildAnzeigen");
            this.mnuHintergrundbildAnzeigen.Name = "mnuHintergrundbildAnzeigen";
            this.mnuHintergrundbildAnzeigen.CheckStateChanged += new System.EventHandler(this.mnuHintergrundbildAnzeigen_CheckStateChanged);
            // 
            // mnuRegenhoehen
            // 
            this.mnuRegenhoehen.CheckOnClick = true;
            resources.ApplyResources(this.mnuRegenhoehen, "mnuRegenhoehen");
            this.mnuRegenhoehen.Name = "mnuRegenhoehen";
            this.mnuRegenhoehen.CheckStateChanged += new System.EventHandler(this.mnuRegenhoehen_CheckStateChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mnuNetzansichtZoomOut
            // 
            this.mnuNetzansichtZoomOut.Name = "mnuNetzansichtZoomOut";
            resources.ApplyResources(this.mnuNetzansichtZoomOut, "mnuNetzansichtZoomOut");
            this.mnuNetzansichtZoomOut.Click += new System.EventHandler(this.mnuNetzansichtZoomOut_Click);
            // 
            // mnuNetzansichtZoomIn
            // 
            this.mnuNetzansichtZoomIn.Name = "mnuNetzansichtZoomIn";
            resources.ApplyResources(this.mnuNetzansichtZoomIn, "mnuNetzansichtZoomIn");
            this.mnuNetzansichtZoomIn.Click += new System.EventHandler(this.mnuNetzansichtZoomIn_Click);
            // 
            // mnuNetzansichtAlles
            // 
            this.mnuNetzansichtAlles.Name = "mnuNetzansichtAlles";
            resources.ApplyResources(this.mnuNetzansichtAlles, "mnuNetzansichtAlles");
            this.mnuNetzansichtAlles.Click += new System.EventHandler(this.mnuNetzansichtZoomAll_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mnuNetzansichtSearch
            // 
            this.mnuNetzansichtSearch.Name = "mnuNetzansichtSearch";
            resources.ApplyResources(this.mnuNetzansichtSearch, "mnuNetzansichtSearch");
            this.mnuNetzansichtSearch.Click += new System.EventHandler(this.mnuNetzansichtSearch_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mnuNetzansichtColor
            // 
            resources.ApplyResources(this.mnuNetzansichtColor, "mnuNetzansichtColor");
            this.mnuNetzansichtColor.Name = "mnuNetzansichtColor";
            this.mnuNetzansichtColor.Click += new System.EventHandler(this.mnuNetzansichtColor_Click);
            // 
            // mnuNetzansichtAuswahlNachFarbe
            // 
            resources.ApplyResources(this.mnuNetzansichtAuswahlNachFarbe, "mnuNetzansichtAuswahlNachFarbe");
            this.mnuNetzansichtAuswahlNachFarbe.Name = "mnuNetzansichtAuswahlNachFarbe";
            this.mnuNetzansichtAuswahlNachFarbe.Click += new System.EventHandler(this.mnuNetzansichtAuswahlNachFarbe_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // mnuNetzansichtSpeichern
            // 
            this.mnuNetzansichtSpeichern.Name = "mnuNetzansichtSpeichern";
            resources.ApplyResources(this.mnuNetzansichtSpeichern, "mnuNetzansichtSpeichern");
            this.mnuNetzansichtSpeichern.Click += new System.EventHandler(this.mnuNetzansichtSpeichern_Click);
            // 
            // mnuNetzansichtKopieren
            // 
            this.mnuNetzansichtKopieren.Name = "mnuNetzansichtKopieren";
            resources.ApplyResources(this.mnuNetzansichtKopieren, "mnuNetzansichtKopieren");
            this.mnuNetzansichtKopieren.Click += new System.EventHandler(this.mnuNetzansichtKopieren_Click);
            // 
            // mnuExtras
            // 
            this.mnuExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExtrasEinstellungen,
            this.toolStripSeparator16,
            this.mnuExtrasTools,
            this.mnuMassenauswertg,
            this.mnuMaximalauswrtg,
            this.mnuErgebnisvergleich,
            this.mnuModelvergleich,
            this.sepSQL,
            this.mnuSQL,
            this.mnuAnimation,
            this.toolStripSeparator15,
            this.problemberichtToolStripMenuItem,
            this.mnuLizenzassistent});
            this.mnuExtras.Name = "mnuExtras";
            resources.ApplyResources(this.mnuExtras, "mnuExtras");
            this.mnuExtras.DropDownOpening += new System.EventHandler(this.mnuExtras_DropDownOpening);
            // 
            // mnuExtrasEinstellungen
            // 
            this.mnuExtrasEinstellungen.Name = "mnuExtrasEinstellungen";
            resources.ApplyResources(this.mnuExtrasEinstellungen, "mnuExtrasEinstellungen");
            this.mnuExtrasEinstellungen.Click += new System.EventHandler(this.mnuExtrasEinstellungen_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // mnuExtrasTools
            // 
            this.mnuExtrasTools.Name = "mnuExtrasTools";
            resources.ApplyResources(this.mnuExtrasTools, "mnuExtrasTools");
            // 
            // mnuMassenauswertg
            // 
            this.mnuMassenauswertg.Name = "mnuMassenauswertg";
            resources.ApplyResources(this.mnuMassenauswertg, "mnuMassenauswertg");
            this.mnuMassenauswertg.Click += new System.EventHandler(this.mnuMassenauswertg_Click);
            // 
            // mnuMaximalauswrtg
            // 
            this.mnuMaximalauswrtg.Name = "mnuMaximalauswrtg";
            resources.ApplyResources(this.mnuMaximalauswrtg, "mnuMaximalauswrtg");
            this.mnuMaximalauswrtg.Click += new System.EventHandler(this.mnuMaximalauswrtg_Click);
            // 
            // mnuErgebnisvergleich
            // 
            this.mnuErgebnisvergleich.Name = "mnuErgebnisvergleich";
            resources.ApplyResources(this.mnuErgebnisvergleich, "mnuErgebnisvergleich");
            this.mnuErgebnisvergleich.Click += new System.EventHandler(this.mnuErgebnisvergleich_Click);
            // 
            // mnuModelvergleich
            // 
            this.mnuModelvergleich.Name = "mnuModelvergleich";
            resources.ApplyResources(this.mnuModelvergleich, "mnuModelvergleich");
            this.mnuModelvergleich.Click += new System.EventHandler(this.mnuModelvergleich_Click);
            // 
            // sepSQL
            // 
            this.sepSQL.Name = "sepSQL";
            resources.ApplyResources(this.sepSQL, "sepSQL");
            // 
            // mnuSQL
            // 
            this.mnuSQL.Name = "mnuSQL";
            resources.ApplyResources(this.mnuSQL, "mnuSQL");
            this.mnuSQL.Click += new System.EventHandler(this.mnuSQL_Click);
            // 
            // mnuAnimation
            // 
            this.mnuAnimation.Name = "mnuAnimation";
            resources.ApplyResources(this.mnuAnimation, "mnuAnimation");
            this.mnuAnimation.Click += new System.EventHandler(this.mnuAnimation_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // problemberichtToolStripMenuItem
            // 
            this.problemberichtToolStripMenuItem.Name = "problemberichtToolStripMenuItem";
            resources.ApplyResources(this.problemberichtToolStripMenuItem, "problemberichtToolStripMenuItem");
            this.problemberichtToolStripMenuItem.Click += new System.EventHandler(this.problemberichtToolStripMenuItem_Click);
            // 
            // mnuLizenzassistent
            // 
            this.mnuLizenzassistent.Name = "mnuLizenzassistent";
            resources.ApplyResources(this.mnuLizenzassistent, "mnuLizenzassistent");
            this.mnuLizenzassistent.Click += new System.EventHandler(this.mnuLizenzassistent_Click);
            // 
            // mnuFenster
            // 
            this.mnuFenster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFensterGanglinien,
            this.mnuFensterTabellen,
            this.mnuFensterLaengsschnitte,
            this.toolStripSeparator11,
            this.mnuFensterClose});
            this.mnuFenster.Name = "mnuFenster";
            resources.ApplyResources(this.mnuFenster, "mnuFenster");
            // 
            // mnuFensterGanglinien
            // 
            this.mnuFensterGanglinien.Name = "mnuFensterGanglinien";
            resources.ApplyResources(this.mnuFensterGanglinien, "mnuFensterGanglinien");
            // 
            // mnuFensterTabellen
            // 
            this.mnuFensterTabellen.Name = "mnuFensterTabellen";
            resources.ApplyResources(this.mnuFensterTabellen, "mnuFensterTabellen");
            // 
            // mnuFensterLaengsschnitte
            // 
            this.mnuFensterLaengsschnitte.Name = "mnuFensterLaengsschnitte";
            resources.ApplyResources(this.mnuFensterLaengsschnitte, "mnuFensterLaengsschnitte");
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // mnuFensterClose
            // 
            this.mnuFensterClose.Name = "mnuFensterClose";
            resources.ApplyResources(this.mnuFensterClose, "mnuFensterClose");
            this.mnuFensterClose.Click += new System.EventHandler(this.mnuFensterClose_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpInhalt,
            this.mnuHelpIndex,
            this.mnuHelpSuchen,
            this.toolStripSeparator8,
            this.mnuHelpHomepage,
            this.toolStripSeparator6,
            this.mnuHelpInfo});
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            // 
            // mnuHelpInhalt
            // 
            this.mnuHelpInhalt.Name = "mnuHelpInhalt";
            resources.ApplyResources(this.mnuHelpInhalt, "mnuHelpInhalt");
            this.mnuHelpInhalt.Click += new System.EventHandler(this.mnuHelpInhalt_Click);
            // 
            // mnuHelpIndex
            // 
            this.mnuHelpIndex.Name = "mnuHelpIndex";
            resources.ApplyResources(this.mnuHelpIndex, "mnuHelpIndex");
            this.mnuHelpIndex.Click += new System.EventHandler(this.mnuHelpIndex_Click);
            // 
            // mnuHelpSuchen
            // 
            this.mnuHelpSuchen.Name = "mnuHelpSuchen";
            resources.ApplyResources(this.mnuHelpSuchen, "mnuHelpSuchen");
            this.mnuHelpSuchen.Click += new System.EventHandler(this.mnuHelpSuchen_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // mnuHelpHomepage
            // 
            this.mnuHelpHomepage.Name = "mnuHelpHomepage";
            resources.ApplyResources(this.mnuHelpHomepage, "mnuHelpHomepage");
            this.mnuHelpHomepage.Click += new System.EventHandler(this.mnuHelpHomepage_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mnuHelpInfo
            // 
            this.mnuHelpInfo.Name = "mnuHelpInfo";
            resources.ApplyResources(this.mnuHelpInfo, "mnuHelpInfo");
            this.mnuHelpInfo.Click += new System.EventHandler(this.mnuHelpInfo_Click);
            // 
            // toolbar
            // 
            this.toolbar.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.toolbar, "toolbar");
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cbProdukte,
            this.btnReports,
            this.toolStripSeparator12});
            this.toolbar.Name = "toolbar";
            // 
            // cbProdukte
            // 
            this.cbProdukte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProdukte.Name = "cbProdukte";
            resources.ApplyResources(this.cbProdukte, "cbProdukte");
            this.cbProdukte.SelectedIndexChanged += new System.EventHandler(this.cbProdukte_SelectedIndexChanged);
            // 
            // btnReports
            // 
            this.btnReports.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnReports, "btnReports");
            this.btnReports.Name = "btnReports";
            this.btnReports.Click += new System.EventHandler(this.mnuReports_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // cboxShowKnotennamen
            // 
            resources.ApplyResources(this.cboxShowKnotennamen, "cboxShowKnotennamen");
            this.cboxShowKnotennamen.Name = "cboxShowKnotennamen";
            this.toolTip1.SetToolTip(this.cboxShowKnotennamen, resources.GetString("cboxShowKnotennamen.ToolTip"));
            this.cboxShowKnotennamen.UseVisualStyleBackColor = true;
            this.cboxShowKnotennamen.CheckedChanged += new System.EventHandler(this.cboxShowKnotennamen_CheckedChanged);
            // 
            // cboxGLmitKonstanten
            // 
            resources.ApplyResources(this.cboxGLmitKonstanten, "cboxGLmitKonstanten");
            this.cboxGLmitKonstanten.Name = "cboxGLmitKonstanten";
            this.toolTip1.SetToolTip(this.cboxGLmitKonstanten, resources.GetString("cboxGLmitKonstanten.ToolTip"));
            this.cboxGLmitKonstanten.UseVisualStyleBackColor = true;
            this.cboxGLmitKonstanten.CheckedChanged += new System.EventHandler(this.cboxKonstLinienGL_CheckedChanged);
            // 
            // cbox0KoordIgnore
            // 
            resources.ApplyResources(this.cbox0KoordIgnore, "cbox0KoordIgnore");
            this.cbox0KoordIgnore.Name = "cbox0KoordIgnore";
            this.toolTip1.SetToolTip(this.cbox0KoordIgnore, resources.GetString("cbox0KoordIgnore.ToolTip"));
            this.cbox0KoordIgnore.UseVisualStyleBackColor = true;
            this.cbox0KoordIgnore.CheckedChanged += new System.EventHandler(this.cbox0KoordIgnore_CheckedChanged);
            // 
            // saveBitmapDialog
            // 
            this.saveBitmapDialog.DefaultExt = "wmf";
            resources.ApplyResources(this.saveBitmapDialog, "saveBitmapDialog");
            // 
            // imageListFehler
            // 
            this.imageListFehler.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFehler.ImageStream")));
            this.imageListFehler.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFehler.Images.SetKeyName(0, "Validate1.png");
            this.imageListFehler.Images.SetKeyName(1, "SeriousWarning1.png");
            this.imageListFehler.Images.SetKeyName(2, "Warning.png");
            // 
            // FrmViewerMain
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "FrmViewerMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.FrmViewerMain_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockBottom)).EndInit();
            this.dockBottom.ResumeLayout(false);
            this.dockBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockTabDiagramm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockSide)).EndInit();
            this.dockSide.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockTabTree)).EndInit();
            this.dockTabTree.ResumeLayout(false);
            this.pageTree.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabOverview.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.tabInfo.PerformLayout();
            this.toolStripNetzansicht.ResumeLayout(false);
            this.toolStripNetzansicht.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
