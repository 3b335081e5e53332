using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.ProgramManagement;
using Evdania.Viewer.Core;
using Evdania.Viewer.Properties;
using Evdania.Viewer.KosimViewer;
using HEManagerInterface;

namespace Evdania.Viewer
{
    /// <summary>
    /// The members of the main form that 110's pieces lack and that its designer (menu handlers, Load, Shown, closing,
    /// drag and drop) and interface (085's IFrmViewerMain) ask for: taken from 108's older copy of the form
    /// (108_EvdaniaViewer/src/FrmViewerMain.cs, not built) and put on the newer members of 110's pieces and 085.
    /// </summary>
    public partial class FrmViewerMain
    {
        public void SetzeAktuelleDatenbank(DatenbankManager db)
        {
            UpdateStatusbarInfos();
            if (AktuelleDatenbank != null)
            {
                SetWindowTitel(AktuelleDatenbank.Dateiname);
                AktuelleDatenbank.SetExtrasMenu(mnuAnsichtExtern, btnBerichte);
                AktuelleDatenbank.SetToolsMenu(mnuExtrasTools);
                AktuelleDatenbank.SetFileSubmenus(mnuFileImport, mnuFileExport, mnuFileArchivInput, mnuFileArchivOutput, mnuFileArchivAlles);
                // The product box's selection sets the product (tree tables, menus) without storing a view.
                AktuelleDatenbank.NoSaveView = true;
                AktuelleDatenbank.SetProduktAuswahl(cbProdukte);
                AktuelleDatenbank.NoSaveView = false;
            }
            else
            {
                SetWindowTitel(String.Empty);
                this.txtInfo.Text = "";
            }
        }

        public void SetInfoText(string text)
        {
            this.txtInfo.Text = text;
        }

        public void SetLabelAnzahlText(String text)
        {
            this.lblAnzahl.Text = text;
        }

        public void SetProduktSelected(string produktname)
        {
            // The handler is detached while the selection is set so that SaveView does not run for
            // the previous product; the view is then refreshed once, explicitly, below.
            cbProdukte.SelectedIndexChanged -= new System.EventHandler(this.cbProdukte_SelectedIndexChanged);
            cbProdukte.SelectedItem = produktname;
            cbProdukte.SelectedIndexChanged += new System.EventHandler(this.cbProdukte_SelectedIndexChanged);
            Aktualisiere_DB_Netzansicht();
        }

