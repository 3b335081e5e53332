/*
 * Shows a data table in a docked page with a TrueDBGrid, a menu and a toolbar that trigger
 * printing, CSV export, clipboard copy, form view and filtering. Every constructor except the
 * parameterless one chains into the reader-based constructor, which creates the
 * EvdaniaTableManager that does most of the real work. On Load the manager displays the data, the
 * grid layout is saved under a per-window name, and stored window settings are applied. Close
 * writes column widths and order back into Program.Settings and deletes the saved layout. Mouse,
 * toolbar and menu events keep re-running SetFunctionsEnabled so that button states stay current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Evdania.Gui.Controls;
using Evdania.IO;

namespace Evdania.Viewer
{
    public partial class UcShowTable : UcDockPage, IEvdaniaTableControl
    {
        #region Felder

        /// <summary>
        /// The DataTable constructor replaces this table with the one passed in; the other
        /// constructors only rename it.
        /// </summary>
        protected DataTable table = new DataTable();

        /// <summary>
        /// Three-state flag; it stays null until a caller sets it through IsKnotenTabelle.
        /// </summary>
        private bool? isKnotenTabelle = null;

        /// <summary>
        /// Starts as true and is exposed read-only; only derived classes can change it.
        /// </summary>
        protected bool showAggregateValues = true;

        /// <summary>
        /// Static, so it is shared by all instances and numbers the "Select_n" tables of
        /// reader-based windows across the whole program.
        /// </summary>
        private static int zaehler = 0;

        /// <summary>
        /// Created only by the reader-based constructor; nearly every handler below delegates to
        /// it.
        /// </summary>
        private EvdaniaTableManager tableManager;

        /// <summary>
        /// Set to the table-window topic by the main constructor and overwritten by the
        /// configuration constructor; passed to Help.ShowHelp as the topic id.
        /// </summary>
        private string helpId;

        public bool DoSetColPropFromEinstellungen
        {
            get { return doSetColPropFromEinstellungen; }
            set { doSetColPropFromEinstellungen = value; }
        } protected bool doSetColPropFromEinstellungen = true;

        public string TableText;

        /// <summary>
        /// Stays null until Load creates it.
        /// </summary>
        private Dictionary<string, double> colsMitFaktor;

        /// <summary>
        /// Built in Load as table name plus runtime type name, e.g.
        /// "Knoten_Evdania.Viewer.UcShowTable"; it names the grid layout that Load saves and Close
        /// deletes.
        /// </summary>
        protected string uniqueFenstername;

        protected List<SpaltenInfo> listColumnInfos;

        /// <summary>
        /// Holds the grid's DataView as it was right after the manager's first Display in Load.
        /// </summary>
        protected DataViewEnum dataViewDefaultState;

        #endregion

        #region Eigenschaften

        public string Art 
        {
            get { return tableManager.Art; }
        }

        public bool? IsKnotenTabelle
        {
            get { return isKnotenTabelle; }
            set { isKnotenTabelle = value; }
        }

        public Dictionary<string, double> ColumnsMitFaktor
        {
            get { return colsMitFaktor; }
        }

        public bool ShowAggregateValues
        {
            get { return showAggregateValues; }
        }

        public DataViewEnum DataViewDefaultState
        {
            get { return dataViewDefaultState; }
        }

        public SelectionTabelleNetz Selection 
        {
            get { return selection; }
            // The setter can only disable the net-to-table filter: it disables it when the
            // selection is null or ReadViewModus returns false, and otherwise leaves the current
            // state alone.
            set 
            {
               selection = value;
               if (selection == null || !selection.ReadViewModus())
               {
                   btnFilterNetz2Tabelle.Enabled = false;
                   mnuFilterNetz2Tabelle.Enabled = false;
               }
            }
        } private SelectionTabelleNetz selection;

        public bool IsFormularOn 
        {
            get { return mnuFormular.Checked; }
            // Setting Checked raises CheckedChanged, which updates the icon and tooltip; it does
            // not switch the grid view itself.
            set { mnuFormular.Checked = value; }
        }

        public C1TrueDBGrid Grid
        {
            get { return grid; }
        }

        public DataTable Table 
        {
            get { return table; }
        }

        public string UniqueFenstername
        {
            get { return uniqueFenstername; }
        }

        #region Label

        public string LabelAnzahlText
        {
            set { this.lblAnzahl.Text = value; }
        }

        public string LabelDatenbankText
        {
            get { return lblDatenbank.Text; }
            set { this.lblDatenbank.Text = value; }
        }

        public string LabelGefiltertText
        {
            set { this.lblGefiltert.Text = value; }
        }

        #endregion

        #region Button und Menuepunkt

        public void SetVergleichstabelleEnabled(bool value)
        {
            this.mnuVerglTabelle.Enabled = value;
            this.btnVerglTabelle.Enabled = value;
        }

        public void SetFilterNetz2TabelleEnabled(bool value) 
        {
            this.mnuFilterNetz2Tabelle.Enabled = value;
            this.btnFilterNetz2Tabelle.Enabled = value;
        }

        public void SetFilterAufAuswahlEnabled(bool value)
        {
            this.mnuAufAuswahlSelektieren.Enabled = value;
            this.btnAufAuswahlSelektieren.Enabled = value;
        }

        #endregion

        #region Funktionen

        public string Tabellentitel
        {
            get { return this.Text; }
        }

        /// <summary>
        /// A null image keeps the current button image, but the tooltip text is always replaced on
        /// both the button and the menu item.
        /// </summary>
        public void SetFormularansichtImageTooltiptext(Image image, string text)
        {
            if (image != null) this.btnFormularansicht.Image = image;
            this.btnFormularansicht.ToolTipText = text;
            this.mnuFormular.ToolTipText = text;
        }
        #endregion

        #endregion

        #region Konstruktor

        /// <summary>
        /// Only builds the controls; no table manager is created here.
        /// </summary>
        public UcShowTable() : base(Program.MainForm)
        {
            InitializeComponent();
        }

        public UcShowTable(string dateiname, System.Data.Common.DbDataReader dataReader, ViewModus viewMode, string art, Datenbank datenbank) : base(Program.MainForm)
        {
            InitializeComponent();
            // The manager receives the reader, mode, type and database; the overloads below pass
            // null for whatever they lack.
            tableManager = new EvdaniaTableManager(this, dataReader, viewMode, art, datenbank, dateiname);
            tableManager.SetFormularansichtImageTooltip();
            helpId = EvdaniaHelpTopicId_HEViewer.ArbeitTabellenfenster;
        }

        public UcShowTable(Datenbank datenbank, string text, string title, ViewModus mode, string was, string dateiname)
            :this(dateiname,datenbank.DB.ReadTable(text),mode,was,datenbank)
        {
            table.TableName = text;
            TableText = table.TableName;
            if (tableManager != null)
            {
                tableManager.Fenstertitel = title;
            }
            this.Text = title;
        }

        public UcShowTable(System.Data.Common.DbDataReader reader, string text, string title, ViewModus mode, string was, string dateiname)
            : this(dateiname, reader, mode, was, null)
        {
            table.TableName = text;
            TableText = table.TableName;
            this.Text = title;
        }

        /// <summary>
        /// Reader windows without a name get "Select_" plus the shared counter, e.g. "Select_0" for
        /// the first and "Select_1" for the next.
        /// </summary>
        public UcShowTable(System.Data.Common.DbDataReader reader, string dateiname, string title)
            : this(dateiname, reader, null, "", null)
        {
            table.TableName = String.Format("Select_{0}", zaehler);
            TableText = table.TableName;
            zaehler++;
            this.Text = title;
        }

        public UcShowTable(DataTable tab, string title, string dateiname)
            : this(dateiname, null, null, "", null)
        {
            table = tab;
            TableText = table.TableName;
            this.Text = title;
        }

        public UcShowTable(DataTable table, string title, string dateiname, System.Xml.XmlDocument configDocument, System.Xml.XmlNode xmlTabellendefinition, bool doSetColPropsFromEinstellungen, string helpId, string startverzeichnis) 
            : this(table,title,dateiname)
        {
            tableManager.SetConfigData(configDocument, xmlTabellendefinition);
            this.doSetColPropFromEinstellungen = doSetColPropsFromEinstellungen; 
            this.helpId = helpId;
            if (tableManager != null) tableManager.Fenstertitel = startverzeichnis;
            // The start directory becomes part of Text, e.g. "Ergebnis" and "Projekt" give
            // "Ergebnis Projekt", so TitleSearch and the stored window settings use this longer
            // title.
            this.Text = this.Text + " " + startverzeichnis;;
        }

        public UcShowTable(System.Data.Common.DbDataReader reader, string dateiname)
            : this(dateiname, reader, null, "", null)
        {
            table.TableName = String.Format("Select_{0}", zaehler);
            TableText = table.TableName;
            zaehler++;
            // Unlike the overload with a title, the generated table name is also used as the
            // window title.
            this.Text = table.TableName;
        }
        
        #endregion

        private void UcShowTable_Load(object sender, EventArgs e)
        {
            // Returns at once in the designer, where the manager and settings are not available.
            if (this.DesignMode) return;

            Program.MainForm.Cursor = Cursors.WaitCursor;

            //Listen initialisieren 
            listColumnInfos = new List<SpaltenInfo>();
            colsMitFaktor = new Dictionary<string, double>();

            // Display must run before the layout is saved and the DataView is captured, because
            // both read the grid it fills.
            tableManager.Display();

            uniqueFenstername = table.TableName + "_" + this.GetType().ToString();
            
            HelperClassGeneral.SaveFileGridLayout(this.grid, uniqueFenstername);

            dataViewDefaultState = this.grid.DataView;

            string title = TitleSearch();

            // Settings are found by the title cut at the first " - ", so windows that differ only
            // after that suffix share one entry.
            EinstellungenTabellenfenster einstellungenTabellenfenster = Program.Settings.Tabellenfenster.Find(f => f.Title == title);

            mnuTabelle.Visible = Program.Settings.FrmViewerMain.ShowMenueAktion;

            if (einstellungenTabellenfenster != null)
            {
                // Window size is restored whenever an entry exists, even if the column settings
                // are rejected below.
                this.Height = einstellungenTabellenfenster.Height;
                this.Width = einstellungenTabellenfenster.Width;


                bool einstellungVerwendenBoo = true;
                //Wenn in der ini-Datei Spalten enthalten sind, die es so in der Ansicht der Tabelle nicht gibt, dann alle ini-Einstellungen für die Tabellenspalten deactivieren.
                foreach (C1DisplayColumn boundColumn in this.grid.Splits[0].DisplayColumns)
                {
                    bool nameInIniDateiGefundenBoo = false;
                    foreach (EinstellungenTabellenfensterTabellenspalte spaltenEinstellungenObj in einstellungenTabellenfenster.Tabellenspalte)
                    {
                        if (boundColumn.DataColumn.DataField.Equals(spaltenEinstellungenObj.Name))
                        {
                            nameInIniDateiGefundenBoo = true;
                            break;
                        }
                    }

                    if (!nameInIniDateiGefundenBoo)
                    {
                        einstellungVerwendenBoo = false;
                        break;
                    }
                }

                // Spaltenbreiten und Spaltenreihenfolge aus der ini-Datei gewinnen, falls Einstellungen korrekt.
                if (einstellungVerwendenBoo && doSetColPropFromEinstellungen)
                {
                    // Sorting by stored index lets each column be moved into place from left to
                    // right, so later inserts do not shift columns that were already placed.
                    einstellungenTabellenfenster.Tabellenspalte.Sort(EinstellungenTabellenfensterTabellenspalte.CompareSpaltenindex);

                    foreach (EinstellungenTabellenfensterTabellenspalte spaltenEinstellungen in einstellungenTabellenfenster.Tabellenspalte)
                    {
                        // Counts the position of the matching column as the grid's current columns
                        // are walked.
                        int gridSpaltenindex = 0;

                        foreach (C1DisplayColumn boundColumn in grid.Splits[0].DisplayColumns)
                        {
                            if (boundColumn.DataColumn.DataField.Equals(spaltenEinstellungen.Name))
                            {
                                // Spaltenbreite einstellen
                                if (spaltenEinstellungen.Spaltenbreite > 0)  // Wenn die Breite = 0, soll die Spalte nicht angezeigt werden.
                                {
                                    boundColumn.Visible = true;

                                    boundColumn.Width = spaltenEinstellungen.Spaltenbreite; ;
                                }
                                else
                                {
                                    boundColumn.Visible = false;
                                }

                                // Example: grid A,B,C with stored C:0, A:1, B:2. C is found at 2
                                // and moved to 0, giving C,A,B; then A is found at 1 and B at 2,
                                // both in place, so nothing more moves. An index beyond the column
                                // count leaves the column where it is.
                                if (spaltenEinstellungen.Spaltenindex == gridSpaltenindex ||
                                    (spaltenEinstellungen.Spaltenindex >= this.grid.Splits[0].DisplayColumns.Count))
                                    // Nichts machen, wenn die Spaltenreihenfolge ok ist oder die Spalte am Ende im grid liegt.
                                    break;

                                // Spaltenposition einstellen
                                C1DisplayColumn zuVerschiebendesDisplayColumn = this.grid.Splits[0].DisplayColumns[boundColumn.DataColumn];

                                // The column is removed from its current position before it is
                                // inserted at the stored index, so it is never in the collection
                                // twice.
                                grid.Splits[0].DisplayColumns.RemoveAt(gridSpaltenindex);

                                grid.Splits[0].DisplayColumns.Insert(spaltenEinstellungen.Spaltenindex, zuVerschiebendesDisplayColumn);

                                break;
                            }
                            gridSpaltenindex++;
                        }
                    }
                }
            }

            // Button and menu states depend on the displayed data, so they are set only after
            // display and layout restore.
            tableManager.SetFunctionsEnabled();

            this.SetCaption();

            Program.MainForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Virtual hooks that delegate to the manager's general versions so derived windows can
        /// replace them.
        /// </summary>
        public virtual void SetWeitereGridDisplayColumnsEigenschaften()
        {
            tableManager.SetWeitereGridDisplayColumnsEigenschaftenAllgemein();
        }

        public virtual void FillDataTable()
        {
            tableManager.FillDataTableAllgemein();
        }

        protected virtual void ResetGridLayout()
        {
            tableManager.ResetGridLayoutAllgemein();
        }

        /// <summary>
        /// Cuts the title at the first " - ", e.g. "Netz - E10" becomes "Netz" and "A - B - C"
        /// becomes "A"; a title without it is returned unchanged.
        /// </summary>
        private string TitleSearch()
        {
            string title = this.Text;
            // Title muss unique sein, dann " - E10" aus Title löschen
            if (title.Contains(" - "))
            {
                title = title.Substring(0, title.IndexOf(" - "));
            }
            return title;
        }

        private void mnuFormular_Click(object sender, EventArgs e)
        {
            // The menu item has CheckOnClick, so Checked has already toggled when this runs.
            tableManager.ChangeGridView();
        }

        private void btnFormularansicht_Click(object sender, EventArgs e)
        {
            // The toolbar button has no check state of its own, so it flips the menu item; that
            // raises CheckedChanged, which updates the tooltip before the view switch.
            this.mnuFormular.Checked = !this.mnuFormular.Checked; //für ToolTipText-Anpassung nach Checked-Änderung
            tableManager.ChangeGridView();
        }

        /// <summary>
        /// The print, compare, export, copy, reset and filter toolbar buttons share these menu
        /// handlers.
        /// </summary>
        private void mnuPrint_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // The report form gets the grid itself and the window title; it is shown without
            // waiting, so the wait cursor only covers its creation.
            FrmShowReportTable frmShowReport = new FrmShowReportTable(grid, this.Text);
            frmShowReport.Show();

            this.Cursor = Cursors.Default;
        }

        private void mnuCSVExport_Click(object sender, EventArgs e)
        {
            // The suggested file name is the table name plus ".txt"; nothing is written if the
            // dialog is cancelled.
            saveFileDialog1.FileName = table.TableName + ".txt";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                CSVWriter csvwriter = new CSVWriter(saveFileDialog1.FileName);
                // Exports the complete table, while the second export below writes the data as it
                // appears in the grid.
                tableManager.CSVExportKomplett(csvwriter, true);
                csvwriter.Close();
            }
        }


        private void mnuCSVExport2_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = table.TableName + ".txt";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                CSVWriter csvwriter = new CSVWriter(saveFileDialog1.FileName);
                tableManager.CSVExportWieAnsicht(csvwriter, true);
                csvwriter.Close();
            }
        }


        #region Closing
        /// <summary>
        /// Runs on the finalizer thread during garbage collection and only closes the manager's
        /// reader.
        /// </summary>
        ~UcShowTable()
        {
            if (tableManager != null)
            {
                tableManager.CloseReader();
            }
        }


        public override void Close()
        {
            try
            {
                // Uses the same shortened title as Load so both find the same settings entry.
                string title = TitleSearch();

                EinstellungenTabellenfenster einstellungenTabellenfenster = Program.Settings.Tabellenfenster.Find(f => f.Title == title);

                // A missing entry is created and added even when form view is on and no columns
                // are written.
                if (einstellungenTabellenfenster == null)
                {
                    einstellungenTabellenfenster = new EinstellungenTabellenfenster();

                    einstellungenTabellenfenster.Title = title;
                    Program.Settings.Tabellenfenster.Add(einstellungenTabellenfenster);
                }

                if (!mnuFormular.Checked)
                {
                    // Spaltenbreiten und Spaltenreihenfolge in die Ini-Datei schreiben
                    // Spaltenbreiten müssen nicht in die Ini-Datei geschrieben werden,
                    // falls Formularansicht eingeschaltet ist. Außerdem gibt es den Fehler
                    // "Index und Länge müssen sich auf eine Stelle im Array beziehen" bei
                    // Explosion oder Implosion

                    int gridSpaltenindex = 0;

                    // Stored index is the column's position among all display columns, hidden ones
                    // included, which is what Load expects when it moves columns back.
                    foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn boundColumn in grid.Splits[0].DisplayColumns)
                    {
                        EinstellungenTabellenfensterTabellenspalte einstellungenTabellenfensterTabellenspalte = null;
                        // Passende Einstellung für jede Spalte der Tabelle suchen
                        bool einstellungenFuerDieseSpalteGefundenBoo = false;
                        foreach (EinstellungenTabellenfensterTabellenspalte spaltenEinstellung in einstellungenTabellenfenster.Tabellenspalte)
                        {
                            if (spaltenEinstellung.Name.Equals(boundColumn.DataColumn.DataField))
                            {
                                einstellungenTabellenfensterTabellenspalte = spaltenEinstellung;
                                einstellungenFuerDieseSpalteGefundenBoo = true;
                                break;
                            }
                        }

                        // Wenn die Einstellungen für die Spalte in der ini nicht vorhanden sind, die Einstellungen anlegen.
                        if (!einstellungenFuerDieseSpalteGefundenBoo)
                        {
                            einstellungenTabellenfensterTabellenspalte = new EinstellungenTabellenfensterTabellenspalte();

                            einstellungenTabellenfensterTabellenspalte.Name = boundColumn.DataColumn.DataField;

                            einstellungenTabellenfenster.Tabellenspalte.Add(einstellungenTabellenfensterTabellenspalte);
                        }

                        // Hidden columns are stored with width 0, which Load reads back as hidden.
                        if (boundColumn.Visible)
                        {
                            einstellungenTabellenfensterTabellenspalte.Spaltenbreite = boundColumn.Width;
                        }
                        else
                        {
                            einstellungenTabellenfensterTabellenspalte.Spaltenbreite = 0;
                        }
                        einstellungenTabellenfensterTabellenspalte.Spaltenindex = gridSpaltenindex++;
                    }
                }
            }

            catch (Exception ex)
            {
                // Errors while saving settings are shown and logged, but closing goes on: the
                // layout is still deleted and the base Close still runs.
                MessageBox.Show(ex.Message);
                Logger.Log.Message(ex);
            }

            HelperClassGeneral.DeleteFileGridLayout(uniqueFenstername);
            
            base.Close();
        }
        #endregion
        
        private void mnuHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Evdania.Viewer.Properties.Resources.HelpFile, HelpNavigator.TopicId, helpId);
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            // The three copy handlers differ only in kind: the whole table, the rows and columns
            // as seen, or the selected cells.
            tableManager.CopyIntoClipboard(MyCopyTableKind.All);
        }

        private void mnuCopy2_Click(object sender, EventArgs e)
        {
            tableManager.CopyIntoClipboard(MyCopyTableKind.AsSeen);
        }

        private void grid_FilterChange(object sender, EventArgs e)
        {
            // The manager handles grid filter changes.
            tableManager.DoGridFilterChanged();
        }

        private void mnuFormular_CheckedChanged(object sender, EventArgs e)
        {
            tableManager.SetFormularansichtImageTooltip();
        }

        private void mnuResetAnsicht_Click(object sender, EventArgs e)
        {
            // Calls the manager directly, so an override of ResetGridLayout does not affect this
            // menu item or its toolbar button.
            tableManager.ResetGridLayoutAllgemein();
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
            // Depends on selection being set; the Selection setter disables this action when it is
            // null.
            selection.FilterTabelle();
            // The footer is refreshed after filtering through the virtual method, so a derived
            // class's version is used.
            this.SetTabellenfussInfos();
        }

        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            // Button states are refreshed whenever the mouse enters the toolbar, moves over the
            // grid or the action menu opens, so they are current before any click.
            tableManager.SetFunctionsEnabled();
        }

        public virtual void SetTabellenfussInfos()
        {
            tableManager.SetTabellenfussInfosAllgemein();
        }

        #region KopierenAuswahl

        private void mnuCopySelectedCells_Click(object sender, EventArgs e)
        {
            tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);
        }


        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the selected cells like the menu item and sets a flag for the KeyPress
            // that follows.
            if (e.Control && e.KeyCode == Keys.C)
            {
                tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);
                is_CtrlC_On = true;
            }
        }


        /// <summary>
        /// Set by the Ctrl+C KeyDown and cleared by the next KeyPress.
        /// </summary>
        private bool is_CtrlC_On = false;
        private void grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (is_CtrlC_On)
            {
                // Marks the character event from Ctrl+C as handled so the grid does not also
                // process it, then clears the flag so later keys pass through.
                e.Handled = true;
                is_CtrlC_On = false;
            }
        }


        #endregion

        #region Filter entfernen und auf Auswahl selektieren

        private void mnuFilterEntfernen_Click(object sender, EventArgs e)
        {
            // Removing the filter and selecting by the current choice are both left to the
            // manager.
            tableManager.ExecuteFilterEntfernen();
        }

        private void mnuAufAuswahlSelektieren_Click(object sender, EventArgs e)
        {
            tableManager.ExecuteAufAuswahlSelektieren();
        }

        #endregion

        private void grid_MouseMove(object sender, MouseEventArgs e)
        {
            tableManager.SetFunctionsEnabled();
        }


        private void aktionToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            tableManager.SetFunctionsEnabled();
        }
    }
}
