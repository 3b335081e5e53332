namespace Evdania.HE_Editor
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Evdania.Business.Framework;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Extran.Data.ExtranIO;
    using Evdania.Extran.Data.Net;
    using Evdania.Extran.IsybauXML;
    using Evdania.Gui.Controls;
    using Evdania.IO;

    /// <summary>
    /// Formular zum Importieren von Netzdaten.
    /// </summary>
    public partial class FrmNetzImport : Form
    {
        #region Private members

        /// <summary>Zusätzliche Höhe des Formulars bei angezeigten weiteren Optionen</summary>
        private static int deltaHeightWeitereOpts = 370;

        /// <summary>Standardhöhe des Formulars ohne optionale Objekte</summary>
        private int heightFrmCollapsed;

        /// <summary>Standardhöhe der GroupBox für Weitere Optionen</summary>
        private int heightGBoxWeitereOptsCollapsed;

        /// <summary>Flag, ob Optionale Objekte angezeigt werden sollen</summary>
        private bool isWeitereOptOn;

        /// <summary>Flag ob was iSYBAU XML ausgewählt ist</summary>
        private bool isybau;

        /// <summary>Das eigene Systemobjekt für Import</summary>
        private EvdaniaSystem extranSystem;

        #endregion Private members

        #region Constructor

        /// <summary>
        /// Initialisiert eine neue Instanz der FrmNetzImport-Klasse.
        /// </summary>
        /// <param name="evdaniaSystem">Das EvdaniaSystem.</param>
        public FrmNetzImport(EvdaniaSystem evdaniaSystem)
        {
            this.InitializeComponent();

            this.extranSystem = evdaniaSystem;

            // The heights are taken before anything expands the form. WeitereOptionen relies on
            // these as the collapsed base values.
            this.heightFrmCollapsed = this.Height;
            this.heightGBoxWeitereOptsCollapsed = this.gbWeiterOpt.Height;

            this.cbWas.Items.Add(Properties.Resources.CbNetzImport_He7mod);
            this.cbWas.Items.Add(Properties.Resources.CbNetzImport_He7erg);
            this.cbWas.Items.Add(Properties.Resources.CbNetzImport_He6mdb);
            this.cbWas.Items.Add(Properties.Resources.CbNetzImport_He6Net);
            this.cbWas.Items.Add(Properties.Resources.CbNetzImport_He6extpar);
            this.cbWas.Items.Add(Properties.Resources.CbNetzImport_gipsmdb);
            this.cbWas.Items.Add(Properties.Resources.CbNetzImport_Isy96K);
            this.cbWas.Items.Add(Properties.Resources.CbNetzImport_Isy2006);

            // The SWMM entry exists only in this mode. Index 8 in the switches below can therefore
            // only be reached then.
            if (HelperClassGeneral.HE7intern())
            {
                this.cbWas.Items.Add(Properties.Resources.CbNetzImport_swmm);
            }

            // Setting the index raises cbWas_SelectedIndexChanged, which applies the filter and
            // options for the first source.
            this.cbWas.SelectedIndex = 0;
        }

        #endregion Constructor

        #region Event Handling

        /// <summary>
        /// Handler des Ereignisses SelectedIndexChanged in der ComboBox cbWas.
        /// </summary>
        /// <param name="sender">Der Auslöser des Events</param>
        /// <param name="e">Beschreibt das Ereignis</param>
        private void cbWas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // bei Änderung auswählen Dateiname löschen
            if (!string.IsNullOrEmpty(this.txtDateiname.Filename))
            {
                // Clearing the file name before changing the filter avoids an early save while the
                // selection changes.
                this.txtDateiname.Filename = string.Empty; // da sonst Speicherung bereits beim Wechsel des Index erfolgt
            }

            // First every option is reset to a neutral state. Each case then enables only what its
            // source supports.
            this.cbOption.Enabled = true;
            this.btnWeitereOptionen.Enabled = false;
            this.gbWeiterOpt.Enabled = false;
            this.chkExportOnly.Enabled = false;
            this.chkDelete.Enabled = false;
            this.chkDelete.Checked = false;
            this.isybau = false;

            switch (this.cbWas.SelectedIndex)
            {
                case 0: // HE7-Modelldatenbank
                    this.txtDateiname.Filter = Properties.Resources.ImportFilterModelldatenbank;
                    this.chkDelete.Enabled = true;
                    this.btnWeitereOptionen.Enabled = true;
                    this.gbWeiterOpt.Enabled = true;
                    this.WeitereOptionen();
                    break;

                case 1: // HE7-Ergebnisdatenbank
                    this.txtDateiname.Filter = Properties.Resources.ImportFilterErgebnisdatenbank;
                    break;

                case 2: // HE6-Modelldatenbank
                    this.txtDateiname.Filter = Properties.Resources.ImportFilterExtranMDB;
                    this.chkExportOnly.Enabled = true;
                    break;

                case 3: // Extran - Netzdatei
                    this.txtDateiname.Filter = Properties.Resources.ImportFilterExtranNetzdatei;
                    break;

                case 4: // HE6-Extpar
                    this.txtDateiname.Filter = Properties.Resources.ImportFilterExtpar;
                    break;

                case 5: // GIPS-MDB
                    this.txtDateiname.Filter = Properties.Resources.ImportFilterGipsMDB;
                    // GIPS import always uses merge option 0 and delete mode. The user cannot
                    // change either.
                    this.cbOption.SelectedIndex = 0;
                    this.cbOption.Enabled = false;
                    this.chkDelete.Checked = true;
                    break;

                case 6: // Isybau 96k
                    this.txtDateiname.Filter = Properties.Resources.ImportFilter96K;
                    break;

                case 7: // Isybau XML
                    this.txtDateiname.Filter = Properties.Resources.ImportFilterIysbauXML;
                    this.chkDelete.Enabled = true;
                    this.btnWeitereOptionen.Enabled = true;
                    this.gbWeiterOpt.Enabled = true;
                    this.isybau = true;
                    // ISYBAU XML always opens the extra options, because the master data
                    // collective chosen there is required for the import.
                    this.isWeitereOptOn = true;
                    this.WeitereOptionen();
                    break;

                case 8: // SWMM
                    this.txtDateiname.Filter = Properties.Resources.ImportFilterSWMM;
                    break;
            } // switch

            // If the new source has no extra options but the panel is still open, the panel is
            // collapsed and the form shrinks back to its collapsed height.
            if (this.isWeitereOptOn && !this.btnWeitereOptionen.Enabled)
            {
                this.isWeitereOptOn = false;
                this.WeitereOptionen();
            }
        } // method end

        /// <summary>
        /// Erstellt Liste mit Klassennamen für die zu importierenden Bereiche.
        /// </summary>
        /// <param name="alle">ist <c>true</c>, wenn alle Bereiche zu importieren sind</param>
        /// <returns>
        /// Liste mit Klassennamen der zu importierenden Bereiche
        /// </returns>
        private System.Collections.Generic.List<string> GetKlassenliste(ref bool alle)
        {
            var klassen = new System.Collections.Generic.List<string>();
            var i = 1;

            // A single unchecked entry clears alle. If the list is empty, alle keeps the value the
            // caller passed in.
            foreach (ListViewItem item in this.lstObjekte.Items)
            {
                if (item.Checked)
                {
                    switch (i)
                    {
                        case 1: // "Haltungen","Speicherschächte","Fließflächen","Wehre","Pumpen","Speicherschächte","Auslässe", "Drosseln", "Abzweige", "Seitenauslässe", "ESA","QRegler", "HRegler","Schieber","Außengebiete"
                            klassen.Add("RohrDO");
                            klassen.Add("SchachtDO");
                            klassen.Add("FlaecheDO");
                            klassen.Add("WehrDO");
                            klassen.Add("PumpeDO");
                            klassen.Add("PumpeTabelleDO");
                            klassen.Add("SpeicherschachtDO");
                            klassen.Add("AuslassDO");
                            klassen.Add("DrosselDO");
                            klassen.Add("AbzweigDO");
                            klassen.Add("GrundSeitenauslassDO");
                            klassen.Add("QReglerDO");
                            klassen.Add("HReglerDO");
                            klassen.Add("SchieberDO");
                            klassen.Add("AussengebietDO");
                            break;

                        case 2: // Regenreihen
                            klassen.Add("RegenreiheDO");
                            break;

                        case 3: // Regenschreiber
                            klassen.Add("RegenschreiberDO");
                            break;

                        case 4: // Profile
                            klassen.Add("SonderprofilDO");
                            klassen.Add("OffenesSonderprofilDO");
                            break;

                        case 5: // Strassen
                            klassen.Add("StrasseDO");
                            break;

                        case 6: // Flächen - Teileinzugsgebiete
                            klassen.Add("TeileinzugsgebietDO");
                            break;

                        case 7: // Abflussparameter
                            klassen.Add("AbflussParameterDO");
                            break;

                        case 8: // Bodenklassen
                            klassen.Add("BodenklasseDO");
                            break;

                        case 9: // Verdunstung
                            klassen.Add("VerdunstungDO");
                            break;

                        case 10: // Zeitmuster
                            klassen.Add("ZeitmusterDO");
                            break;

                        case 11: // Einzeleinleiter
                            klassen.Add("EinzeleinleiterDO");
                            break;

                        case 12: // Stofftabelle
                            klassen.Add("StoffgroesseDO");
                            break;

                        case 13: // Regeln
                            klassen.Add("RegelDO");
                            break;

                        case 14: // Gruppe
                            klassen.Add("GruppeDO");
                            break;

                        case 15: // Extran Parameter
                            klassen.Add("ExtranParametersatzDO");
                            klassen.Add("Diagrammausgabe");
                            klassen.Add("LaufendeAusgabe");
                            break;

                        case 16: // Hystem-Extran Parameter
                            klassen.Add("HystemParametersatzDO");
                            klassen.Add("HysParParametersatzDO");
                            klassen.Add("RegenschreiberZuordnungDO");
                            break;

                        case 17: // ZEBEV Parameter
                            klassen.Add("ZebevParametersatzDO");
                            break;

                        case 18: // Langzeit Parameter
                            klassen.Add("LangzeitParametersatzDO");
                            klassen.Add("LangzeitEreignisseDO");
                            break;

                        case 19: // Profil-Tabellen
                            klassen.Add("ProfilListeDO");
                            break;

                        case 20: // KOSTRA-Regenhöhen
                            klassen.Add("KostraDO");
                            break;
                    }
                }
                else
                {
                    alle = false;
                }

                i++;
            }

            return klassen;
        } // method GetKlassenliste

        /// <summary>
        /// Handler des Ereignisses Click im Button btnImport.
        /// </summary>
        /// <param name="sender">Der Auslöser des Events</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (this.txtDateiname.Filename.Length == 0)
            {
                MessageBox.Show(Properties.Resources.DateinamenEingeben);
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // uns wichtige Events abstöpseln
            this.extranSystem.NotifyImportStartet();

            // Ermitteln des Datenimport Modus
            EMergeOption moption = EMergeOption.UpdateAppend;
            // The indices follow the order in which FrmNetzImport_Shown adds the entries to
            // cbOption: 0 new and update, 1 only new, 2 only update.
            switch (this.cbOption.SelectedIndex)
            {
                case 0:
                    {
                        // Bestehende Datensätze aktualisieren und neue erstellen
                        moption = EMergeOption.UpdateAppend;
                        break;
                    }

                case 1:
                    {
                        // nur neue erstellen
                        moption = EMergeOption.NurAnlegen;
                        break;
                    }

                case 2:
                    {
                        // nur bestehende modifizieren
                        moption = EMergeOption.NurAendern;
                        break;
                    }
            }

            // Starten der Manager-Instanz
            var extImport = new ExtranIOManager();

            // The file is read into a separate system owned by extImport. Only the second switch
            // below merges it into this.extranSystem.
            extImport.CreateExtranSystem();

            // --- Starten der Stoppuhr ---
            DateTime sitStart = DateTime.Now;
            long sitStartLong = sitStart.Ticks;
            var tmpFile = false;
            var dataSource = this.txtDateiname.Filename;

            try
            {
                // Zu importierende Daten einlesen
                switch (this.cbWas.SelectedIndex)
                {
                    case 0: // HE7-Modelldatenbank
                        {
                            // Zu importierende Datenbereiche
                            var alleKlassen = true;
                            var klassen = this.GetKlassenliste(ref alleKlassen);

                            if (!alleKlassen)
                            {
                                // Deleting existing objects is only allowed when every data area
                                // is imported. Otherwise objects of areas that were not imported
                                // would be removed.
                                this.chkDelete.Checked = false; // Wenn nicht alle Klassen importiert werden, dann das Löschen deaktivieren
                            }
                            else
                            {
                                // Null means "import everything". A full list is only passed when
                                // the user has narrowed the selection.
                                klassen = null; // Wenn alle importiert werden, die Klassenliste nicht durchreichen
                            }

                            // An older database is copied to a temporary file and the copy is
                            // imported. tmpFile then tells the code below to delete that copy
                            // again.
                            dataSource = FrmNetzImport.GetSourceIdbf(this.txtDateiname.Filename, ref tmpFile);

                            // STARTEN DES IMPORTS

                            if (File.Exists(dataSource))
                            {
                                extImport.Import.Modelldatenbank(dataSource, klassen);
                            }
                            if (tmpFile && File.Exists(dataSource))
                            {
                                File.Delete(dataSource);
                            }

                            break;
                        }

                    case 1: // HE7-Ergebnisdatenbank
                        {
                            // STARTEN DES IMPORTS
                            dataSource = FrmNetzImport.GetSourceIdbf(this.txtDateiname.Filename, ref tmpFile);
                            if (File.Exists(dataSource))
                            {
                                extImport.Import.ReportDatenbank(dataSource, null);
                            }
                            if (tmpFile && File.Exists(dataSource))
                            {
                                File.Delete(dataSource);
                            }
                            break;
                        }

                    case 2: // HE6-Modelldatenbank
                        {
                            // STARTEN DES IMPORTS
                            extImport.Import.AlleExtranParameterMDB(this.txtDateiname.Filename);
                            extImport.Import.AlleHystemParameterMDB(this.txtDateiname.Filename);
                            extImport.Import.AlleZebevParameterMDB(this.txtDateiname.Filename);
                            extImport.Import.SonderprofilMdb(this.txtDateiname.Filename, this.chkExportOnly.Checked);
                            extImport.Import.NetzMDB(this.txtDateiname.Filename, string.Empty, true, this.chkExportOnly.Checked);
                            (extImport.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72(); // necessary
                            break;
                        }

                    case 3: // Extran - Netzdatei
                        {
                            // STARTEN DES IMPORTS
                            extImport.Import.Netzdatei(this.txtDateiname.Filename, string.Empty, true);
                            (extImport.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72(); // necessary
                            break;
                        }

                    case 4: // alter Hystem-Extran 6.0
                        {
                            // The model database name is saved before Datenimport and restored
                            // afterwards, so that importing the legacy file does not change which
                            // database the model refers to.
                            var pm = new ProgramManager();
                            pm.IoManager = extImport;

                            string dbName = pm.ExtranSystem.ModelDatabaseName;
                            pm.Extran.CreateReportDb = false;
                            pm.Extran.Datenimport(this.txtDateiname.Filename, string.Empty, true, false);

                            if (dbName != null)
                            {
                                pm.ExtranSystem.ModelDatabase.DatabaseName = dbName;
                            }

                            pm.ExtranSystem.ModelDatabaseName = dbName;

                            (extImport.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72(); // necessary

                            // Marks the model as changed so that the imported data counts as
                            // unsaved.
                            pm.ExtranSystem.ModelDatabase.HasChanged = true;

                            break;
                        }

                    case 5: // GIPS-Daten
                        {
                            extImport.Import.SonderprofilMdb(this.txtDateiname.Filename, this.chkExportOnly.Checked);
                            extImport.Import.NetzMDB(this.txtDateiname.Filename, string.Empty, true, this.chkExportOnly.Checked);
                            (extImport.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();

                            break;
                        }

                    case 6: // Isybau96k
                        extImport.Import.Isybau96k(this.txtDateiname.Filename);
                        (extImport.ExtranSystem as ExtranSystem).ConvertVersionLessOrEqual72();
                        break;

                    case 7: // Isybau XML
                        // Without a master data collective the import is cancelled here. The
                        // import notification and the cursor must be reset by hand, because this
                        // path skips the code at the end of the method.
                        if (string.IsNullOrEmpty(this.ucIsybauOptionen.StammdatenKollektiv))
                        {
                            MessageBox.Show(this, Properties.Resources.KeinStammkollektiv);
                            this.extranSystem.NotifyImportBeendet();
                            this.Cursor = Cursors.Default;
                            return;
                        }

                        // STARTEN DES IMPORTS
                        extImport.Import.Isybau2006Stammdaten(
                        this.txtDateiname.Filename,
                        this.ucIsybauOptionen.StammdatenKollektiv,
                        this.ucIsybauOptionen.HydraulikdatenKollektiv,
                        this.ucIsybauOptionen.ProfilNrBeibehalten,
                        this.ucIsybauOptionen.HoGImportEinzelflflaechen,
                        this.ucIsybauOptionen.HoGImportSammelflaechen,
                        this.ucIsybauOptionen.HmGImportEinzeflflaechenInAg,
                        this.ucIsybauOptionen.HmGImportSammelflaechenInAg,
                        this.ucIsybauOptionen.ApAlsSchachtWennAnHaltung);

                        break;

                    case 8: // Startet SWMMImporter
                        extImport.Import.SWMMDatei(this.txtDateiname.Filename, string.Empty, true);
                        break;
                } // switch cbWas index

                // Datenübernahme in unser Datensystem
                switch (this.cbWas.SelectedIndex)
                {
                    case 0: // HE7-Modelldatenbank
                        // Windows are closed before merging, because the merge may delete or
                        // replace objects they show.
                        EditorManager.MainWindow.CloseAllWindows();
                        // Delete was cleared above when only some data areas were chosen.
                        new MergeExtranSystems(extImport.ExtranSystem, this.extranSystem) { Delete = this.chkDelete.Checked }.Start(moption, false);
                        break;

                    case 5: // GIPS-Daten
                        EditorManager.MainWindow.CloseAllWindows();
                        // Every existing group is deleted before MergeGips. The GIPS import also
                        // forces delete mode and the first merge option in
                        // cbWas_SelectedIndexChanged.
                        var gruppen = this.extranSystem.GetList<GruppeDO>();
                        gruppen.ForEach(gzo => gzo.Delete());
                        this.extranSystem.MergeGips5(extImport.ExtranSystem);
                        break;

                    case 7: // Isybau XML
                        this.extranSystem.Merge(extImport.ExtranSystem, moption);

                        // Den letzten Import ermitteln und für importierte Haltungen die Profiltypen suchen (ohne Profil-Liste berücksichtigt zu haben)
                        StammImporter.SetProfilTypenImportierterHaltungen(extImport.ExtranSystem, this.extranSystem);

                        break;

                    default: // alle anderen:
                        this.extranSystem.Merge(extImport.ExtranSystem, moption);
                        break;
                }
            }
            catch (EvdaniaImportException iie)
            {
                MessageBox.Show(iie.Message);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }

            // alle Daten, sofern keine Fehler auftraten, als bestätigt akzeptieren
            this.extranSystem.SetAllAccepted();

            // Modellprüfung und alle anzeigen
            this.extranSystem.ValidateAll();

            // --- Stoppen der Stoppuhr ---
            long sitEnd;

            // --- Ausgabe der benötigten Zeit in Ticks ---
            sitEnd = DateTime.Now.Ticks - sitStartLong;
            long millis = sitEnd;
            TimeSpan tsStopped = TimeSpan.FromTicks(millis);

            double secStopped = tsStopped.TotalSeconds;

            // --- Meldungsfenster öffnen ---
            var sMeldung = Properties.Resources.ImportBeendet;

            // Kollektion mit Meldungen vorhanden?
            if (this.extranSystem.Validator.ResultList.Count > 0)
            {
                sMeldung = sMeldung + " " + Properties.Resources.Meldungen;
            }

            // The resource text Meldungen is appended only when the validator holds entries.
            MessageBox.Show(sMeldung);

            // Import erfolgreich beendet womit die nachfolgenden windows neu geladen werden sollen.
            this.DialogResult = DialogResult.OK;

            // rest vom obrigen
            this.extranSystem.NotifyImportBeendet();
            this.Cursor = Cursors.Default;

            this.Close();
        } // method btnImport_Click

        /// <summary>
        /// Handler des Ereignisses Click im Button btnAbort.
        /// </summary>
        /// <param name="sender">Der Auslöser des Events</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Handler des Ereignisses Shown in der Instanz FrmNetzImport.
        /// </summary>
        /// <param name="sender">Der Auslöser des Events</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void FrmNetzImport_Shown(object sender, EventArgs e)
        {
            // alle Controls füllen
            // cbOption Import-Optionen
            this.cbOption.Items.Add(Properties.Resources.ImportOptionNeuUpdate);
            // cbOption is filled here rather than in the constructor. The order of these entries
            // defines the merge option indices used in btnImport_Click.
            this.cbOption.Items.Add(Properties.Resources.ImportOptionNurNeu);
            this.cbOption.Items.Add(Properties.Resources.ImportOptionNurUpdate);

            this.cbOption.SelectedIndex = 0;
        } // method end

        #region Weitere optionale Bereiche

        /// <summary>Regelt Anzeige der optionalen Objekte in weiteren Optionen</summary>
        private void WeitereOptionen()
        {
            var asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream imageStream = null;
            if (this.isWeitereOptOn)
            {
                imageStream = asm.GetManifestResourceStream("Evdania.HE_Editor.Icons.Collapse_large.bmp");
            }
            else
            {
                imageStream = asm.GetManifestResourceStream("Evdania.HE_Editor.Icons.Expand_large.bmp");
            }

            // If the icon resource is missing, the button keeps its previous image.
            if (imageStream != null)
            {
                this.btnWeitereOptionen.Image = System.Drawing.Image.FromStream(imageStream);
            }

            // When expanded, the height is the collapsed height plus 370. A collapsed height of
            // 200, for example, gives 570.
            if (this.isWeitereOptOn)
            {
                this.Size = new System.Drawing.Size(this.Width, this.heightFrmCollapsed + deltaHeightWeitereOpts);
            }
            else
            {
                this.Size = new System.Drawing.Size(this.Width, this.heightFrmCollapsed);
            }

            // The area list and the ISYBAU options share the same space, so at most one of them is
            // visible.
            this.lstObjekte.Visible = this.isWeitereOptOn && !this.isybau;
            this.cmdAlle.Visible = this.isWeitereOptOn && !this.isybau;
            this.cmdKeine.Visible = this.isWeitereOptOn && !this.isybau;
            this.ucIsybauOptionen.Visible = this.isWeitereOptOn && this.isybau;
        }

        /// <summary>
        /// Handler des Ereignisses Click im Button btnWeitereOptionen.
        /// </summary>
        /// <param name="sender">Der Auslöser des Events</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void btnWeitereOptionen_Click(object sender, EventArgs e)
        {
            this.isWeitereOptOn = !this.isWeitereOptOn;
            this.WeitereOptionen();
        }

        /// <summary>
        /// Handler des Ereignisses Click in der Schaltfläche "Keine (Alle Bereiche abwählen)".
        /// </summary>
        /// <param name="sender">Der Auslöser des Ereignisses</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void cmdKeine_Click(object sender, EventArgs e)
        {
            // Deselektion der Item zulässig ohne diese per hand zu setzen
            foreach (ListViewItem item in this.lstObjekte.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Handler des Ereignisses Click in der Schaltfläche "Alle (Alle Bereiche auswählen)".
        /// </summary>
        /// <param name="sender">Der Auslöser des Ereignisses</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void cmdAlle_Click(object sender, EventArgs e)
        {
            // Selektierung der Item zulässig ohne diese per hand zu setzen
            foreach (ListViewItem item in this.lstObjekte.Items)
            {
                item.Checked = true;
            }
        }

        #endregion

        /// <summary>
        /// Handler des Ereignisses Click in der Schaltfläche "Hilfe".
        /// </summary>
        /// <param name="sender">Der Auslöser des Ereignisses</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.NetzdatenImportieren);
        }

        private bool m_bOnValidating = false;

        /// <summary>
        /// Handler des Ereignisses Validated im Steuerelement txtDateiname.
        /// </summary>
        /// <param name="sender">Der Auslöser des Ereignisses</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void txtDateiname_Validated(object sender, EventArgs e)
        {
            // m_bOnValidating prevents a nested pre-read. Showing the error box can move focus and
            // raise Validated again while the file is still being read.
            if (this.cbWas.SelectedIndex == 7 && !string.IsNullOrEmpty(this.txtDateiname.Filename) && !this.m_bOnValidating)
            {
                this.m_bOnValidating = true;

                try
                {
                    // Only ISYBAU XML needs the file pre-read, so that the collective choices can
                    // be filled in.
                    this.ucIsybauOptionen.PreReadFile(this.txtDateiname.Filename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, Properties.Resources.FehlerDateiLesen, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log.Message(ex);
                }

                this.m_bOnValidating = false;
            }
        }

        /// <summary>
        /// Formschließung ...
        /// </summary>
        /// <param name="sender">Der Auslöser des Ereignisses</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void FrmNetzImport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ruffaktoren können wieder berechnet werden
            FlaecheDO.m_bBerechneHaltungGesamtflaeche = true;
        }

        /// <summary>
        /// Handler des Ereignisses Load in der Instanz FrmNetzImport.
        /// </summary>
        /// <param name="sender">Der Auslöser des Ereignisses</param>
        /// <param name="e">Beschreibt die Ereignisdaten</param>
        private void FrmNetzImport_Load(object sender, EventArgs e)
        {
            // Hinweis: Solange FrmNetzImport geöffnet ist, ist die (Immer)Berechnung der Haltungsgesamtfläche aus den Flächen zwingend abgeschaltet worden, um die zum Teil in den MDBs vorhandenen Haltungsrufflaeche zu importieren.
            FlaecheDO.m_bBerechneHaltungGesamtflaeche = false;
        }

        /// <summary>
        /// Ermittelt eine temporäre Datei oder die selectedSource, wenn keine vorhanden ist.
        /// </summary>
        /// <param name="selectedSource">Selektierte Datei</param>
        /// <param name="copyFromTmpFile">Dateiverarbeitung</param>
        /// <returns>Pfad zur Ausgabe</returns>
        private static string GetSourceIdbf(string selectedSource, ref bool copyFromTmpFile)
        {
            // Falls back to the selected path when the database cannot be read or is already
            // current.
            string outputfile = selectedSource;
            int? intDbVersion = null;
            var ddb = new Evdania.Extran.Database.DirectDatabase();
            try
            {
                ddb.Open(selectedSource);
                var si = ddb.GetProgInfos();
                // Keeps the smallest DBVersion of all entries. For example, versions 7, 5 and 9
                // give 5. An entry is skipped when the current minimum is already less than or
                // equal to it.
                foreach (var item in si)
                {
                    if (intDbVersion.HasValue && intDbVersion <= item.DBVersion)
                    {
                        continue;
                    }

                    intDbVersion = item.DBVersion;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            finally
            {
                ddb.Close();
            }

            // Only a version lower than EvdaniaSystem.InfoModellDBVersion leads to the copy. When no
            // version was found, the original file is used.
            if (intDbVersion.HasValue && intDbVersion.Value < EvdaniaSystem.InfoModellDBVersion)
            {
                outputfile = Path.GetTempFileName();
                // The copy gets the .idbf extension in place of .tmp.
                outputfile = outputfile.Replace(".tmp", ".idbf");
                if (File.Exists(selectedSource))
                {
                    File.Copy(selectedSource, outputfile, true);
                }

                // The caller must delete outputfile when this flag is set.
                copyFromTmpFile = true;
            }

            return outputfile;
        }
        #endregion Event Handling
    }
}
