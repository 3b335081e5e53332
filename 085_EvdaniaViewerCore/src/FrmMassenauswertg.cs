/*
 * Runs one set of queries against many database files in a directory and collects one result row
 * per file. On load, each "*view.config.xml" in the config folder (except names containing
 * "Default") is read into a Viewdefinition keyed by its file. The part of each file name before
 * the first dot is offered as a database type. Choosing a type fills the output-value list and
 * triggers FillListDBFiles, which scans the directory for files with the chosen extension whose
 * program info matches the type. btnOk_Click builds a DataTable, fills one row per file, merges
 * column visibility into the config XML and shows the result; extra element values from
 * FrmMassenauswertgErw live in listElementwerte and can be saved with the selection.
 */
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Util;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Viewer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Evdania.IO;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// The event handlers share state through fields. cbDBTyp_SelectedIndexChanged and
    /// FillListDBFiles set currentConfigFile, currentViewDef and listDBFiles. These must be in
    /// place before btnOk_Click, btnErweitert_Click or btnDelViews_Click can do anything useful.
    /// </summary>
    public class FrmMassenauswertg : FrmStandardFensterBasis
    {
        /// <summary>
        /// Names of built-in result columns that AddConfigFileToDict places ahead of the configured
        /// ones. They carry an empty query, so btnOk_Click fills Dateiname, RelDateipfad and
        /// Erstelldatum from the file itself rather than from the database.
        /// </summary>
        internal const string StrDateiname = "Dateiname";
        internal const string StrRelDateipfad = "RelDateipfad";
        private const string StrErstelldatum = "Erstelldatum";
        /// <summary>
        /// Column that receives the exception text when a file cannot be queried. It starts hidden,
        /// is never shown in the output-value list, and is switched visible only after a failure.
        /// </summary>
        private const string StrInformation = "Information";

        /// <summary>
        /// Thresholds checked against checked output values plus extra element values. For example,
        /// 20 checked plus 90 element values gives 110, which shows only a warning; more than 500
        /// is marked as an error and makes btnOk_Click refuse to start.
        /// </summary>
        internal const int AnzahlTabellenspaltenWarnung = 100;
        internal const int AnzahlTabellenspaltenMax = 500;

        /// <summary>
        /// Result table, rebuilt from scratch on each OK click and handed to FrmShowTable.
        /// </summary>
        private DataTable tableMassenauswertg = null;

        /// <summary>
        /// Backing table of the grid that lists the extra element values; it is refilled from
        /// listElementwerte in AfterErweitert.
        /// </summary>
        private DataTable tableElemwerte = null;

        /// <summary>
        /// Viewdefinition of the selected type. Besides cbDBTyp_SelectedIndexChanged, the
        /// TryGetValue in btnOk_Click also writes it through its out argument.
        /// </summary>
        private Viewdefinition currentViewDef = null;
        /// <summary>
        /// Extra queries chosen in the advanced dialog or loaded from a settings file. They are
        /// appended after the config columns in both the result table and the column count.
        /// </summary>
        private List<ViewdefinitionSpalte> listElementwerte = null;
        /// <summary>
        /// Config file of the selected type, used as the key into dicMassAuswDefInConfigFiles.
        /// </summary>
        private FileInfo currentConfigFile = null;
        /// <summary>
        /// Holds one definition per config file that contains at least one Massenauswertung/Spalte
        /// node; files without such nodes, or that fail to parse, are left out.
        /// </summary>
        private Dictionary<FileInfo, Viewdefinition> dicMassAuswDefInConfigFiles = null;
        /// <summary>
        /// Extension text after its last dot, as stored by FillListDBFiles and compared again in
        /// tbDateiExtension_Leave.
        /// </summary>
        private string dateiExtension = null;
        /// <summary>
        /// Files to evaluate, in scan order. This includes files whose program info could not be
        /// read, so they are still queried on OK.
        /// </summary>
        private List<FileInfo> listDBFiles = null;
        private DirectDatabase directDB;
        /// <summary>
        /// While directDB is null, this falls back to the default manager type. The value decides
        /// which SQL variant GetSuitableSqlStatement returns for each query.
        /// </summary>
        private EnumDbManagerType DbManagerType => directDB?.DbManagerType ?? DirectDatabase.DefaultDbManagerType;
        /// <summary>
        /// Indices into listDBFiles of files that threw while their program info was read; the list
        /// box marks these with " (*)".
        /// </summary>
        private List<int> idxDBsProbl = null;
        /// <summary>
        /// Height taken right after InitializeComponent; SetGridSelektierteElemWerteVisible grows
        /// or shrinks the form relative to it.
        /// </summary>
        private int formHeightStandard = 0;
        /// <summary>
        /// Directory offered by btnVorherigesVerz. RememberLetztesVerzeichnis keeps it one step
        /// behind the directory in use.
        /// </summary>
        private string vorherigesVerzeichnis;
        /// <summary>
        /// Set while AfterErweitert refills the grid, so grid_BeforeDelete does not remove entries
        /// from listElementwerte for rows dropped by the refill.
        /// </summary>
        private bool isFill = false;
        /// <summary>
        /// Last settings file path. It is reused as the suggested name in both the save and the
        /// open dialog.
        /// </summary>
        private string lastEinstellungenFilename;

        public FrmMassenauswertg()
        {
            this.InitializeComponent();

            // Captured before anything resizes the form, so later height changes always start from
            // the designer height.
            this.formHeightStandard = this.Height;
            // The view-deleting button is shown only when HelperClassBase.HE7intern() returns
            // true.
            this.btnDelViews.Visible = (Evdania.Basestructures.HelperClassBase.HE7intern());
            // The default extension; FillListDBFiles reduces it to the text after the last dot.
            this.tbDateiExtension.Text = @".idbr";
        }

        private void FrmMassenauswertg_Load(object sender, System.EventArgs e)
        {
            // The database object and the collections are created here rather than in the
            // constructor. Handlers that fire during load, such as the type selection below, rely
            // on them existing.
            this.directDB = new DirectDatabase();
            this.dicMassAuswDefInConfigFiles = new Dictionary<FileInfo, Viewdefinition>();
            listElementwerte = new List<ViewdefinitionSpalte>();

            this.tableElemwerte = new DataTable();
            FrmMassenauswertgErw.InitGridSelektierteElemWerte(this.tableElemwerte, this.grid);

            // The try block catches every exception and only logs it. The cursor reset and the
            // later steps therefore always run, even when the config folder cannot be read.
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;
            try
            {
                DirectoryInfo diConfigFiles = new DirectoryInfo(DatenbankManager.PathConfigfiles);
                FileInfo[] configFiles = diConfigFiles.GetFiles("*view.config.xml");
                for (int i = 0; i < configFiles.Length; i++)
                {
                    // The check is case-sensitive, so only names containing "Default" in exactly
                    // this spelling are skipped.
                    if (!configFiles[i].Name.Contains("Default"))
                    {
                        this.AddConfigFileToDict(configFiles[i]);
                    }
                }

                if (this.dicMassAuswDefInConfigFiles.Count > 0)
                {
                    foreach (FileInfo fi in this.dicMassAuswDefInConfigFiles.Keys)
                    {
                        // The type name is the text before the first dot; for example,
                        // "Abc.view.config.xml" gives "Abc".
                        string[] aStr = fi.Name.Split('.');
                        if (aStr != null && aStr.Length > 0)
                        {
                            this.cbDBTyp.Items.Add(aStr[0]);
                        }
                    }
                }

                if (this.cbDBTyp.Items.Count > 0)
                {
                    // Selecting the first item raises SelectedIndexChanged. That handler loads the
                    // output-value list and scans the directory, so the form is populated before
                    // it is shown.
                    this.cbDBTyp.SelectedIndex = 0;
                    this.cbDBTyp.Enabled = true;
                    this.tbDirectory.Enabled = true;
                }
                else
                {
                    this.cbDBTyp.Enabled = false;
                    this.tbDirectory.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }

            // At this point tbDirectory is still empty. The call therefore only copies the project
            // directory from the settings into vorherigesVerzeichnis for the button below.
            this.RememberLetztesVerzeichnis();

            this.UpdateButtonLetztesVerzeichnis();
            ViewerManager.Manager.Cursor = Cursors.Default;

            // The element-value table is empty at load, so the grid starts hidden and the form
            // starts at its standard height.
            this.SetGridSelektierteElemWerteVisible();
        }

        private void SetGridSelektierteElemWerteVisible()
        {
            // The grid and its label are shown only when at least one extra element value exists.
            // The form then grows by 106 pixels over its standard height; otherwise it returns to
            // that height.
            bool visible = (this.tableElemwerte.Rows.Count > 0);

            this.lbZusaetzlElemWerte.Visible = visible;
            this.grid.Visible = visible;

            this.Height = visible ? this.formHeightStandard + 106 : this.formHeightStandard;
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // The method does nothing until a scan has found at least one file.
            if (this.listDBFiles == null || this.listDBFiles.Count < 1)
            {
                return;
            }

            // Config columns come first and extra element values follow. The same order is used
            // for creating columns, filling each row and merging into the XML.
            List<ViewdefinitionSpalte> listAbfragen = new List<ViewdefinitionSpalte>();
            listAbfragen.AddRange(this.currentViewDef.Massenauswertung);
            listAbfragen.AddRange(this.listElementwerte);

            // The count comes from the checked list items plus listElementwerte, not from
            // listAbfragen. For example, 450 checked plus 60 element values gives 510, which
            // aborts before any file is opened.
            int anzahlSpalten = GetAnzahlErgebnisSpalten();
            if (anzahlSpalten > AnzahlTabellenspaltenMax)
            {
                string msg = $"{Resources.Massendaten_AbbruchZuVieleErgspalten}\n{string.Format(Resources.ResultTabWouldContainXColumns, anzahlSpalten.ToString("N00"))}\n\n{Resources.Massendaten_EmpfehlungVergleichstabelle}";
                MessageBox.Show(msg, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Progress has files + 2 steps: one after the columns are created, one per file and
            // one after the XML merge. It starts at 1, and every increment is guarded so Value
            // never passes Maximum.
            this.progressBar1.Minimum = 0;
            this.progressBar1.Maximum = this.listDBFiles.Count + 2;
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 1;

            Viewdefinition tmp = null;
            Exception exp = null;
            string xmlstring;
            // The config text gets its display texts replaced through ConfigRessources before it
            // is deserialized. The resulting definition is passed to UpdateDatabase.OpenUpdated
            // for every file.
            using (StreamReader reader = new StreamReader(this.currentConfigFile.FullName))
            {
                ResourceManager rm = ConfigRessources.ResourceManager;
                xmlstring = HelperClassGeneral.ReplaceDisplayTexts(reader.ReadToEnd(), rm);
            }

            Viewdefinition.Deserialize(xmlstring, out tmp, out exp);

            try
            {
                this.tableMassenauswertg = new DataTable();
                this.tableMassenauswertg.TableName = Resources.Massenauswertung;

                // Columns are created only if the config file still exists and is in the
                // dictionary. Every query name becomes a column, and a duplicate name makes
                // Columns.Add throw, which the outer catch logs so that no table is shown.
                if (this.currentConfigFile != null && File.Exists(this.currentConfigFile.FullName) && this.dicMassAuswDefInConfigFiles.TryGetValue(this.currentConfigFile, out this.currentViewDef))
                {
                    foreach (ViewdefinitionSpalte vd in listAbfragen)
                    {
                        DataColumn newColumn = new DataColumn();
                        newColumn.AllowDBNull = true;
                        newColumn.ColumnName = vd.Name;
                        this.tableMassenauswertg.Columns.Add(newColumn);
                    }
                }

                if (this.progressBar1.Value < this.progressBar1.Maximum)
                {
                    this.progressBar1.Value++;
                }

                // Copies the check state of each list item onto the query with the same
                // DisplayName, stopping at the first match. Extra element values have no list item
                // and keep their own Visible flag.
                foreach (ListViewItem itm in this.listViewAusgabewerte.Items)
                {
                    foreach (ViewdefinitionSpalte vdSp in listAbfragen)
                    {
                        if (vdSp.DisplayName.Equals(itm.Text))
                        {
                            vdSp.Visible = itm.Checked;
                            break;
                        }
                    }
                }

                // The Information column starts hidden for each run and is switched on only when
                // some file fails below.
                this.SetInfoSpalteVisibility(false);

                int count = 1;
                foreach (FileInfo file in this.listDBFiles)
                {
                    // One progress step per file, including files that no longer exist.
                    if (this.progressBar1.Value < this.progressBar1.Maximum)
                    {
                        this.progressBar1.Value++;
                    }

                    if (file.Exists)
                    {
                        // Column data types are set only from the first file handled, while the
                        // table still has no rows. A DataColumn's type cannot be changed once it
                        // holds data, so this must happen before the first row is added.
                        if ((count++ < 2) && (this.tableMassenauswertg.Rows.Count == 0))
                        {
                            try
                            {
                                UpdateDatabase.OpenUpdated(this.directDB, file.FullName, tmp);
                                // Spaltentypen können abhängig von vorhandenen Spalten sein, siehe zB EL, ABDATA.ZEITWERT vs. ABDATAI.ZEITWERT(I) in HE9!
                                foreach (ViewdefinitionSpalte vd in listAbfragen)
                                {
                                    if (vd.Visible)
                                    {
                                        // An empty result means there is no SQL for this database
                                        // kind; the built-in file columns also give an empty
                                        // result. Such columns keep their default type.
                                        string abfrage = SqlHelper.GetSuitableSqlStatement(vd.Abfrage, DbManagerType);

                                        if (!string.IsNullOrEmpty(abfrage))
                                        {
                                            DbDataReader reader = this.directDB.ReadSelect(abfrage);
                                            while (reader.Read())
                                            {
                                                // Every row the query returns sets the type again,
                                                // so the field type of the first column in the last
                                                // row read is the one that remains.
                                                this.tableMassenauswertg.Columns[vd.Name].DataType = reader.GetFieldType(0);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Evdania.IO.Logger.Log.Message(ex);
                                --count;
                            }
                            finally
                            {
                                // The file is closed here so it is released before the second open
                                // below, which reads the actual values.
                                this.directDB.Close();
                            }
                        }

                        {
                            // Each existing file yields exactly one row, even when its queries
                            // fail. A file that has disappeared since the scan yields no row.
                            DataRow row = this.tableMassenauswertg.NewRow();

                            foreach (ViewdefinitionSpalte vd in listAbfragen)
                            {
                                // Built-in columns are recognised by their empty SQL. Only the
                                // three file-based names are filled here, so Information and any
                                // other empty-query column stay DBNull.
                                if (vd.Visible && string.IsNullOrEmpty(SqlHelper.GetSuitableSqlStatement(vd.Abfrage, DbManagerType)))
                                {
                                    switch (vd.Name)
                                    {
                                        case StrDateiname:
                                            row[vd.Name] = file.Name;
                                            break;
                                        case StrRelDateipfad:
                                            {
                                                string relPath = string.Empty;

                                                // The relative path is the directory part after the
                                                // chosen root. For example, root "D:\data" and a
                                                // file in "D:\data\A\B" give "\A\B"; a file directly
                                                // in the root gives an empty string.
                                                if (file.DirectoryName.Length > this.tbDirectory.Text.Length)
                                                {
                                                    relPath = file.DirectoryName.Substring(this.tbDirectory.Text.Length, file.DirectoryName.Length - this.tbDirectory.Text.Length);
                                                }

                                                row[vd.Name] = relPath;
                                            }
                                            break;
                                        case StrErstelldatum:
                                            row[vd.Name] = file.CreationTime;
                                            break;
                                    }
                                }
                            }

                            try
                            {
                                UpdateDatabase.OpenUpdated(this.directDB, file.FullName, tmp);

                                foreach (ViewdefinitionSpalte vd in listAbfragen)
                                {
                                    if (vd.Visible)
                                    {
                                        string abfrage = SqlHelper.GetSuitableSqlStatement(vd.Abfrage, DbManagerType);

                                        if (!string.IsNullOrEmpty(abfrage))
                                        {
                                            DbDataReader dbreader = this.directDB.ReadSelect(abfrage);

                                            // The value stored is the first field of the last row
                                            // returned. For example, a query returning three rows
                                            // stores the third row's value.
                                            if (dbreader != null)
                                            {
                                                object tmp2 = null;
                                                while (dbreader.Read())
                                                {
                                                    tmp2 = dbreader.GetValue(0);
                                                }

                                                // Null results and values whose text is empty, which
                                                // includes DBNull, leave the cell DBNull. This keeps
                                                // typed columns from receiving empty strings.
                                                if (tmp2 != null && tmp2.ToString().Length > 0)
                                                {
                                                    row[vd.Name] = tmp2;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Values already stored in the row before the failure stay in
                                // place. The message is flattened to one line so it fits a single
                                // cell.
                                Evdania.IO.Logger.Log.Message(ex);
                                string infoText = ex.Message;
                                if (infoText.Contains("\r\n"))
                                {
                                    infoText = infoText.Replace("\r\n", " ");
                                }
                                row[StrInformation] = infoText;
                                this.SetInfoSpalteVisibility(true);
                            }
                            finally
                            {
                                this.directDB.Close();
                            }
                            // The row is added only after the file has been closed, whether or not
                            // the queries succeeded.
                            this.tableMassenauswertg.Rows.Add(row);
                        }
                    }
                }

                // Alle sichtbaren Element- und Spaltenwert-Abfragen mit Anzeigename und Einheitenbezug in die Viewdefinition aufnehmen
                XmlDocument xmlDoc = ConfigFile.OpenXMLWithInclude(this.currentConfigFile.FullName, false);
                XmlNode xmlMassenauswertg = null;

                // If the config has no Massenauswertung node, the next line throws. The outer
                // catch then logs the exception and no result window is shown.
                xmlMassenauswertg = xmlDoc.SelectSingleNode("/Viewdefinition/Massenauswertung");
                // New nodes are inserted before the original first child. Inserting A and then B
                // before it gives A, B, original, so new entries keep listAbfragen order ahead of
                // the existing ones.
                XmlNode refNode = xmlMassenauswertg.FirstChild;

                foreach (ViewdefinitionSpalte vd in listAbfragen)
                {
                    bool vdAlreadyExist = false;
                    foreach (XmlNode node in xmlMassenauswertg.ChildNodes)
                    {
                        // Existing entries are matched by their Name attribute. Only their Visible
                        // attribute is updated, created when missing and written as "True" or
                        // "False".
                        if (node.Attributes["Name"].Value.Equals(vd.Name))
                        {
                            if (node.Attributes["Visible"] == null)
                            {
                                XmlAttribute attr = xmlDoc.CreateAttribute("Visible");
                                node.Attributes.Append(attr);
                            }
                            node.Attributes["Visible"].Value = vd.Visible.ToString();
                            vdAlreadyExist = true;
                            break;
                        }
                    }

                    if (!vdAlreadyExist)
                    {
                        // A query not yet in the config is serialized to its own XML and parsed.
                        // Its attributes and children are then transferred onto a copy of an
                        // existing entry.
                        string inner = vd.Serialize();
                        XmlDocument n = new XmlDocument();
                        n.LoadXml(inner);
                        XmlNode ns = n.SelectSingleNode("ViewdefinitionSpalte");
                        if (ns != null)
                        {
                            // Cloning an existing child gives a node that already belongs to
                            // xmlDoc and uses the element name of the config entries. A node taken
                            // straight from the parsed document would first need importing.
                            XmlNode newNode = xmlMassenauswertg.FirstChild.Clone();

                            // ggf. vorhandene Attribute überschreiben
                            List<string> attributeName = new List<string>();
                            foreach (XmlAttribute attr in ns.Attributes)
                            {
                                attributeName.Add(attr.Name);
                                if (newNode.Attributes[attr.Name] != null)
                                {
                                    newNode.Attributes[attr.Name].Value = attr.Value;
                                }
                                else if (!attr.Name.StartsWith("xmlns:"))
                                {
                                    XmlAttribute newAttr = xmlDoc.CreateAttribute(attr.Name);
                                    newAttr.Value = attr.Value;
                                    newNode.Attributes.Append(newAttr);
                                }
                            }

                            // ggf. vorhandene kind-Knoten überschreiben
                            UpdateChildNodes(ns, newNode);

                            {
                                // Attributes the template entry had but the serialized query lacks
                                // are removed. Otherwise the new entry would inherit values from
                                // whichever entry happened to be first.
                                List<XmlAttribute> attrsToRemoved = new List<XmlAttribute>();
                                foreach (XmlAttribute attr in newNode.Attributes)
                                {
                                    if (!attributeName.Contains(attr.Name))
                                    {
                                        attrsToRemoved.Add(attr);
                                    }
                                }

                                foreach (XmlAttribute attr in attrsToRemoved)
                                {
                                    newNode.Attributes.Remove(attr);
                                }
                                xmlMassenauswertg.InsertBefore(newNode, refNode);
                            }
                        }
                    }
                }

                if (this.progressBar1.Value < this.progressBar1.Maximum)
                {
                    this.progressBar1.Value++;
                }

                #region HelpTopicId
                string helpTopicId = EvdaniaHelpTopicId_HEViewer.MassenauswertungErgebnis;
                #endregion
                // The result window receives the table together with the updated XML document and
                // node, and is shown without blocking this form. The XML changes are not written
                // to disk here.
                FrmShowTable frmShowTable = new FrmShowTable(this.tableMassenauswertg, Resources.Massenauswertung, Resources.Massenauswertung, xmlDoc, xmlMassenauswertg, false, helpTopicId, this.tbDirectory.Text);
                this.progressBar1.Visible = false;
                frmShowTable.Show();
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
            finally
            {
                // Hiding the bar in finally covers both the abort by exception and the normal
                // path.
                this.progressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Replaces all child elements of nClone with same-named elements built from the children
        /// of n, in nClone's own document. Because InnerText receives the child's InnerXml, any
        /// nested markup becomes escaped text.
        /// </summary>
        private void UpdateChildNodes(XmlNode n, XmlNode nClone)
        {
            // Children are collected before removal because removing nodes while enumerating
            // ChildNodes would skip every other one.
            List<XmlNode> remNodes = new List<XmlNode>();
            foreach (XmlNode child in nClone.ChildNodes)
            {
                remNodes.Add(child);
            }

            foreach (XmlNode nodeToRemove in remNodes)
            {
                nClone.RemoveChild(nodeToRemove);
            }

            foreach (XmlNode child in n.ChildNodes)
            {
                XmlNode newNode = nClone.OwnerDocument.CreateNode(XmlNodeType.Element, child.Name, child.NamespaceURI);
                newNode.InnerText = child.InnerXml;
                nClone.AppendChild(newNode);
            }
        }

        /// <summary>
        /// Counts checked output values plus all extra element values. The same number drives both
        /// the OK check and the error and warning icons.
        /// </summary>
        private int GetAnzahlErgebnisSpalten()
        {
            int count = 0;

            foreach (ListViewItem itm in this.listViewAusgabewerte.Items)
            {
                if (itm.Checked)
                {
                    count++;
                }
            }

            count += this.listElementwerte.Count;

            return count;
        }

        /// <summary>
        /// Does nothing if the file is already a key. Otherwise it builds a definition that starts
        /// with the four built-in columns, with Information hidden, and appends one entry per
        /// Spalte node of the config.
        /// </summary>
        private void AddConfigFileToDict(FileInfo configFile)
        {
            if (!this.dicMassAuswDefInConfigFiles.ContainsKey(configFile))
            {
                Viewdefinition vd = new Viewdefinition();
                vd.Massenauswertung = new List<ViewdefinitionSpalte>();
                ViewdefinitionSpalte newVd = new ViewdefinitionSpalte();
                newVd.Name = StrDateiname;
                newVd.DisplayName = Resources.Dateiname;
                newVd.Abfrage = new List<SingleSqlExpression>() { new SingleSqlExpression() { Value = string.Empty } };
                newVd.Visible = true;
                vd.Massenauswertung.Add(newVd);
                newVd = new ViewdefinitionSpalte();

                newVd.Name = StrRelDateipfad;
                newVd.DisplayName = Resources.RelativerDateipfad;
                newVd.Abfrage = new List<SingleSqlExpression>() { new SingleSqlExpression() { Value = string.Empty } };
                newVd.Visible = true;
                vd.Massenauswertung.Add(newVd);
                newVd = new ViewdefinitionSpalte();

                newVd.Name = StrErstelldatum;
                newVd.DisplayName = Resources.Erstelldatum;
                newVd.Abfrage = new List<SingleSqlExpression>() { new SingleSqlExpression() { Value = string.Empty } };
                newVd.Visible = true;
                vd.Massenauswertung.Add(newVd);
                newVd = new ViewdefinitionSpalte();

                newVd.Name = StrInformation;
                newVd.DisplayName = Resources.Information;
                newVd.Abfrage = new List<SingleSqlExpression>() { new SingleSqlExpression() { Value = string.Empty } };
                newVd.Visible = false;

                vd.Massenauswertung.Add(newVd);
                bool massenauswertungInit = false;
                XmlReader xReader = null;
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    if (File.Exists(configFile.FullName))
                    {
                        using (StreamReader reader = new StreamReader(configFile.FullName))
                        {
                            ResourceManager rm = ConfigRessources.ResourceManager;
                            string xmlstring = HelperClassGeneral.ReplaceDisplayTexts(reader.ReadToEnd(), rm);
                            // The whole file is read into memory first, so the XmlReader reads
                            // from a string and stays usable after the StreamReader is disposed.
                            XmlReaderSettings xmlSetting = new XmlReaderSettings() { ConformanceLevel = ConformanceLevel.Auto, IgnoreWhitespace = true, IgnoreComments = true };
                            xReader = XmlReader.Create(new StringReader(xmlstring), xmlSetting);
                        }
                    }
                    if (xReader != null)
                    {
                        xmlDoc.Load(xReader);
                        XmlNodeList nl = xmlDoc.SelectNodes("/Viewdefinition/Massenauswertung/Spalte");
                        if (nl != null && nl.Count > 0)
                        {
                            massenauswertungInit = true;
                            foreach (XmlNode node in nl)
                            {
                                ViewdefinitionSpalte n = new ViewdefinitionSpalte();
                                // A Spalte node without a Name or DisplayName attribute throws
                                // here. The empty catch below then drops the whole config file
                                // from the dictionary.
                                n.Name = node.Attributes["Name"].Value;
                                n.DisplayName = node.Attributes["DisplayName"].Value;
                                n.Abfrage = SqlHelper.GetSqlStatements(node.ChildNodes);

                                if (node.Attributes["Visible"] != null)
                                {
                                    bool v = true;
                                    // bool.TryParse accepts "true" and "false" in any casing. Any
                                    // other text leaves Visible at the value ViewdefinitionSpalte
                                    // starts with.
                                    if (bool.TryParse(node.Attributes["Visible"].Value, out v))
                                    {
                                        n.Visible = v;
                                    }
                                }

                                vd.Massenauswertung.Add(n);
                            }
                        }

                        // The count is always at least 4 because of the built-in columns, so
                        // whether the file is added depends only on finding a Spalte node.
                        if (vd.Massenauswertung.Count > 0 & massenauswertungInit)
                        {
                            this.dicMassAuswDefInConfigFiles.Add(configFile, vd);
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (xReader != null)
                    {
                        // The reader is closed in finally, so it is released even when loading or
                        // parsing fails.
                        xReader.Close();
                    }
                }
            }
        }

        private void btnAbort_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.MassenauswertungVorgaben);
        }

        private void btnSelectDirectory_Click(object sender, EventArgs e)
        {
            // The folder dialog starts in the typed directory only if it exists. Choosing a folder
            // immediately rescans it.
            if (Directory.Exists(this.tbDirectory.Text.Trim()))
            {
                this.folderBrowserDialog1.SelectedPath = this.tbDirectory.Text.Trim();
            }

            DialogResult result = this.folderBrowserDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                this.tbDirectory.Text = this.folderBrowserDialog1.SelectedPath;
                this.FillListDBFiles();
            }
        }

        /// <summary>
        /// Rebuilds listDBFiles, idxDBsProbl and the list box for the directory, extension and type
        /// on the form. It is called by every input that affects the file set.
        /// </summary>
        private void FillListDBFiles()
        {
            this.lbAnzFoundDBs.Text = string.Empty;
            this.lbRemark.Visible = false;
            this.lboxFoundDbs.Items.Clear();
            // The lists are reset before the early returns, so an empty or missing directory
            // leaves no stale files from an earlier scan.
            this.listDBFiles = new List<FileInfo>();
            this.idxDBsProbl = new List<int>();

            if (string.IsNullOrWhiteSpace(this.tbDirectory.Text))
            {
                return;
            }

            string dir = this.tbDirectory.Text.Trim();
            if (dir.Length < 1)
            {
                return;
            }

            if (!Directory.Exists(dir))
            {
                MessageBox.Show(string.Format(Resources.VerzeichnisNichtGefunden, dir));
                return;
            }

            DirectoryInfo diDB = new DirectoryInfo(dir);

            // Only the text after the last dot is used, as typed (file names are case-sensitive under Mono).
            // ".idbr" and "x.idbr" both become "idbr", so the pattern is "*idbr".
            this.dateiExtension = this.tbDateiExtension.Text;
            if (this.dateiExtension.Contains('.'))
            {
                string[] tmpSplit = this.dateiExtension.Split('.');
                if (tmpSplit != null && tmpSplit.Length > 0)
                {
                    this.dateiExtension = tmpSplit[tmpSplit.Length - 1];
                }
            }

            this.progressBar1.Minimum = 0;

            // A separate counting pass sizes the progress bar, for example "*idbr" for the default
            // extension. If listing subdirectories fails, a message is shown and the total may be
            // too small; the recursive scan guards against overrunning it.
            int sum = diDB.GetFiles("*" + this.dateiExtension).Count();
            if (this.chkMitUnterverzeichnissen.Checked)
            {
                try
                {
                    DirectoryInfo[] subDirs = diDB.GetDirectories("*", SearchOption.AllDirectories);
                    for (int i = 0; i < subDirs.Count(); i++)
                    {
                        sum += subDirs[i].GetFiles("*" + this.dateiExtension).Count();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            this.progressBar1.Maximum = sum + 1; // DatenbankDateien + 1

            this.progressBar1.Visible = true;
            this.progressBar1.Value = 1;

            try
            {
                // This is the pass that actually fills the lists; the count above only sizes the
                // progress bar.
                this.FillListDBFilesFromFolder(diDB, this.chkMitUnterverzeichnissen.Checked);

                // The found-count label uses a singular text for one file and a plural text
                // otherwise, both with the selected type name.
                if (this.listDBFiles.Count == 1)
                {
                    this.lbAnzFoundDBs.Text = string.Format(Resources.Massenauswertg_eineDBGefunden, this.cbDBTyp.SelectedItem);
                }
                else
                {
                    this.lbAnzFoundDBs.Text = string.Format(Resources.Massenauswertg_nDBsGefunden, this.listDBFiles.Count.ToString(), this.cbDBTyp.SelectedItem);
                }

                // List entries are "..." followed by the path relative to the directory. For
                // example, directory "D:\data" and file "D:\data\A\x.idbr" give "...\A\x.idbr".
                // btnDelViews removes the three dots and prepends the directory again.
                int count = 0;
                foreach (FileInfo file in this.listDBFiles)
                {
                    int dirLength = dir.Length;
                    int fileLength = file.FullName.Length - dir.Length;
                    if (fileLength < 0)
                    {
                        fileLength = 0;
                    }

                    // count runs in step with listDBFiles, which matches idxDBsProbl because it
                    // stores the index at which a failing file was appended.
                    if (this.idxDBsProbl.Contains(count++))
                    {
                        this.lboxFoundDbs.Items.Add("..." + file.FullName.Substring(dirLength, fileLength) + " (*)");
                        this.lbRemark.Visible = true;
                    }
                    else
                    {
                        this.lboxFoundDbs.Items.Add("..." + file.FullName.Substring(dirLength, fileLength));
                    }
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
            this.progressBar1.Visible = false;
            // Evaluation, the advanced dialog and view deletion are enabled only when at least one
            // file was found.
            this.btnErweitert.Enabled = this.listDBFiles.Count > 0;
            this.btnOk.Enabled = this.listDBFiles.Count > 0;
            this.btnDelViews.Enabled = this.listDBFiles.Count > 0;

            // Updates vorherigesVerzeichnis and stores the current directory in the settings, then
            // refreshes the button's tooltip.
            this.RememberLetztesVerzeichnis();

            this.UpdateButtonLetztesVerzeichnis();
        }

        /// <summary>
        /// Depth-first scan: first the files of this folder, then each subfolder when recursion is
        /// on. Progress advances by the folder's file count in one step, and only if that still
        /// fits within Maximum.
        /// </summary>
        private void FillListDBFilesFromFolder(DirectoryInfo directory, bool mitUnterverzeichnissen = true)
        {
            int countDatabasesInFolder = directory.GetFiles("*" + this.dateiExtension).Count();
            if (countDatabasesInFolder > 0
                && this.progressBar1.Value + countDatabasesInFolder <= this.progressBar1.Maximum)
            {
                this.progressBar1.Value += countDatabasesInFolder;
            }

            FileInfo[] dbFilesInFolder = directory.GetFiles("*" + this.dateiExtension);
            for (int i = 0; i < dbFilesInFolder.Length; i++)
            {
                // infos aus Datenbank auslesen
                try
                {
                    // Each file is opened to read its program info. Opening and reading happen
                    // inside the try, so any failure lands in the catch below.
                    this.directDB.Open(dbFilesInFolder[i].FullName);
                    List<EvdaniaProgInfo> progInfos = this.directDB.GetProgInfos();
                    foreach (EvdaniaProgInfo progInfo in progInfos)
                    {
                        // SelectedItem holds the type string added at load, so this is an ordinal,
                        // case-sensitive comparison. A file is added once, on its first matching
                        // entry.
                        if (progInfo.Programm.Equals(this.cbDBTyp.SelectedItem))
                        {
                            this.listDBFiles.Add(dbFilesInFolder[i]);
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // A file whose info cannot be read is still added, with its index recorded.
                    // The list box then marks it, and OK evaluates it like the others.
                    this.idxDBsProbl.Add(this.listDBFiles.Count);
                    this.listDBFiles.Add(new FileInfo(dbFilesInFolder[i].FullName));
                }
                finally
                {
                    this.directDB.Close();
                }
            }

            if (mitUnterverzeichnissen)
            {
                try
                {
                    // Errors while listing subfolders, for example missing access, are swallowed.
                    // That branch of the tree is then skipped without notice.
                    DirectoryInfo[] dirsInFolder = directory.GetDirectories();
                    if (dirsInFolder != null && dirsInFolder.Length > 0)
                    {
                        for (int i = 0; i < dirsInFolder.Length; i++)
                        {
                            this.FillListDBFilesFromFolder(dirsInFolder[i], true);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void cbDBTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picks the first config file whose name starts with the selected type, in the
            // dictionary's enumeration order. The output-value list is then rebuilt and the
            // directory rescanned for the new type.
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

                this.listViewAusgabewerte.Items.Clear();
                if (this.dicMassAuswDefInConfigFiles.TryGetValue(this.currentConfigFile, out this.currentViewDef))
                {
                    foreach (ViewdefinitionSpalte vd in this.currentViewDef.Massenauswertung)
                    {
                        // Information is never offered as a choice. Its visibility is controlled
                        // only by failures during evaluation.
                        if (!vd.Name.Equals(StrInformation))
                        {
                            ListViewItem itm = this.listViewAusgabewerte.Items.Add(vd.DisplayName);
                            itm.Checked = vd.Visible;
                            // The item key is the query name, so ErzeugeOptions and btnLaden_Click
                            // can find items with ContainsKey and the indexer.
                            itm.Name = vd.Name;
                        }
                    }
                }

                this.FillListDBFiles();
            }
        }

        private void tbDateiExtension_Leave(object sender, EventArgs e)
        {
            // Only the text after the last dot is compared, and without regard to case. For
            // example, changing ".idbr" to "X.IDBR" does not rescan, but changing it to ".db"
            // does.
            string tmpDateiExtension = this.tbDateiExtension.Text.ToUpper();
            if (tmpDateiExtension.Contains('.'))
            {
                string[] split = tmpDateiExtension.Split('.');
                if (split != null && split.Length > 0)
                {
                    tmpDateiExtension = split[split.Length - 1];
                }
            }

            if (this.dateiExtension == null || !tmpDateiExtension.ToUpper().Equals(this.dateiExtension.ToUpper()))
            {
                this.FillListDBFiles();
            }
        }

        private void SetInfoSpalteVisibility(bool isVisible)
        {
            // Only the first query named Information is changed.
            foreach (ViewdefinitionSpalte vd in this.currentViewDef.Massenauswertung)
            {
                if (vd.Name.Equals(StrInformation))
                {
                    vd.Visible = isVisible;
                    break;
                }
            }
        }

        private void btnAllesAuswaehlen_Click(object sender, EventArgs e)
        {
            // Each change of a check state raises ItemChecked, which revalidates the column count.
            foreach (ListViewItem itm in this.listViewAusgabewerte.Items)
            {
                itm.Checked = true;
            }
        }

        private void btnAuswahlInvertieren_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem itm in this.listViewAusgabewerte.Items)
            {
                itm.Checked = !itm.Checked;
            }
        }

        private void btnKeineAuswahl_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem itm in this.listViewAusgabewerte.Items)
            {
                itm.Checked = false;
            }
        }

        private void FrmMassenauswertg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stores the current directory in the project settings on close.
            this.RememberLetztesVerzeichnis();
        }

        private void AfterErweitert()
        {
            // Refilling the grid can raise grid_BeforeDelete. The flag stops that handler from
            // removing entries from listElementwerte during the refill.
            this.isFill = true;

            FrmMassenauswertgErw.FillGridSelektierteElemWerte(this.tableElemwerte, this.listElementwerte);
            this.isFill = false;
            this.SetGridSelektierteElemWerteVisible();

            if (this.tableElemwerte.Rows.Count > 0)
            {
                // Columns are sized to their content only when there is something to show.
                foreach (C1.Win.TrueDBGrid.C1DisplayColumn dc in this.grid.Splits[0].DisplayColumns)
                {
                    dc.AutoSize();
                }
            }

            // The hint label appears as soon as any extra value comes from a view column.
            List<ViewdefinitionSpalte> listViewWerte = this.listElementwerte.FindAll(v => v.IsViewSpalte);
            this.lbHinweis.Visible = (listViewWerte.Count > 0);

            this.ValidateSpaltenanzahl();
        }

        private void btnErweitert_Click(object sender, EventArgs e)
        {
            // The list-box strings are passed as they are: "..." plus the relative path, with "
            // (*)" for files whose info could not be read.
            List<string> dbFiles = new List<string>();
            foreach (object eintrag in this.lboxFoundDbs.Items)
            {
                dbFiles.Add(eintrag as string);
            }

            FrmMassenauswertgErw frm = new FrmMassenauswertgErw(this.currentConfigFile, this.listElementwerte, this.tbDirectory.Text, dbFiles);

            frm.ShowDialog();
            // The dialog is modal, so the grid, the hint and the column check are refreshed only
            // after it closes.
            this.AfterErweitert();
        }

        private void ValidateSpaltenanzahl()
        {
            int anzahlSpalten = this.GetAnzahlErgebnisSpalten();

            // Both providers are cleared first, so at most one icon is shown afterwards, and the
            // error takes precedence. For example, 120 columns show the warning and 501 show the
            // error.
            this.errorProvider1.SetError(this.grid, "");
            this.warningProvider.SetError(this.grid, "");

            if (anzahlSpalten > AnzahlTabellenspaltenMax)
            {
                this.errorProvider1.SetError(this.grid, Resources.Massendaten_AbbruchZuVieleErgspalten);
            }
            else if (anzahlSpalten > AnzahlTabellenspaltenWarnung)
            {
                this.warningProvider.SetError(this.grid, Resources.Massendaten_WarnungVieleErgSpalten);
            }
        }

        private void grid_ColResize(object sender, C1.Win.TrueDBGrid.ColResizeEventArgs e)
        {
            // A grid column that a resize would hide is made visible again.
            if (!e.Column.Visible)
            {
                e.Column.Visible = true;
            }
        }

        private void tbDirectory_Validating(object sender, CancelEventArgs e)
        {
            // Every time the directory box loses focus with validation, the file list is rebuilt,
            // even if the text did not change.
            this.FillListDBFiles();
        }

        private void RememberLetztesVerzeichnis()
        {
            // The previous path is read before the settings are overwritten below, so it lags one
            // step. A scan of X then Y first offers the old project path, then X.
            if (ViewerManager.Settings.Projektverzeichnis != null && ViewerManager.Settings.Projektverzeichnis.Pfad != null)
            {
                this.vorherigesVerzeichnis = ViewerManager.Settings.Projektverzeichnis.Pfad;
            }

            try
            {
                EinstellungenProjektverzeichnis epv = ViewerManager.Settings.Projektverzeichnis;
                if (epv == null)
                {
                    epv = new EinstellungenProjektverzeichnis();
                    epv.Pfad = Application.UserAppDataPath;
                }
                // Only an existing directory is written back into the settings' path.
                if (this.tbDirectory.Text.Length > 0 && Directory.Exists(this.tbDirectory.Text.Trim()))
                {
                    epv.Pfad = this.tbDirectory.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        private void UpdateButtonLetztesVerzeichnis()
        {
            // The tooltip is cleared first so that a disabled button shows no stale path.
            this.toolTip1.SetToolTip(this.btnVorherigesVerz, "");
            this.btnVorherigesVerz.Enabled = !string.IsNullOrEmpty(this.vorherigesVerzeichnis);
            if (this.btnVorherigesVerz.Enabled)
            {
                this.toolTip1.SetToolTip(this.btnVorherigesVerz, Resources.Massenauswertg_LetzesVerz + "\n" + this.vorherigesVerzeichnis);
            }
        }

        private void btnVorherigesVerz_Click(object sender, EventArgs e)
        {
            // A remembered directory that no longer exists is ignored without a message.
            if (Directory.Exists(this.vorherigesVerzeichnis))
            {
                this.tbDirectory.Text = this.vorherigesVerzeichnis;
                this.folderBrowserDialog1.SelectedPath = this.vorherigesVerzeichnis;
                this.FillListDBFiles();
            }
        }

        private void btnDelViews_Click(object sender, EventArgs e)
        {
            // For every found file, this opens the database and deletes all its views. Each
            // failure is logged and the loop continues with the next entry.
            this.Cursor = Cursors.WaitCursor;

            foreach (object eintrag in this.lboxFoundDbs.Items)
            {
                // A fresh DirectDatabase is created for each entry. It replaces the shared field,
                // so DbManagerType afterwards reflects the last object created here.
                this.directDB = new DirectDatabase();

                // Removes the leading "..." that FillListDBFiles put in front of each relative
                // path.
                string relFilePath = (eintrag as string).Remove(0, 3);
                try
                {
                    FileInfo aktDatabaseFile = new FileInfo(this.tbDirectory.Text + relFilePath);
                    // Deletion also requires the config file of the selected type to exist.
                    if (File.Exists(aktDatabaseFile.FullName) && File.Exists(this.currentConfigFile.FullName))
                    {
                        try
                        {
                            this.directDB.Open(aktDatabaseFile.FullName);
                            this.directDB.DeleteAllViews();
                        }
                        catch (Exception ex)
                        {
                            Evdania.IO.Logger.Log.Message(ex);
                        }
                        finally
                        {
                            this.directDB.Close();
                        }
                    }
                }
                catch (ArgumentException ex)
                {
                    // A path that FileInfo rejects is logged with the full path it tried, wrapped
                    // around the original exception.
                    ArgumentException aex = new ArgumentException(this.tbDirectory.Text + relFilePath, ex);
                    Evdania.IO.Logger.Log.Message(aex);
                }
            }

            this.Cursor = Cursors.Default;
        }

        private void listViewAusgabewerte_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Keeps the error and warning icons in line with the number of checked columns.
            this.ValidateSpaltenanzahl();
        }

        private void grid_BeforeDelete(object sender, C1.Win.TrueDBGrid.CancelEventArgs e)
        {
            if (this.isFill)
            {
                return;
            }

            // The grid row is matched to a query by its first column, the table name, and by its
            // second and third columns joined with ", ". For example, a row ("T", "A", "B")
            // matches TabellenDisplayName "T" and DisplayName "A, B".
            DataRow currentRow = ((DataRowView)this.grid[this.grid.Row]).Row;

            ViewdefinitionSpalte removeItem = null;
            foreach (ViewdefinitionSpalte vds in this.listElementwerte)
            {
                string tabelle = currentRow[0].ToString();
                string element = currentRow[1].ToString() + ", " + currentRow[2].ToString();

                if (tabelle.Equals(vds.TabellenDisplayName) && element.Equals(vds.DisplayName))
                {
                    removeItem = vds;
                    break;
                }
            }

            if (removeItem != null)
            {
                // Only the first matching entry is removed.
                this.listElementwerte.Remove(removeItem);
            }
        }

        private void chkMitUnterverzeichnissen_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling subfolder search rescans at once. The designer sets the initial check
            // before attaching this handler, so construction does not trigger a scan.
            this.FillListDBFiles();
        }

        /// <summary>
        /// Captures the selected type, extension, recursion flag, check states and extra queries so
        /// they can be written to a settings file.
        /// </summary>
        private Massenauswertung ErzeugeOptions()
        {
            Massenauswertung options = new Massenauswertung();
            options.Datenbanktyp = this.cbDBTyp.Text;
            options.Extension = this.tbDateiExtension.Text;
            options.MitUnterverzeichnissen = this.chkMitUnterverzeichnissen.Checked;

            options.Ausgabewerte = new List<MassenauswertungAusgabewerte>();
            foreach (ViewdefinitionSpalte ausgabewert in this.currentViewDef.Massenauswertung)
            {
                // Only queries that have a list item are saved, so Information is never written.
                if (this.listViewAusgabewerte.Items.ContainsKey(ausgabewert.Name))
                {
                    MassenauswertungAusgabewerte v = new MassenauswertungAusgabewerte();
                    v.Name = ausgabewert.Name;
                    v.Visible = this.listViewAusgabewerte.Items[ausgabewert.Name].Checked;
                    options.Ausgabewerte.Add(v);
                }
            }

            options.Erweitert = new List<MassenauswertungErweitert>();
            foreach (ViewdefinitionSpalte vds in this.listElementwerte)
            {
                MassenauswertungErweitert erweitert = new MassenauswertungErweitert();
                erweitert.Tabelle = vds.TabellenDisplayName;
                erweitert.Spalte = vds.DisplayName;
                erweitert.Element = vds.Variablenname;
                erweitert.Name = vds.Name;
                // Only the SQL variant for the current database manager type is stored. On load it
                // becomes the single expression of the query.
                erweitert.SQL = SqlHelper.GetSuitableSqlStatement(vds.Abfrage, this.DbManagerType);
                erweitert.IsViewSpalte = vds.IsViewSpalte;
                erweitert.UnitReference = vds.UnitReference;
                erweitert.Unit = vds.Unit;
                options.Erweitert.Add(erweitert);
            }

            return options;
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            // Without an earlier settings file, the suggested name is "HE-Massenausw-" followed by
            // today's date in yyyyMMdd form.
            if (string.IsNullOrEmpty(this.lastEinstellungenFilename))
                this.saveEinstellungenDialog.FileName = "HE-Massenausw-" + DateTime.Now.ToString("yyyyMMdd");
            else
                this.saveEinstellungenDialog.FileName = this.lastEinstellungenFilename;

            DialogResult result = this.saveEinstellungenDialog.ShowDialog();
            if (result != DialogResult.OK)
                return;

            // Remembered only after the dialog is confirmed, so a cancelled dialog keeps the
            // previous name.
            this.lastEinstellungenFilename = this.saveEinstellungenDialog.FileName;
            this.ErzeugeOptions().SaveToFile(this.lastEinstellungenFilename);
        }

        private void btnLaden_Click(object sender, EventArgs e)
        {
            this.openEinstellungenDialog.FileName = this.lastEinstellungenFilename;

            DialogResult result = this.openEinstellungenDialog.ShowDialog();
            if (result != DialogResult.OK)
                return;

            this.lastEinstellungenFilename = this.openEinstellungenDialog.FileName;

            // Applies a saved settings file to the form. The type is set first, then the extension
            // and recursion flag, then the check states, and finally the extra queries replace the
            // current ones.
            Massenauswertung options = Massenauswertung.LoadFromFile(this.lastEinstellungenFilename);

            // If the type selects a different item, the selection handler rebuilds the
            // output-value list. That must happen before the check states below are applied, or
            // they would be lost.
            this.cbDBTyp.Text = options.Datenbanktyp;
            this.tbDateiExtension.Text = options.Extension;
            // The recursion flag is applied only when the file says it was saved. A change raises
            // CheckedChanged and rescans the directory.
            if (options.MitUnterverzeichnissenSpecified)
                this.chkMitUnterverzeichnissen.Checked = options.MitUnterverzeichnissen;

            foreach (MassenauswertungAusgabewerte ma in options.Ausgabewerte)
            {
                // Saved names that no longer exist in the current list are skipped.
                if (this.listViewAusgabewerte.Items.ContainsKey(ma.Name))
                {
                    this.listViewAusgabewerte.Items[ma.Name].Checked = ma.Visible;
                }
            }

            // Zusätzliche Elementwerte: Laden, überschreibt bestehende, ohne Rückfrage.
            this.listElementwerte.Clear();
            foreach (MassenauswertungErweitert mae in options.Erweitert)
            {
                ViewdefinitionSpalte vds = new ViewdefinitionSpalte();
                vds.TabellenDisplayName = mae.Tabelle;
                vds.Variablenname = mae.Element;
                vds.DisplayName = mae.Spalte;
                vds.Visible = true;
                vds.Name = mae.Name;
                // Each loaded query carries exactly one expression with the saved SQL and is
                // always visible.
                vds.Abfrage = new List<SingleSqlExpression>() { new SingleSqlExpression() { Value = mae.SQL } };
                vds.IsViewSpalte = mae.IsViewSpalte;
                vds.UnitReference = mae.UnitReference;
                vds.Unit = mae.Unit;
                this.listElementwerte.Add(vds);
            }

            // Refreshes the grid, hint and column check from the replaced list.
            this.AfterErweitert();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip and the two error providers created in
            // InitializeComponent, so they are released with the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from the form's resources and attaches the handlers. tbDirectory
        /// validation, the extension box's Leave, the subfolder checkbox and the type combo all
        /// lead to rescans, and checking an output value leads to revalidation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMassenauswertg));
            this.c1Sizer1 = new C1.Win.Sizer.C1Sizer();
            this.chkMitUnterverzeichnissen = new System.Windows.Forms.CheckBox();
            this.btnSpeichern = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnDelViews = new System.Windows.Forms.Button();
            this.lbHinweis = new System.Windows.Forms.Label();
            this.btnVorherigesVerz = new System.Windows.Forms.Button();
            this.grid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLaden = new System.Windows.Forms.Button();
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
            this.saveEinstellungenDialog = new System.Windows.Forms.SaveFileDialog();
            this.openEinstellungenDialog = new System.Windows.Forms.OpenFileDialog();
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
            this.c1Sizer1.Controls.Add(this.chkMitUnterverzeichnissen);
            this.c1Sizer1.Controls.Add(this.label5);
            this.c1Sizer1.Controls.Add(this.btnDelViews);
            this.c1Sizer1.Controls.Add(this.lbHinweis);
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
            // chkMitUnterverzeichnissen
            // 
            resources.ApplyResources(this.chkMitUnterverzeichnissen, "chkMitUnterverzeichnissen");
            this.chkMitUnterverzeichnissen.Checked = true;
            this.chkMitUnterverzeichnissen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMitUnterverzeichnissen.Name = "chkMitUnterverzeichnissen";
            this.chkMitUnterverzeichnissen.UseVisualStyleBackColor = true;
            this.chkMitUnterverzeichnissen.CheckedChanged += new System.EventHandler(this.chkMitUnterverzeichnissen_CheckedChanged);
            // 
            // btnSpeichern
            // 
            resources.ApplyResources(this.btnSpeichern, "btnSpeichern");
            this.btnSpeichern.Name = "btnSpeichern";
            this.toolTip1.SetToolTip(this.btnSpeichern, resources.GetString("btnSpeichern.ToolTip"));
            this.btnSpeichern.UseVisualStyleBackColor = true;
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnDelViews
            // 
            resources.ApplyResources(this.btnDelViews, "btnDelViews");
            this.btnDelViews.Name = "btnDelViews";
            this.btnDelViews.UseVisualStyleBackColor = true;
            this.btnDelViews.Click += new System.EventHandler(this.btnDelViews_Click);
            // 
            // lbHinweis
            // 
            resources.ApplyResources(this.lbHinweis, "lbHinweis");
            this.lbHinweis.Name = "lbHinweis";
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
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.grid.PrintInfo.MeasurementPrinterName = null;
            this.grid.PropBag = resources.GetString("grid.PropBag");
            this.grid.BeforeDelete += new C1.Win.TrueDBGrid.CancelEventHandler(this.grid_BeforeDelete);
            this.grid.ColResize += new C1.Win.TrueDBGrid.ColResizeEventHandler(this.grid_ColResize);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnLaden);
            this.panel1.Controls.Add(this.btnSpeichern);
            this.panel1.Controls.Add(this.btnKeineAuswahl);
            this.panel1.Controls.Add(this.btnAuswahlInvertieren);
            this.panel1.Controls.Add(this.btnAllesAuswaehlen);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnLaden
            // 
            resources.ApplyResources(this.btnLaden, "btnLaden");
            this.btnLaden.Name = "btnLaden";
            this.toolTip1.SetToolTip(this.btnLaden, resources.GetString("btnLaden.ToolTip"));
            this.btnLaden.UseVisualStyleBackColor = true;
            this.btnLaden.Click += new System.EventHandler(this.btnLaden_Click);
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
            this.cbDBTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            // saveEinstellungenDialog
            // 
            this.saveEinstellungenDialog.DefaultExt = "xml";
            resources.ApplyResources(this.saveEinstellungenDialog, "saveEinstellungenDialog");
            // 
            // openEinstellungenDialog
            // 
            this.openEinstellungenDialog.DefaultExt = "xml";
            this.openEinstellungenDialog.FileName = "Massenauswertung.xml";
            resources.ApplyResources(this.openEinstellungenDialog, "openEinstellungenDialog");
            this.openEinstellungenDialog.ShowReadOnly = true;
            // 
            // FrmMassenauswertg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1Sizer1);
            this.Name = "FrmMassenauswertg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMassenauswertg_FormClosing);
            this.Load += new System.EventHandler(this.FrmMassenauswertg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private C1.Win.Sizer.C1Sizer c1Sizer1;
        /// <summary>
        /// Protected, so derived forms can reach the grid of extra element values.
        /// </summary>
        protected C1.Win.TrueDBGrid.C1TrueDBGrid grid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnKeineAuswahl;
        private System.Windows.Forms.Button btnAuswahlInvertieren;
        private System.Windows.Forms.Button btnAllesAuswaehlen;
        private System.Windows.Forms.Label lbRemark;
        private System.Windows.Forms.Label lbAnzFoundDBs;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView listViewAusgabewerte;
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Its entries are the "..."-prefixed relative paths that btnDelViews_Click and
        /// btnErweitert_Click read back.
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
        /// <summary>
        /// Protected, like the grid, so derived forms can reach the OK button.
        /// </summary>
        protected System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnSelectDirectory;
        private System.Windows.Forms.TextBox tbDirectory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbDBTyp;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnVorherigesVerz;
        private System.Windows.Forms.Label lbHinweis;
        private System.Windows.Forms.Button btnDelViews;
        /// <summary>
        /// Two separate providers let the warning use its own resource-configured appearance while
        /// the error uses the default one.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ErrorProvider warningProvider;
        private System.Windows.Forms.CheckBox chkMitUnterverzeichnissen;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnLaden;
        private System.Windows.Forms.Button btnSpeichern;
        /// <summary>
        /// Both settings dialogs use "xml" as the default extension. The open dialog also starts
        /// with a preset file name until a settings file has been used.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveEinstellungenDialog;
        private System.Windows.Forms.OpenFileDialog openEinstellungenDialog;
    }
}
