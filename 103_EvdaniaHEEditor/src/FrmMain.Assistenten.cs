using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gis.Editor;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.HE_Editor.Properties;
using Evdania.IO;
using Evdania.IO.Logger;
using Evdania.ProgramManagement;
using HEManagerInterface;

namespace Evdania.HE_Editor
{
    public partial class FrmMain : FrmBasis, INetzansichtOwner, IEvdaniaSucheInNetzansicht, INetzansichtGruppe, INetzansichtULF, INetzansichtOwnerEditor, INetzansichtOwnerEditorEinstellungen, IFrmEditorMain_Ext, IFrmEditorMain, IAcad_GetCoords, IGoDia_GetCoords, IGetClickCoords, IDockPageContainer, IFrmMain, IMainFormUpdateInfo, IEvdaniaShowObjDialog
    {
        #region public functions

        #region public functions to start HE-Editor assistents

        /// <summary>
        /// Regenwetter in Modelldatenbank importieren
        /// </summary>
        private void mnuFileImportZebPar_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportZebPar_Click(sender, e);
        }

        /// <summary>
        /// Interoperabilität-KOSTRA
        /// modellobjekt_kosim.xml importieren
        /// </summary>
        private void mnuFileImportKostra_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportKostra_Click(sender, e);
        }

        /// <summary>
        /// Zeitserienhochwasser (LZHB) in Modell importieren
        /// </summary>
        private void mnuFileImportLZHB_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportLZHB_Click(sender, e);
        }

        /// <summary>
        /// Assistenten zum Erstellen eines Problemberichtes starten
        /// </summary>
        private void mnuExtrasProblembericht_Click(object sender, EventArgs e)
        {
            starter.mnuExtrasProblembericht_Click(sender, e);
        }

        /// <summary>
        /// HE-Simulation.exe starten
        /// </summary>
        private void mnuExtrasSimulation_Click(object sender, EventArgs e)
        {
            // Anything but OK cancels before the wait cursor is set or any save happens.
            if (MessageBox.Show(Resources.HinweisVorSimulation, "", MessageBoxButtons.OKCancel)
                != DialogResult.OK)
                return;

            Cursor = Cursors.WaitCursor;

            ProcessStartInfo psi = new ProcessStartInfo();
            if (ExtranSystem != null)
            {
                string mdbName = ExtranSystem.ModelDatabaseName;
                // The model is saved first so the simulation process reads the current data from
                // disk.
                ExtranSystem.SaveModelDatabase();
                // The path is wrapped in quotes so paths with spaces reach the child process as
                // one argument.
                psi.Arguments = "-interaktiv -modeldb \"" + mdbName + "\"";
            }

            // With no model open, no arguments are set, and the simulation starts without a
            // database.
            psi.FileName = Path.Combine(ConfigurationLoadInfo.StartupPath, "HE-Simulation.exe");
            Process.Start(psi);
            Cursor = Cursors.Default;

            if (ExtranSystem != null)
            {
                // The editor quits only when it handed over a model database. Otherwise both
                // programs stay open.
                Application.Exit();
            }
        }

        /// <summary>
        /// Nachrechnen der Daten aus Modelldatenbank im Regenformat
        /// </summary>
        private void mnuModellregenAssist_Click(object sender, EventArgs e)
        {
            starter.mnuModellregenAssist_Click(sender, e);
        }

        #endregion

        #region public functions (main menu actions)

        /// <summary>
        /// Detects another HE-Editor instance that already has this file open. It matches on the
        /// main window title, not on file handles. A missing file is never counted as open.
        /// </summary>
        private bool FileIsAlreadyOpenedByHEEditor(string fileName)
        {
            var fi = new FileInfo(fileName);
            if (!fi.Exists)
                return false;

            // get this (current) process id
            Process thisProc = Process.GetCurrentProcess();
            
            // check for opened processes with the same process name
            Process[] procs = Process.GetProcessesByName("HE-Editor");

            // hey: we are the one and only programm with this exe-name running, not opened by _this_ process ;-)
            // easy mode
            if (procs.Count() == 1)
                return false;

            // Now there are several processes with the same exe-name yet
            foreach (Process p in procs)
            {
                // The current process appears in the list too, so it must be skipped. Otherwise
                // every file matching our own title would count as opened.
                if (p.Id == thisProc.Id)
                    continue; // skip yourself
                // Our child processes have defenitely the same window-title,
                // because they should be opened by us
                // (no process from another session or whatsoever)
                if (p.MainWindowTitle == EditorManager.Manager.GetWindowTitel(fileName))
                    return true;
            }
            return false;
        }

        private void mnuFileSaveAs_Click(object sender, EventArgs e)
        {
            var currentFenstertitel = Process.GetCurrentProcess().MainWindowTitle;

            saveFileDialog1.Title = Resources.DateiSpeichernUnter;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                var fileName = saveFileDialog1.FileName;

                // This only probes whether the target can be locked. The lock is released at once,
                // and the real lock is set after the new database exists.
                var dbLock = new DatabaseLock(fileName);
                if (!dbLock.Set())
                {
                    // Es darf zur selben Zeit nur an einer Modelldatenbank gearbeitet werden
                    MessageBox.Show(dbLock.GetMessage());
                    return;
                }
                dbLock.Release();

                // auf keinen fall die aktuell geöffnete datei überspielen?
                // Hintergrund: Die letzte Änderung (der letzte Bearbeitungszeitpunkt muss auf die aktuelle Datei geschrieben werden.
                // Sonst erscheint einem das Bearbeitungsdatum immer als neu.
                if (FileIsAlreadyOpenedByHEEditor(fileName))
                {
                    MessageBox.Show(@"file already opened");
                    return;
                }

                Cursor = Cursors.WaitCursor;

                // es muss sichergestellt sein, dass alle GIP-Daten geladen sind
                try
                {
                    // Everything has to be in memory before the file is switched, because the new
                    // database is filled only from the objects held here. A failure is logged and
                    // shown, but the save still goes on.
                    ExtranSystem.OpenModelDatabase();
                    // Only the concrete ExtranSystem can reload the GIPS classes. The release
                    // flags (FreistellungsManager) are read before the classes are reloaded.
                    if (ExtranSystem is ExtranSystem exSys && !exSys.GipsKlassenGeladen())
                    {
                        exSys.FreistellungsManager.ReadFromDB(ExtranSystem.ModelDatabase);
                        exSys.GipsKlassenNachladen(ExtranSystem.ModelDatabase);
                    }
                }
                catch (Exception ex1)
                {
                    Log.Message(ex1);
                    MessageBox.Show(this, string.Format(Resources.FehlerBeimNachladenVonGipsDaten));
                }


                // check file extension (prevent from overwriting .idbm-file with something else)
                var entireFile = saveFileDialog1.FileName;
                var fileExtension = Path.GetExtension(entireFile)?.ToLowerInvariant();
                const string mdbExtension = ".idbm";
                // The extension is compared in lower case, so ".IDBM" passes. A name with no
                // extension gives an empty string, which fails the check. The old database is
                // still open at this point, so returning here leaves it untouched.
                if (fileExtension != mdbExtension)
                {
                    MessageBox.Show(this, string.Format(Resources.NichtErlaubteDateierweiterung, fileExtension),
                        String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }


                // validierung soll zur Vermeidung unnötiger Datenveränderungen ausgeschaltet werden
                ExtranSystem.DoValidation = false;
                // The order matters. Validation goes off, then the old database is closed and its
                // lock released, then everything is marked as created, and only then is the new
                // file created and locked. If SetAllCreated ran later, existing records would not
                // be inserted into the new file.
                ExtranSystem.CloseModelDatabase();
                ExtranSystem.ReleaseDatabaseLock();


                // ExtranSystem ruft unter der Haube AddMissingRecordSet() auf, so dass alle darunter liegenden
                // Objekte dann im RecordState==New sind und daher neu eingefügt werden.
                ExtranSystem.SetAllCreated();
                // The second argument is an empty string. Whatever the method does with it is up
                // to CreateModelDatabase.
                ExtranSystem.CreateModelDatabase(saveFileDialog1.FileName, "");
                ExtranSystem.SetDatabaseLock();


                // Modell aus Editor sichern
                EditorManager.Manager.SaveDB();

                // validierung für ExtranSystem wieder Einschalten
                ExtranSystem.DoValidation = true;
                // References are checked again only after the editor has saved into the new file,
                // so validation runs against the final state.
                ExtranSystem.CheckAllReferences();
                ExtranSystem.ValidateAll();

                Cursor = Cursors.Default;



                // mru-Liste aktualisieren
                UpdateLastUsedFiles(saveFileDialog1.FileName);
                // Called after UpdateLastUsedFiles so the menu shows the list that already holds
                // the new file.
                SetLastFiles();

                // Fenstertitel mit Dateinamen setzen
                EditorManager.Manager.SetWindowTitel(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// es wird eine Modellregendatei nachgerechnet 
        /// </summary>
        private void mnuFileExportRegen_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportRegen_Click(sender, e);
        }

        /// <summary>
        /// Zeitschritte für die Simulation erstellen
        /// </summary>
        private void mnuAssistentZeitschritt_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentZeitschritt_Click(sender, e);
        }

        /// <summary>
        /// Inhalt der Hilfe anzeigen
        /// </summary>
        private void mnuHilfeInhalt_Click(object sender, EventArgs e)
        {
            starter.mnuHilfeInhalt_Click(sender, e);
        }

        /// <summary>
        /// Index der Hilfe öffnen
        /// </summary>
        private void mnuHilfeIndex_Click(object sender, EventArgs e)
        {
            starter.mnuHilfeIndex_Click(sender, e);
        }

        /// <summary>
        /// Suche in der Hilfe starten
        /// </summary>
        private void mnuHilfeSuchen_Click(object sender, EventArgs e)
        {
            starter.mnuHilfeSuchen_Click(sender, e);
        }

        /// <summary>
        /// Support per E-Mail
        /// </summary>
        private void mnuEmail_Click(object sender, EventArgs e)
        {
            starter.mnuEmail_Click(sender, e);
        }

        /// <summary>
        /// Support auf der Webseite
        /// </summary>
        private void mnuHilfeHomepage_Click(object sender, EventArgs e)
        {
            starter.mnuHilfeHomepage_Click(sender, e);
        }

        /// <summary>
        /// Info zu den Regendaten anzeigen
        /// </summary>
        private void mnuHilfeRegendaten_Click(object sender, EventArgs e)
        {
            starter.mnuHilfeRegendaten_Click(sender, e);
        }

        /// <summary>
        /// Versionsinformationen anzeigen
        /// </summary>
        private void mnuHilfeAbout_Click(object sender, EventArgs e)
        {
            (new FrmAbout()).ShowDialog();
        }

        /// <summary>
        /// Ausführung erlauben, Daten hereinziehen
        /// </summary>
        private void FrmMain_DragEnter(object sender, DragEventArgs e)
        {
            HelperClassGeneral.DragEnterFile(e, null);
        }

        /// <summary>
        /// Modelldatenbankdatei dropen und öffnen
        /// </summary>
        private void FrmMain_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is opened. Any others are ignored.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) // es wurden files gedroped
                //nur die erste Datei wird ausgewertet
                if (e.Data.GetData(DataFormats.FileDrop) is string[] fileNames)
                    OpenDatabase(fileNames[0], false);
        }

        #endregion

        private void mnuExtrasEinstellungen_Click(object sender, EventArgs e)
        {
            ShowEinstellungenDialog(this, false);
        }

        /// <summary>
        /// starten der Softwareassistenten
        /// </summary>
        private void mnuAssistentWerkzeuge_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentWerkzeuge_Click(sender, e);
        }

        /// <summary>
        /// Importieren Regendatei im ISYBAU Format (Modellregen)
        /// </summary>
        private void mnuFileImportRegendatei_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportRegendatei_Click(sender, e);
        }

        private void mnuAssistentKoordTransform_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentKoordTransform_Click(sender, e);
        }

        /// <summary>
        /// Assistent für Bodenklassen --> Flächentypen
        /// </summary>
        private void mnuAssistentBodenklassen_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentBodenklassen_Click(sender, e);
        }

        private void mnuNetzansichtSuchen_Click(object sender, EventArgs e)
        {
            starter.mnuNetzansichtSuchen_Click(sender, e);
        }

        #endregion

        #region IInteroperation_FrmMain functions to be called from ExtranKernel

        /// <summary>
        /// selektierte Elemente als String-Liste zurückgeben
        /// </summary>
        /// <param name="className">Klassenname der zu liefernden Elemente</param>
        /// <param name="filterProperty">Name der Eigenschaft des Objektes, die in der Liste zurückgegeben wird (optional; z.B. für VR = "RainseriesId" notwendig wegen PrimaryKey!)</param>
        /// <returns></returns>
        public string SelectionAsFilter(string className, string filterProperty = "Name")
        {
            // Returns null when there is no network view or its layer manager is not an
            // EditorLayerManager.
            return (Netzansicht?.LayerManager as EditorLayerManager)?.SelectionAsFilter(className, filterProperty);
        }

        /// <summary>
        /// selektierte Elemente als Integer-Liste zurückgeben
        /// </summary>
        /// <param name="className">Klassenname der zu liefernden Elemente</param>
        public List<int> SelectionAsIdList(string className)
        {
            return (Netzansicht?.LayerManager as EditorLayerManager)?.SelectionAsIdList(className);
        }

        /// <summary>
        /// bestehende Selektion löschen und die übergebenen Element selektieren
        /// öffnet (wenn nicht schon offen) die Netzansicht
        /// </summary>
        public Task SelectElements(List<ModellObjektDO> listElems)
        {
            (Netzansicht?.LayerManager as EditorLayerManager)?.SelectElements(listElems);
            return Task.CompletedTask;
        }
        #endregion

        #region IEvdaniaSucheInNetzansicht

        public bool HasNetzansicht => Netzansicht != null;

        /// <param name="suchString">alles was nach zoomtoobj kommt</param>
        public Task DoSearchAndSelectInNetzansicht(string suchString)
        {
            editorView.DoSearchAndSelectInNetzansicht(suchString);
            return Task.CompletedTask;
        }

        /// <summary>
        /// object in Netzasnicht markieren
        /// </summary>
        public Task SelectObject(string objName, string objTyp, int id)
        {
            editorView.SelectObject(id);
            return Task.CompletedTask;
        }
        /// <summary>
        /// Always true, so going to an element also selects it.
        /// </summary>
        public bool DoSelectDuringGoToElement => true;

        /// <summary>
        /// Zoom auf objekt
        /// </summary>
        public Task DoZoomToObj(string objName, string objTyp, int objId)
        {
            editorView.ZoomToObj(objId);
            return Task.CompletedTask;
        }

        public float GeheZuDocScale
        {
            // The getter reads Netzansicht without a null check, unlike HasNetzansicht.
            get => Netzansicht.Einstellungen.GeheZuDocScale;
            set
            {
                // Values outside the range 1 to 1000 (inclusive) are ignored silently. The value
                // is rounded to a whole number with banker's rounding, so 2.5 becomes 2 and 3.5
                // becomes 4. The value is then persisted at once.
                if (value > 0 && value <= 1000)
                {
                    var vRounded = Math.Round(value, 0, MidpointRounding.ToEven);
                    Netzansicht.Einstellungen.GeheZuDocScale = (int)vRounded;
                    Netzansicht.Einstellungen.Save();
                }
            }
        }

        /// <summary>
        /// Always true, so the doc scale above is always offered.
        /// </summary>
        public bool HasDocScale => true;
        #endregion

        #region GetCoords

        private void mnuAssistentAbflussparameter_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentAbflussparameter_Click(sender, e);
        }

        private void mnuAssistentFlaechen_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentFlaechen_Click(sender, e);
        }

        /// <summary>
        /// Menü Netzansicht --> Auswahl nach Farbe (der Entwässerungselemente)
        /// </summary>
        private void mnuNetzansichtAuswahlNachFarbe_Click(object sender, EventArgs e)
        {
            starter.mnuNetzansichtAuswahlNachFarbe_Click(sender, e);
        }

        private void mnuAssistentVerdunstung_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentVerdunstung_Click(sender, e);
        }
       



        private void mnuNetzansichtSpeichern_Click(object sender, EventArgs e)
        {
            if (saveBitmapDialog.ShowDialog() == DialogResult.OK)
            {
                editorView.SaveBitmap(saveBitmapDialog.FileName);
            }
        }

        private void mnuExtrasPapierkorb_Click(object sender, EventArgs e)
        {
            starter.mnuExtrasPapierkorb_Click(sender, e);
        }




        private void mnuExtrasUpdates_Click(object sender, EventArgs e)
        {
            var result = evdaniaHub.CheckForUpdates(true, true);
            string msgText = evdaniaHub.Message(result);
            MessageBox.Show(this, msgText);
        }

        private void mnuAssistentZeitmuster_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentZeitmuster_Click(sender, e);
        }


        private void mnuAssistentSubnetz_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentSubnetz_Click(sender, e);
        }

        private void mnuAssistentDarstelungsprofile_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentDarstellungsprofile_Click(sender, e);
        }
        /// <summary>
        /// kommt vom Simulationsnahen Editieren im Anaylseviewer
        /// </summary>
        public bool Is_ToolWaitForMouseClickCoord_Busy => false;

        public Form CurrentForm { get; set; }

        /// <summary>
        /// The editor's net view holds no CAD polylines (only the CAD hosts do): no polyline is assigned to the profile.
        /// </summary>
        public bool AssignSelectedPolyLine(SonderprofilDO profil)
        {
            return false;
        }

        /// <summary>
        /// Without a CAD drawing the coordinates come from a click into the net view (the start position is the CAD
        /// view's tooltip position).
        /// </summary>
        public void GetCoords(EventHandler evtHdl, Form parentForm, double? xCoordStart, double? yCoordStart)
        {
            StartToolWaitForMouseClickCoord(evtHdl);
        }
        #endregion GetCoords

        public Task ShowObjektDialog(string objName, string objTyp, int elementId)
        {
            // Only business entities get a dialog. Other or unknown ids are ignored.
            var element = ExtranSystem.GetById(elementId);

            if (element != null)
            {
                if (element is BusinessEntity be)
                {
                    be.ShowDialog();
                }
            }

            return Task.CompletedTask;
        }

        public bool StartToolWaitForMouseClickCoord(EventHandler evtHdl)
        {
            return editorView.StartToolWaitForMouseClickCoord(evtHdl);
        }
        public bool StartToolWaitForMouseClickCoord(EventHandler evtHdl, int clicks)
        {
            return editorView.StartToolWaitForMouseClickCoord(evtHdl, clicks);
        }

        public void StopToolWaitForMouseClickCoord()
        {
            editorView.StopToolWaitForMouseClickCoord();
        }

        #region DropDown-Menu bei "Extras"

        /// <summary>
        /// den Viewer mit der geöffneten Modelldatenbank starten
        /// </summary>
        private void mnuExtrasViewer_Click(object sender, EventArgs e)
        {
            // Dies Menü sollte sowieso nur aktiv sein, wenn auch eine Modelldatenbank geöffnet ist.
            if (ExtranSystem != null)
            {
                // The model is saved so the viewer sees the current data. With no model open, the
                // viewer starts empty.
                ExtranSystem.SaveModelDatabase();
                ViewerStarten(ExtranSystem.ModelDatabaseName);
            }
            else
            {
                ViewerStarten("");
            }
        }

        private void ViewerStarten(string vollerDateipfad)
        {
            Cursor = Cursors.WaitCursor;

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = Path.Combine(ConfigurationLoadInfo.StartupPath, "HE-Viewer.exe");
            // Null and empty paths both start the viewer without arguments. A path is quoted so
            // spaces survive.
            if ((vollerDateipfad != null) && (vollerDateipfad.Length > 0))
            {
                psi.Arguments = "\"" + vollerDateipfad + "\"";
            }

            Process.Start(psi);
            Cursor = Cursors.Default;
        }

        private void mnuExtras_DropDownOpening(object sender, EventArgs e)
        {
            // The dropdown is rebuilt on every opening, so its entries reflect which result
            // databases exist right now.
            mnuExtrasViewer.DropDownItems.Clear();
            if (ExtranSystem == null)
            {
                // dafür reicht der Hauptmenüpunkt "Viewer starten"
                return;
            }
            // The top item's own Click is removed while it carries a submenu. Otherwise clicking
            // the parent would also start the viewer. Dots are taken out of the text because the
            // entry now opens a submenu instead of a dialog.
            mnuExtrasViewer.Click -= mnuExtrasViewer_Click;
            mnuExtrasViewer.Text = mnuExtrasViewer.Text.Replace(".", "");
            mnuExtrasViewer.DropDownItems.Add(new ToolStripMenuItem(Resources.MenueEintragModelldatenbank,
                null, mnuExtrasViewer_Click, "Modelldatenbank"));
            var colRechenlaufParametersatz = ExtranSystem.GetEnum<RechenlaufParametersatzDO>();
            RechenlaufParameterDropDown<HystemParametersatzDO>(colRechenlaufParametersatz, Resources.MenueEintragHystemErgebnisse);
            RechenlaufParameterDropDown<ExtranParametersatzDO>(colRechenlaufParametersatz, Resources.MenueEintragExtranErgebnisse);
            RechenlaufParameterDropDown<ZebevParametersatzDO>(colRechenlaufParametersatz, Resources.MenueEintragZebevErgebnisse);
        }

        private void hEViewerToolStripItem_DropDownOpening(object sender, EventArgs e)
        {
            mnuSimulationHEViewerv2.DropDownItems.Clear();
            if (ExtranSystem == null)
            {
                // dafür reicht der Hauptmenüpunkt "Viewer starten"
                return;
            }
            // Same idea as in the Extras menu: the parent stops launching the viewer directly
            // while it shows a submenu.
            MnuSimulationHEViewerv2Click_AddRemoveEventHandler(false);
            mnuSimulationHEViewerv2.Text = mnuSimulationHEViewerv2.Text.Replace(".", "");
            mnuSimulationHEViewerv2.DropDownItems.Add(new ToolStripMenuItem(Resources.MenueEintragModelldatenbank,
                null, mnuExtrasViewer_Click, "Modelldatenbank"));
            var colRechenlaufParametersatz = ExtranSystem.GetEnum<RechenlaufParametersatzDO>();
            RechenlaufParameterDropDown<HystemParametersatzDO>(colRechenlaufParametersatz, Resources.MenueEintragHystemErgebnisse);
            RechenlaufParameterDropDown<ExtranParametersatzDO>(colRechenlaufParametersatz, Resources.MenueEintragExtranErgebnisse);
            RechenlaufParameterDropDown<ZebevParametersatzDO>(colRechenlaufParametersatz, Resources.MenueEintragZebevErgebnisse);
        }
        /// <summary>
        /// The flag keeps the handler from being added twice or removed when it is absent. Plain +=
        /// / -= would stack duplicates. True adds the handler, false removes it.
        /// </summary>
        private void MnuSimulationHEViewerv2Click_AddRemoveEventHandler(bool addRemove)
        {
            if (mnuSimulationHEViewerv2 == null) return;

            if (addRemove && _mnuSimulationHeViewerv2ClickHasEvent)
                return;
            if (!addRemove && !_mnuSimulationHeViewerv2ClickHasEvent)
                return;

            _mnuSimulationHeViewerv2ClickHasEvent = addRemove;

            if (addRemove)
                mnuSimulationHEViewerv2.Click += mnuExtrasViewer_Click;
            else
                mnuSimulationHEViewerv2.Click -= mnuExtrasViewer_Click;
        }

        /// <summary>
        /// Adds one submenu per result type T. The submenu is created lazily, so a type with no
        /// existing report database gets no entry at all. Runs that are deleted or have no output
        /// file are skipped.
        /// </summary>
        private void RechenlaufParameterDropDown<T>(IEnumerable<RechenlaufParametersatzDO> ienum, string textMenue)
        {
            if (ExtranSystem == null)
            {
                // dafür reicht der Hauptmenüpunkt "Viewer starten"
                return;
            }
            ToolStripMenuItem menue = null;
            foreach (var parsatz in ienum)
            {
                if (parsatz is T)
                {
                    if (parsatz.ErgebnisAusgabedatei != null && !parsatz.IsDeleted())
                    {
                        string reportdb = ExtranSystem.CreateReportDatabaseName(parsatz.ErgebnisAusgabedatei, null);
                        if (File.Exists(reportdb))
                        {
                            if (menue == null)
                            {
                                menue = new ToolStripMenuItem(textMenue);
                                // The target menu depends on which menu surface is visible. Both
                                // dropdown handlers therefore share this helper.
                                if (menuStripMain.Visible)
                                {
                                    mnuExtrasViewer.DropDownItems.Add(menue);
                                }
                                else
                                {
                                    mnuSimulationHEViewerv2.DropDownItems.Add(menue);
                                }
                            }
                            var item = new ToolStripMenuItem(parsatz.Name, null, mnuExtrasViewerRechenlauf_Click,
                            typeof(T).ToString() + parsatz.Name);

                            // The run object is carried in Tag so the click handler can open its
                            // result database without a lookup.
                            item.Tag = parsatz;
                            menue.DropDownItems.Add(item);
                        }
                    }
                }
            }
        }

        private void mnuExtrasViewerRechenlauf_Click(object sender, EventArgs e)
        {
            // A sender that is not a menu item, or a Tag that is not a run, does nothing.
            var rc = (sender as ToolStripMenuItem)?.Tag as RechenlaufBasisDO;
            rc?.ErgebnisdatenbankOeffnen();
        }
        #endregion


        private void mnuAssistentenIndiKonzept_Click(object sender, EventArgs e)
        {
            starter.mnuAssistentenIndiKonzept_Click(sender, e);
        }

        /// <summary>
        /// Datenbank schließen
        /// dabei werden bestimmte Dinge aufgeräumt (dok-Dateien)
        /// </summary>
        private void mnuFileClose_Click(object sender, EventArgs e)
        {
            if (ExtranSystem == null)
            {
                return;
            }

            // After closing, the control states, working directory and display profiles are reset.
            // That way nothing points to the closed database's folder or profiles.
            EditorManager.Manager.CloseDatabase();
            SetUserControlsEnabledState();
            // The working directory returns to the program folder. Relative paths would otherwise
            // still resolve against the closed model's location.
            Directory.SetCurrentDirectory(AssemblyHelper.GetAssemblyDirectory());
            UpdateDarstellungsprofile();
        }

        private void mnuNetzansichtKopieren_Click(object sender, EventArgs e)
        {
            editorView.SaveToClipboard();
        }

        //################################################
        #region LZHB

        /// <summary>
        /// Hydrologiedaten im LZHB Format exportieren
        /// </summary>
        private void mnuFileExportLZHB_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportLZHB_Click(sender, e);
        }
        #endregion

        private void mnuFileExportSchachtkoordinaten_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportSchachtkoordinaten_Click(sender, e);
        }

        private void mnuFileExportUeberstauhaeufigkeit_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportUeberstauhaeufigkeit_Click(sender, e);
        }

        private void mnuFileExportBewertung_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportBewertung_Click(sender, e);
        }

        private void mnuFileExportHydrHaltungsklasse_Click(object sender, EventArgs e)
        {
            starter.mnuFileExportHydrHaltungsklasse_Click(sender, e);
        }


        /// <summary>
        /// starten der Softwareassistenten
        /// </summary>
        private void mnuFileImportLangzeitHYDLEIF_Click(object sender, EventArgs e)
        {
            starter.mnuFileImportLangzeitHYDLEIF_Click(sender, e);
        }

        /// <summary>
        /// Parameter der Langzeitsimulation (bzw. gang anderer Auswertungen) zuweisen
        /// 
        /// </summary>
        private void mnuParameterLangzeit_Click(object sender, EventArgs e)
        {
            starter.mnuParameterLangzeit_Click(sender, e);
        }

        private void mnuAbflussKonzParameterAssistent_Click(object sender, EventArgs e)
        {
            starter.mnuAbflussKonzParameterAssistent_Click(sender, e);
        }

        public object GetView()
        {
            return Netzansicht;
        }

        internal HintergrundbildDO BildSelectable => bildSelectable;

        private void SetViewToolDragResizeHintergrundbild(HintergrundbildDO bildObj)
        {
            bildSelectable = bildObj;
            editorView.SetImageTool(bildObj.Name);
        }

        /// <summary>
        ///  skaliert und positioniert die GeoReferencingParams.Datei mit den angegebenen Werten, 
        ///  zeigt FrmGeoRef zum editieren an
        ///  und fügt nach erfolgreichem Schließen des Formulars das Hintergrundbild hinzu
        /// </summary>
        public void ScaleAndPositionBackgroundImage(string filePath, int transparenz, int? positionWithinGroupLayer)
        {
            // The image's default placement is the upper-left corner of the current map view. Its
            // default size is the visible extent.
            PointF pt = new PointF((float)map.MapFrame.ViewExtents.MinX, (float)map.MapFrame.ViewExtents.MaxY);


            var frmGeoref = new FrmHintergrundbild();
            frmGeoref.SetStartEditHintergrundbildMethode(SetViewToolDragResizeHintergrundbild);
            frmGeoref.SetStopEditHintergrundbildMethode(SetViewToolDefault);
            frmGeoref.SetDefaultLocationUpperLeft(pt);
            frmGeoref.SetDefaultAusdehnung(new SizeF((float)map.MapFrame.ViewExtents.Width, (float)map.MapFrame.ViewExtents.Height));


            // HintergrundbildDO erzeugen und der Modelldatenbank anfügen
            var dummyHintergrundbild = BaseEntity.CreateEntity<HintergrundbildDO>();
            dummyHintergrundbild.SetDefaultValues();
            dummyHintergrundbild.Speicherort = filePath;
            dummyHintergrundbild.PositionFromWorldFile();
            dummyHintergrundbild.Anzeigen = true;

            // addNew 
            ExtranSystem.AddNew(dummyHintergrundbild);

            // accepten damit das Bild in IDA vorskaliert angezeigt wird
            dummyHintergrundbild.CheckReferences();
            dummyHintergrundbild.Accept();

            // damit das anzeigen des Bildes in IDA vorskallert angezeigt wird
            editorView.LayerManager.RefreshMap();

            // Form an eine Domäne übergeben
            frmGeoref.InitDialog(dummyHintergrundbild, ExtranSystem, this);

            // Event-Handler
            var firstTime = true;
            // Closing can fire more than once. The flag makes sure the world file is written, and
            // the layer added, only one time.
            frmGeoref.Closing += (o, arg) =>
            {
                if (!firstTime)
                    return;

                firstTime = false;

                // Skipped if the object was already deleted, for example when the dialog discarded
                // it. Otherwise the position is saved to the world file, the temporary object is
                // dropped, and the image comes back as a real georeferenced layer read from that
                // file.
                if (dummyHintergrundbild.StateModelDB != BaseEntity.ERecordState.Deleted)
                {
                    // The world file has to be written before the layer is added, because the new
                    // layer reads its position from it.
                    dummyHintergrundbild.WriteWorldFile(true);
                    ExtranSystem.Delete(dummyHintergrundbild);
                    editorView.LayerManager.AddGeoReferencedImageLayer(filePath, transparenz, positionWithinGroupLayer);
                }

                // sichtbares deaktiveren bzw. resetten
                editorView.LayerManager.RefreshMap();
            };
            
            // Form anzeigen
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmGeoref);
        }
        public void ShowEinstellungenDialog(IWin32Window parent, bool switchToChecksSettings)
        {
            // Netzansicht must exist here, since its settings are read without a check. The main
            // menu strip is refreshed afterwards because the settings may change it.
            Form dlgEinst = new FrmEditorEinstellungen(Netzansicht.Einstellungen, editorEinstellungen, ExtranSystem, switchToChecksSettings);
            dlgEinst.ShowIcon = true;
            dlgEinst.Icon = Icon;
            dlgEinst.ShowDialog(parent);
            SetMainMenuStrip();
        }

        #region georeferenzierte Hintergrundbilder registrieren
        /// <summary>
        /// starten der GeoReferencer - Software
        /// </summary>
        private void mnuGeoRefHintergrundbilder_Click(object sender, EventArgs e)
        {
            // Errors from the GeoReferencer start are only logged, and the user sees no message.
            try
            {
                starter.mnuGeorefHintergrundbildClick();
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }
        #endregion

        public CtrlColorPicker GetColorPicker()
        {
            return new CtrlColorPicker();
        }

        public System.ComponentModel.PropertyChangedEventHandler aPropertyChangedEventHandler => editorView.aPropertyChangedEventHandler;

        /// <summary>
        /// Always reports that no polyline area is available.
        /// </summary>
        public bool GetPolylineArea(ref object multipolygon, ref long? handle, ref double area, ref string layer, short gipsNo, string name, bool onlyFreePolyline)
        {
            return false;
        }

        public bool GetPolylineArea(ref object multipolygon, ref double area, ref string layer, short gipsNo, string name, bool onlyFreePolyline)
        {
            return false;
        }

        public void SetFlaechenPolylinieWithTypeQuery(IFlaeche flaeche, long? handle, string layer)
        {
        }
        public bool IsNetzansichtObjekt(BusinessEntity be)
        {
            bool result = false;

            // Only elements, outer catchments and areas count as network-view objects.
            if (be is ElementDO || be is AussengebietDO || be is FlaecheDO)
            {
                return true;
            }

            return result;
        }
    }
}
