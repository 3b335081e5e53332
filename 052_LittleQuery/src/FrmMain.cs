using Evdania.Extran.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LittleQuery
{
    /// <summary>
    /// Little Query
    /// 
    /// </summary>
    public partial class FrmMain : System.Windows.Forms.Form
    {
        // für den Datenbankzugriff
        private CDatenbank datenbank;
        private EnumDbManagerType m_dbManagerType = DirectDatabase.DefaultDbManagerType;

        // aktueller SQL-Kommandotext
        private TextBox currentCommand;

        // Datenfelder für den Drucker
        private int abZeile;
        private int abTeil;
        private string[] zeilen;
        private bool hasPrinterSettings;

        /// <summary>
        /// Konstruktor, übernimmt das Argument und sollte das eine Datenbank enthalten, wird diese gleich geöffnet
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();

            // denn Baum sortieren
            this.tree.TreeViewNodeSorter = new NodeSorter();

            // init DB-Typ
            mnuDBTypeFB25.Tag = EnumDbManagerType.Firebird;
            mnuDBTypeSQLite.Tag = EnumDbManagerType.Sqlite;

            var evdaniaIDBF = "idbf"; // EvdaniaDatabase_File
            var evdaniaIDBM = "idbm"; // EvdaniaDatabase_Main
            var evdaniaIDBR = "idbr"; // EvdaniaDatabase_Ref
            var evdaniaKDBF = "kdbf"; // KasseDatabase_File
            // The dialog filter is a chain of description|pattern pairs. This piece starts with
            // its own separator so that it can be appended after the first pair.
            var lblFB = $@" | Firebird files(*.fdb) | *.fdb";
            var openDbFilter = $@"evdania Datenbanken(*.{evdaniaIDBM}, *.{evdaniaIDBR}, *.{evdaniaIDBF}, *.{evdaniaKDBF})|*.{evdaniaIDBM};*.{evdaniaIDBR};*.{evdaniaIDBF};*.{evdaniaKDBF}";
            // Both branches call mnuDBType_Click, so the initial value of m_dbManagerType is
            // always overwritten. Firebird is chosen only when EvdaniaDatabase is exactly
            // "firebird", because == compares strings ordinally and case-sensitively. Any other
            // value selects SQLite and leaves the .fdb entry out of the filter.
            if(Environment.GetEnvironmentVariable("EvdaniaDatabase") == "firebird")
            {
                mnuDBType_Click(mnuDBTypeFB25, EventArgs.Empty);
                openDbFilter += lblFB;
            }
            else
            {
                mnuDBType_Click(mnuDBTypeSQLite, EventArgs.Empty);
            }

            openDbFilter += " | All files(*.*) | *.* ";
            this.openDatabaseDialog.Filter = openDbFilter;

            // With false this only disables the menus and buttons that need a database. It has to
            // come before OpenDB, which enables them again on success; in the other order they
            // would stay disabled while a database is open.
            OpenDatabase(false);

            // An empty Program.Datenbank means there is no database to open at start.
            if (Program.Datenbank.Length != 0)
            {
                OpenDB(Program.Datenbank);
            }

            // einstellen der Font-Größe
            txtResult.Font = new Font(FontFamily.GenericMonospace, Properties.Settings.Default.FontSize);
            currentCommand = txtSQL1;
            txtSQL1.Font = new Font(FontFamily.GenericMonospace, Properties.Settings.Default.FontSize);

            // Programmgröße 
            if (Properties.Settings.Default.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
            }

            // Commit-Anzeige
            txtCommit.Text = Properties.Settings.Default.AutoCommit ? "ON" : "OFF";

            // zuletzt benutzte Dateien einstellen
            SetLastFiles();
        }

        /// <summary>
        /// Schliessen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            if (datenbank != null)
            {
                datenbank.Close();
            }

            this.Close();
        }

        /// <summary>
        /// Datenbank öffnen
        /// </summary>
        /// <param name="datenbankname"></param>
        private void OpenDB(string datenbankname)
        {
            datenbank = new CDatenbank(m_dbManagerType);
            datenbank.Open(datenbankname);
            txtResult.Text = datenbank.Result();

            // An empty Result() is taken as success. On error the message stays in txtResult, and
            // the title, schema tree, MRU list and menu state remain as they were.
            if (txtResult.Text.Length == 0)
            {
                // Username ,diesen Anzeigen
                txtUser.Text = datenbank.UserName;

                // Programmtext anpassen
                this.Text = "Little Query - " + datenbankname;

                // anzeigen der Tabellen
                DisplaySchema();

                UpdateLastUsedFiles(datenbankname);

                SetStatus(true);
            }
        }

        /// <summary>
        /// Liste der zuletzt benutzten Dateien aktualisieren
        /// </summary>
        /// <param name="dateiname"></param>
        private void UpdateLastUsedFiles(string dateiname)
        {
            // bei einem Fehler ist die Collection NULL
            if (Properties.Settings.Default.MRU == null)
            {
                Properties.Settings.Default.MRU = new System.Collections.Specialized.StringCollection();
            }

            // An empty name leaves the list unchanged, but the menu is still rebuilt.
            if (dateiname.Length > 0)
            {
                if (!Properties.Settings.Default.MRU.Contains(dateiname))
                {
                    // A new file goes to the front. When that pushes the list past MaxMRU, the
                    // entry at index MaxMRU, the oldest, is dropped. Example: with MaxMRU 5 and
                    // five entries, a sixth file makes Count 6 and index 5 is removed.
                    Properties.Settings.Default.MRU.Insert(0, dateiname);
                    if (Properties.Settings.Default.MRU.Count > Properties.Settings.Default.MaxMRU)
                    {
                        Properties.Settings.Default.MRU.RemoveAt(Properties.Settings.Default.MaxMRU);
                    }
                }
                else
                {
                    // A known file is moved to the front. The count does not change, so no
                    // trimming is needed.
                    Properties.Settings.Default.MRU.Remove(dateiname);
                    Properties.Settings.Default.MRU.Insert(0, dateiname);
                }
            }

            SetLastFiles();
        }

        /// <summary>
        /// Anpassen der Menüs mit den zuletzt benutzten Dateien
        /// </summary>
        private void SetLastFiles()
        {
            // The menu is cleared and rebuilt on every call, so each item carries exactly one
            // Click handler. It stays disabled when MRU is null or empty.
            mnuFileLast.Enabled = false;
            mnuFileLast.DropDownItems.Clear();

            if ((Properties.Settings.Default.MRU != null) && (Properties.Settings.Default.MRU.Count > 0))
            {
                // Eintrag freischalten
                mnuFileLast.Enabled = true;

                foreach (string file in Properties.Settings.Default.MRU)
                {
                    // The item text is the full file name, and mnuFileLast_Click opens exactly
                    // that text, so the text shown must stay the complete path.
                    ToolStripMenuItem mi = new ToolStripMenuItem(file);
                    mi.Click += new EventHandler(mnuFileLast_Click);
                    mnuFileLast.DropDownItems.Add(mi);
                }
            }
        }

        /// <summary>
        /// Wird ein zuletzt benutztes Menüitem angeklickt, diese Datei öffnen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileLast_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null)
            {
                OpenDB(item.Text);
            }
        }

        /// <summary>
        /// Sets Menuitems to enabled or disabled
        /// </summary>
        private void SetStatus(bool status)
        {
            mnuEdit.Enabled = status;
            mnuCommand.Enabled = status;
            mnuHistory.Enabled = status;

            mnuFileOpen.Enabled = status ;
            mnuFileSaveCommand.Enabled = status;
            mnuFileSaveResult.Enabled = status;
            this.btnExecute.Enabled = status;
            this.btnKopieren.Enabled = status;
            this.btnShow.Enabled = status;
            this.btnRefresh.Enabled = status;
        }

        /// <summary>
        /// Datenbank Dateiauswahldialog
        /// </summary>
        private void OpenDatabase(bool status)
        {
            // With true the open dialog is shown. status ends true once OpenDB returns without
            // throwing, even if it reported an error through Result(), and the menus then keep
            // their previous state. Cancelling or an exception leads to SetStatus(false), which
            // also disables the menus for a database that was already open.
            if (status)
            {
                status = false;
                // Schriftzug vorsichtshalber löschen
                this.Text = "Little Query";

                try
                {
                    if (this.openDatabaseDialog.ShowDialog() == DialogResult.OK)
                    {
                        OpenDB(this.openDatabaseDialog.FileName);
                        status = true;
                    }
                }
                catch (Exception)
                {
                    // Fehler beim Öffnen
                    status = false;
                }
            }

            if (!status)
            {
                SetStatus(status);
            }
        }

        /// <summary>
        /// SQL-File öffnen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
            // File-Dialog für das Öffnen festlegen
            this.openFileDialog1.Title = "Open SQL files";
            this.openFileDialog1.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // On .NET 8 Encoding.Default is UTF-8, and a byte-order mark in the file still
                // takes precedence. Reading line by line and using AppendLine turns every line
                // ending into Environment.NewLine, which the TextBox needs to show line breaks,
                // and it adds one after the last line.
                using (StreamReader reader = new StreamReader(this.openFileDialog1.FileName, Encoding.Default))
                {
                    currentCommand.Clear();

                    StringBuilder sb = new StringBuilder();
                    while (!reader.EndOfStream)
                    {
                        string dateizeile = reader.ReadLine();
                        sb.AppendLine(dateizeile);
                    }
                    currentCommand.Text = sb.ToString();
                }
            }
        }

        /// <summary>
        /// SQL-Command ausführen, wenn das SQL-Command markiert ist, nur den markierten Teil
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            // The Execute menu entry shares this handler. The button's Enabled state gates both,
            // and SetStatus keeps that state in step with an open database.
            if (!btnExecute.Enabled)
            {
                return;
            }
            string sql = "";
            // Cursor bereitstellen
            this.Cursor = Cursors.WaitCursor;

            // nach Möglichkeit nur den markierten Teil ausführen
            txtResult.Clear();
            if (currentCommand.SelectionLength > 0)
            {
                sql = currentCommand.SelectedText.ToString();
            }
            else
            {
                sql = currentCommand.Text;
            }

            try
            {
                // Ergebnis-Seite löschen
                ClearResult();
                datenbank.Execute(sql, tabRegister);

                // Only commands that ran without an exception reach the history, and repeated
                // commands are added again.
                cbHistory.Items.Add(sql);
                txtResult.Text = datenbank.Result();
            }
            catch (Exception)
            {
                // Anzeigen der Fehlermeldungen
                txtResult.Text = datenbank.Result();
            }

            // immer auf das Command-Fenster springen
            currentCommand.Focus();

            // Cursor wiederherstellen
            this.Cursor = Cursors.Default;

            // Username anzeigen
            txtUser.Text = datenbank.UserName;
        }

        /// <summary>
        /// alle Ergebnis-Seiten löschen
        /// 
        /// </summary>
        private void ClearResult()
        {
            // Text-Page löschen
            txtResult.Clear();

            // tabPage1 ist immer die Text-Page, alle anderen Seiten nachher löschen
            TabPage tp = tabRegister.TabPages["tabPage1"];

            // Alle Seiten löschen
            tabRegister.TabPages.Clear();

            // dann die Text-Page hinzufügen
            tabRegister.TabPages.Add(tp);
        }

        /// <summary>
        /// SQL-Command löschen
        /// Ergebnis löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCommandClear_Click(object sender, EventArgs e)
        {
            // Nachfragen
            if (MessageBox.Show("Delete Command and Result?", "Little Query Clear", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // SQL-Command löschen
                currentCommand.Clear();

                // Ergebnis-Seite löschen
                ClearResult();

                // Fokus auf die SQL-Box
                currentCommand.Focus();
            }
        }

        /// <summary>
        /// History-Eintrag in die SQL-Box kopieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // ersetzt den SQL-Command aus der History wenn vorhanden
            // Nachfragen
            if ((cbHistory.Items.Count > 0) && (cbHistory.SelectedItem != null) && (MessageBox.Show("Replace Command with History?", "Little Query Copy", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                // Ergebnis-Seite löschen
                ClearResult();
                currentCommand.Text = cbHistory.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Einstellungsdialog öffnen, neue Font-Größe einstellen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileSettings_Click(object sender, EventArgs e)
        {
            // alten Autocommit-Wert
            bool autocommit = Properties.Settings.Default.AutoCommit;

            // The new values are read back from Properties.Settings.Default after OK, so the
            // dialog is expected to write its changes there. When the auto-commit flag changes,
            // pending work is committed and the display is updated.
            FrmSettings frm = new FrmSettings();

            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtResult.Font = new Font(FontFamily.GenericMonospace, Properties.Settings.Default.FontSize);
                txtSQL1.Font = new Font(FontFamily.GenericMonospace, Properties.Settings.Default.FontSize);
                // die Einstellungen speichern
                Properties.Settings.Default.Save();

                // wurde Autocommit geändert
                if(autocommit != Properties.Settings.Default.AutoCommit)
                {
                    // Commit ausführen
                    datenbank?.Commit();
                    // Anzeige anpassen
                    txtCommit.Text = Properties.Settings.Default.AutoCommit ? "ON" : "OFF";
                }

            }
        }

        /// <summary>
        /// Programm beenden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (datenbank != null)
            {
                // Without CommitOnExit the database is closed without an explicit Commit.
                if (Properties.Settings.Default.CommitOnExit)
                {
                    datenbank.Commit();
                }

                datenbank.Close();
            }

            // Fenster-Status speichern
            if ((this.WindowState == FormWindowState.Maximized) && (!Properties.Settings.Default.Maximized))
            {
                // A minimized window leaves the stored Maximized flag unchanged.
                Properties.Settings.Default.Maximized = true;
            }

            // Fenster-Status speichern
            if ((this.WindowState == FormWindowState.Normal) && (Properties.Settings.Default.Maximized))
            {
                Properties.Settings.Default.Maximized = false;
            }

            // Anzahl Tabs im SQL-Commandfenster
            Properties.Settings.Default.Tabs = this.tabCommand.TabCount;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// alles an der aktuellen Stelle auswählen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditSelect_Click(object sender, EventArgs e)
        {
            this.SelectTextControl().SelectAll();
        }

        /// <summary>
        /// Welche Textbox ist aktiv ???
        /// </summary>
        private TextBox SelectTextControl()
        {
            // When splitContainer1 is reported as the active control, its own ActiveControl is
            // checked as well. Every other case falls back to currentCommand, so the edit menu
            // commands always have a text box to work on.
            TextBox tb = null;

            // ganz oben
            if (this.ActiveControl == this.txtResult || this.ActiveControl == this.currentCommand)
            {
                tb = (TextBox)this.ActiveControl;
            }
            else if(this.ActiveControl == this.splitContainer1)
            {
                if(splitContainer1.ActiveControl == this.txtResult || splitContainer1.ActiveControl == this.currentCommand)
                {

                    tb = (TextBox)splitContainer1.ActiveControl;
                }
                else
                {
                    tb = currentCommand;
                }

            }
            else
            {
                    tb = currentCommand;
                
            }

            return tb;
        }

        /// <summary>
        /// ausgewählten Text löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditCut_Click(object sender, EventArgs e)
        {
            TextBox tb = this.SelectTextControl();

            if (tb.SelectedText.Length > 0)
            {
                tb.Cut();
            }
        }

        /// <summary>
        /// ausgewählter Text in klipboard kopieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditCopy_Click(object sender, EventArgs e)
        {
            TextBox tb = this.SelectTextControl();

            if (tb.SelectedText.Length > 0)
            {
                tb.Copy();
            }
        }

        /// <summary>
        /// clipboard in die SQL-Box kopieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditPaste_Click(object sender, EventArgs e)
        {
            this.SelectTextControl().Paste();
        }

        /// <summary>
        /// beim Menüeintrag bearbeiten Rückgängig
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditUndo_Click(object sender, EventArgs e)
        {
            this.SelectTextControl().Undo();
        }

        /// <summary>
        /// aktuelles SQL-Command in Datei speichern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileSaveCommand_Click(object sender, EventArgs e)
        {
            // File-Dialog für das Speichern festlegen
            this.saveFileDialog1.Title = "Save Command to file";
            this.saveFileDialog1.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";
            this.saveFileDialog1.DefaultExt = "sql";

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Datei löschen
                if (System.IO.File.Exists(this.saveFileDialog1.FileName))
                {
                    // Deleting the file first and then appending has the same effect as
                    // overwriting it.
                    System.IO.File.Delete(this.saveFileDialog1.FileName);
                }

                // neu speichern
                System.IO.File.AppendAllText(this.saveFileDialog1.FileName, this.currentCommand.Text, Encoding.Default);
            }
        }

        /// <summary>
        /// Drag and Drop einer SQL-Datei
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSQL_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // kann nur eine einzige Datei sein
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (files != null)
                {
                    // Only the first dropped file is read, and it goes into currentCommand, the
                    // box of the selected tab. ReadAllText keeps the file's own line endings,
                    // unlike the File/Open path.
                    currentCommand.Text = System.IO.File.ReadAllText(files[0], Encoding.Default);
                }
            }
        }

        /// <summary>
        /// nur das Einschieben von Dateien zulassen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSQL_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (files != null)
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
        /// Pgrammversion auf dem Hauptbildschirm anzeigen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            // datenbank is null here when no database is open.
            FrmAbout frm = new FrmAbout(datenbank);
            frm.ShowDialog();
        }

        /// <summary>
        /// aktuelles Ergebnis in Datei speichern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileSaveResult_Click(object sender, EventArgs e)
        {
            // File-Dialog für das Speichern festlegen
            this.saveFileDialog1.Title = "Save Result to file";
            this.saveFileDialog1.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            this.saveFileDialog1.DefaultExt = "txt";

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Datei löschen
                if (System.IO.File.Exists(this.saveFileDialog1.FileName))
                {
                    System.IO.File.Delete(this.saveFileDialog1.FileName);
                }

                // neu speichern
                System.IO.File.AppendAllText(this.saveFileDialog1.FileName, this.txtResult.Text, Encoding.Default);
            }
        }

        /// <summary>
        /// History komplett löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuHistoryClear_Click(object sender, EventArgs e)
        {
            // Nachfragen
            if (MessageBox.Show("Delete  History?", "Little Query Clear", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // History löschen
                this.cbHistory.Items.Clear();
            }
        }

        /// <summary>
        /// History in Datei speichern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuHistorySave_Click(object sender, EventArgs e)
        {
            // File-Dialog für das Speichern festlegen
            this.saveFileDialog1.Title = "Save History to file";
            this.saveFileDialog1.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";
            this.saveFileDialog1.DefaultExt = "sql";

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Datei löschen
                if (System.IO.File.Exists(this.saveFileDialog1.FileName))
                {
                    System.IO.File.Delete(this.saveFileDialog1.FileName);
                }

                // neu speichern
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < cbHistory.Items.Count; i++)
                {
                    // Each entry is written on its own line; an entry that contains line breaks
                    // spans several lines in the file.
                    sb = sb.AppendLine(cbHistory.Items[i].ToString());
                }

                System.IO.File.AppendAllText(this.saveFileDialog1.FileName, sb.ToString(), Encoding.Default);
            }
        }

        /// <summary>
        /// Kommandodatei öffnen und direkt ausführen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCommandBatch_Click(object sender, EventArgs e)
        {
            // File-Dialog für das Öffnen festlegen
            this.openFileDialog1.Title = "Open SQL-Batch file";
            this.openFileDialog1.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Datei mit den SQL-Statements lesen
                using (StreamReader reader = new StreamReader(this.openFileDialog1.FileName, Encoding.Default))
                {
                    StringBuilder sb = new StringBuilder();
                    while (!reader.EndOfStream)
                    {
                        // eine Zeile einlesen
                        string dateizeile = reader.ReadLine();
                        sb.AppendLine(dateizeile);
                    }

                    // SQL-Statement ausführen
                    try
                    {
                        // Ergebnis-Seite löschen
                        ClearResult();
                        // The whole file is passed as one text. The finally block shows Result()
                        // even when Execute throws, and the exception is caught below. Batch
                        // commands are not added to the history.
                        datenbank.Execute(sb.ToString(), tabRegister);
                    }
                    catch (Exception)
                    {
                        // Fehlermeldungen zeigt der finally-Block an
                    }
                    finally
                    {
                        txtResult.Text = datenbank.Result();
                    }
                }
            }
        }

        /// <summary>
        /// erst nach dem Load kann der Fokus (auf dem Hauptform) gesetzt werden.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            txtSQL1.Focus();

            // Tab 1 comes from the designer, so only tabs 2..Tabs are created. Example: Tabs = 3
            // adds "SQL Command 2" and "SQL Command 3". Only the count is stored when the form
            // closes; tab names and contents are not restored.
            for (int i = 2; i <= Properties.Settings.Default.Tabs; i++)
            {
                NeuerCommandTab();
            }
        }

        /// <summary>
        /// neuer Tabeintrag für ein neues Commandfenster
        /// </summary>
        private void NeuerCommandTab()
        {
            // The number follows the current tab count, so after a deletion a name can repeat.
            // Example: with three tabs, deleting tab 2 and adding one gives a second "SQL Command
            // 3".
            int nr = this.tabCommand.TabCount + 1;
            CCommandPage tab = new CCommandPage("SQL Command " + nr.ToString());

            tabCommand.TabPages.Add(tab);
            // Controls[0] of a CCommandPage is taken to be its text box, here and in
            // tabCommand_Selected. The drag handlers write into currentCommand, not into the
            // sender.
            tab.Controls[0].DragDrop += new DragEventHandler(this.txtSQL_DragDrop);
            tab.Controls[0].DragEnter += new DragEventHandler(this.txtSQL_DragEnter);
        }

        /// <summary>
        /// Hinzufügen einer weiteren Command-Box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCommandNew_Click(object sender, EventArgs e)
        {
            NeuerCommandTab();
        }

        /// <summary>
        /// einen Text in das aktuelle Commandfenster einfügen
        /// über das Clipboard
        /// </summary>
        /// <param name="text"></param>
        private void InsertText(string text)
        {
            if (this.currentCommand != null)
            {
                // The text goes through the clipboard so that Paste replaces the selection at the
                // caret. Whatever the user had on the clipboard before is lost.
                Clipboard.Clear();
                Clipboard.SetText(text);
                currentCommand.Paste();
            }
        }

        /// <summary>
        /// Tab-Control hat den aktiven Tab geändert
        /// die richtige Text-Box als aktuelle Text-Box merken
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabCommand_Selected(object sender, TabControlEventArgs e)
        {
            // The cast assumes every command page holds its TextBox at Controls[0].
            currentCommand = (TextBox)e.TabPage.Controls[0];
        }

        /// <summary>
        /// Struktur im CommandMenü
        /// wenn kein Fenster geöffnet ist kann nichts gelöscht werden
        /// das Fenster 1 kann auch nicht gelöscht werden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCommand_DropDownOpening(object sender, EventArgs e)
        {
            // txtSQL1 in the first tab can never be deleted.
            if ((currentCommand != null) && (currentCommand != txtSQL1))
            {
                mnuCommandDelete.Enabled = true;
            }
            else
            {
                mnuCommandDelete.Enabled = false;
            }
        }

        /// <summary>
        /// füt die SQL-Command-Box, 1 benötigen wir immer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCommandDelete_Click(object sender, EventArgs e)
        {
            if ((currentCommand != null) && (currentCommand != txtSQL1))
            {
                if (MessageBox.Show("Delete current SQL Command?", "Delete Command", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The index is read before switching to tab 0 because SelectedIndex changes
                    // with the switch. Selecting tab 0 first means the page being removed is no
                    // longer the selected one.
                    int current = tabCommand.SelectedIndex;
                    tabCommand.SelectedIndex = 0;
                    tabCommand.TabPages.Remove(tabCommand.TabPages[current]);
                    // The Selected event sets this as well; the assignment keeps currentCommand on
                    // txtSQL1 in any case.
                    currentCommand = txtSQL1;
                }
            }
        }

        /// <summary>
        /// von klein nach gross
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditToUpper_Click(object sender, EventArgs e)
        {
            // wenn ausgewählt
            if ((currentCommand != null) && (currentCommand.SelectionLength > 0))
            {
                // ToUpper and ToLower follow the current culture, so results can differ between
                // cultures for some letters.
                string selected = currentCommand.SelectedText;
                currentCommand.SelectedText = selected.ToUpper();
            }
        }

        /// <summary>
        /// von gross nach klein
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuEditToLower_Click(object sender, EventArgs e)
        {
            // wenn ausgewählt
            if ((currentCommand != null) && (currentCommand.SelectionLength > 0))
            {
                string selected = currentCommand.SelectedText;
                currentCommand.SelectedText = selected.ToLower();
            }
        }

        /// <summary>
        /// beim Wechsel des Tabs den Fokus auf das aktuelle Command-Control setzen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabCommand_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // nur das Command-Control verwenden, Fokus hier auf null
            currentCommand.Focus();
        }

        /// <summary>
        /// Umbenennen einen Command-Tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuCommandRename_Click(object sender, EventArgs e)
        {
            if (currentCommand != null)
            {
                FrmRename frm = new FrmRename();

                frm.txtOld.Text = tabCommand.SelectedTab.Text;

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tabCommand.SelectedTab.Text = frm.txtNew.Text;
                }
            }
        }

        /// <summary>
        /// Druckvorbereitung
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFilePrint_Click(object sender, EventArgs e)
        {
            // The lines are copied once here and PrintPage works on this copy. The split is on
            // '\n' only, so with Windows line breaks each entry still ends in '\r'. Setting
            // abZeile to 0 makes every preview start at the first line.
            zeilen = currentCommand.Text.Split('\n');
            abZeile = 0;
            abTeil = 0;

            // The printer dialog is shown only until it has been confirmed once; after that,
            // printing goes straight to the preview. Cancelling it leaves hasPrinterSettings false
            // and nothing is printed.
            if (!hasPrinterSettings)
            {
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    hasPrinterSettings = true;
                }
            }

            if (hasPrinterSettings)
            {
                printPreviewDialog1.ShowDialog();
            }
        }

        /// <summary>
        /// Druckerausgabe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Each source line is wrapped into pieces that fit the printable width, which is the
            // page width less 60. Example: a line of 100 characters that measures 1500 wide on a
            // page 860 wide gives ceil(1500 / 800) = 2 pieces of ceil(100 / 2) = 50 characters
            // each. The width is measured but the split is by character count, so with a
            // proportional font one piece can come out wider or narrower than another.
            Font aktFont = new Font("Arial", 11, FontStyle.Regular);

            // Startposition oben
            float y = 40.0F;

            // fährt nach mehreren Seiten wieder von vorne an, mit abZeile wird das bei der nächsten Seite berücksichtigt

            for (int zeile = abZeile; zeile < zeilen.Length; zeile++)
            {
                // Zeilenzahl berechnen
                int anzahl = (int)Math.Ceiling(e.Graphics.MeasureString(zeilen[zeile], aktFont).Width / (e.PageSettings.Bounds.Width - 60));

                // die Zahl der Zeichen pro Zeile aus der Anzahl berechnen
                int wrap = (int)Math.Ceiling(zeilen[zeile].Length / (double)anzahl);

                // alle Zeilen ausdrucken
                for (int i = (zeile == abZeile) ? abTeil : 0; i < anzahl; i++)
                {
                    // Anzahl der zu druckenden Zeichen
                    int toFetch = wrap;

                    // wenn Start position + Anzahl Zeichen die gesamte Zeile übersteigt
                    if ((i * wrap) <= zeilen[zeile].Length)
                    {
                        // The last piece takes only what is left. Example: 100 characters in 3
                        // pieces gives wrap 34; the third piece starts at 68 and fetches 100 - 68
                        // = 32 characters instead of 34, which keeps Substring inside the string.
                        if ((i * wrap) + wrap > zeilen[zeile].Length)
                        {
                            toFetch = zeilen[zeile].Length - (i * wrap);
                        }

                        e.Graphics.DrawString(zeilen[zeile].Substring(i * wrap, toFetch), aktFont, Brushes.Black, 30.0F, y);

                        // Zeilenposition erhöhen
                        y += 18.0F;

                        // Seitenende erreicht
                        if (y > (e.PageSettings.Bounds.Height - 80.0F))
                        {
                            // hier wird die nächste Zeile festgelegt bei zu füllen sind
                            abZeile = (i + 1 < anzahl) ? zeile : zeile + 1;
                            abTeil = (i + 1 < anzahl) ? i + 1 : 0;
                            // abZeile and abTeil now point to the next piece still to print, so the
                            // next PrintPage call continues exactly there. A page holds one
                            // printed row every 18 units, from y = 40 down to the page height less
                            // 80.
                            e.HasMorePages = true; // wir haben noch Zeilen auf einer neuen Seite
                            return; // ab geht's zur neuen Seite
                        }
                    }
                }
            }

            // Reached only when every remaining line fitted on this page. abZeile and abTeil go
            // back to 0 so that a later print of the same document starts at the first line.
            abZeile = 0;
            abTeil = 0;
            e.HasMorePages = false;
        }

        /// <summary>
        /// Druckereinstellungen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFilePrinterSetup_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                hasPrinterSettings = true;
            }
        }

        /// <summary>
        /// Datenbank öffnen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFileOpenDatabase_Click(object sender, EventArgs e)
        {
            OpenDatabase(true);
        }

        /// <summary>
        /// neu einlesen der Strucktur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            DisplaySchema();
        }

        /// <summary>
        /// in die aktuelle Box kopieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKopieren_Click(object sender, EventArgs e)
        {
            // den aktuell auswählten Text in das aktuelle Command zu kopieren
            if (tree.SelectedNode == null)
            {
                return;
            }
            // Level 1 nodes are tables or views and level 2 nodes are their columns; the level 0
            // category nodes are ignored. Tag holds the bare name, because a column node's text
            // also carries ": type". Example: column ID of ORDERS with chkIncludeTableName checked
            // inserts "ORDERS.ID".
            if ((tree.SelectedNode.Level == 1) || (tree.SelectedNode.Level == 2))
            {
                string text = "";
                if ((tree.SelectedNode.Level == 2) && chkIncludeTableName.Checked)
                {
                    text = tree.SelectedNode.Parent.Tag.ToString() + "." + tree.SelectedNode.Tag.ToString();
                }
                else
                {
                    text = tree.SelectedNode.Tag.ToString();
                }

                InsertText(text);
            }
        }

        /// <summary>
        /// die ausgewählte Tabelle in einem eigenen Fenster anzeigen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShow_Click(object sender, EventArgs e)
        {
            if (tree.SelectedNode == null)
            {
                return;
            }

            // Only table and view nodes open FrmShowTable. Tree double-click shares this handler,
            // so double-clicking a category or a column does nothing.
            if (tree.SelectedNode.Level != 1)
            {
                return;
            }

            var frmShowTable = new FrmShowTable(datenbank, tree.SelectedNode.Tag.ToString());
            frmShowTable.Show();
        }

        /// <summary>
        /// anzeigen der Tabellen und Viewsm diese werden jetzt in einem Treeview angezeigt
        /// </summary>
        private void DisplaySchema()
        {
            // in einer Datatable stehen alle Informationen
            DataTable dt = datenbank.GetTablesAndViews();
            DataTable dtColumns = datenbank.GetSchema("Columns");

            List<DataRow> tables = new List<DataRow>();
            foreach (DataRow dr in dt.Rows)
            {
                tables.Add(dr);
            }
            // Tables and columns are pre-sorted by name with culture-sensitive string.Compare.
            tables.Sort(delegate (DataRow a, DataRow b) { return string.Compare(a["TABLE_NAME"].ToString(), b["TABLE_NAME"].ToString()); });

            List<DataRow> columns = new List<DataRow>();
            foreach (DataRow dc in dtColumns.Rows)
            {
                columns.Add(dc);
            }
            // The columns list is scanned once per table, so the work grows with tables × columns.
            columns.Sort(delegate (DataRow a, DataRow b) { return string.Compare(a["COLUMN_NAME"].ToString(), b["COLUMN_NAME"].ToString()); });

            tree.Nodes.Clear();

            // allgeneine Äste hinzufügen
            TreeNode Tables = tree.Nodes.Add("Tables");
            TreeNode Views = tree.Nodes.Add("Views");
            TreeNode SystemTables = tree.Nodes.Add("System tables");

            foreach (DataRow dr in tables)
            {
                TreeNode tableTypeNode = null;
                // The type is compared upper-cased; TABLE, VIEW and SYSTEM_TABLE map to the three
                // category nodes.
                string tableType = dr["TABLE_TYPE"].ToString().ToUpper();
                switch (tableType)
                {
                    case "TABLE":
                        tableTypeNode = Tables;
                        break;
                    case "VIEW":
                        tableTypeNode = Views;
                        break;
                    case "SYSTEM_TABLE":
                        tableTypeNode = SystemTables;
                        break;
                }

                string tablename = dr["TABLE_NAME"].ToString();

                // Tabelle als Ast anlegen
                TreeNode table = tableTypeNode.Nodes.Add(tablename);
                table.Tag = tablename;

                // die Tabelle untersuchen
                foreach (DataRow dc in columns)
                {
                    // Column rows are matched to their table by name, ignoring case.
                    if (string.Equals(dc["TABLE_NAME"].ToString(), tablename, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Providers name the type column differently, so COLUMN_DATA_TYPE is used
                        // when present and DATA_TYPE otherwise. Only exact lowercase "char" and
                        // "varchar" get their size appended, for example "varchar(50)", and only
                        // when COLUMN_SIZE exists.
                        string datentyp = (dc.Table.Columns.Contains("COLUMN_DATA_TYPE") ? dc["COLUMN_DATA_TYPE"] : dc["DATA_TYPE"]).ToString();
                        if (datentyp == "char" || datentyp == "varchar")
                        {
                            if (dc.Table.Columns.Contains("COLUMN_SIZE") )
                            {
                                datentyp += "(" + dc["COLUMN_SIZE"].ToString() + ")";
                            }
                        }
                        string text = dc["COLUMN_NAME"].ToString() + ": " + datentyp;
                        TreeNode feld = table.Nodes.Add(text);
                        // Tag keeps the bare column name for btnKopieren_Click.
                        feld.Tag = dc["COLUMN_NAME"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// eine neue Datenbank per Drag and Drop einlesen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tree_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (files != null)
                {
                    // Schriftzug vorsichtshalber löschen
                    this.Text = "Little Query";

                    // An exception from OpenDB disables the menus; an error reported only through
                    // Result() does not.
                    try
                    {
                        OpenDB(files[0]);
                    }
                    catch (Exception)
                    {
                        // Fehler beim Öffnen
                        SetStatus(false);
                    }
                }
            }
        }

        /// <summary>
        /// nur Drag and Drop Einlesen zulassen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tree_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (files != null)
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
        /// Umschalter für den aktiven SQL-Datenbanktyp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuDBType_Click(object sender, EventArgs e)
        {
            // Switching the type closes and drops the current database and empties the tree, so a
            // database has to be opened again afterwards. The null-conditional covers the first
            // call from the constructor, when nothing is open yet.
            this.tree.Nodes.Clear();
            this.datenbank?.Close();
            this.datenbank = null;
            SetStatus(false);


            foreach (var mnuItem in this.mnuDBType.DropDownItems)
            {
                if (mnuItem is ToolStripMenuItem mnu)
                {
                    mnu.Checked = false;
                }
            }

            // Every entry was unchecked above, so only the clicked one stays checked.
            if (sender is ToolStripMenuItem oMnuItem)
            {
                // Tag must hold an EnumDbManagerType; the constructor replaces the designer's
                // string Tags with enum values.
                this.m_dbManagerType = (EnumDbManagerType) oMnuItem.Tag;
                oMnuItem.Checked = true;
            }
        }
    }
}
