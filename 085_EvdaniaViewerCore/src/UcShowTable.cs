/*
 * Shows a database table, query result, DataSet or DataTable in a TrueDBGrid as a docked window,
 * and hands nearly all data work (filling, filtering, exporting, copying, group handling) to an
 * EvdaniaTableManager created by the main constructors. Each convenience constructor chains into
 * one of the two manager-building constructors and then sets the table name and window title. On
 * Load the manager displays the data, the grid layout is saved under a per-window id, and column
 * widths, visibility and order are restored from the settings entry whose title matches this
 * window. Close writes the current column state back into that entry and deletes the saved layout
 * file. Menu items, toolbar buttons and grid events mostly forward to the manager, which calls
 * back through the IEvdaniaTableControl members at the end of the class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using C1.Win.TrueDBGrid;

using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.HE_Viewer.Controls;
using Evdania.IO;
using Evdania.ProgramManagement;
using Evdania.Util.CompanyData;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
    public partial class UcShowTable : UcBasis, IEvdaniaTableControl, IUcShowTable
    {
        /// <summary>
        /// Shared by every instance; it numbers unnamed query windows "Select_0", "Select_1", … and
        /// is incremented right after each use.
        /// </summary>
        private static int zaehler;

        /// <summary>
        /// Null when the parameterless constructor was used; every other constructor creates it
        /// before its own body runs.
        /// </summary>
        private EvdaniaTableManager tableManager;

        // Id in den Hilfedateien
        private string helpId;

        /// <summary>
        /// Set from the table name by the convenience constructors.
        /// </summary>
        public string TableText;
        #region public Properties
        public string Art
        {
            get { return tableManager.Art; }
        }

        public TypTabelleObjekttyp? Objekttyp
        {
            get { return this.objekttyp; }
            set { this.objekttyp = value; }
        }

        public bool RefreshTable
        {
            get {
                // Without a manager the table is never reported as needing a refresh.
                if (tableManager != null) {
                    return tableManager.RefreshTable;
                }
                return false;
            }
        }

        /// <summary>
        /// Null until Load creates a fresh dictionary.
        /// </summary>
        public Dictionary<string, double> ColumnsMitFaktor { get { return colsMitFaktor; } }

        public bool ShowAggregateValues { get { return showAggregateValues; } }

        public bool DoSetColPropFromEinstellungen { get { return doSetColPropFromEinstellungen; } set { doSetColPropFromEinstellungen = value; } }

        public ToolStripComboBox ComboBoxGruppen
        {
            get { return cbGruppen; }
        }

        public ToolStripButton ButtonNewGroup
        {
            get { return btnNewGroup; }
        }

        public ToolStripMenuItem MenuItemNewGroup
        {
            get { return mnuNeueGruppe; }
        }

        public DataViewEnum DataViewDefaultState
        {
            get { return dataViewDefaultState; }
        }

        public SelectionTabelleNetz Selection
        {
            get {
                return selection;
            }
            set
            {
                // A non-null selection whose ReadViewModus() returns false disables the
                // net-to-table filter commands; a null selection hides them, so the click handler,
                // which calls selection.FilterTabelle(), cannot be reached through these items.
                selection = value;
                //wenn Viewer read-Only ist, den selektieren Button deaktivieren
                if (selection != null && !selection.ReadViewModus())
                {
                    btnFilterNetz2Tabelle.Enabled = false;
                    mnuFilterNetz2Tabelle.Enabled = false;
                }
                //wenn Auswahlfilter deaktiviert wurden, Button auch deaktivieren
                if (selection == null)
                {
                    btnFilterNetz2Tabelle.Visible = false;
                    mnuFilterNetz2Tabelle.Visible = false;
                }
            }
        }
        #endregion

        #region Felder

        protected DataTable table = new DataTable();
        private Dictionary<string, double> colsMitFaktor;
        protected bool showAggregateValues = true;
        protected bool doSetColPropFromEinstellungen = true;

        // aktuelle Instanz vom Zeitfenster: ID = Tabellenname + Name der Klasse
        protected string uniqueFenstername;

        protected List<SpaltenInfo> listColumnInfos;
        protected DataViewEnum dataViewDefaultState;

        private bool closeReader = true;
        
        /// <summary>
        /// new Selection(selektion_allgemein)
        /// wird per funktionsaufruf von Hauptformular bspw. für Farbgebung gesetzt
        /// </summary>
        private SelectionTabelleNetz selection;
        private bool is_CtrlC_On;

        private TypTabelleObjekttyp? objekttyp;

        #endregion

        #region Konstruktoren / Destruktor

        /// <summary>
        /// Builds no table manager, so only members that do not touch tableManager can be used on
        /// an instance made this way.
        /// </summary>
        public UcShowTable()
            : base(ViewerManager.Manager.MainForm)
        {
            // The UcManager delegate from the tree view is set only when the base constructor left
            // no manager.
            InitializeComponent();

            // HE7 - custom Ucmanager --> damit Fenster beim starten nach links ausgeklappt angezeigt wird
            if (this.UcManager == null)
                this.SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
        }

        public UcShowTable(string dateiname, DbDataReader dataReader, ViewModus viewMode, string art, DatenbankManager datenbank, bool closeReader=true)
            : base(ViewerManager.Manager.MainForm)
        {
            InitializeComponent();
                        
            // The manager receives this control as its IEvdaniaTableControl and reads the grid,
            // table and labels through it.
            this.tableManager = new EvdaniaTableManager(this, dataReader, viewMode, art, datenbank, dateiname, closeReader);
            this.tableManager.SetFormularansichtImageTooltip();

            this.helpId = EvdaniaHelpTopicId_HEViewer.ArbeitTabellenfenster;

            // HE7 - custom Ucmanager --> damit Fenster beim starten nach links ausgeklappt angezeigt wird
            if (this.UcManager == null)
                this.SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
        }
        
        /// <summary>
        /// Builds the manager from a whole DataSet; the form view is switched off for windows made
        /// this way.
        /// </summary>
        public UcShowTable(string dateiname, DataSet dataset, ViewModus viewMode, DatenbankManager datenbank, string title)
            : base(ViewerManager.Manager.MainForm)
        {
            InitializeComponent();
                               
            this.tableManager = new EvdaniaTableManager(this, dataset, viewMode, datenbank, dateiname);
            this.tableManager.SetFormularansichtImageTooltip();

            this.helpId = EvdaniaHelpTopicId_HEViewer.ArbeitTabellenfenster;

            // HE7 - custom Ucmanager --> damit Fenster beim starten nach links ausgeklappt angezeigt wird
            if (this.UcManager == null)
                this.SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);

            this.Text = title;

            this.mnuFormular.Enabled = false;
            this.btnFormularansicht.Enabled = false;
        }

        /// <summary>
        /// The SQL is run through ReadSelect and its reader goes to the main constructor; the table
        /// name and titles are set only after that chain has finished.
        /// </summary>
        public UcShowTable(DatenbankManager datenbank, string tabellenName, string title, ViewModus mode, string was, string dateiname, string sql)
            : this(dateiname, datenbank.DB.ReadSelect(sql), mode, was, datenbank)
        {

            this.table.TableName = tabellenName;
            TableText = this.table.TableName;
            if (tableManager != null) {
                this.tableManager.Fenstertitel = title;
            }
            this.Text = title;
        }
        /// <summary>
        /// Reads the whole table by name and passes the reader on, just like the SQL variant above.
        /// </summary>
        public UcShowTable(DatenbankManager datenbank, string tabellenName, string title, ViewModus mode, string was, string dateiname)
            : this(dateiname, datenbank.DB.ReadTable(tabellenName), mode, was, datenbank)
        {

            this.table.TableName = tabellenName;
            TableText = this.table.TableName;
            if (tableManager != null) {
                this.tableManager.Fenstertitel = title;
            }
            this.Text = title;
        }
        public UcShowTable(DatenbankManager datenbank, DbDataReader reader, string tabellenName, string title, ViewModus mode, string was, string dateiname)
            : this(dateiname, reader, mode, was, datenbank)
        {
            this.table.TableName = tabellenName;
            TableText = this.table.TableName;
            if (tableManager != null) {
                this.tableManager.Fenstertitel = title;
            }
            this.Text = title;
        }
        /// <summary>
        /// No database manager is passed, so the status bar cannot be tied to a database here.
        /// </summary>
        public UcShowTable(DbDataReader reader, string text, string title, ViewModus mode, string was, string dateiname)
            : this(dateiname, reader, mode, was, null)
        {
            this.table.TableName = text;
            TableText = this.table.TableName;
            this.Text = title;
        }
        public UcShowTable(DbDataReader reader, string dateiname, string title)
            : this(dateiname, reader, null, "", null)
        {
            // Example: with zaehler at 3 the table becomes "Select_3" and zaehler becomes 4.
            this.table.TableName = String.Format("Select_{0}", zaehler);
            TableText = this.table.TableName;
            zaehler++;
            this.Text = title;
        }
        /// <summary>
        /// The chained constructor builds the manager from a null reader; the given table then
        /// replaces the field's initial empty DataTable.
        /// </summary>
        public UcShowTable(DataTable tab, string title, string dateiname)
            : this(dateiname, null, null, "", null)
        {
            this.table = tab;
            TableText = this.table.TableName;
            this.Text = title;
        }

        // Fabrik_Schlussauswertug
        public UcShowTable(DataTable table, string title, string dateiname, XmlDocument configDocument, XmlNode xmlTabellendefinition, bool doSetColPropsFromEinstellungen, string helpId, string startverzeichnis)
            : this(table, title, dateiname)
        {
            // Passes the configuration XML and the table definition node to the manager right
            // after the chained constructor has created it.
            this.tableManager.SetConfigData(configDocument, xmlTabellendefinition);
            this.doSetColPropFromEinstellungen = doSetColPropsFromEinstellungen;
            this.helpId = helpId;

            if (tableManager != null) {
                this.tableManager.Fenstertitel = startverzeichnis;
            }
            // The start directory is appended after a space, e.g. title "Auswertung" with
            // "C:\Daten" gives "Auswertung C:\Daten".
            this.Text += " " + startverzeichnis;
        }

        public UcShowTable(DbDataReader reader, string dateiname, bool closeReader=true)
            : this(dateiname, reader, null, "", null, closeReader)
        {
            this.table.TableName = String.Format("Select_{0}", zaehler);
            TableText = this.table.TableName;
            zaehler++;

            this.Text = this.table.TableName;

            // Keeps the same flag that was already handed to the table manager through the chained
            // constructor.
            this.closeReader = closeReader;
        }

        #endregion

        #region Event-Methoden

        /// <summary>
        /// Load order: group controls by licence, fresh collections, Display, layout save, stored
        /// column settings, function enabling, caption, then ViewerFree restrictions.
        /// </summary>
        private void UcShowTable_Load(object sender, EventArgs e)
        {
            // Run-Time-Load-Methode wird auch noch ausgeführt, wenn dIe
            // Oberfläche im DesignMode ist
            if (DesignMode)
                return;

            ViewerManager.Manager.Cursor = Cursors.WaitCursor;

            bool startedByHE = ViewerManager.Manager.IsHeViewerStarted;
            // The free viewer never shows the group creation controls, even when the HE viewer
            // started it.
            if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.ViewerFree)
            {
                startedByHE = false;
            }
            btnNewGroup.Visible = startedByHE;
            mnuNeueGruppe.Visible = startedByHE;
            toolStripSeparator2.Visible = startedByHE;

            // Strukturen initialisieren
            listColumnInfos = new List<SpaltenInfo>();
            // Both collections are replaced on every load, ahead of Display.
            colsMitFaktor = new Dictionary<string, double>();

            tableManager.Display();

            // Fensterpositionierung laden
            // Datagrid-Layout

            // this.Grid.GetType().Name ist hier C1TrueDBGrid 
            // daher wird hier nochmals this.GetType().Name hinzugefügt
            // sonst kommt zu einer falschen Id, wenn es mehr als 1 Formular mit einem grid gibt
            this.uniqueFenstername = this.table.TableName + "_" + this.GetType().ToString();
            // The layout is saved only after Display has filled the grid; the id combines table
            // name and full type name, e.g. "Haltung_Evdania.Viewer.Core.UcShowTable".
            HelperClassGeneral.SaveFileGridLayout(grid, this.uniqueFenstername);
            // Keeps the grid's DataView as it is right after Display, exposed through
            // DataViewDefaultState.
            this.dataViewDefaultState = grid.DataView;

            // Settings are looked up by the title up to its first " - ", the same key Close uses.
            string title = TitleSearch();

            EinstellungenTabellenfenster einstellungen =
                ViewerManager.Settings.Tabellenfenster.Find(f => f.Title == title);

            mnuTabelle.Visible = true;

            if (einstellungen != null)
            {
                this.Height = einstellungen.Height;
                this.Width = einstellungen.Width;

                // prüfen, ob die Spalten übereinstimmen
                bool ungleich = false;
                // First pass: if any displayed column has no saved entry with the same DataField
                // (case-insensitive) and Level, the saved column settings are ignored completely;
                // extra saved entries do not count.
                foreach (C1DisplayColumn displayColumn in grid.Splits[0].DisplayColumns)
                {
                    // prüfen, ob displayColumn in den Einstellungen enthalten ist
                    bool enthalten = false;
                    foreach (EinstellungenTabellenfensterTabellenspalte spalte in einstellungen.Tabellenspalte)
                    {
                        if (displayColumn.DataColumn.DataField.Equals(spalte.Name, StringComparison.CurrentCultureIgnoreCase)
                            && displayColumn.DataColumn.Level == spalte.Level)
                        {
                            enthalten = true;
                            break;
                        }
                    }
                    if (!enthalten)
                    {
                        ungleich = true;
                        break;
                    }
                }

                // Spaltenbreite, Sichtbarkeit und Anordnung setzen
                if (!ungleich && this.doSetColPropFromEinstellungen)
                {
                    // Entries are applied in ascending Spaltenindex, so lower target slots are
                    // filled first.
                    einstellungen.Tabellenspalte.Sort(EinstellungenTabellenfensterTabellenspalte.CompareSpaltenindex);
                    foreach (EinstellungenTabellenfensterTabellenspalte einstellungSpalte in einstellungen.Tabellenspalte)
                    {
                        int index = 0;
                        foreach (C1DisplayColumn displayColumn in grid.Splits[0].DisplayColumns)
                        {
                            // This match is case-sensitive, unlike the check above.
                            if (displayColumn.DataColumn.DataField.Equals(einstellungSpalte.Name) &&
                                displayColumn.DataColumn.Level == einstellungSpalte.Level)
                            {
                                // Width 0 is how Close stores a hidden column, so it turns back
                                // into Visible = false here.
                                if (einstellungSpalte.Spaltenbreite > 0)
                                {
                                    displayColumn.Visible = true;
                                    displayColumn.Width = einstellungSpalte.Spaltenbreite;
                                }
                                else
                                {
                                    displayColumn.Visible = false;
                                }
                                // Moves only when the column is not already at its target and the
                                // target is a valid position; e.g. a column found at index 2 with
                                // Spaltenindex 0 is removed at 2 and inserted at 0.
                                if (einstellungSpalte.Spaltenindex != index
                                    && einstellungSpalte.Spaltenindex < grid.Splits[0].DisplayColumns.Count)
                                {
                                    // Looks the display column up again through its data column
                                    // before the remove, so the same object is reinserted.
                                    C1DisplayColumn x = grid.Splits[0].DisplayColumns[displayColumn.DataColumn];
                                    grid.Splits[0].DisplayColumns.RemoveAt(index);
                                    grid.Splits[0].DisplayColumns.Insert(einstellungSpalte.Spaltenindex, x);
                                }
                                // Each saved entry matches at most one display column.
                                break;
                            }
                            index++;
                        }
                    }
                }
            }

            // Column restoring has to finish before the manager sets which functions are enabled
            // and the caption is set.
            tableManager.SetFunctionsEnabled();

            this.SetCaption();

            SetViewerFreeItems();

            ViewerManager.Manager.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Only in the free viewer: hides the whole Aktion menu and every toolbar item except the
        /// group label, group combo box, info button and reset-view button.
        /// </summary>
        private void SetViewerFreeItems()
        {
            if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.ViewerFree)
            {
                aktionToolStripMenuItem.Visible = false;

                foreach (ToolStripItem item in this.toolStrip1.Items)
                {
                    if (item != lblGruppen && item != cbGruppen && item!=btnInfo && item != btnResetAnsicht)
                    {
                        item.Visible = false;
                    }
                }
            }

        }

        #region Properties

        private string beschreibung = string.Empty;

        public string Beschreibung
        {
            get => beschreibung;
            set
            {
                beschreibung = value;
                // The info button is clickable only when a description exists; its tooltip shows
                // the text.
                btnInfo.Enabled = !string.IsNullOrEmpty(beschreibung);
                toolTip1.SetToolTip(btnInfo, this.Beschreibung);
            }
        }

        #endregion

        ///<summary>
        /// virtuell 
        /// wird in Klassen überschrieben, die weitere Spalten selbst erzeugen
        /// z.B. AbflussbilanznachwGang
        /// </summary>
        public virtual void SetWeitereGridDisplayColumnsEigenschaften()
        {
            // The base version leaves the column work to the manager's general routine.
            tableManager.SetWeitereGridDisplayColumnsEigenschaftenAllgemein();
        }

        ///<summary>
        /// virtuell 
        /// wird in Klassen überschrieben, die weitere Spalten selbst erzeugen
        /// z.B. AbflussbilanznachwGang
        /// 
        /// muss in entsprechenden abgeleiteten Klasse aufgerufen werden, nachdem die fehlenden Spalten
        /// hinzugefügt wurden
        /// </summary>
        public virtual void FillDataTable()
        {
            // The base version fills the table through the manager's general routine.
            tableManager.FillDataTableAllgemein();
        }

        protected virtual void ResetGridLayout()
        {
            tableManager.ResetGridLayoutAllgemein();
        }

        /// <summary>
        /// With CheckOnClick the check mark has already flipped when this runs, so the view switch
        /// follows the new state.
        /// </summary>
        void mnuFormular_Click(object sender, EventArgs e)
        {
            tableManager.ChangeGridView();
        }

        private void btnFormularansicht_Click(object sender, EventArgs e)
        {
            // Flipping the menu check raises CheckedChanged, which updates image and tooltip
            // before the view switches.
            mnuFormular.Checked = !mnuFormular.Checked;
            tableManager.ChangeGridView();
        }

        private void mnuPrint_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The report window gets the grid itself and the current window title.
            FrmShowReportTable frm = new FrmShowReportTable(this.grid, this.Text);
            frm.Show();
            this.Cursor = Cursors.Default;
        }

        private void mnuCSVExport_Click(object sender, EventArgs e)
        {
            // Suggests the table name plus ".txt"; nothing is written when the dialog is
            // cancelled.
            this.saveFileDialog1.FileName = this.table.TableName + ".txt";
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                CSVWriter wr = new CSVWriter(this.saveFileDialog1.FileName);
                // The manager writes the data into the writer, which is closed here once the
                // export returns.
                tableManager.CSVExportKomplett(wr, true);
                wr.Close();
            }
        }

        private void mnuCSVExport2_Click(object sender, EventArgs e)
        {
            this.saveFileDialog1.FileName = this.table.TableName + ".txt";
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                CSVWriter wr = new CSVWriter(this.saveFileDialog1.FileName);
                // Same flow as the export above, but through the manager's CSVExportWieAnsicht.
                tableManager.CSVExportWieAnsicht(wr, true);
                wr.Close();
            }
        }

        /// <summary>
        /// Asks the manager, when one exists, to close its reader once the control is finalized.
        /// </summary>
        ~UcShowTable()
        {
            if (tableManager != null)
            {
                tableManager.CloseReader();
            }
        }

        /// <summary>
        /// schliesst das Ucontrol
        /// 
        /// wenn sich die Spaltensortierung von Einstellungen unterscheidet,
        /// sollen die Einstellungen neu gesichert werden. 
        /// </summary>
        public override void Close()
        {
            try
            {
                // Settings are stored under the shortened title, so windows whose titles differ
                // only after " - " share one entry.
                string title = TitleSearch();
                EinstellungenTabellenfenster einstellung = ViewerManager.Settings.Tabellenfenster.Find(
                    f => f.Title == title);

                // A window seen for the first time gets a new settings entry.
                if (einstellung == null)
                {
                    einstellung = new EinstellungenTabellenfenster();
                    einstellung.Title = title;
                    ViewerManager.Settings.Tabellenfenster.Add(einstellung);
                }

                // Formularansicht darf nicht gesichert werden
                if (!mnuFormular.Checked)
                {
                    // Spaltenbreite, Sichtbarkeit und Anordnung speichern
                    int sortiernr = 0;
                    // Each displayed column's entry is found by DataField and Level, or added;
                    // order is written as 0, 1, 2, … in display order.
                    foreach (C1DisplayColumn displayColumn in grid.Splits[0].DisplayColumns)
                    {
                        EinstellungenTabellenfensterTabellenspalte spalte = null;
                        bool exists = false;
                        foreach (
                            EinstellungenTabellenfensterTabellenspalte einstellungSpalte in einstellung.Tabellenspalte)
                        {
                            if (einstellungSpalte.Name.Equals(displayColumn.DataColumn.DataField) &&
                                einstellungSpalte.Level == displayColumn.DataColumn.Level)
                            {
                                spalte = einstellungSpalte;
                                exists = true;
                                break;
                            }
                        }

                        if (!exists)
                        {
                            spalte = new EinstellungenTabellenfensterTabellenspalte();
                            spalte.Name = displayColumn.DataColumn.DataField;
                            spalte.Level = displayColumn.DataColumn.Level;
                            einstellung.Tabellenspalte.Add(spalte);
                        }

                        // Hidden columns are saved with width 0, which Load reads back as hidden.
                        if (displayColumn.Visible)
                        {
                            spalte.Spaltenbreite = displayColumn.Width;
                        }
                        else
                        {
                            spalte.Spaltenbreite = 0;
                        }
                        spalte.Spaltenindex = sortiernr++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors while saving are shown and logged, but closing still goes on.
                MessageBox.Show(ex.Message);
                Logger.Log.Message(ex);
            }
            
            // Removes the layout saved under the id built in Load.
            HelperClassGeneral.DeleteFileGridLayout(uniqueFenstername);

            base.Close();
        }

        private string TitleSearch()
        {
            string title = this.Text;
            // Cuts at the first " - ": "Haltungen - Projekt A" gives "Haltungen"; a title without
            // it is used whole.
            if (title.Contains(" - "))
            {
                title = title.Substring(0, title.IndexOf(" - "));
            }
            return title;
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            // Uses the help id from the constructor, or the one passed to the configuration
            // constructor.
            EvdaniaHelp.ShowHelp(this.helpId);
        }

        /// <summary>
        /// Kopiert den gesamten Tabelleninhalt in die Zwischenablage (ohne Summenzeile)
        /// </summary>
        private void mnuCopy_Click(object sender, EventArgs e)
        {
            tableManager.CopyIntoClipboard(MyCopyTableKind.All);
        }

        private void mnuCopy2_Click(object sender, EventArgs e)
        {
            // Copies the table in the AsSeen mode.
            tableManager.CopyIntoClipboard(MyCopyTableKind.AsSeen);
        }

        private void grid_FilterChange(object sender, EventArgs e)
        {
            // Shows the wait cursor while the manager processes the grid's filter change.
            this.Cursor = Cursors.WaitCursor;      

            tableManager.DoGridFilterChanged();

            this.Cursor = Cursors.Default;  
        }

        private void mnuFormular_CheckedChanged(object sender, EventArgs e)
        {
            tableManager.SetFormularansichtImageTooltip();

        }

        private void mnuResetAnsicht_Click(object sender, EventArgs e)
        {
            // Calls the manager directly, not the virtual ResetGridLayout, so overrides of that
            // method are not used by this command.
            tableManager.ResetGridLayoutAllgemein();
            this.Grid.Adapt();
            
        }

        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            tableManager.DoGridMouseDown(e);
        }

        private void grid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            tableManager.DoGridMouseDoubleClick(e);
        }

        private void mnuVerglTabelle_Click(object sender, EventArgs e)
        {
            tableManager.OpenVergleichstabelle();
        }

        private void mnuFilterNetz2Tabelle_Click(object sender, EventArgs e)
        {
            // After filtering, the footer is rebuilt through the virtual method so subclasses can
            // supply their own values.
            selection.FilterTabelle();
            this.SetTabellenfussInfos();
        }
        
        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            // Enabling is refreshed whenever the mouse enters the toolbar, so the state matches
            // the current grid before a click.
            tableManager.SetFunctionsEnabled();
        }

        ///<summary>
        /// virtual 
        /// Um sie in abgeleiteten Formen zu überschreiben - Parameter übergeben usw.
        /// </summary>
        public virtual void SetTabellenfussInfos()
        {
            tableManager.SetTabellenfussInfosAllgemein();
        }


        #endregion

        #region IEvdaniaTableControl Members

        public bool IsFormularOn
        {
            // Reflects the check mark of the form-view menu item, which stands for the form view
            // being on.
            get { return mnuFormular.Checked; }
            set { mnuFormular.Checked = value; }
        }

        /// <summary>
        /// The grid the manager fills, filters, prints and exports.
        /// </summary>
        public C1TrueDBGrid Grid
        {
            get { return grid; }
        }

        /// <summary>
        /// The table shown, replaced by the constructor that accepts a DataTable.
        /// </summary>
        public DataTable Table
        {
            get
            {
                return table;
            }
        }

        public string UniqueFenstername
        {
            get { return uniqueFenstername; }
        }

        public string LabelAnzahlText
        {
            set
            {
                this.lblAnzahl.Text = value;
            }
        }
        
        public string LabelDatenbankText
        {
            get
            {
                return this.lblDatenbank.Text;
            }
            set
            {
                this.lblDatenbank.Text = value;
            }
        }

        public string LabelGefiltertText
        {
            set
            {
                this.lblGefiltert.Text = value;
            }
        }

        public void SetVergleichstabelleEnabled(bool value)
        {
            mnuVerglTabelle.Enabled = value;
            btnVerglTabelle.Enabled = value;
        }

        public void SetFilterNetz2TabelleEnabled(bool value)
        {
            mnuFilterNetz2Tabelle.Enabled = value;
            btnFilterNetz2Tabelle.Enabled = value;
        }
        public void SetFilterAufAuswahlEnabled(bool value)
        {
            mnuAufAuswahlSelektieren.Enabled = value;
            btnAufAuswahlSelektieren.Enabled = value;
        }

        public string Tabellentitel
        {
            get
            {
                return Text;
            }
        }

        public void SetFormularansichtImageTooltiptext(Image image, string text)
        {
            // A null image keeps the current one; the tooltip text is always applied to both
            // button and menu item.
            if (image != null)
            {
                this.btnFormularansicht.Image = image;
            }
            this.btnFormularansicht.ToolTipText = text;
            this.mnuFormular.ToolTipText = text;
        }

        #endregion

        private void mnuCopySelectedCells_Click(object sender, EventArgs e)
        {
            tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // In the free viewer Ctrl+C is left to the grid entirely.
            if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.ViewerFree)
            {
                return;
            }

            if (e.Control && e.KeyCode == Keys.C)
            {
                // Copies the selected cells and marks that the matching KeyPress must be
                // swallowed.
                tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);
                is_CtrlC_On = true;
            }
        }

        private void grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Ctrl+C also produces a key character; marking it handled keeps the grid from acting
            // on it, and the flag is reset after one press.
            if (is_CtrlC_On)
            {
                e.Handled = true;
                is_CtrlC_On = false;
            }
        }

        private void mnuFilterEntfernen_Click(object sender, EventArgs e)
        {
            tableManager.ExecuteFilterEntfernen();
        }

        private void mnuAufAuswahlSelektieren_Click(object sender, EventArgs e)
        {
            tableManager.ExecuteAufAuswahlSelektieren();
        }

        private void grid_MouseMove(object sender, MouseEventArgs e)
        {
            // Enabling is recomputed on every mouse move over the grid, keeping
            // selection-dependent commands current.
            tableManager.SetFunctionsEnabled();
        }

        private void aktionToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Refreshes enabling just before the Aktion menu opens.
            tableManager.SetFunctionsEnabled();
        }

        private void cbGruppen_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // Null-conditional because the manager can be missing, as with the parameterless
            // constructor.
            tableManager?.DoGridFilterChanged();

            this.Cursor = Cursors.Default;
        }

        private void cbGruppen_EnabledChanged(object sender, EventArgs e)
        {
            // The group label is greyed out together with the combo box.
            lblGruppen.Enabled = cbGruppen.Enabled;
        }

        private void btnNewGroup_Click(object sender, EventArgs e)
        {
            // Order matters: create the group, reload the group list, refill the combo box, then
            // update the tree view if needed.
            tableManager.ExecuteNewGroup();
            tableManager.RefreshGruppen();
            tableManager.RefreshGruppenCB();
            tableManager.LoadGruppenTreeViewIfNecessary();
        }

        private void cbGruppen_DropDown(object sender, EventArgs e)
        {
            // Reloads the groups each time the list opens, so it reflects groups added elsewhere.
            tableManager.RefreshGruppen();
        }

        private void UcShowTable_VisibleChanged(object sender, EventArgs e)
        {
            // Groups are refreshed only when the window becomes visible, not when it is hidden.
            if (Visible)
            {
                tableManager.RefreshGruppen();
                tableManager.RefreshGruppenCB();
            }
        }

        private void grid_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
        {
            // Only columns whose DataColumn Tag reads "IsColor" are styled; others keep their
            // normal look.
            if (e.Column.DataColumn.Tag == null)
                return;

            if (e.Column.DataColumn.Tag.ToString() != "IsColor")
                return;

            // Reads the cell value by row and column name.
            object value = grid[e.Row, e.Column.Name];

            if (value == null || value.ToString() == String.Empty)
                return;

            int result;
            // The value is taken as an ARGB integer; e.g. -65536 is 0xFFFF0000, opaque red. Text
            // that does not parse leaves the cell unchanged.
            if (Int32.TryParse(value.ToString(), out result))
            {
                Color color = Color.FromArgb(result);

                // Fore and back colors are the same, so the number disappears and the cell shows
                // only the color.
                e.CellStyle.BackColor = color;
                e.CellStyle.ForeColor = color;
            }
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            // Requires HE7intern() and Shift as the only modifier; Ctrl+Shift opens the read-only
            // window.
            if (HelperClassBase.HE7intern() && ModifierKeys == Keys.Shift)
            {
                // The edit form gets the current description, the grid and the manager's XML table
                // definition.
                var formularBeschreibungBearbeiten = new FrmTabelleBeschreibungBearbeiten
                {
                    Beschreibung = Beschreibung,
                    Tabelle = grid,
                    Definition = tableManager.XmlTabelle
                };
                formularBeschreibungBearbeiten.Show();
            }
            else
            {
                // Opens a view-only window with the title and the description.
                var formularBeschreibung = new FrmTabelleBeschreibung(this.Text ,this.Beschreibung);
                formularBeschreibung.Show();
            }

        }
    }
}