        private void cbProdukte_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.MapAnsicht != null)
                AktuelleDatenbank.SaveView(this.MapAnsicht);
            Aktualisiere_DB_Netzansicht();
        }

        private void Aktualisiere_DB_Netzansicht()
        {
            // SelectedItem must be non-null here, because ToString is called without a check.
            AktuelleDatenbank.SetProdukt(cbProdukte.SelectedItem.ToString());
            AktualisiereNetzansicht(false, false, false);
        }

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

        public void SetWindowTitel(string strDateiName)
        {
            string dateiname = "";
            if (string.IsNullOrEmpty(strDateiName))
            {
                // Here strDateiName is null or empty; with a school licence only the licence text
                // is added to the title.
                dateiname = strDateiName;
                this.Text = "HE-Viewer " + (LizenzManager.Instance.IsSchullizenz ? Resources.Schullizenz : "");
            }
            else
            {
                // With a school licence the title shows only the file name without its folder.
                dateiname = LizenzManager.Instance.IsSchullizenz ? System.IO.Path.GetFileName(strDateiName) : strDateiName;
                this.Text = "HE-Viewer - " + (LizenzManager.Instance.IsSchullizenz ? Resources.Schullizenz : "") + dateiname;
            }
        }

        private void Form1_Shown(object sender, System.EventArgs e)
        {
            // Import mode: a database is opened with null and the import runs into
            // AktuelleDatenbank. With closeWhenDone set, the program quits after the import;
            // otherwise the MELDUNGEN table is shown when it has rows.
            if (importDefinition.Typ != EImportTyp.None)
            {
                // OpenDatabase(null) is expected to leave a current database, because Import is
                // called on it right after without a null check.
                OpenDatabase(null);
                AktuelleDatenbank.Import(importDefinition);
                if (importDefinition.closeWhenDone)
                {
                    this.Close();
                }
                else
                {
                    if (AktuelleDatenbank.DB.RowCountTable("MELDUNGEN") > 0)
                        AktuelleDatenbank.ShowTable("MELDUNGEN", Resources.Fehlermeldungen, "Tabelle", null);
                }
            }
            else if (datenbanken != null)
            {
                foreach (string db in datenbanken)
                {
                    OpenDatabase(db);
                }
                // closeWhenDone applies also when databases come from the command line, so a batch
                // run closes after all of them are opened.
                if (importDefinition.closeWhenDone)
                {
                    this.Close();
                }
            }
            else
            {
                OpenDatabase(null);
            }

            // The splash screen is closed only after the databases are opened, so it stays up for
            // the whole startup loading.
            FrmAbout.CloseSplashScreen();

            Activate();
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // A drag is accepted only when the FileDrop data is a string array; anything else
                // is refused.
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
            // The databases are closed before the window settings are saved, and the licence is
            // released only after both settings stores are written.
            m_ViewerManager.CloseAllDatabases();
            FrmAbout.CloseSplashScreen();

            // Size and position are saved only in the Normal state, so a maximised or minimised
            // window does not overwrite the restored bounds. WindowState is still saved below.
            if (WindowState == FormWindowState.Normal)
            {
                ViewerManager.Settings.FrmViewerMain.Height = this.Height;
                ViewerManager.Settings.FrmViewerMain.Width = this.Width;
                ViewerManager.Settings.FrmViewerMain.X = Location.X;
                ViewerManager.Settings.FrmViewerMain.Y = Location.Y;
            }

            ViewerManager.Settings.FrmViewerMain.WindowState = (int) WindowState;
            ViewerManager.Settings.FrmViewerMain.AutohideTree = this.dockTabTree.AutoHiding;
            ViewerManager.Settings.FrmViewerMain.TreeOnRightSide = this.dockTabTree.Parent.Dock == DockStyle.Right;
            ViewerManager.Settings.FrmViewerMain.SplitterDistance2 = this.splitContainer2.SplitterDistance;
            // The C1 docking tab only reports its real width while docked. An auto-hidden tree is
            // briefly docked to measure it and then hidden again, so the stored width is not the
            // size of the collapsed strip.
            if (!this.dockTabTree.AutoHiding)
                ViewerManager.Settings.FrmViewerMain.SplitterDistance1 = this.dockTabTree.Size.Width;
            else
            {
                this.dockTabTree.AutoHiding = false;
                ViewerManager.Settings.FrmViewerMain.SplitterDistance1 = this.dockTabTree.Size.Width;
                this.dockTabTree.AutoHiding = true;
            }
            Size size = this.dockTabDiagramm.Size;
            // A height of 0 means the bottom dock has no usable size; in that case the previously
            // stored height is kept.
            if (size.Height > 0)
            {
                // Same as for the tree: the height is read only while the tab is docked, so an
                // auto-hidden panel is unhidden for the measurement.
                if (!this.dockTabDiagramm.AutoHiding)      // nur, wenn das gedockte Fenster nicht autoversteckt ist
                    ViewerManager.Settings.FrmViewerMain.DiagramDockHeight = this.dockTabDiagramm.Size.Height;
                else
                {
                    this.dockTabDiagramm.AutoHiding = false;
                    ViewerManager.Settings.FrmViewerMain.DiagramDockHeight = this.dockTabDiagramm.Size.Height;
                    this.dockTabDiagramm.AutoHiding = true;
                }
            }

            Properties.Settings.Default.Save();
            ViewerManager.Settings.Save();

            LizenzManager.Instance.QuitLicence();

            // Temp-Layout-Dateien löschen
            HelperClassGeneral.DeleteAllTempFileGridLayouts();
        }

        private void mnuGanglinie_Click(object sender, System.EventArgs e)
        {
            AktuelleDatenbank.ShowGanglinien(null);
        }

        private void mnuFile_DropDownOpening(object sender, System.EventArgs e)
        {
            if (AktuelleDatenbank == null || AktuelleDatenbank.Dateiname.Length == 0)
                mnuFileClose.Enabled = false;
            else mnuFileClose.Enabled = true;
        }

        private void mnuAnsicht_DropDownOpening(object sender, System.EventArgs e)
        {
            mnuGanglinie.Enabled = false;

            if (AktuelleDatenbank != null && AktuelleDatenbank.HatGanglinien)
                mnuGanglinie.Enabled = true;

            if (AktuelleDatenbank != null && AktuelleDatenbank.HatLaengsschnitt)
                mnuLaengsschnitt.Enabled = true;
            else mnuLaengsschnitt.Enabled = false;
        }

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
                AktuelleDatenbank.DoArchive(DatenbankManager.ArchiveEnum.All);
        }

        private void mnuNetzansichtSearch_Click(object sender, System.EventArgs e)
        {
            FrmInNetzansichtSuchen frmSuche = new FrmInNetzansichtSuchen(this);
            frmSuche.Icon = this.Icon;  // Icon von aktuellem Hauptfenster uebernehmen
            frmSuche.Show();

            DoSearchAndSelectInNetzansicht(frmSuche.SuchText);
        }

        private void mnuReports_Click(object sender, System.EventArgs e)
        {
            m_ViewerManager.ShowReportAssistant();
        }

        private void netzansichtÜbersicht_Resize(object sender, EventArgs e)
        {
            netzansichtÜbersicht.RescaleToFit();
        }

        private void mnuHelpInhalt_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TableOfContents, EvdaniaHelpTopicId_HEViewer.Willkommen);
        }

        private void mnuHelpSuchen_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.Find, EvdaniaHelpTopicId_HEViewer.Willkommen);
        }

        private void mnuHelpHomepage_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }

        private void mnuHelpInfo_Click(object sender, EventArgs e)
        {
            FrmAbout frmAbout = new FrmAbout();
            frmAbout.ShowDialog();
        }

        private void FrmViewerMain_Load(object sender, EventArgs e)
        {
            // The checkboxes are hosted in ToolStripControlHost here at run time; the designer
            // places some of them in dockBottom, and adding them to the toolbar moves them there.
            this.statusStrip1.Items.Add(new ToolStripControlHost(this.lbFehlerStatus));

            // These handlers keep the pan and zoom toolbar buttons in step when the view starts or
            // stops a tool by itself.
            this.netzansicht.ViewToolStartedEvent = new ViewToolEvent(netzansicht_ViewToolStarted);
            this.netzansicht.ViewToolStoppedEvent = new ViewToolEvent(netzansicht_ViewToolStopped);

            int y;
            if (ViewerManager.Settings.FrmViewerMain != null &&
                ViewerManager.Settings.FrmViewerMain.Height > 0)
            {
                // Size and location are not applied while the form is minimised; the saved
                // WindowState is restored right after.
                if (this.WindowState != System.Windows.Forms.FormWindowState.Minimized)
                {
                    this.Height = ViewerManager.Settings.FrmViewerMain.Height;
                    this.Width = ViewerManager.Settings.FrmViewerMain.Width;
                    // The saved position is applied only if IsCoordinateValid accepts it, so the
                    // window is not placed at an invalid screen point.
                    if (HelperClassGeneral.IsCoordinateValid(ViewerManager.Settings.FrmViewerMain.X,
                                                                     ViewerManager.Settings.FrmViewerMain.Y))
                        this.SetDesktopLocation(ViewerManager.Settings.FrmViewerMain.X,
                                                ViewerManager.Settings.FrmViewerMain.Y);
                }

                this.WindowState = (FormWindowState) ViewerManager.Settings.FrmViewerMain.WindowState;
                this.dockTabTree.Size = new System.Drawing.Size(ViewerManager.Settings.FrmViewerMain.SplitterDistance1,
                                                                this.dockTabTree.Size.Height);
                this.splitContainer2.SplitterDistance = ViewerManager.Settings.FrmViewerMain.SplitterDistance2;
                this.dockTabTree.AutoHiding = ViewerManager.Settings.FrmViewerMain.AutohideTree;
                if (!ViewerManager.Settings.FrmViewerMain.TreeOnRightSide)
                    this.dockTabTree.Parent.Dock = DockStyle.Left;

                if (ViewerManager.Settings.FrmViewerMain.DiagramDockHeight > 0)
                {
                    // The stored bottom dock height is kept between 50 and the map height minus
                    // 20, so the map stays visible. Example: a map 600 high and a stored 900 give
                    // 580; a stored 30 gives 50. If the map is shorter than 70, the lower bound of
                    // 50 wins.
                    y = ViewerManager.Settings.FrmViewerMain.DiagramDockHeight;
                    if (y > this.netzansicht.Height - 20)
                    {
                        y = this.netzansicht.Height - 20;
                    }
                    if (y < 50)
                    {
                        y = 50;
                    }

                    // The width is set to half of dockBottom; only the height comes from the
                    // settings.
                    this.dockTabDiagramm.Size = new System.Drawing.Size(dockBottom.Width / 2, y);
                }
            }
            // 1. Licensierungsdaten überprüfen
            LizenzManager lizenzMang = LizenzManager.Instance;
            lizenzMang.ValidateLicence(true);
            // 2. Programmstart bei Berechnungslizenz verhindern.
            if (lizenzMang.IsBerechnungsLizenz)
            {
                MessageBox.Show(lizenzMang.BerechnungsLizenzMeldungText);
                this.Close();
            }
            SetWindowTitel(string.Empty);
            
            // The startup defaults are applied after the license check. The Toggle methods also
            // update the map only when its state differs from the requested value.
            ToggleGLmitKonstantenChecked(true);

            Toggle0KoordsIgnoreChecked(Properties.Settings.Default.IgnoreKoordinate0);



            // The zoom-history handler is attached last, so the toggles above do not change the
            // enabled state of the previous/next buttons during Load.
            this.netzansicht.ListeZoomVerlaufChanged += new EventHandler(ZoomSkaleVerlaufListe_Changed);
        }

