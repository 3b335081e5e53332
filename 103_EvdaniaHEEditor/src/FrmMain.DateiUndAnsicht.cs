/*
 * Part of the main editor form that handles the File menu, the recent-files lists, shutdown, and
 * the network map view controls. SetUserControlsEnabledState and UpdateDatabaseAnsicht drive most
 * of it: they enable or disable menus and controls depending on whether ExtranSystem is set, then
 * rebuild the map and resync the display profile and coloring state. The flag
 * m_IsUpdateDatabaseAnsichtRunning forces coloring off while the map is being rebuilt. The flag
 * isToggleTabPageVisibleRunning stops the docking-tab events from re-entering while a tab page is
 * shown or hidden. Paired menu items and toolbar buttons are kept in step by routing both through
 * shared toggle methods. Many menu handlers simply forward to starter.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using C1.Win.Command;

using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;

using Evdania.Gis.Base;
using Evdania.Gis.Editor;
using Evdania.Gis.UI;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Ein <see cref="Form"/> stellt das HE-Editor Programm dar.
    /// </summary>
    public partial class FrmMain : FrmBasis,
                                   INetzansichtOwner,
                                   IEvdaniaSucheInNetzansicht,
                                   INetzansichtGruppe,
                                   INetzansichtULF,
                                   INetzansichtOwnerEditor,
                                   INetzansichtOwnerEditorEinstellungen,
                                   IFrmEditorMain_Ext,
                                   IFrmEditorMain,
                                   IAcad_GetCoords,
                                   IGoDia_GetCoords,
                                   IGetClickCoords,
                                   IDockPageContainer,
                                   HEManagerInterface.IFrmMain,
                                   IMainFormUpdateInfo,
                                   IEvdaniaShowObjDialog
    {

        #region Private Methoden

        /// <summary>
        /// Setzt die Eigenschaften des Haupt-Menues auf Belegt (<b>true</b>) oder nicht Belegt (<b>false</b>).
        /// </summary>
        private void SetMenuItemsEnabledState()
        {
            // A loaded model system is the only condition for the plain items below. The GIPS
            // entry also needs the starter checks, and the HEViewer entry is only adjusted in the
            // closed case.
            bool enable = ExtranSystem != null;

            ///Es gibt eine geöffnete Datenbank
            mnuBearbeitenv2.Enabled = enable;
            mnuKanten.Enabled = enable;
            mnuKnoten.Enabled = enable;
            mnuOberflaechenabfluss.Enabled = enable;
            mnuTrockenwetterabfluss.Enabled = enable;
            mnuSonstiges.Enabled = enable;

            ///Import
            mnuImportv2.Enabled = enable;

            ///Export
            mnuFileExportv2.Enabled = enable;

            mnuFileSavev2.Enabled = enable;
            mnuFileSaveAsv2.Enabled = enable;

            mnuFileClosev2.Enabled = enable;

            mnuAnalysev2.Enabled = enable;
            mnuSimulationHystemv2.Enabled = enable;
            mnuSimulationExtranv2.Enabled = enable;
            mnuSimulationZebevv2.Enabled = enable;
            mnuSimulationBemessungv2.Enabled = enable;
            mnuSimulationLangzeitv2.Enabled = enable;
            mnuSimulationOtterKoenigerv2.Enabled = enable;
            mnuSimulationExtran2Dv2.Enabled = enable;

            mnuAnsichtv2.Enabled = enable;

            // Volltextsuche
            mnuTextBoxSucheV2.Enabled = enable;
            dateipfadÖffnenToolStripMenuItem.Enabled = enable;
            // GIPS Open
            if (enable)
            {
                // The GIPS item is shown only when the starter, given the model database file
                // name, reports both CanOpened and IsStartable.
                StarterGips starterGipsManager = new StarterGips() { FileName = ExtranSystem.ModelDatabaseName };
                mnuGipsOpenv2.Visible = starterGipsManager.CanOpened && starterGipsManager.IsStartable;
            }
            else
            {
                // Without a loaded system the GIPS item is hidden instead of disabled.
                mnuGipsOpenv2.Visible = false;
            }

            // The EndsWith check makes repeated calls with no system harmless: the "..." suffix is
            // appended once, and the handler registration inside this branch also runs only once
            // until the text changes again.
            if (!enable && !mnuSimulationHEViewerv2.Text.EndsWith("..."))
            {
                ///Auswahl-Menuepunkt "HEViewer" anpassen
                mnuSimulationHEViewerv2.Text = mnuSimulationHEViewerv2.Text + "...";

                ///EventHandler besorgen
                MnuSimulationHEViewerv2Click_AddRemoveEventHandler(true);
            }
        }

        /// <summary>
        /// Setzt den Initzialzustand aller von EditorManager.Manager.Netzansicht die diesem zugeordenten
        /// UserControls.
        /// </summary>
        public void SetUserControlsEnabledState()
        {
            ///Status in Menue setzen
            SetMenuItemsEnabledStateHe7();
            // Both menu sets (the He7 variant and the v2 variant) are updated before the group
            // filter and the status bar controls.
            SetMenuItemsEnabledState();

            // The current group filter is dropped first so InitGruppenfilter rebuilds the filter
            // list from scratch rather than keeping a selection from a previous database.
            AktuellerGruppenfilter = null;
            InitGruppenfilter();

            bool enable = ExtranSystem != null;

            lblKoords.Enabled = enable;
            lblKoordX.Enabled = enable;
            txtKoordX.Enabled = enable;
            lblKoordY.Enabled = enable;
            txtKoordY.Enabled = enable;
            lblDocScale.Enabled = enable;
            // The scale text box stays disabled whatever the database state. Its text is written
            // through SetDocScaleInfo and the TextChanged/Validated handlers.
            txtboxDocScale.Enabled = false;
            lblDarstellungsprofil.Enabled = enable;
            lblGruppe.Enabled = enable;

            // With no system, the display profile combo box is emptied, so no profile from the
            // previously open database stays selectable.
            if (!enable)
            {
                this.cbDarstellungsprofile.ComboBox.Items.Clear();
                this.cbDarstellungsprofile.ComboBox.Text = string.Empty;
            }

            // Passing true hides coloring. ToggleShowEinfaerbungen returns immediately when no
            // system is loaded, so in that case the buttons are left as they are.
            UpdateFunctSwitchOffEinfaerbungen(true);
        }

        /// <summary>
        /// Rebuilds one recent-files submenu. It is disabled and cleared first, so it ends up
        /// disabled and empty when MRU is null or has no entries. Otherwise it gets one item per
        /// stored path, each showing the full path as its text and wired to mnuFileLast_Click.
        /// </summary>
        protected void LastMenuItem(ToolStripMenuItem menuItem)
        {
            menuItem.Enabled = false;
            menuItem.DropDownItems.Clear();

            // Ist das Property != null, aber leer, wird Count == 0 geliefert!
            if (Properties.Settings.Default.MRU != null && Properties.Settings.Default.MRU.Count > 0)
            {
                //Last Menu enablen
                menuItem.Enabled = true;

                foreach (string s in Properties.Settings.Default.MRU)
                {
                    var m = new ToolStripMenuItem(s);
                    m.Click += mnuFileLast_Click;
                    menuItem.DropDownItems.Add(m);
                }
            }
        }

        public void SetLastFiles()
        {
            // The same MRU list fills both the classic and the v2 File menu.
            LastMenuItem(mnuFileLast);
            LastMenuItem(mnuFileLastv2);
        }

        /// <summary>
        /// Datei-> Last -> Dynamisches Menü mit den letzt benutzten Dateien.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuFileLast_Click(object sender, EventArgs e)
        {
            //Oeffne Datei
            ToolStripMenuItem mi = sender as ToolStripMenuItem;
            if (mi != null)
            {
                // The item's text is the stored file path, as built in LastMenuItem, so it can be
                // passed directly to OpenDatabase.
                OpenDatabase(mi.Text, false);
            }
        }

        /// <summary>
        /// Aktualisiert die Darstellung der gesamten Datenbank
        /// </summary>
        /// <param name="alles">true: Einstellungen soweit erforderlich auch aktualisieren</param>
        public void UpdateDatabaseAnsicht(bool alles)
        {
            // This flag is set for the whole refresh. Any call to
            // UpdateFunctSwitchOffEinfaerbungen in between (including the one at the end)
            // therefore forces coloring off instead of reading a HatNetzObjekteMitColor value that
            // may not be current yet.
            m_IsUpdateDatabaseAnsichtRunning = true;

            if (alles)
            {
                // Defaults to not ignoring zero coordinates when no system is loaded or the model
                // has no "0Koordinate" variable.
                bool showNullKoords = false;
                if (ExtranSystem != null)
                {
                    var value = VariablenDO.GetVariable(ExtranSystem, "0Koordinate");
                    if (value != null)
                    {
                        // bool.Parse accepts "True"/"False" in any case, which matches what
                        // Toggle0KoordsIgnoreChecked writes with bool.ToString. Any other stored
                        // text raises a FormatException here.
                        showNullKoords = bool.Parse(value);
                    }
                }
                // Only the item of the currently visible menu strip is set here.
                // Toggle0KoordsIgnoreChecked then sets both items anyway and writes the value back
                // to the model variable.
                if (menuStripMain.Visible)
                {
                    mnuIgnore0Coords.Checked = showNullKoords;
                }
                else
                {
                    mnuNetzansichtKoordinatenIgnorierenv2.Checked = showNullKoords;
                }
                // Applying the setting before PrepareMap ensures the map is built with the correct
                // zero-coordinate handling.
                Toggle0KoordsIgnoreChecked(showNullKoords);
            }

            // The as-cast yields null when the system object is not an ExtranSystem, and the view
            // then gets no system.
            editorView.ExtranSystem = ExtranSystem as ExtranSystem;
            // Order matters: the map is prepared, then the current display profile is initialised,
            // and only then is the system drawn and the profile list refreshed.
            editorView.PrepareMap();

            InitAktuellesDarstellungsprofil();

            editorView.ShowExtranSystem();
            UpdateDarstellungsprofile();
            // Still runs while the running flag is set, so coloring is always switched off at the
            // end of a refresh.
            UpdateFunctSwitchOffEinfaerbungen(true);

            // Reset after the refresh so later calls evaluate HatNetzObjekteMitColor normally.
            m_IsUpdateDatabaseAnsichtRunning = false;
        }

        public void UpdateFunctSwitchOffEinfaerbungen(bool forceHideEinfaerbung)
        {
            ///Während die "Netzansicht" noch aktualisiert wird, 
            ///kann "Netzansicht.HatNetzObjekteMitColor" noch nicht als aktuell angenommen werden (m_IsUpdateDatabaseAnsichtRunning = true)
            if (m_IsUpdateDatabaseAnsichtRunning)
            {
                ToggleShowEinfaerbungen(false);
                return;
            }

            // Coloring can only be shown when a system and a network view exist and the view has
            // colored objects. For example, forceHide false with colored objects shows coloring,
            // while forceHide true hides it even when colored objects exist.
            bool hatEinfaerbungen = (ExtranSystem != null) && (Netzansicht != null) && Netzansicht.HatNetzObjekteMitColor;
            ToggleShowEinfaerbungen(!forceHideEinfaerbung & hatEinfaerbungen);

        }

        /// <summary>
        /// Datei-> Oeffne.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
            // Asks for the open-file dialog to appear 30 pixels right of and below the form's
            // top-left corner.
            MoveDialogWindow.MoveOpenFileDialogWhenOpened(new Point(this.Location.X + 30, this.Location.Y + 30));
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                string filename = openFileDialog1.FileName;
                // Passes false, as the recent-files handler does.
                OpenDatabase(filename, false);
            }
            // Both area-plan menu sets are reset to "areas with geometry" even when the dialog was
            // cancelled.
            SetFlaechenplanMenuItemsDefault();
            SetFlaechenplanMenuItemsDefaultHe7();
        }

        /// <summary>
        /// Default for the He7 menu: circle and rectangle display off, geometry display on.
        /// </summary>
        private void SetFlaechenplanMenuItemsDefaultHe7()
        {
            alsKreiseToolStripMenuItem.Checked = false;
            alsRechteckeToolStripMenuItem.Checked = false;
            flaechenMitGeometrieToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// Same default as SetFlaechenplanMenuItemsDefaultHe7, applied to the v2 menu items.
        /// </summary>
        private void SetFlaechenplanMenuItemsDefault()
        {
            mnuFlaechenzuordnungalsKreisev2.Checked = false;
            mnuFlaechenzuordnungalsRechteckev2.Checked = false;
            mnuFlaechenzuordnungFlaechenmitGeometriev2.Checked = true;
        }
        /// <summary>
        /// Haelt die Liste der zuletzt benutzten Dateinamen aktuell.
        /// </summary>
        /// <param name="dateiname">NetzdateinameMitPfad.</param>
        public void UpdateLastUsedFiles(string dateiname)
        {
            // MRU is created on first use, because the stored setting can be null.
            if (Properties.Settings.Default.MRU == null)
            {
                Properties.Settings.Default.MRU = new StringCollection();
            }

            // An empty name leaves the list unchanged.
            if (dateiname.Length > 0)
            {
                if (!Properties.Settings.Default.MRU.Contains(dateiname))
                {
                    // New paths go to the front (most recent first).
                    Properties.Settings.Default.MRU.Insert(0, dateiname);

                    //Max Eintrage begrenzen
                    if (Properties.Settings.Default.MRU.Count > Properties.Settings.Default.MaxMRU)
                    {
                        // Trims only one entry per call. For example, with MaxMRU 5 and 5 stored
                        // paths, inserting a sixth gives Count 6, and RemoveAt(5) drops the oldest
                        // one at the end.
                        Properties.Settings.Default.MRU.RemoveAt(Properties.Settings.Default.MaxMRU);
                    }
                }
                else
                {
                    //bring it to the front
                    Properties.Settings.Default.MRU.Remove(dateiname);
                    // An existing path is moved to the front instead of duplicated. The match is
                    // an exact string comparison, so the same path with different letter case
                    // counts as a new entry. The list is persisted only when Settings.Default.Save
                    // runs in FrmMain_FormClosing.
                    Properties.Settings.Default.MRU.Insert(0, dateiname);
                }
            }
        }

        /// <summary>
        /// Datei-> Exit.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            //Programm beenden
            base.Close();
        }

        /// <summary>
        /// Datei-> Save.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuFileSave_Click(object sender, EventArgs e)
        {
            // Saving without a loaded system does nothing.
            if (ExtranSystem == null) return;

            EditorManager.Manager.SaveDB();
        }

        /// <summary>
        /// Anwendung wird geschlossen.
        /// </summary>
        /// <param name="sender">Quelle des Ereignisses.</param>
        /// <param name="e">Ereignisdaten die mit diesem Ereignis verbunden sind.</param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer and zoom-history handlers are detached before the checks. If closing is
            // cancelled, they are reattached before returning.
            timerFehler.Tick -= new System.EventHandler(this.timerFehler_Tick);

            this.editorView.ListeZoomVerlaufChanged -= new EventHandler(this.ZoomSkaleVerlaufListe_Changed);

            //Datenbank schliessen
            if (e.CloseReason != CloseReason.WindowsShutDown && ExtranSystem != null)
            {
                ///DataBase Dirty/nicht gespeichert
                if (EditorManager.Manager.HandleChangedDB(true))
                {
                    // HandleChangedDB returning true means the user chose not to close (for
                    // example, cancelled the save prompt), so the close is aborted and the form
                    // stays fully wired.
                    e.Cancel = true;

                    this.editorView.ListeZoomVerlaufChanged += new EventHandler(this.ZoomSkaleVerlaufListe_Changed);

                    timerFehler.Tick += new System.EventHandler(this.timerFehler_Tick);

                    return;
                }
                // The database lock is released only once closing is certain.
                ExtranSystem.ReleaseDatabaseLock();
            }

            //settings speichern (Form-Position, Form-Groesse, Last-File, ...)
            Properties.Settings.Default.Save();

            //Position + Größe der HE ViewerForm ins EditorForm schreiben.
            this.editorEinstellungen.FrmMain.WindowState = (int)this.WindowState;
            // The window state is always stored, but size and position only in Normal state, so
            // maximized or minimized bounds do not overwrite the restore bounds.
            if (this.WindowState == FormWindowState.Normal)
            {
                this.editorEinstellungen.FrmMain.Height = this.Height;
                this.editorEinstellungen.FrmMain.Width = this.Width;
                this.editorEinstellungen.FrmMain.X = this.Location.X;
                this.editorEinstellungen.FrmMain.Y = this.Location.Y;
            }
            editorEinstellungen.FrmMain.AutohideTree = c1DockingTabRight.AutoHiding;
            if (!c1DockingTabRight.AutoHiding)
            {
                // The width is read directly when the dock is pinned.
                editorEinstellungen.FrmMain.DockingTabRightWidth = c1DockingTabRight.Width;
            }
            else
            {
                // Lösung für das Problem von nicht zuverlässig ermittelbarer Größe im AutoHiding-Modus
                // Da das Control ohnehin jetzt am Ende des Prgramms ist, kann es zum Ermitteln der Größe auf Sichtbar geschaltet werden
                c1DockingTabRight.AutoHiding = false;
                // Autohide is switched off just long enough to read the real width, then restored,
                // so the stored AutohideTree value stays correct.
                editorEinstellungen.FrmMain.DockingTabRightWidth = c1DockingTabRight.Width;
                c1DockingTabRight.AutoHiding = true;
            }

            if (!this.dockTabDiagramm.AutoHiding)
            {
                // Same approach as for the right dock, here for the diagram dock height.
                editorEinstellungen.FrmMain.DiagramDockHeight = this.dockTabDiagramm.Height;
            }
            else
            {
                // Lösung für das Problem von nicht zuverlässig ermittelbarer Höhe im AutoHiding-Modus
                // Da das Control ohnehin jetzt am Ende des Prgramms ist, kann es zum Ermitteln der Höhe auf Sichtbar geschaltet werden
                dockTabDiagramm.AutoHiding = false;
                editorEinstellungen.FrmMain.DiagramDockHeight = this.dockTabDiagramm.Height;
                dockTabDiagramm.AutoHiding = true;
            }

            //Fenstereinstellungen sichern
            EditorManager.Manager.fensterListe.RememberTabellenFensterEinstellungen();

            // Editor settings, including the window and dock values gathered above, are written to
            // the local app data path after the table window settings are remembered.
            editorEinstellungen.Save(EditorManager.Manager.LocalAppDataPath);

            ///Lizenz freigeben
            LizenzManager.Instance.QuitLicence();
        }

        /// <summary>
        /// The state is re-evaluated each time the File menu opens, so these three items follow the
        /// current database state.
        /// </summary>
        private void dateiToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            bool isOpen = (ExtranSystem != null);
            this.mnuFileImportNetz.Enabled = isOpen;
            this.mnuFileSave.Enabled = isOpen;
            this.mnuFileClose.Enabled = isOpen;
        }

        private void toolStripMenuItemAlleSchliessen_Click(object sender, EventArgs e)
        {
            // Passes false to close all managed table windows.
            EditorManager.Manager.fensterListe.CloseAllWindows(false);
        }

        /// <summary>
        /// Bearbeiten -> Mehrfachzuweisung starten.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuMehrfachzuweisung_Click(object sender, EventArgs e)
        {
            // Menu handlers like this forward sender and event args unchanged to the starter
            // object, which performs the action.
            starter.mnuMehrfachzuweisung_Click(sender, e);
        }

        /// <summary>
        /// Bearbeiten -> Objekteigenschaften starten.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuObjektDialog_Click(object sender, EventArgs e)
        {
            starter.mnuObjektDialog_Click(sender, e);
        }

        /// <summary>
        /// Bearbeiten -> Regenraster erstellen starten.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuRegenraster_Click(object sender, EventArgs e)
        {
            starter.mnuObjektDialog_Click(sender, e);
        }

        /// <summary>
        /// Objekte -> Übersichtslisten starten.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuUebersicht_Click(object sender, EventArgs e)
        {
            starter.mnuUebersicht_Click(sender, e);
        }

        /// <summary>
        /// Extras -> Lizenzassistent starten.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuExtrasLizenzassistent_Click(object sender, EventArgs e)
        {
            starter.mnuExtrasLizenzassistent_Click(sender, e);
        }

        /// <summary>
        /// Datei -> Netz importieren starten.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuFileImportNetz_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportNetz_Click(sender, e);
        }
        /// <summary>
        /// Zeigt das Fenster Editor Meldungen an.
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        /// </summary>
        private void mnuExtrasMeldungen_Click(object sender, EventArgs e)
        {
            starter.mnuExtrasMeldungen_Click(sender, e);
        }

        /// <summary>
        /// Aktiviere verschieben im Netzplan.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnToolPan_Click(object sender, EventArgs e)
        {
            // The pan, default and zoom tools are mutually exclusive. Each handler checks its own
            // button, clears the other two, and then switches the view's tool.
            this.btnToolPan.Checked = true;
            this.btnToolDefault.Checked = false;
            this.btnZoomTool.Checked = false;
            editorView.SetPanTool();
        }

        /// <summary>
        /// Aktiviere Default-Abfrage im Netzplan.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnToolDefault_Click(object sender, EventArgs e)
        {
            // Shared with external callers through SetViewToolDefault.
            this.SetViewToolDefault();
        }

        /// <summary>
        /// Aktiviere Default-Abfrage im Netzplan.
        /// </summary>
        public void SetViewToolDefault()
        {
            this.btnToolDefault.Checked = true;
            this.btnToolPan.Checked = false;
            this.btnZoomTool.Checked = false;
            editorView.SetSelectFunction();
        }

        /// <summary>
        /// Vergroessere Ansicht im Netzplan.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnToolZoomIn_Click(object sender, EventArgs e)
        {
            // Zoom in and out are applied to the map directly, not through editorView.
            map.ZoomIn();
        }

        /// <summary>
        /// Verkleinere Ansicht im Netzplan.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnZoomOut_Click(object sender, EventArgs e)
        {
            map.ZoomOut();
        }

        /// <summary>
        /// Zeige Ansicht mit angepasstem Ausschnitt Netzplan.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnZoomToFit_Click(object sender, EventArgs e)
        {
            // Fits the view to the map groups.
            editorView.LayerManager.ZoomFitMapGroups(true, true, true, true, false, 30);
        }

        /// <summary>
        /// Zeige Ansicht mit angepasstem Ausschnitt Netzplan.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnZoomTool_Click(object sender, EventArgs e)
        {
            this.btnZoomTool.Checked = true;
            this.btnToolDefault.Checked = false;
            this.btnToolPan.Checked = false;
            editorView.SetZoomTool();
        }


        /// <summary>
        /// Ändert die Menü-Item-Eigenschaft 'Checked' von 'mnuIgnore0Coords'.
        /// </summary>
        /// <param name="sender">sender-Parameter.</param>
        /// <param name="e">e-Parameter.</param>
        private void mnuIgnore0Coords_Click(object sender, EventArgs e)
        {
            // Uses the Checked value the menu item already has after the click and mirrors it to
            // the other menu.
            Toggle0KoordsIgnoreChecked(this.mnuIgnore0Coords.Checked);
        }

        private void koordinatenIgnorierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Toggle0KoordsIgnoreChecked(this.mnuNetzansichtKoordinatenIgnorierenv2.Checked);
        }

        /// <summary>
        /// Schaltet die Einstellung zum Ignorieren von 0-Koordinaten um.
        /// </summary>
        /// <param name="isChecked">Ignorieren oder nicht.</param>
        private void Toggle0KoordsIgnoreChecked(bool isChecked)
        {
            // Both menu items are set so they agree no matter which one was clicked.
            this.mnuIgnore0Coords.Checked = isChecked;
            this.mnuNetzansichtKoordinatenIgnorierenv2.Checked = isChecked;
            // A wait cursor is shown while the map visibilities are rebuilt.
            this.Cursor = Cursors.WaitCursor;
            if (editorView != null)
            {
                // Layer visibilities are stored before the change and restored after it, so the
                // user's visibility choices survive the redraw.
                editorView.StoreVisibilities();
                editorView.Ignoriere0Koordinaten = this.mnuIgnore0Coords.Checked;
                // Both assignments carry the same value, because both items were set from
                // isChecked above.
                editorView.Ignoriere0Koordinaten = this.mnuNetzansichtKoordinatenIgnorierenv2.Checked;
                editorView.RestoreVisibilities();
            }
            if (ExtranSystem != null)
            {
                // Stored in the model as "True"/"False", which UpdateDatabaseAnsicht reads back
                // with bool.Parse.
                VariablenDO.SetVariable(ExtranSystem, "0Koordinate", isChecked.ToString());
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Einfärbungen anzeigen Checkbox.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cbShowEinfaerbungen_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Uses the sender's Checked value. The sender is expected to be a CheckBox.
            ToggleShowEinfaerbungen((sender as CheckBox).Checked);
        }

        /// <summary>
        /// Einfärbungen anzeigen MenuItem.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuNetzShowEinfaerbungen_Click(object sender, EventArgs e)
        {
            // Uses the clicked menu item's own Checked value.
            ToggleShowEinfaerbungen((sender as ToolStripMenuItem).Checked);
        }

        /// <summary>
        /// Schaltet die Einsstellung für aus- und eingeblendete Einfärbungen um.
        /// </summary>
        /// <param name="isChecked">Ein- oder Ausblenden.</param>
        public void ToggleShowEinfaerbungen(bool isChecked)
        {
            // Without a loaded system, the buttons and the view are left unchanged.
            if (ExtranSystem == null)
            {
                return;
            }
            // If both controls already show the requested state, nothing is redrawn. This also
            // ends any cycle between the two controls.
            if (mnuNetzShowEinfaerbungen.Checked == isChecked
                && btnEinfaerbenAnzeigen.Checked == isChecked)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            if (editorView != null)
            {
                // Only the view decides what is actually drawn. The two controls below just mirror
                // the state.
                editorView.SetEinfaerbungenVisible(isChecked);
            }
            Cursor = Cursors.Default;
            // Both click handlers are detached while Checked is set in code, so the assignments
            // cannot route back into this method, and they are reattached afterwards.
            mnuNetzShowEinfaerbungen.Click -= mnuNetzShowEinfaerbungen_Click;
            btnEinfaerbenAnzeigen.Click -= btnEinfaerbenAnzeigen_Click;
            if (mnuNetzShowEinfaerbungen.Checked != isChecked)
            {
                this.mnuNetzShowEinfaerbungen.Checked = isChecked;
            }
            if (btnEinfaerbenAnzeigen.Checked != isChecked)
            {
                btnEinfaerbenAnzeigen.Checked = isChecked;
            }
            mnuNetzShowEinfaerbungen.Click += mnuNetzShowEinfaerbungen_Click;
            btnEinfaerbenAnzeigen.Click += btnEinfaerbenAnzeigen_Click;
        }

        /// <summary>
        /// Zeigt Zuordnungslinien an.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuNetzShowZuordnungslinien_Click(object sender, EventArgs e)
        {
            // Uses the clicked item's Checked state as the on/off value.
            this.ShowZuordnungslinien((sender as ToolStripMenuItem).Checked);
        }

        /// <summary>
        /// The direct cast throws an InvalidCastException if the view's layer manager is not an
        /// EditorLayerManager.
        /// </summary>
        private void ShowZuordnungslinien(bool show)
        {
            ((EditorLayerManager)editorView.LayerManager).ShowZuordnungslinien(show);
        }

        /// <summary>
        /// Forwards all options unchanged to the layer manager, with the same cast as
        /// ShowZuordnungslinien.
        /// </summary>
        private void ShowFlaechenplan(EFlaechenplanTyp type, bool show, bool nurFlaechenOhneGeometrie, bool highlightFlaechenOhneAbflussZuweisung)
        {
            ((EditorLayerManager)editorView.LayerManager).ShowFlaechenplan(type, show, nurFlaechenOhneGeometrie, highlightFlaechenOhneAbflussZuweisung);
        }

        /// <summary>
        /// Button-Click auf 'Delete'.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnDeleteEntities_Click(object sender, EventArgs e)
        {
            // The toolbar button and the menu item both delete the current selection with the same
            // argument.
            editorView.ExecuteDeleteSelectedEntities(true);
        }

        /// <summary>
        /// MenuItem 'Auswahl löschen' geklickt.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuElementLöschen_Click(object sender, EventArgs e)
        {
            editorView.ExecuteDeleteSelectedEntities(true);
        }

        private void mnuEinfaerben_Click(object sender, EventArgs e)
        {
            // Forwards to the starter's mnuEinfaerben2_Click.
            starter.mnuEinfaerben2_Click(sender, e);
        }

        /// <summary>
        /// Längsschnitt geändert.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void mnuLaengsschnitt_Click(System.Object sender, System.EventArgs e)
        {
            // The longitudinal section is only started when a system is loaded.
            if (this.ExtranSystem == null) return;
            starter.mnuLaengsschnitt(sender, e);
        }

        private void SpeichertChanged(object sender, EventArgs e)
        {
            // Events from senders that are not a FrmLaengsschnitt are ignored.
            FrmLaengsschnitt frm = sender as FrmLaengsschnitt;
            if (frm == null) return;

            // The form's chosen save location is kept as the manager's longitudinal section file
            // path.
            EditorManager.Manager.RelPathLaengsschnittdatei = frm.SpeicherOrt;
        }

        public void SetDocScaleInfo(double docScale)
        {
            // "N" formats with the current culture's group separators and two decimals. For
            // example, 1500 becomes "1,500.00" under an English culture.
            txtboxDocScale.Text = docScale.ToString("N");
        }

        private void txtboxDocScale_TextChanged(object sender, EventArgs e)
        {
            double result;
            // Text that does not parse is replaced at once with the view's current scale. For
            // example, typing a letter or clearing the box refills it immediately.
            if (!double.TryParse(this.txtboxDocScale.Text.Trim(), out result))
            {
                this.txtboxDocScale.Text = this.editorView.DocScale.ToString("N");
            }
        }

        private void txtboxDocScale_Validated(object sender, EventArgs e)
        {
            double result;
            if (double.TryParse(this.txtboxDocScale.Text.Trim(), out result))
            {
                // Only a parsed value is applied to the view. Otherwise the display reverts to the
                // view's current scale.
                editorView.DocScale = result;
            }
            else
            {
                this.txtboxDocScale.Text = this.editorView.DocScale.ToString("N");
            }
        }

        public void UpdateKoordinatenbezugssystemRelatedUI()
        {
            // The as-cast result is used directly, so this method expects a loaded ExtranSystem.
            ExtranSystem extranSys = ExtranSystem as ExtranSystem;
            if (extranSys.Koordinatenbezugssystem != null)
            {
                // Geosearch is offered only while a coordinate reference system is set. The status
                // button shows the system name through the resource format string.
                btnKBSAuswahl.Text = String.Format(Properties.Resources.KBSStatusSet, extranSys.Koordinatenbezugssystem);
                toolStripTextboxGeosuche.Visible = true;
                toolStripButtonGeosucheExecute.Visible = true;
            }
            else
            {
                btnKBSAuswahl.Text = Properties.Resources.KBSStatusNull;
                toolStripTextboxGeosuche.Visible = false;
                toolStripButtonGeosucheExecute.Visible = false;
            }
        }

        public void UpdateHoehenbezugssystemStatusBar()
        {
            ExtranSystem extranSys = ExtranSystem as ExtranSystem;
            // Shows the height reference system via a resource format string, and also expects a
            // loaded ExtranSystem.
            btnHBSAuswahl.Text = String.Format(Properties.Resources.HBSStatusSet, extranSys.HoehenbezugssystemNeu);
        }

        private void btnVorherigeAnsicht_Click(object sender, EventArgs e)
        {
            // Back and forward step through the map's zoom history. Button availability is kept
            // current by ZoomSkaleVerlaufListe_Changed.
            map.ZoomToPrevious();
        }

        private void btnNaechsteAnsicht_Click(object sender, EventArgs e)
        {
            map.ZoomToNext();
        }

        private void ZoomSkaleVerlaufListe_Changed(object sender, EventArgs e)
        {
            // Each button is enabled only when the zoom history allows that step and a system is
            // open. The displayed scale is refreshed at the same time.
            bool isOpen = ExtranSystem != null;
            btnVorherigeAnsicht.Enabled = editorView.CanZoomToPrevious() & isOpen;
            btnNaechsteAnsicht.Enabled = editorView.CanZoomToNext() & isOpen;
            SetDocScaleInfo(editorView.DocScale);
        }

        private void mnuViewBaumansicht_Click(object sender, EventArgs e)
        {
            // Clicks raised while a tab page toggle is in progress are ignored to avoid
            // re-entering it.
            if (isToggleTabPageVisibleRunning)
            {
                return;
            }
            ToggleTabPageVisibleState(mnuViewBaumansicht, this.tabPageOverview, mnuViewBaumansicht.Checked);

            // The choice is stored and saved immediately, not only when the form closes.
            editorEinstellungen.ShowBaumansicht = mnuViewBaumansicht.Checked;
            editorEinstellungen.Save(EditorManager.Manager.LocalAppDataPath);
        }

        private void ToggleTabPageVisibleState(ToolStripMenuItem mnuItem, C1DockingTabPage tabPage, bool isVisible)
        {
            // Adding or removing the page below raises ControlAdded/ControlRemoved on the docking
            // tab. The flag makes those handlers return early instead of toggling again.
            isToggleTabPageVisibleRunning = true;
            mnuItem.Checked = isVisible;
            if (isVisible)
            {
                // A detached page (Parent null) is put back into the right dock, and the dock is
                // shown if it was hidden.
                if (tabPage.Parent == null)
                {
                    c1DockingTabRight.TabPages.Add(tabPage);
                    if (!c1DockingTabRight.Visible)
                    {
                        c1DockingTabRight.Visible = true;
                    }
                }
                tabPage.Visible = isVisible;
                tabPage.TabVisible = isVisible;
            }
            else
            {
                // When hiding, the tab header is hidden first, and the page is then removed from
                // whichever docking tab holds it.
                tabPage.TabVisible = isVisible;
                if (tabPage.Parent != null && tabPage.Parent is C1DockingTab)
                {
                    (tabPage.Parent as C1DockingTab).TabPages.Remove(tabPage);
                }
            }
            isToggleTabPageVisibleRunning = false;
        }

        /// <summary>
        /// Keeps the menu check in step when the docking control removes a page on its own.
        /// </summary>
        private void c1DockingTabRight_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (isToggleTabPageVisibleRunning)
            {
                return;
            }
            if (!(e.Control is C1DockingTabPage))
            {
                return;
            }
            C1DockingTabPage tabPage = e.Control as C1DockingTabPage;
            ToolStripMenuItem mnuItem = null;
            // Only pages registered in pairsMenuItem_Tabpage have a menu item to update. Other
            // pages are ignored.
            if (pairsMenuItem_Tabpage.TryGetValue(tabPage, out mnuItem))
            {
                ToggleTabPageVisibleState(mnuItem, tabPage, false);
            }
        }

        /// <summary>
        /// Mirror of the removal handler: a page added back to the dock re-checks its menu item.
        /// </summary>
        private void c1DockingTabRight_ControlAdded(object sender, ControlEventArgs e)
        {
            if (isToggleTabPageVisibleRunning)
            {
                return;
            }
            if (!(e.Control is C1DockingTabPage))
            {
                return;
            }
            C1DockingTabPage tabPage = e.Control as C1DockingTabPage;
            ToolStripMenuItem mnuItem = null;
            if (pairsMenuItem_Tabpage.TryGetValue(tabPage, out mnuItem))
            {
                ToggleTabPageVisibleState(mnuItem, tabPage, true);
            }
        }

        private void tabPageBaumansicht_Move(object sender, EventArgs e)
        {
            DoTabPageMove(sender);
        }

        private void tabPageFenster_Move(object sender, EventArgs e)
        {
            DoTabPageMove(sender);
        }

        /// <summary>
        /// A page's visibility is derived from whether it has a parent. The menu item is changed
        /// only when its check state disagrees with that.
        /// </summary>
        private void DoTabPageMove(object sender)
        {
            if (!(sender is C1DockingTabPage))
            {
                return;
            }
            // The map may still be null when Move fires during form setup, so this returns early
            // in that case.
            if (pairsMenuItem_Tabpage == null)
            {
                return;
            }
            C1DockingTabPage tab = sender as C1DockingTabPage;
            bool isVisible = tab.Parent != null;
            ToolStripMenuItem mnuItem = null;
            if (pairsMenuItem_Tabpage.TryGetValue(tab, out mnuItem))
            {
                if (mnuItem.Checked != isVisible)
                {
                    isToggleTabPageVisibleRunning = true;
                    ToggleTabPageVisibleState(mnuItem, tab, tab.Parent != null);
                    isToggleTabPageVisibleRunning = false;
                }
            }
        }

        /// <summary>
        /// The export and import handlers below only forward to the starter object, which runs the
        /// chosen format.
        /// </summary>
        private void mnuFileExportNetzdatei_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportNetzdatei_Click(sender, e);
        }

        private void mnuFileExportIsybau96K_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportIsybau96K_Click(sender, e);
        }

        private void mnuFileExportIsy2006_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportIsy2006_Click(sender, e);
        }

        private void mnuFileExportIsy2013_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportIsy2013_Click(sender, e);
        }

        private void mnuFileExportSWMM_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportSWMM_Click(sender, e);
        }

        private void mnuFileExportMDB_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportMDB_Click(sender, e);
        }

        private void mnuFileExportSonderprofildatei_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportSonderprofildatei_Click(sender, e);
        }

        private void mnuFileExportSonderprofilMDB_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportSonderprofilMDB_Click(sender, e);
        }

        private void mnuFileImportSonderprofil_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportSonderprofil_Click(sender, e);
        }

        private void mnuFileImportExtPar_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportExtPar_Click(sender, e);
        }

        private void mnuFileImportHysPar_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportHysPar_Click(sender, e);
        }
        #endregion
    }
}
