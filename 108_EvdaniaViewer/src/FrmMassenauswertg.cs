/*
 * Runs one set of SQL queries against many database files found under a folder and collects one
 * result row per file. On load it reads the application's *view.config.xml files into a dictionary
 * of column definitions and offers each one as a type in the combo box. Choosing a type and a
 * folder scans the folder tree for files with the given extension whose program info matches that
 * type. btnOk_Click then combines the configured columns with the extra element values from
 * FrmMassenauswertgErw, queries every file, merges the column visibility back into the loaded
 * config XML and hands both table and XML to FrmShowTable. The shared directDB object is opened
 * and closed around each file access, and the last-used folder is kept in the program settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1TrueDBGrid;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Viewer.Viewer;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using Evdania.Viewer.Properties;
using System.Linq;

namespace Evdania.Viewer
{
    /// <summary>
    /// Formular für Massenauswertungen.
    /// </summary>
    public class FrmMassenauswertg : FrmStandardFensterBasis
    {
        #region Konstanten

        #region interne Konstantendefinitionen

        /// <summary>
        /// Names of the fixed columns without SQL that AddConfigFileToDict puts at the front of
        /// every definition; btnOk_Click fills the first three from the file itself, while
        /// StrInformation only receives an error message.
        /// </summary>
        internal const string StrDateiname = "Dateiname";
        internal const string StrRelDateipfad = "RelDateipfad";
        private const string StrErstelldatum = "Erstelldatum";
        private const string StrInformation = "Information";

        /// <summary>
        /// Anzahl von Ergebnisspalten, ab der eine Warnung angezeigt wird.
        /// </summary>
        internal const int AnzahlTabellenspaltenWarnung = 100;

        /// <summary>
        /// Maximale Anzahl von Ergebnisspalten für die Ergebnistabelle.
        /// </summary>
        internal const int AnzahlTabellenspaltenMax = 500;
        #endregion interne Konstantendefinitionen

        #endregion Konstanten

        #region Private Felder
        /// <summary>
        /// Result of the last run, one row per existing database file and one column per combined
        /// column definition; it is rebuilt on each OK click.
        /// </summary>
        private DataTable tableMassenauswertg;
        /// <summary>
        /// Cached definition for the selected config file; its ViewdefinitionSpalte objects are the
        /// ones stored in dicMassAuswDefInConfigFiles, so Visible changes made in btnOk_Click are
        /// kept for later runs in this dialog.
        /// </summary>
        private Viewdefinition currentViewDef;
        /// <summary>
        /// Extra element-value columns chosen in FrmMassenauswertgErw; the same list instance is
        /// passed to that dialog and appended after the configured columns in each run.
        /// </summary>
        private List<ViewdefinitionSpalte> listElementwerte;
        /// <summary>
        /// Data source of the grid listing the chosen element values; rebuilt from listElementwerte
        /// after the extended dialog closes.
        /// </summary>
        private DataTable tableElemwerte;
        /// <summary>
        /// Key into dicMassAuswDefInConfigFiles for the selected type; FileInfo compares by
        /// reference, so only an instance taken from the dictionary's own keys finds its entry.
        /// </summary>
        private FileInfo currentConfigFile;
        /// <summary>
        /// Definition per config file, built in AddConfigFileToDict; only files with at least one
        /// Massenauswertung/Spalte node that load without an exception get an entry.
        /// </summary>
        private Dictionary<FileInfo, Viewdefinition> dicMassAuswDefInConfigFiles;
        /// <summary>
        /// Upper-case extension without dot used by the last scan, e.g. '.db' becomes 'DB';
        /// tbDateiExtension_Leave compares against it to avoid rescanning.
        /// </summary>
        private string dateiExtension;
        /// <summary>
        /// Files found by the last scan, in list-box order: matching files plus files that could
        /// not be opened.
        /// </summary>
        private List<FileInfo> listDBFiles;
        /// <summary>
        /// Connection object shared by scan, run and view deletion; each use opens one file and
        /// closes it in a finally block before the next file is opened.
        /// </summary>
        private DirectDatabase directDB;
        /// <summary>
        /// Positions in listDBFiles of files whose opening or program-info read threw; the list box
        /// marks these with ' (*)'.
        /// </summary>
        private List<int> idxDBsProbl;
        /// <summary>
        /// Designer height of the form, the base to which SetGridSelektierteElemWerteVisible adds
        /// the grid height.
        /// </summary>
        private int formHeightStandard;

        /// <summary>
        /// Merkt sich den Pfad des vorherigen Projektverzeichnisses.
        /// </summary>
        private string vorherigesVerzeichnis;
        #endregion


        #region Konstruktoren

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FrmMassenauswertg" />-Klasse.
        /// </summary>
        public FrmMassenauswertg()
        {
            InitializeComponent();
            // Taken right after InitializeComponent, so it holds the designer height before any
            // grid resize.
            this.formHeightStandard = this.Height;

            // The button is shown only when HelperClassGeneral.HE7intern() returns true; its
            // enabled state then follows the scan result.
            this.btnDelViews.Visible = HelperClassGeneral.HE7intern();
        }
        #endregion

        #region Ereignishandler

        #region Control-Events

        private void FrmMassenauswertg_Load(object sender, EventArgs e)
        {
            // The shared objects must exist before the SelectedIndex change below, because that
            // raises cbDBTyp_SelectedIndexChanged, which reads the dictionary and scans the
            // folder.
            this.directDB = new DirectDatabase();
            this.dicMassAuswDefInConfigFiles = new Dictionary<FileInfo, Viewdefinition>();
            this.listElementwerte = new List<ViewdefinitionSpalte>();
            this.tableElemwerte = new DataTable();
            FrmMassenauswertgErw.InitGridSelektierteElemWerte(this.tableElemwerte, this.grid);

            Program.MainForm.Cursor = Cursors.WaitCursor;
            try
            {
                DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                // Config files are searched only in the application base directory, not in
                // subfolders, and names containing 'Default' are skipped.
                FileInfo[] filewindowConfig = di.GetFiles("*view.config.xml");
                for (int i = 0; i < filewindowConfig.Length; i++)
                {
                    if (!filewindowConfig[i].Name.Contains("Default"))
                    {
                        this.AddConfigFileToDict(filewindowConfig[i]);
                    }
                }
                if (this.dicMassAuswDefInConfigFiles.Count > 0)
                {
                    string[] itemText;
                    foreach (FileInfo configFile in this.dicMassAuswDefInConfigFiles.Keys)
                    {
                        // The combo text is the file name up to the first dot, e.g.
                        // 'Abc.view.config.xml' gives 'Abc'; cbDBTyp_SelectedIndexChanged maps it
                        // back to a file by name prefix.
                        itemText = configFile.Name.Split('.');
                        if (itemText != null && itemText.Length > 0)
                            this.cbDBTyp.Items.Add(itemText[0]);
                    }
                }
                if (this.cbDBTyp.Items.Count > 0)
                {
                    // Selecting index 0 raises SelectedIndexChanged, which loads the output
                    // columns of the first type and scans the current folder.
                    this.cbDBTyp.SelectedIndex = 0;
                    this.cbDBTyp.Enabled = true;
                    this.tbDirectory.Enabled = true;
                }
                else
                {
                    // Without any usable config file neither a type nor a folder can be chosen.
                    this.cbDBTyp.Enabled = false;
                    this.tbDirectory.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // A failure while reading the configs is only logged; the dialog still opens with
                // whatever entries were added before it.
                Logger.Log.Message(ex);
            }

            // Run once at load so btnVorherigesVerz can offer the folder stored in the settings
            // before this dialog opened.
            this.RememberLetztesVerzeichnis();
            this.UpdateButtonLetztesVerzeichnis();

            Program.MainForm.Cursor = Cursors.Default;

            // Hides the element-value grid while no extra values are chosen.
            this.SetGridSelektierteElemWerteVisible();
        }

        /// <summary>
        /// Shows label and grid only when tableElemwerte has rows and then sets the height to
        /// formHeightStandard plus 106, e.g. 400 becomes 506; without rows it returns to
        /// formHeightStandard, so repeated calls never add up.
        /// </summary>
        private void SetGridSelektierteElemWerteVisible()
        {
            bool visible = this.tableElemwerte.Rows.Count > 0;
            this.lbZusaetzlElemWerte.Visible = visible;
            this.grid.Visible = visible;

            if (visible)
            {
                int additionalHeight = 106; // für Grid Nr Elemente
                this.Height = this.formHeightStandard + additionalHeight;
            }
            else
            {
                this.Height = this.formHeightStandard;
            }
        }

        /// <summary>
        /// Runs the evaluation: checks the column limit, builds typed columns, fills one row per
        /// file, merges visibility into the config XML and opens the result window.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing is evaluated until a scan has found at least one file.
            if (this.listDBFiles == null || this.listDBFiles.Count < 1)
                return;

            // Viewdefinitionsspalten um selektierte Elementwerte erweitern
            List<ViewdefinitionSpalte> allMassAuswDefVisibleSpalten = new List<ViewdefinitionSpalte>();
            // Configured columns come first in config order, then the extra element values; this
            // order becomes the column order of the result table.
            allMassAuswDefVisibleSpalten.AddRange(this.currentViewDef.Massenauswertung);
            allMassAuswDefVisibleSpalten.AddRange(this.listElementwerte);

            // Counts the checked list entries plus the element values, e.g. 12 checked and 490
            // extra give 502, which exceeds 500 and stops here before any file is opened.
            int anzErgebnisSpalten = this.GetAnzahlErgebnisSpalten();
            if (anzErgebnisSpalten > AnzahlTabellenspaltenMax)
            {
                MessageBox.Show(Resources.Massendaten_AbbruchZuVieleErgspalten + "\n" +
                                String.Format(@"(Die Ergebnistabelle würde {0} Spalten enthalten.)",
                                              anzErgebnisSpalten.ToString("N00")) + "\n\n" +
                                Resources.Massendaten_EmpfehlungVergleichstabelle,
                                Resources.Fehler,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            this.progressBar1.Minimum = 0;
            // One step for the columns, one per file and one for the XML merge; with 10 files the
            // maximum is 12 while the bar starts at 1, so 1 + 1 + 10 + 1 would reach 13, which the
            // guarded increments keep from exceeding.
            this.progressBar1.Maximum = this.listDBFiles.Count + 2;
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 1;

            // Views need rebuilding in every file only when an extra element value reads from a
            // view column; lbHinweis uses the same test.
            bool reCreateViews = false;
            foreach (ViewdefinitionSpalte massAuswtg in this.listElementwerte)
            {
                if (massAuswtg.IsViewSpalte)
                {
                    reCreateViews = true;
                    break;
                }
            }

            Viewdefinition viewDef = null;
            Exception exceptionInOpenConfigFile = null;
            // A separate definition is loaded from the config file only for creating views and
            // indexes; that step runs only when viewDef is not null.
            Viewdefinition.LoadFromFile(this.currentConfigFile.FullName, out viewDef, out exceptionInOpenConfigFile);
            try
            {
                this.tableMassenauswertg = new DataTable();
                this.tableMassenauswertg.TableName = Resources.Massenauswertung;

                // 0.) DataTable um Spalten für zusätzliche Attribute ergänzen
                if (this.currentConfigFile != null && File.Exists(this.currentConfigFile.FullName)
                    && this.dicMassAuswDefInConfigFiles.TryGetValue(this.currentConfigFile, out this.currentViewDef))
                {
                    // One nullable column per definition, named by Name; DataColumnCollection
                    // rejects a second column with the same name, which ends the run in the outer
                    // catch. The TryGetValue above also re-reads currentViewDef from the
                    // dictionary.
                    foreach (ViewdefinitionSpalte massAuswtg in allMassAuswDefVisibleSpalten)
                    {
                        DataColumn newDC = new DataColumn();
                        newDC.AllowDBNull = true;
                        newDC.ColumnName = massAuswtg.Name;
                        this.tableMassenauswertg.Columns.Add(newDC);
                    }
                }
                if (this.progressBar1.Value < this.progressBar1.Maximum)
                    this.progressBar1.Value += 1;


                // 0a.) sichtbare Ergebnisattribute der ViewDefinitionen entsprechend der
                //     Auswahl für die Massenauswertung anpassen
                foreach (ListViewItem itemErw in this.listViewAusgabewerte.Items)
                {
                    // Matches by DisplayName and stops at the first hit; since configured columns
                    // come first, an element value with the same display name is never the one
                    // matched.
                    foreach (ViewdefinitionSpalte viewDefAusgabeattr in allMassAuswDefVisibleSpalten)
                    {
                        if (viewDefAusgabeattr.DisplayName.Equals(itemErw.Text))
                        {
                            // This writes into the cached definition objects, so the choice is
                            // kept when the dialog runs again.
                            viewDefAusgabeattr.Visible = itemErw.Checked;
                            break;
                        }
                    }
                }
                // The info column starts each run hidden; the first file that fails makes it
                // visible.
                this.SetInfoSpalteVisibility(false);

                // 1.) aus allen selektierten Datenbanken die entsprechenden Werte holen
                int counter = 1;
                foreach (FileInfo fi in this.listDBFiles)
                {
                    if (this.progressBar1.Value < this.progressBar1.Maximum)
                        this.progressBar1.Value += 1;
                    if (fi.Exists)
                    {
                        // Column types are set from the first existing file only, before any row
                        // exists; counter-- undoes the increment when that file throws.
                        if (counter++ < 2 && this.tableMassenauswertg.Rows.Count == 0)
                        {
                            // Die Datentypen der Ergebnisspalten werden anhand der ersten lesbaren Datenbank bestimmt.
                            try
                            {
                                this.directDB.Open(fi.FullName);
                                foreach (ViewdefinitionSpalte viewdefSpalte in allMassAuswDefVisibleSpalten)
                                {
                                    if (viewdefSpalte.Visible && viewdefSpalte.SQL != null && viewdefSpalte.SQL.Length > 0)
                                    {
                                        if (viewdefSpalte.IsViewSpalte && viewDef != null)
                                        {
                                            // Views are created before the query that needs them;
                                            // with several view columns this runs once per column.
                                            Create_ViewsAndIndicies(this.directDB, viewDef);
                                        }
                                        DbDataReader reader = this.directDB.ReadSelect(viewdefSpalte.SQL);
                                        while (reader.Read())
                                        {
                                            // Each row read overwrites the type with that of the
                                            // first result field; the typed columns make the
                                            // string values assigned later convert on assignment.
                                            this.tableMassenauswertg.Columns[viewdefSpalte.Name].DataType = reader.GetFieldType(0);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Tritt auf wenn die Ergebnisdatenbank keine Ergebnisse enthält.
                                // Diese wird ignoriert. Dazu den counter = counter -1 in der Exceptionbehandlung
                                Logger.Log.Message(ex);
                                counter--;
                            }
                            finally
                            {
                                this.directDB.Close();
                            }
                        }
                        // A row is built and added for each existing file even when reading it
                        // fails; files that no longer exist get no row.
                        DataRow newRow = this.tableMassenauswertg.NewRow();

                        // Fülle Zeile für Dateneinträge ohne SQL
                        foreach (ViewdefinitionSpalte viewdefSpalte in allMassAuswDefVisibleSpalten)
                        {
                            if (viewdefSpalte.Visible && (viewdefSpalte.SQL == null || viewdefSpalte.SQL.Length == 0))
                            {

                                switch (viewdefSpalte.Name)
                                {
                                    case StrDateiname:
                                        newRow[viewdefSpalte.Name] = fi.Name;
                                        break;
                                    case StrRelDateipfad:
                                        // Cuts the typed folder from the file's directory, e.g.
                                        // folder 'C:\Daten' and directory 'C:\Daten\A\B' give
                                        // '\A\B'; a file directly in the folder gives an empty
                                        // string.
                                        string strRelPath = fi.DirectoryName.Substring(this.tbDirectory.Text.Length, fi.DirectoryName.Length - this.tbDirectory.Text.Length);
                                        newRow[viewdefSpalte.Name] = strRelPath;
                                        break;
                                    case StrErstelldatum:
                                        // StrInformation has no case here and stays empty unless
                                        // reading the file fails.
                                        newRow[viewdefSpalte.Name] = fi.CreationTime;
                                        break;
                                }
                            }
                        }


                        // (2.) Daten einer Datenbank in einer Zeile ablegen.
                        try
                        {
                            this.directDB.Open(fi.FullName);

                            // Views are rebuilt in each file before its queries when any extra
                            // value uses a view column.
                            if (reCreateViews && viewDef != null)
                            {
                                Create_ViewsAndIndicies(this.directDB, viewDef);
                            }
                            foreach (ViewdefinitionSpalte viewdefSpalte in allMassAuswDefVisibleSpalten)
                            {
                                if (viewdefSpalte.Visible && viewdefSpalte.SQL != null && viewdefSpalte.SQL.Length > 0)
                                {
                                    DbDataReader reader = this.directDB.ReadSelect(viewdefSpalte.SQL);
                                    if (reader != null)
                                    {
                                        object wert = null;
                                        while (reader.Read())
                                        {
                                            // Only the first field is read, as a string, and with
                                            // several rows the last one wins.
                                            wert = reader.GetString(0);
                                        }

                                        // An empty or missing result leaves the cell DBNull.
                                        if (wert != null && wert.ToString().Length > 0)
                                            newRow[viewdefSpalte.Name] = wert;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Message(ex);
                            // The message goes into the info column with CR-LF replaced by spaces
                            // so it stays on one line; values already set in this row are kept.
                            string infoText = ex.Message;
                            if (infoText.Contains("\r\n"))
                                infoText = infoText.Replace("\r\n", " ");

                            newRow[StrInformation] = infoText;
                            this.SetInfoSpalteVisibility(true);
                        }
                        finally
                        {
                            this.directDB.Close();
                        }
                        this.tableMassenauswertg.Rows.Add(newRow);
                    }
                }

                XmlDocument docConfigDefaultFile = new XmlDocument();
                // The config file is read again as raw XML, apart from the cached definition, so
                // the visible flags can be written into it.
                XmlReader xmlReaderConfigDefaultFile = XmlReader.Create(this.currentConfigFile.FullName);
                XmlNode massAuswtgNode = null;
                if (xmlReaderConfigDefaultFile != null)
                {
                    docConfigDefaultFile.Load(xmlReaderConfigDefaultFile);
                    XmlNode viewdefinitionNode = docConfigDefaultFile.SelectSingleNode("/Viewdefinition");
                    foreach (XmlNode includeNode in docConfigDefaultFile.SelectNodes("/Viewdefinition/Include"))
                    {
                        // Each Include node's text names a further XML document whose top-level
                        // children are copied under the root before Massenauswertung is looked up.
                        XmlDocument docInclude = Datenbank.OpenXML(includeNode.InnerText, true);
                        foreach (XmlNode childNodeInclude in docInclude.DocumentElement.ChildNodes)
                        {
                            XmlNode importNode = docConfigDefaultFile.ImportNode(childNodeInclude, true);
                            viewdefinitionNode.AppendChild(importNode);
                        }
                    }
                    massAuswtgNode = docConfigDefaultFile.SelectSingleNode("/Viewdefinition/Massenauswertung");
                }

                // Remembered before inserting, so new nodes go in front of the original first
                // entry in their own order, e.g. new A and B before X give A, B, X.
                XmlNode firstMassAuswtgAttrNode = massAuswtgNode.FirstChild;

                // 1.1 Update oder einfügen der Attribute in die Konfigurationsdatei.
                foreach (ViewdefinitionSpalte viewSpalte in allMassAuswDefVisibleSpalten)
                {
                    bool isSpalteFoundInDoc = false;
                    foreach (XmlNode massAuswtgChildNode in massAuswtgNode.ChildNodes)
                    {
                        // Entries are matched by their Name attribute; Visible is created if
                        // missing and set to 'True' or 'False', which Boolean.TryParse in
                        // AddConfigFileToDict reads back.
                        if (massAuswtgChildNode.Attributes["Name"].Value.Equals(viewSpalte.Name))
                        {
                            if (massAuswtgChildNode.Attributes["Visible"] == null)
                            {
                                XmlAttribute visibileAtr = docConfigDefaultFile.CreateAttribute("Visible");
                                massAuswtgChildNode.Attributes.Append(visibileAtr);
                            }
                            massAuswtgChildNode.Attributes["Visible"].Value = viewSpalte.Visible.ToString();
                            isSpalteFoundInDoc = true;
                            break;
                        }
                    }
                    if (!isSpalteFoundInDoc)
                    {
                        // Neues node einfügen. Vorher einen Knoten kopieren.
                        string xmlNode = viewSpalte.Serialize();
                        // A column not yet in the XML, such as an extra element value, is
                        // serialized and parsed to obtain its attributes.
                        XmlDocument nodeDoc = new XmlDocument();
                        nodeDoc.LoadXml(xmlNode);
                        XmlNode singleNode = nodeDoc.SelectSingleNode(@"ViewdefinitionSpalte");

                        if (singleNode != null)
                        {
                            // The first existing entry is cloned as a template so the new node has
                            // the same element name as its siblings; its attribute values are
                            // overwritten or added from the serialized column, skipping namespace
                            // declarations.
                            XmlNode newMassAttrNode = massAuswtgNode.FirstChild.Clone();
                            List<string> newMassAttrNodeNames = new List<string>();
                            foreach (XmlAttribute xmlAttr in singleNode.Attributes)
                            {
                                newMassAttrNodeNames.Add(xmlAttr.Name);
                                if (newMassAttrNode.Attributes[xmlAttr.Name] != null)
                                {
                                    newMassAttrNode.Attributes[xmlAttr.Name].Value = xmlAttr.Value;
                                }

                                else
                                {
                                    if (!xmlAttr.Name.StartsWith(@"xmlns:"))
                                    {
                                        XmlAttribute newAttrNode = docConfigDefaultFile.CreateAttribute(xmlAttr.Name);
                                        newAttrNode.Value = xmlAttr.Value;
                                        newMassAttrNode.Attributes.Append(newAttrNode);
                                    }
                                }
                            }

                            // Removes template attributes the serialized column lacks; after a
                            // removal i steps back because the next attribute moves into the freed
                            // index, e.g. with A, B, C and B unknown, C is checked at index 1 once
                            // B is gone.
                            int i = 0;
                            do
                            {
                                XmlAttribute attr = newMassAttrNode.Attributes[i++];
                                if (!newMassAttrNodeNames.Contains(attr.Name))
                                {
                                    newMassAttrNode.Attributes.Remove(attr);
                                    i--;
                                }
                            } while (i < newMassAttrNode.Attributes.Count);

                            massAuswtgNode.InsertBefore(newMassAttrNode, firstMassAuswtgAttrNode);
                        }
                    }

                }

                // The changed XML is only passed to FrmShowTable together with the
                // Massenauswertung node; this method writes nothing to disk.
                if (this.progressBar1.Value < this.progressBar1.Maximum)
                    this.progressBar1.Value += 1;
                string topic = EvdaniaHelpTopicId_HEViewer.MassenauswertungErgebnis;
                // Show opens the result non-modally, so this dialog stays usable while the result
                // window is open.
                FrmShowTable formDisplayViewdefsIndiciesViews = new FrmShowTable(this.tableMassenauswertg, Resources.Massenauswertung,
                                                                                 Resources.Massenauswertung,
                                                                                 docConfigDefaultFile, massAuswtgNode,
                                                                                 false, topic, this.tbDirectory.Text);
                this.progressBar1.Visible = false;
                formDisplayViewdefsIndiciesViews.Show();
            }
            catch (Exception ex)
            {
                // Any error ends the run with only a log entry; the finally block hides the
                // progress bar.
                Logger.Log.Message(ex);
            }
            finally
            {
                this.progressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Counts the checked output columns plus all extra element values regardless of their
        /// Visible flag; btnOk_Click and ValidateSpaltenanzahl compare the sum with the limits.
        /// </summary>
        private int GetAnzahlErgebnisSpalten()
        {
            int anzSpalten = 0;
            foreach (ListViewItem item in this.listViewAusgabewerte.Items)
            {
                if (item.Checked)
                    anzSpalten++;
            }
            anzSpalten += this.listElementwerte.Count;

            return anzSpalten ;
        }

        /// <summary>
        /// Builds the definition for one config file: the four fixed columns first, the info column
        /// hidden, then one column per Massenauswertung/Spalte node in document order; Include
        /// nodes are not followed here.
        /// </summary>
        private void AddConfigFileToDict(FileInfo configFile)
        {
            // ContainsKey compares FileInfo instances by reference, so it only stops the same
            // instance from being added twice.
            if (!this.dicMassAuswDefInConfigFiles.ContainsKey(configFile))
            {
                Viewdefinition viewdef = new Viewdefinition();
                viewdef.Massenauswertung = new List<ViewdefinitionSpalte>();

                ViewdefinitionSpalte viewdefSpalte = new ViewdefinitionSpalte
                                                         {
                                                             Name = StrDateiname,
                                                             DisplayName = Resources.Dateiname,
                                                             SQL = string.Empty,
                                                             Visible = true
                                                         };
                viewdef.Massenauswertung.Add(viewdefSpalte);

                viewdefSpalte = new ViewdefinitionSpalte
                                    {
                                        Name = StrRelDateipfad,
                                        DisplayName = Resources.RelativerDateipfad,
                                        SQL = string.Empty,
                                        Visible = true
                                    };
                viewdef.Massenauswertung.Add(viewdefSpalte);

                viewdefSpalte = new ViewdefinitionSpalte
                                    {
                                        Name = StrErstelldatum,
                                        DisplayName = Resources.Erstelldatum,
                                        SQL = string.Empty,
                                        Visible = true
                                    };
                viewdef.Massenauswertung.Add(viewdefSpalte);

                viewdefSpalte = new ViewdefinitionSpalte
                                    {
                                        Name = StrInformation,
                                        DisplayName = Resources.Information,
                                        SQL = string.Empty,
                                        Visible = false
                                    };
                viewdef.Massenauswertung.Add(viewdefSpalte);

                bool isMassAuswDefExists = false;
                XmlReader xmlReaderConfigDefaultFile = null;
                XmlDocument docConfigDefaultFile = new XmlDocument();
                try
                {
                    if (File.Exists(configFile.FullName))
                    {
                        xmlReaderConfigDefaultFile = XmlReader.Create(configFile.FullName);
                    }

                    if (xmlReaderConfigDefaultFile != null)
                    {
                        docConfigDefaultFile.Load(xmlReaderConfigDefaultFile);
                        XmlNodeList listMassAuswNodes = docConfigDefaultFile.SelectNodes(@"/Viewdefinition/Massenauswertung/Spalte");
                        if (listMassAuswNodes != null && listMassAuswNodes.Count > 0)
                        {
                            isMassAuswDefExists = true;
                            foreach (XmlNode spalte in listMassAuswNodes)
                            {
                                ViewdefinitionSpalte viewSP = new ViewdefinitionSpalte();
                                // Name, DisplayName and SQL must exist on every Spalte node; a
                                // missing one throws and the catch below leaves the whole file
                                // out.
                                viewSP.Name = spalte.Attributes[@"Name"].Value;
                                viewSP.DisplayName = spalte.Attributes[@"DisplayName"].Value;
                                viewSP.SQL = spalte.Attributes[@"SQL"].Value;
                                if (spalte.Attributes[@"Visible"] != null)
                                {
                                    bool visible = true;
                                    // A Visible value that does not parse leaves the column's own
                                    // default in place.
                                    if (Boolean.TryParse(spalte.Attributes[@"Visible"].Value, out visible))
                                    {
                                        viewSP.Visible = visible;
                                    }
                                }
                                viewdef.Massenauswertung.Add(viewSP);
                            }
                        }

                        // Only files with at least one Spalte node get an entry, so only they
                        // appear in the type combo.
                        if (viewdef.Massenauswertung.Count > 0)
                            if (isMassAuswDefExists)
                                this.dicMassAuswDefInConfigFiles.Add(configFile, viewdef);
                    }
                }
                catch (Exception)
                {
                    // Hier nichts machen sondern nur ignorieren wenn evtl. kein Zugriff auf Eintrag Massenauswertg vorhanden.
                }
                finally
                {
                    // The reader is closed whether or not loading succeeded, which releases the
                    // file.
                    if (xmlReaderConfigDefaultFile != null)
                        xmlReaderConfigDefaultFile.Close();
                }

            }
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.MassenauswertungVorgaben);
        }

        private void btnSelectDirectory_Click(object sender, EventArgs e)
        {
            // The folder dialog starts at the typed folder only if that folder exists.
            if (Directory.Exists(this.tbDirectory.Text.Trim()))
                this.folderBrowserDialog1.SelectedPath = this.tbDirectory.Text.Trim();

            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                // Only a confirmed choice updates the folder and rescans; Cancel keeps the current
                // list.
                this.tbDirectory.Text = this.folderBrowserDialog1.SelectedPath;
                this.FillListDBFiles();
            }
        }

        /// <summary>
        /// Rescans the folder for the selected type and rebuilds listDBFiles, idxDBsProbl and the
        /// list box; it runs on type, folder and extension changes and from the previous-folder
        /// button.
        /// </summary>
        private void FillListDBFiles()
        {
            this.lbAnzFoundDBs.Text = string.Empty;
            this.lbRemark.Visible = false;
            // Results are cleared before the checks below, so an empty or missing folder leaves an
            // empty list, and btnOk_Click then returns at once.
            this.lboxFoundDbs.Items.Clear();
            this.listDBFiles = new List<FileInfo>();
            this.idxDBsProbl = new List<int>();
            string verzFiles = this.tbDirectory.Text.Trim();
            if (verzFiles.Length < 1)       // Eintrag | Suche in Verzeichnis
                return;

            if (!Directory.Exists(verzFiles))
            {
                MessageBox.Show(string.Format(Resources.VerzeichnisNichtGefunden, verzFiles));
                return;
            }
            DirectoryInfo directory = new DirectoryInfo(verzFiles);

            // The extension is upper-cased and reduced to the text after its last dot, e.g. '.db'
            // or 'x.db' both become 'DB', giving the search pattern '*DB'.
            this.dateiExtension = this.tbDateiExtension.Text.ToUpper();
            if (this.dateiExtension.Contains('.'))
            {
                string[] extension = this.dateiExtension.Split('.');
                if (extension != null && extension.Length > 0)
                    this.dateiExtension = extension[extension.Length - 1];
            }

            this.progressBar1.Minimum = 0;
            // Matching files in the folder and all its subfolders are counted in advance so the
            // bar's maximum fits the recursive scan.
            int maximum = directory.GetFiles("*" + this.dateiExtension).Count();

            DirectoryInfo[] dirs = directory.GetDirectories("*", SearchOption.AllDirectories);
            for (int i = 0; i < (dirs.Count()); i++)
            {
                maximum += dirs[i].GetFiles("*" + this.dateiExtension).Count();
            }

            this.progressBar1.Maximum = maximum + 1;
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 1;

            try
            {
                this.FillListDBFilesFromFolder(directory);
                // The label uses the selected type name and a singular text for exactly one file.
                if (this.listDBFiles.Count == 1)
                    this.lbAnzFoundDBs.Text = String.Format(Resources.Massenauswertg_eineDBGefunden, this.cbDBTyp.SelectedItem);
                else
                    this.lbAnzFoundDBs.Text = String.Format(Resources.Massenauswertg_nDBsGefunden, this.listDBFiles.Count.ToString(), this.cbDBTyp.SelectedItem);
                int cntListbox = 0;
                int idx, idy;
                foreach (FileInfo fi in this.listDBFiles)
                {
                    // Entries are '...' plus the path below folderBrowserDialog1.SelectedPath,
                    // e.g. 'C:\Daten\A\x.db' under 'C:\Daten' gives '...\A\x.db';
                    // btnDelViews_Click strips the three dots again.
                    idx = this.folderBrowserDialog1.SelectedPath.Length;
                    idy = fi.FullName.Length - this.folderBrowserDialog1.SelectedPath.Length;
                    // cntListbox walks listDBFiles in order, matching the positions stored in
                    // idxDBsProbl.
                    if (this.idxDBsProbl.Contains(cntListbox++))
                    {
                        this.lboxFoundDbs.Items.Add("..." + fi.FullName.Substring(idx, idy) + " (*)");
                        this.lbRemark.Visible = true;
                    }
                    else
                        this.lboxFoundDbs.Items.Add("..." + fi.FullName.Substring(idx, idy));
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }

            this.progressBar1.Visible = false;
            // The follow-up buttons are enabled only when the scan found at least one file.
            this.btnErweitert.Enabled = this.listDBFiles.Count > 0;
            this.btnOk.Enabled = this.listDBFiles.Count > 0;
            this.btnDelViews.Enabled = this.listDBFiles.Count > 0;

            this.RememberLetztesVerzeichnis();
            this.UpdateButtonLetztesVerzeichnis();
        }

        /// <summary>
        /// Depth-first scan: files of this folder first, then each subfolder recursively, so
        /// listDBFiles follows folder order.
        /// </summary>
        private void FillListDBFilesFromFolder(DirectoryInfo directory)
        {
            int countFiles = directory.GetFiles("*" + this.dateiExtension).Count();
            // Advances the bar by this folder's file count, but only if it stays within the
            // maximum set by FillListDBFiles.
            if (countFiles > 0 && this.progressBar1.Value + countFiles <= this.progressBar1.Maximum)
                this.progressBar1.Value += countFiles;
            FileInfo[] dbFiles = directory.GetFiles("*" + this.dateiExtension);
            for (int i = 0; i < dbFiles.Length; i++)
            {
                try
                {
                    this.directDB.Open(dbFiles[i].FullName);
                    List<EvdaniaProgInfo> infos = this.directDB.GetProgInfos();
                    foreach (EvdaniaProgInfo pi in infos)
                    {
                        // A file belongs to the selected type if any of its program-info entries
                        // names it; other readable files are left out without notice.
                        if (pi.Programm.Equals(this.cbDBTyp.SelectedItem))
                        {
                            this.listDBFiles.Add(dbFiles[i]);
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // A file that cannot be opened or read is still added, and its position is
                    // recorded before adding so position and index agree.
                    this.idxDBsProbl.Add(this.listDBFiles.Count);
                    this.listDBFiles.Add(new FileInfo(dbFiles[i].FullName));
                }
                finally
                {
                    this.directDB.Close();
                }
            }

            DirectoryInfo[] dirs = directory.GetDirectories();
            if (dirs != null && dirs.Length > 0)
            {
                for (int idxDir = 0; idxDir < dirs.Length; idxDir++)
                    this.FillListDBFilesFromFolder(dirs[idxDir]);
            }
        }

        /// <summary>
        /// Maps the chosen type to its config file by name prefix, refills the output list from
        /// that definition and rescans the folder.
        /// </summary>
        private void cbDBTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.currentConfigFile == null || !this.cbDBTyp.SelectedItem.ToString().StartsWith(this.currentConfigFile.Name))
            {
                foreach (FileInfo fi in this.dicMassAuswDefInConfigFiles.Keys)
                {
                    if (fi.Name.StartsWith(this.cbDBTyp.SelectedItem.ToString()))
                    {
                        this.currentConfigFile = fi;
                        break;
                    }
                }

                // The list is refilled on each type change, using the stored Visible flags as
                // check states.
                this.listViewAusgabewerte.Items.Clear();
                ListViewItem item;
                // TryGetValue also sets currentViewDef, which btnOk_Click and
                // SetInfoSpalteVisibility depend on.
                if (this.dicMassAuswDefInConfigFiles.TryGetValue(this.currentConfigFile, out this.currentViewDef))
                {
                    foreach (ViewdefinitionSpalte viewdefSpalte in this.currentViewDef.Massenauswertung)
                    {
                        // Das Info-Attribut wird nicht zur Auswahl angeboten.
                        if (viewdefSpalte.Name.Equals(StrInformation))
                            continue;
                        item = this.listViewAusgabewerte.Items.Add(viewdefSpalte.DisplayName);
                        item.Checked = viewdefSpalte.Visible;
                    }
                }
                this.FillListDBFiles();
            }
        }

        private void tbDateiExtension_Leave(object sender, EventArgs e)
        {
            // Normalizes like FillListDBFiles and rescans only if the result differs from the last
            // scan's extension, e.g. '.db' after 'DB' does nothing.
            string extension = this.tbDateiExtension.Text.ToUpper();
            if (extension.Contains('.'))
            {
                string[] extArray = extension.Split('.');
                if (extArray != null && extArray.Length > 0)
                    extension = extArray[extArray.Length - 1];
            }
            if (this.dateiExtension == null || !extension.ToUpper().Equals(this.dateiExtension.ToUpper()))
                this.FillListDBFiles();
        }

        /// <summary>
        /// Sets Visible on the Information column of the cached definition; btnOk_Click later
        /// writes that flag into the XML as well.
        /// </summary>
        private void SetInfoSpalteVisibility(bool isVisible)
        {
            foreach (ViewdefinitionSpalte viewdefSpalte in this.currentViewDef.Massenauswertung)
            {
                if (viewdefSpalte.Name.Equals(StrInformation))
                {
                    viewdefSpalte.Visible = isVisible;
                    break;
                }
            }
        }

        private void btnAllesAuswaehlen_Click(object sender, EventArgs e)
        {
            // Each change raises ItemChecked, so the column limit is rechecked once per item.
            foreach (ListViewItem item in this.listViewAusgabewerte.Items)
                item.Checked = true;
        }

        private void btnAuswahlInvertieren_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listViewAusgabewerte.Items)
                item.Checked = !item.Checked;
        }

        private void btnKeineAuswahl_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.listViewAusgabewerte.Items)
                item.Checked = false;
        }

        /// <summary>
        /// The folder is stored in the settings on any close, including cancel.
        /// </summary>
        private void FrmMassenauswertg_FormClosing(object sender, FormClosingEventArgs e)
        {
            RememberLetztesVerzeichnis();
        }

        private void btnErweitert_Click(object sender, EventArgs e)
        {
            // The list-box texts, including any ' (*)' marks, are passed on exactly as shown.
            List<string> dbsInFolder = new List<string>();
            foreach (string dbName in this.lboxFoundDbs.Items)
            {
                dbsInFolder.Add(dbName);
            }

            // listElementwerte is passed as the same instance; after the modal dialog returns, the
            // grid table is rebuilt from it, so changes made there show up here.
            FrmMassenauswertgErw formErweitert = new FrmMassenauswertgErw(this.currentConfigFile, this.listElementwerte,
                                                                          this.tbDirectory.Text, dbsInFolder);

            formErweitert.ShowDialog();
            FrmMassenauswertgErw.FillGridSelektierteElemWerte(this.tableElemwerte, this.listElementwerte);

            this.SetGridSelektierteElemWerteVisible();

            if (this.tableElemwerte.Rows.Count > 0)
            {
                // Columns are sized to their content only when there is something to show.
                foreach (C1DisplayColumn col in this.grid.Splits[0].DisplayColumns)
                {
                    col.AutoSize();
                }
            }

            // The hint appears when any extra value reads from a view column, the same test that
            // makes btnOk_Click rebuild views in every file.
            List<ViewdefinitionSpalte> viewdefSpaltenVisible = this.listElementwerte.FindAll(delegate(ViewdefinitionSpalte v) { return v.IsViewSpalte; });
            this.lbHinweis.Visible = viewdefSpaltenVisible.Count > 0;

            this.ValidateSpaltenanzahl();
        }

        /// <summary>
        /// Clears both markers, then sets at most one: an error above 500 columns, otherwise a
        /// warning above 100; e.g. 100 shows nothing, 101 a warning and 501 an error.
        /// </summary>
        private void ValidateSpaltenanzahl()
        {
            int anzErgebnisSpalten = this.GetAnzahlErgebnisSpalten();
            this.errorProvider1.SetError(this.grid,"");
            this.warningProvider.SetError(this.grid, "");
            if (anzErgebnisSpalten > FrmMassenauswertg.AnzahlTabellenspaltenMax)
            {
                this.errorProvider1.SetError(this.grid, Resources.Massendaten_AbbruchZuVieleErgspalten);
            }
            else if (anzErgebnisSpalten > FrmMassenauswertg.AnzahlTabellenspaltenWarnung)
            {
                this.warningProvider.SetError(this.grid,Resources.Massendaten_WarnungVieleErgSpalten);
            }
        }

        /// <summary>
        /// Any column left invisible after a resize is set visible again right away.
        /// </summary>
        private void grid_ColResize(object sender, ColResizeEventArgs e)
        {
            // Wenn eine Spalte unsichtbar gemacht wird so darf sie nicht von Benutzer wieder sichtbar gemacht werden.
            if (!e.Column.Visible)
                e.Column.Visible = true;
        }

        /// <summary>
        /// Rescans on every validation of the folder box, even when its text did not change.
        /// </summary>
        private void tbDirectory_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.FillListDBFiles();
        }

        /// <summary>
        /// Captures the stored folder into vorherigesVerzeichnis before storing the current one, so
        /// after scanning 'A' and then 'B' the previous-folder button offers 'A'.
        /// </summary>
        private void RememberLetztesVerzeichnis()
        {
            // Vorheriges Projektverzeichnis merken, bevor das neue gemerkt wird, da das neue in dieser Session genommen werden kann
            if (Program.Settings.Projektverzeichnis != null && Program.Settings.Projektverzeichnis.Pfad != null)
            {
                this.vorherigesVerzeichnis = Program.Settings.Projektverzeichnis.Pfad;
            }

            // Projektverzeichnis aus den Settings geben
            try
            {
                EinstellungenProjektverzeichnis einstProjektverzeichnis = Program.Settings.Projektverzeichnis;
                if (einstProjektverzeichnis == null)
                {
                    // Without stored settings, a new object starting at the user app-data path is
                    // used.
                    einstProjektverzeichnis = new EinstellungenProjektverzeichnis();
                    einstProjektverzeichnis.Pfad = Application.UserAppDataPath;
                }
                // Only an existing folder is stored; an empty or invalid entry leaves the stored
                // path unchanged.
                if (this.tbDirectory.Text.Length > 0 && Directory.Exists(this.tbDirectory.Text.Trim()))
                {
                    einstProjektverzeichnis.Pfad = this.tbDirectory.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Clears the tooltip first, then enables the button and shows the path only when a
        /// previous folder is known.
        /// </summary>
        private void UpdateButtonLetztesVerzeichnis()
        {
            this.toolTip1.SetToolTip(this.btnVorherigesVerz, "");
            this.btnVorherigesVerz.Enabled = !String.IsNullOrEmpty(this.vorherigesVerzeichnis);
            if (this.btnVorherigesVerz.Enabled)
            {
                this.toolTip1.SetToolTip(this.btnVorherigesVerz, Resources.Massenauswertg_LetzesVerz + "\n" + this.vorherigesVerzeichnis);
            }
        }

        private void btnVorherigesVerz_Click(object sender, EventArgs e)
        {
            // Both the text box and the dialog path are set, because FillListDBFiles cuts list
            // entries by the length of the dialog's SelectedPath.
            if (Directory.Exists(this.vorherigesVerzeichnis))
            {
                this.tbDirectory.Text = this.vorherigesVerzeichnis;
                this.folderBrowserDialog1.SelectedPath = this.vorherigesVerzeichnis;
                this.FillListDBFiles();
            }
        }

        /// <summary>
        /// Opens each listed file and calls DeleteAllViews on it with a fresh DirectDatabase;
        /// errors are logged per file and the loop continues.
        /// </summary>
        private void btnDelViews_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            ListBox.ObjectCollection dbs = this.lboxFoundDbs.Items;
            foreach (object file in dbs)
            {
                this.directDB = new DirectDatabase();
                // Strips the '...' prefix added by FillListDBFiles and appends the rest to the
                // folder text; entries marked ' (*)' keep that suffix, so File.Exists fails and
                // they are skipped.
                string dateiname = (file as string).Remove(0, 3);
                try
                {
                    FileInfo fi = new FileInfo(this.tbDirectory.Text + dateiname);
                    // Files are touched only while the selected config file still exists.
                    if (!File.Exists(fi.FullName) || !File.Exists(this.currentConfigFile.FullName))
                        continue;

                    try
                    {
                        this.directDB.Open(fi.FullName);
                        this.directDB.DeleteAllViews();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Message(ex);
                    }
                    finally
                    {
                        this.directDB.Close();
                    }
                }
                catch (ArgumentException ex)
                {
                    // FileInfo throws ArgumentException for an invalid path; the log entry wraps
                    // it together with the full path tried.
                    ArgumentException aex = new ArgumentException(this.tbDirectory.Text + dateiname, ex);
                    Logger.Log.Message(aex);
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Erzeugt die Views und Indizes der Viewdefinition in der geöffneten Datenbank.
        /// </summary>
        internal static void Create_ViewsAndIndicies(DirectDatabase db, Viewdefinition viewDef)
        {
            // Does nothing unless an open database and a definition are given, so callers must
            // open db first.
            if (db == null || !db.IsOpen || viewDef == null)
                return;

            #region Views erzeugen/überschreiben

            List<TypAnsicht> views = viewDef.Ansicht;


            // Ansicht
            int anzAnsichten = views.Count;

            string sql;
            foreach (TypAnsicht viewdefAnsicht in views)
            {
                sql = viewdefAnsicht.SQL;

                try
                {
                    // Each view is created under its upper-cased name; a failure shows a message
                    // box titled with the view name and the next view is still tried. Called from
                    // btnOk_Click, this can repeat once per file.
                    db.CreateView(viewdefAnsicht.Name.ToUpper(), sql);
                    // Aufruf, um die Datenbank zu zwingen, die View aufzulösen:
                    // Hier durch RowCountTable mit dem Tabellennamen.
                    db.RowCountTable(viewdefAnsicht.Name.ToUpper());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, viewdefAnsicht.Name);
                }
            }

            #endregion

            #region Primär-Indizes erzeugen

            // Indexes are created only after all views; without index entries the method ends
            // here.
            List<ViewdefinitionIndex> indicies = viewDef.Index;
            if (indicies == null || indicies.Count == 0)
                return;


            int anzPrimidx = indicies.Count;

            string idxname, tabelle, suchspalten;
            foreach (ViewdefinitionIndex viewdefIndex in indicies)
            {
                // Index name, table and column list are upper-cased like the view names, and
                // errors are reported per index just as for views.
                idxname = viewdefIndex.Name.ToUpper();
                tabelle = viewdefIndex.Tabelle.ToUpper();
                suchspalten = viewdefIndex.Spalten.ToUpper();

                try
                {
                    db.CreateIndex(idxname, tabelle, suchspalten, viewdefIndex.IsPrimaryKey);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, viewdefIndex.Name);
                }
            }

            #endregion
        }

        /// <summary>
        /// Every check change revalidates the column count so the markers on the grid stay current.
        /// </summary>
        private void listViewAusgabewerte_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            this.ValidateSpaltenanzahl();
        }
        #endregion Control-Events

        #endregion Ereignishandler

        #region Überschriebene Methoden

        /// <summary>
        /// Gibt die vom <see cref="T:System.Windows.Forms.Form" /> verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">true, um verwaltete und nicht verwaltete Ressourcen freizugeben; false, um nur nicht verwaltete Ressourcen freizugeben.</param>
        /// <filterpriority>1</filterpriority>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private global::C1.Win.C1Sizer.C1Sizer c1Sizer1;
        /// <summary>
        /// Grid showing the chosen element values from tableElemwerte; it is hidden while that
        /// table is empty.
        /// </summary>
        protected C1.Win.C1TrueDBGrid.C1TrueDBGrid grid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnKeineAuswahl;
        private System.Windows.Forms.Button btnAuswahlInvertieren;
        private System.Windows.Forms.Button btnAllesAuswaehlen;
        private System.Windows.Forms.Label lbRemark;
        private System.Windows.Forms.Label lbAnzFoundDBs;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Checkbox list of the configured output columns; btnOk_Click maps the checks back to
        /// columns by their display text.
        /// </summary>
        private System.Windows.Forms.ListView listViewAusgabewerte;
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Read-only list of found files, each shown as '...' plus its relative path, with ' (*)'
        /// for files that could not be read.
        /// </summary>
        private System.Windows.Forms.ListBox lboxFoundDbs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbZusaetzlElemWerte;
        private System.Windows.Forms.Button btnErweitert;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox tbDateiExtension;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        protected System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnSelectDirectory;
        /// <summary>
        /// Root folder of the scan; its text length is used to cut relative paths for the result
        /// rows and view deletion.
        /// </summary>
        private System.Windows.Forms.TextBox tbDirectory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbDBTyp;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnVorherigesVerz;
        private System.Windows.Forms.Button btnDelViews;
        private System.Windows.Forms.Label lbHinweis;
        /// <summary>
        /// Error marker for more than 500 result columns; warningProvider carries the marker for
        /// more than 100.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ErrorProvider warningProvider;


        /// <summary>
        /// Inhalt der Methode <see cref="M:InitializeComponent"/> mit dem Code-Editor ändern.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMassenauswertg));
            this.c1Sizer1 = new global::C1.Win.C1Sizer.C1Sizer();
            this.lbHinweis = new System.Windows.Forms.Label();
            this.btnDelViews = new System.Windows.Forms.Button();
            this.btnVorherigesVerz = new System.Windows.Forms.Button();
            this.grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeineAuswahl = new System.Windows.Forms.Button();
            this.btnAuswahlInvertieren = new System.Windows.Forms.Button();
            this.btnAllesAuswaehlen = new System.Windows.Forms.Button();
            this.lbRemark = new System.Windows.Forms.Label();
            this.lbAnzFoundDBs = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.listViewAusgabewerte = new System.Windows.Forms.ListView();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lboxFoundDbs = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbZusaetzlElemWerte = new System.Windows.Forms.Label();
            this.btnErweitert = new System.Windows.Forms.Button();
            this.tbDateiExtension = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSelectDirectory = new System.Windows.Forms.Button();
            this.tbDirectory = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDBTyp = new System.Windows.Forms.ComboBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Controls.Add(this.lbHinweis);
            this.c1Sizer1.Controls.Add(this.btnDelViews);
            this.c1Sizer1.Controls.Add(this.btnVorherigesVerz);
            this.c1Sizer1.Controls.Add(this.grid);
            this.c1Sizer1.Controls.Add(this.panel1);
            this.c1Sizer1.Controls.Add(this.lbRemark);
            this.c1Sizer1.Controls.Add(this.lbAnzFoundDBs);
            this.c1Sizer1.Controls.Add(this.label4);
            this.c1Sizer1.Controls.Add(this.listViewAusgabewerte);
            this.c1Sizer1.Controls.Add(this.progressBar1);
            this.c1Sizer1.Controls.Add(this.lboxFoundDbs);
            this.c1Sizer1.Controls.Add(this.label1);
            this.c1Sizer1.Controls.Add(this.lbZusaetzlElemWerte);
            this.c1Sizer1.Controls.Add(this.btnErweitert);
            this.c1Sizer1.Controls.Add(this.tbDateiExtension);
            this.c1Sizer1.Controls.Add(this.label3);
            this.c1Sizer1.Controls.Add(this.btnHelp);
            this.c1Sizer1.Controls.Add(this.btnAbort);
            this.c1Sizer1.Controls.Add(this.btnOk);
            this.c1Sizer1.Controls.Add(this.btnSelectDirectory);
            this.c1Sizer1.Controls.Add(this.tbDirectory);
            this.c1Sizer1.Controls.Add(this.label2);
            this.c1Sizer1.Controls.Add(this.cbDBTyp);
            resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
            this.c1Sizer1.GridDefinition = resources.GetString("c1Sizer1.GridDefinition");
            this.c1Sizer1.Name = "c1Sizer1";
            // 
            // lbHinweis
            // 
            resources.ApplyResources(this.lbHinweis, "lbHinweis");
            this.lbHinweis.Name = "lbHinweis";
            // 
            // btnDelViews
            // 
            resources.ApplyResources(this.btnDelViews, "btnDelViews");
            this.btnDelViews.Name = "btnDelViews";
            this.btnDelViews.UseVisualStyleBackColor = true;
            this.btnDelViews.Click += new System.EventHandler(this.btnDelViews_Click);
            // 
            // btnVorherigesVerz
            // 
            resources.ApplyResources(this.btnVorherigesVerz, "btnVorherigesVerz");
            this.btnVorherigesVerz.Name = "btnVorherigesVerz";
            this.btnVorherigesVerz.UseVisualStyleBackColor = true;
            this.btnVorherigesVerz.Click += new System.EventHandler(this.btnVorherigesVerz_Click);
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.Name = "grid";
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75;
            this.grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("grid.PrintInfo.PageSettings")));
            this.grid.VisualStyle = VisualStyle.Office2007Blue;
            this.grid.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.grid_ColResize);
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnKeineAuswahl);
            this.panel1.Controls.Add(this.btnAuswahlInvertieren);
            this.panel1.Controls.Add(this.btnAllesAuswaehlen);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnKeineAuswahl
            // 
            resources.ApplyResources(this.btnKeineAuswahl, "btnKeineAuswahl");
            this.btnKeineAuswahl.Name = "btnKeineAuswahl";
            this.btnKeineAuswahl.UseVisualStyleBackColor = true;
            this.btnKeineAuswahl.Click += new System.EventHandler(this.btnKeineAuswahl_Click);
            // 
            // btnAuswahlInvertieren
            // 
            resources.ApplyResources(this.btnAuswahlInvertieren, "btnAuswahlInvertieren");
            this.btnAuswahlInvertieren.Name = "btnAuswahlInvertieren";
            this.btnAuswahlInvertieren.UseVisualStyleBackColor = true;
            this.btnAuswahlInvertieren.Click += new System.EventHandler(this.btnAuswahlInvertieren_Click);
            // 
            // btnAllesAuswaehlen
            // 
            resources.ApplyResources(this.btnAllesAuswaehlen, "btnAllesAuswaehlen");
            this.btnAllesAuswaehlen.Name = "btnAllesAuswaehlen";
            this.btnAllesAuswaehlen.UseVisualStyleBackColor = true;
            this.btnAllesAuswaehlen.Click += new System.EventHandler(this.btnAllesAuswaehlen_Click);
            // 
            // lbRemark
            // 
            resources.ApplyResources(this.lbRemark, "lbRemark");
            this.lbRemark.Name = "lbRemark";
            // 
            // lbAnzFoundDBs
            // 
            resources.ApplyResources(this.lbAnzFoundDBs, "lbAnzFoundDBs");
            this.lbAnzFoundDBs.Name = "lbAnzFoundDBs";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // listViewAusgabewerte
            // 
            this.listViewAusgabewerte.CheckBoxes = true;
            resources.ApplyResources(this.listViewAusgabewerte, "listViewAusgabewerte");
            this.listViewAusgabewerte.MultiSelect = false;
            this.listViewAusgabewerte.Name = "listViewAusgabewerte";
            this.listViewAusgabewerte.ShowGroups = false;
            this.listViewAusgabewerte.UseCompatibleStateImageBehavior = false;
            this.listViewAusgabewerte.View = System.Windows.Forms.View.List;
            this.listViewAusgabewerte.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewAusgabewerte_ItemChecked);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // lboxFoundDbs
            // 
            resources.ApplyResources(this.lboxFoundDbs, "lboxFoundDbs");
            this.lboxFoundDbs.BackColor = System.Drawing.SystemColors.Control;
            this.lboxFoundDbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lboxFoundDbs.FormattingEnabled = true;
            this.lboxFoundDbs.Name = "lboxFoundDbs";
            this.lboxFoundDbs.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbZusaetzlElemWerte
            // 
            resources.ApplyResources(this.lbZusaetzlElemWerte, "lbZusaetzlElemWerte");
            this.lbZusaetzlElemWerte.Name = "lbZusaetzlElemWerte";
            // 
            // btnErweitert
            // 
            resources.ApplyResources(this.btnErweitert, "btnErweitert");
            this.btnErweitert.Name = "btnErweitert";
            this.toolTip1.SetToolTip(this.btnErweitert, resources.GetString("btnErweitert.ToolTip"));
            this.btnErweitert.UseVisualStyleBackColor = true;
            this.btnErweitert.Click += new System.EventHandler(this.btnErweitert_Click);
            // 
            // tbDateiExtension
            // 
            resources.ApplyResources(this.tbDateiExtension, "tbDateiExtension");
            this.tbDateiExtension.Name = "tbDateiExtension";
            this.tbDateiExtension.Leave += new System.EventHandler(this.tbDateiExtension_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSelectDirectory
            // 
            resources.ApplyResources(this.btnSelectDirectory, "btnSelectDirectory");
            this.btnSelectDirectory.Name = "btnSelectDirectory";
            this.toolTip1.SetToolTip(this.btnSelectDirectory, resources.GetString("btnSelectDirectory.ToolTip"));
            this.btnSelectDirectory.UseVisualStyleBackColor = true;
            this.btnSelectDirectory.Click += new System.EventHandler(this.btnSelectDirectory_Click);
            // 
            // tbDirectory
            // 
            resources.ApplyResources(this.tbDirectory, "tbDirectory");
            this.tbDirectory.Name = "tbDirectory";
            this.tbDirectory.Validating += new System.ComponentModel.CancelEventHandler(this.tbDirectory_Validating);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbDBTyp
            // 
            this.cbDBTyp.FormattingEnabled = true;
            resources.ApplyResources(this.cbDBTyp, "cbDBTyp");
            this.cbDBTyp.Name = "cbDBTyp";
            this.cbDBTyp.SelectedIndexChanged += new System.EventHandler(this.cbDBTyp_SelectedIndexChanged);
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // FrmMassenauswertg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1Sizer1);
            this.Name = "FrmMassenauswertg";
            this.Load += new System.EventHandler(this.FrmMassenauswertg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMassenauswertg_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