//FrmViewerMain_Load

        private void mnuLaengsschnitt_Click(object sender, System.EventArgs e)
        {
            FrmLaengsschnitt laengsschnittOptionen = new FrmLaengsschnitt(m_ViewerManager.LaengsschnittNetzansicht,
                                                AktuelleDatenbank.ProjEinstLaengsschnitt,
                                                AktuelleDatenbank.DB.DatabaseDirectory,
                                                Evdania.Extran.Database.HelperClass.GetAbsolutenDateipfad,
                                                AktuelleDatenbank.RelPathLaengsschnittdatei);
            laengsschnittOptionen.Icon = this.Icon;  // Icon von aktuellem Hauptfenster uebernehmen
            laengsschnittOptionen.Show();
        }

        private void mnuNetzansichtColor_Click(object sender, System.EventArgs e)
        {
            FrmEinfaerben frmEinfaerben = new FrmEinfaerben();
            frmEinfaerben.Show();
        }

        private void mnuNetzansichtAuswahlNachFarbe_Click(object sender, EventArgs e)
        {
            // The dialog is reused between calls. If the user closed it, it is disposed and Show
            // throws ObjectDisposedException; a new instance is created in that case.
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
            // A reused dialog may be minimised; it is restored before Activate so it comes to the
            // front in a usable state.
            if (this.dialogAuswahlNachFarbe.WindowState == FormWindowState.Minimized)
                this.dialogAuswahlNachFarbe.WindowState = FormWindowState.Normal;

            this.dialogAuswahlNachFarbe.Activate();
        }

        private void mnuNetzansichtSpeichern_Click(object sender, System.EventArgs e)
        {
            if (this.saveBitmapDialog.ShowDialog() == DialogResult.OK)
            {
                Bitmap b = netzansicht.GetBitmap();

                // Only a lower-case ".jpg" ending gives JPEG. Every other ending, including
                // ".JPG", falls back to WMF, which is also the dialog's default extension.
                if (saveBitmapDialog.FileName.EndsWith (".jpg"))
                    b.Save(saveBitmapDialog.FileName, ImageFormat.Jpeg);
                else
                    b.Save(saveBitmapDialog.FileName, ImageFormat.Wmf);
            }
        }

        private void mnuFensterClose_Click(object sender, EventArgs e)
        {
            m_ViewerManager.CloseAllWindows();
        }

        /// <summary>
        /// Laedt Projekst-Einstellungen
        /// </summary>
        private void mnuProjFileOpen_Click(object sender, EventArgs e)
        {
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
                    // Report settings are created if missing, because the load dialog writes into
                    // this object.
                    if (AktuelleDatenbank.Reporteinstellungen == null)
                        AktuelleDatenbank.Reporteinstellungen = new ReportEinstellung();
                    FrmProjEinstellungenLoad projEinstLoad = new FrmProjEinstellungenLoad(settings, AktuelleDatenbank.CurrentMode.XmlGanglinien, AktuelleDatenbank.Reporteinstellungen);

                    if (projEinstLoad.ShowDialog() == DialogResult.OK)
                    {
                        // The loaded settings are applied only after the user confirms the load
                        // dialog.
                        AktuelleDatenbank.Projekteinstellungen = settings;
                    }
                }
            }
        }

//mnuProjFileOpen_Click

        /// <summary>
        /// Speichert Projekt-Einstellungen
        /// </summary>
        private void mnuProjFileSave_Click(object sender, EventArgs e)
        {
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

            AktuelleDatenbank.Projekteinstellungen.IgnoreKoordinate0 = this.mnu0KoordsIgnore.Checked;

            ProjekteinstellungProduktbezogeneEinstellungen prodSettings = null;
            // There is at most one entry per product name. If the selected product has none, a new
            // one is added, so saving twice does not create duplicates.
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

            // The window lists are cleared first, so a save with no open windows removes windows
            // saved earlier for this product.
            prodSettings.GanglinienFenster.Clear();
            prodSettings.LaengsschnittFenster.Clear();
            prodSettings.TabellenFenster.Clear();

            if (AktuelleDatenbank.fensterListe.Count > 0)
            {
                // A copy of fensterListe is iterated, so the grouping is not affected if the list
                // changes meanwhile.
                List<IUcManager> fensterListe = new List<IUcManager>(AktuelleDatenbank.fensterListe);

                List<UcShowGraph> ganglinienFenster = new List<UcShowGraph>();
                List<UcShowLaengsschnitt> laengsschnittFenster = new List<UcShowLaengsschnitt>();
                List<UcShowTable> tabellenFenster = new List<UcShowTable>();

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
                        // The window title is split as "type - name". Further parts are joined to
                        // the name again with " - ". Example: "Wasserstand - S1 - A" gives type
                        // "Wasserstand" and name "S1 - A". Spaces around the later parts are kept,
                        // so a title like "a-b-c" gives name "b - c". A title without '-' uses the
                        // control name instead.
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

                    // Hydrograph windows are saved in the order given by CompareByGLTyp, not in
                    // the order they were opened.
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
                        laengsschnitt.Knotenliste = laengsschnittDialog.ListeKnoten;
                        laengsschnitt.Kantenliste = laengsschnittDialog.ListeKanten;
                        prodSettings.LaengsschnittFenster.Add(laengsschnitt);
                    }
                }

                if (tabellenFenster.Count > 0)
                {
                    prodSettings.TabellenFenster = new List<TypTabellenFenster>();
                    TypTabellenFenster typTabelle;
                    foreach (UcShowTable tabelle in tabellenFenster)
                    {
                        // Only tables that exist in AktuelleDatenbank.Uebersicht are saved; other
                        // table windows are skipped.
                        if (AktuelleDatenbank.Uebersicht.ContainsKey(tabelle.TableText))
                        {
                            typTabelle = new TypTabellenFenster();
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
            prodSettings.Berichtseinstellungen.GanglinienBericht.Clear();
            if (AktuelleDatenbank.Reporteinstellungen != null)
            {
                // Checkbox (ggf nachträglich) definierte GLs im Bericht mitausgeben:
                prodSettings.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs = AktuelleDatenbank.Reporteinstellungen.mitEigenerGLDef;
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
            FrmProjEinstellungenSave projEinstSave = new FrmProjEinstellungenSave(AktuelleDatenbank.Projekteinstellungen, AktuelleDatenbank.CurrentMode.Programmname);
            projEinstSave.ShowDialog();
        }

//mnuProjFileSave_Click

        private void mnuGLmitKonstanten_Click(object sender, System.EventArgs e)
        {
            ToggleGLmitKonstantenChecked(mnuGLmitKonstanten.Checked);
        }
            /// <summary>Draws the net of the current database anew (085's AktualisiereNetzdarstellung, without a presentation profile),
        /// with the net view settings of its program as saved.</summary>
        internal void AktualisiereNetzansicht(bool erzwingeNeuzeichnen, bool returnToLastZoomScaleState, bool keepEELState)
        {
            if (AktuelleDatenbank == null)
                return;

            netzansicht.ReadNetzansichtsEinstellungen();

            AktuelleDatenbank.AktualisiereNetzdarstellung(erzwingeNeuzeichnen, returnToLastZoomScaleState, keepEELState, null, out _);
        }

        /// <summary>Applies the menu settings of the settings dialog: the menus follow the current database.</summary>
        private void SetMenueVisibility()
        {
            DefineGuiVisibility();
            GUIVisible();
        }

        /// <summary>The net view menu offers its entries only with a database open.</summary>
        private void mnuNetzansicht_DropDownOpening(object sender, EventArgs e)
        {
            bool hatDatenbank = AktuelleDatenbank != null;
            foreach (ToolStripItem item in mnuNetzansicht.DropDownItems)
            {
                if (item != mnuNetzShowEinfaerbungen)
                    item.Enabled = hatDatenbank;
            }
        }

        /// <summary>The group filter in the drop-down of its button, with the groups of the current database.</summary>
        private void btnGruppenfilter_DropDownOpening(object sender, EventArgs e)
        {
            if (_ucGruppenfilter == null)
            {
                _ucGruppenfilter = new UCGruppenfilter(btnGruppenfilter.DropDown);
                _ucGruppenfilter.GruppenfilterAngewendet += (s, args) => SetGruppenfilter();
            }

            if (AktuelleDatenbank?.DB == null)
                return;

            // The group names are read anew every time the drop-down opens.
            _ucGruppenfilter.SetGruppen(AktuelleDatenbank.DB.Gruppen.GetList());
            _ucGruppenfilter.OnOpening();
        }

        /// <summary>Shows the group filter in use in the filter text box (a leading tilde for an inverse filter).</summary>
        private void SetGruppenfilterText()
        {
            var filterText = String.Empty;
            var toolTipText = Resources.Gruppenfilter;
            if (AktuellerGruppenfilter?.Gruppe != null)
            {
                filterText = AktuellerGruppenfilter.Gruppe;

                if (AktuellerGruppenfilter.Invers)
                {
                    filterText = filterText.Insert(0, "~");
                    toolTipText += String.Format(Resources.TooltipGruppenfilterInvers, AktuellerGruppenfilter.Gruppe);
                }
                else
                {
                    toolTipText += String.Format(Resources.TooltipGruppenfilter, AktuellerGruppenfilter.Gruppe);
                }
            }

            txtFiltertext.Text = filterText;
            txtFiltertext.ToolTipText = toolTipText;
        }

        /// <summary>The object chosen in the search box is selected and zoomed to; the box shows its prompt again.</summary>
        private void mnuTextBoxSucheV2_SelectEvent(SelectEventArgs args)
        {
            GefundenesNetzobjekt objekt = args.GefundenesNetzobjekt;
            SelectObject(objekt.name, objekt.elementtyp, objekt.Id);
            DoZoomToObj(objekt.name, objekt.elementtyp, objekt.Id);

            mnuTextBoxSucheV2.Text = mnuTextBoxSucheV2.SuchAufforderung;
        }

        /// <summary>The objects the search box proposes are read anew each time it gets the focus.</summary>
        private void mnuTextBoxSucheV2_Enter(object sender, EventArgs e)
        {
            if (m_ViewerManager.ViewManager is Evdania.Gis.UI.EvdaniaView view)
                mnuTextBoxSucheV2.AutoCompleteSourceNetzObjekte = view.GetAlleNetzObjekte();
        }
    }
}
