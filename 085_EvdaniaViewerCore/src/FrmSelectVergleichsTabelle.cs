/*
 * A dialog that picks a second loaded database and a difference display mode, then opens a
 * comparison window for one table of the current view. The constructor stores the view context and
 * the database being compared against. The Load handler fills both combo boxes. The Show handler
 * builds a TableVergleichWrapper from the selection. If the view configuration defines a
 * MasterDetail entry with a MergeBy key for this table, it passes a merged master/detail reader to
 * FrmShowTableVergleich; otherwise it opens the plain table comparison.
 */
using Evdania.Gui.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Dialogfenster für die Auswahl der Vergleichstabelle in der Datenbankvergleichsfunktion des HE-Viewers.
    /// </summary>
    public class FrmSelectVergleichsTabelle : FrmStandardFensterBasis
    {
        private String tableName; // Interner name der anzuzeigenden Tabelle
        private String fensterTitel; // Fenstertitel des Reports
        private ViewModus viewmode; // Aktueller View
        private String art; // Art der View (z.B. VG Layout, VGL o.ä.)
        private String dateiname; // Name der Datenbankdatei
        private String filter; // Filter auf den aktuell selektierten Datensätze im Viewer
        /// <summary>
        /// Visibility and index maps per column; this form does not read them and only passes them
        /// on to the TableVergleichWrapper.
        /// </summary>
        private Dictionary<String, bool> colsVisibility;        
        private Dictionary<String, int> colsIndex;
        /// <summary>
        /// Database the comparison starts from; it is excluded from the selectable list by its
        /// Dateiname and supplies the merged master/detail table.
        /// </summary>
        private DatenbankManager dbManager;

        /// <summary>
        /// Initialisierung der Form
        /// </summary>
        /// <param name="tabellenname"> Interner name der anzuzeigenden Tabelle</param>
        /// <param name="fenstertitel"> Fenstertitel</param>
        /// <param name="viewModus"> Aktuelle View</param>
        /// <param name="art"> Art der View (z.B. VG Layout, VGL o.ä.)</param>
        /// <param name="dateiname"> Name der Datenbankdatei</param>
        /// <param name="gridFilter"> Filter auf den aktuell selektierten Datensätze im Viewer</param>
        /// <param name="columnsVisibility"></param>
        /// <param name="colsIndex"></param>
        public FrmSelectVergleichsTabelle(string tabellenname, string fenstertitel, ViewModus viewModus, string art, string dateiname, string gridFilter,
            Dictionary<String, bool> columnsVisibility, Dictionary<String, int> colsIndex, DatenbankManager database = null)
        {
            InitializeComponent();
            this.tableName = tabellenname;
            this.fensterTitel = fenstertitel;
            this.viewmode = viewModus;
            this.art = art;
            this.dateiname = dateiname;
            this.filter = gridFilter;
            this.colsVisibility = columnsVisibility;
            this.colsIndex = colsIndex;
            // The fallback is read once here, so a later change of the viewer's current database
            // does not affect an open dialog.
            if (database == null)
            {
                this.dbManager = ViewerManager.Manager.AktuelleDatenbank;
            }
            else
            {
                this.dbManager = database;
            }
        }

        /// <summary>
        /// Lädt alle in der DatenbankManagerliste gespeicherten Datenbanken als auswählbare Datenbanken für den Vergleich
        /// und initialisiert die ComboBox für die Anzeigeart des Vergleichs mit der Anzahl unterschiedlicher Modi.
        /// </summary>
        private void FrmSelectVergleichsTabelle_Load(object sender, EventArgs e)
        {
            // Only other database files of the same Programmname become candidates. For example,
            // with the current file A and entries B and B loaded twice, the list ends up holding
            // A's peers as a single B.
            foreach (DatenbankManager db in ViewerManager.Manager.DatenbankListe)
            {
                if (!db.Dateiname.Equals(dbManager.Dateiname) && db.CurrentMode.Programmname.Equals(dbManager.CurrentMode.Programmname))
                {
                    bool bExist = false;
                    // Linear scan of the entries already added, so a Dateiname is listed at most
                    // once.
                    foreach (var item in cbDatenbankliste.Items)
                    {
                        if (((DatenbankManager)item).Dateiname.Equals(db.Dateiname))
                        {
                            bExist = true;
                            break;
                        }
                    }

                    if (bExist == false)
                    {
                        cbDatenbankliste.Items.Add(db);
                    }
                }
            }

            // With no candidates nothing is selected, and btnShow_Click then does nothing because
            // SelectedItem is not a DatenbankManager.
            if (cbDatenbankliste.Items.Count > 0)
            {
                cbDatenbankliste.SelectedIndex = 0;
                // Entries show their Basename property; the full Dateiname appears only in the
                // tooltip set by cbDatenbankliste_SelectedIndexChanged.
                cbDatenbankliste.DisplayMember = "Basename";
            }

            // Clearing first keeps the three modes from being added twice if Load runs again;
            // index 0 makes NurAbweichungenKurz the default.
            this.cboxVerglArt.Items.Clear();

            this.cboxVerglArt.Items.Add(new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.NurAbweichungenKurz));
            this.cboxVerglArt.Items.Add(new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.NurAbweichungenLang));
            this.cboxVerglArt.Items.Add(new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.Alles));
            this.cboxVerglArt.SelectedIndex = 0;

            // The checkbox is only usable when the viewer has a non-empty filter. The designer
            // sets it Checked, so a disabled box still reports true to the wrapper.
            cboxFilter.Enabled = ((filter != null) && (filter.Length > 0));
        }

        /// <summary>
        /// Abbruch und Schliessen der Form.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Cancel tells the caller that no comparison was started.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Anzeige des Datenbankvergleichs distributiv auf je ein Report pro Datenbankdifferenz.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            // Guard against an empty list, where SelectedItem is null and the pattern test fails.
            if (cbDatenbankliste.SelectedItem is DatenbankManager)
            {
                DatenbankManager database = (DatenbankManager)this.cbDatenbankliste.SelectedItem;

                ReportDiffAnzeigeModus anzeigeModus = (ReportDiffAnzeigeModus)this.cboxVerglArt.SelectedItem;

                // With no mode selected, every row is shown.
                if (anzeigeModus == null)
                {
                    anzeigeModus = new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.Alles);
                }
                // The visible text of the mode combo box is passed alongside the mode object; the
                // last argument is left null.
                TableVergleichWrapper vergleich = new TableVergleichWrapper(database, anzeigeModus, this.filter, cboxFilter.Checked,
                    this.colsVisibility, this.colsIndex, this.cboxVerglArt.Text, null);

                // The internal table name is placed into the attribute test, e.g. Lager gives
                // /Viewdefinition/MasterDetail[@InternerName="Lager"].
                String xpath = String.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", this.tableName);
                XmlNode masterdetail = this.viewmode.Config.SelectSingleNode(xpath);

                if (masterdetail != null)
                {
                    // Table names and join, merge, view and key columns are all read as attributes
                    // of these two child nodes.
                    var masterTable = masterdetail.SelectSingleNode("Master");
                    var detailTable = masterdetail.SelectSingleNode("Detail");

                    var tableKeysNode = detailTable.SelectSingleNode("@MergeBy");
                    // The merged view is used only when the Detail node carries a non-empty
                    // MergeBy attribute; a MasterDetail entry without it falls through to the
                    // plain-table comparison below.
                    if (tableKeysNode != null && !string.IsNullOrEmpty(tableKeysNode.Value))
                    {
                        //MasterDetailFeature is activated. Show the result in Spreadsheet.
                        DbDataReader? mergeTable = dbManager.DB.GetMasterDetailTable(masterTable.SelectSingleNode("@Tabelle").Value, masterTable.SelectSingleNode("@JoinBy").Value,
                            detailTable.SelectSingleNode("@Tabelle").Value, detailTable.SelectSingleNode("@JoinBy").Value, detailTable.SelectSingleNode("@MergeBy").Value,
                            detailTable.SelectSingleNode("@MergeView").Value, detailTable.SelectSingleNode("@MergeKey").Value).CreateDataReader();

                        // The merged table comes from dbManager.DB, not the selected database,
                        // which reaches the form only through vergleich. This window is shown
                        // without being added to dbManager.alleForms, and the return skips the
                        // plain comparison.
                        new FrmShowTableVergleich(dbManager, vergleich, mergeTable, tableName, fensterTitel, viewmode, art, dateiname).Show();

                        return;
                    }
                }

                // Plain comparison path, used when there is no MasterDetail entry or its MergeBy
                // is empty; the trailing null fills the constructor's last parameter.
                FrmShowTableVergleich frmData = new FrmShowTableVergleich(dbManager, vergleich, tableName, fensterTitel, viewmode, art, dateiname, null);
                // The new form is registered in the database's form list and then shown through
                // the list's last entry, which is the form just added.
                dbManager.alleForms.Add(frmData);
                dbManager.alleForms[dbManager.alleForms.Count - 1].Show();
            }
        }

        /// <summary>
        /// Open ShowHelp Message   
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic for the comparison table dialog.
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.Vergleichstabelle);
        }        

        /// <summary>
        /// Anzeige des ausgewählten Dateinamens der Datenbank im Tooltip.
        /// </summary>
        private void cbDatenbankliste_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Anzeigen des ausgewählten Dateinamens im Tooltip
            if (cbDatenbankliste.SelectedItem != null && cbDatenbankliste.SelectedItem is DatenbankManager)
                toolTip1.SetToolTip(cbDatenbankliste, ((DatenbankManager)cbDatenbankliste.SelectedItem).Dateiname);
            else
                toolTip1.SetToolTip(cbDatenbankliste, "");
        }
        #region Windows Form-Designer generierter Code
        
        /// <summary>
        /// Die Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components, including toolTip1, are released only on an explicit dispose,
            // not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectVergleichsTabelle));
            this.btnShow = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lbDiffAnzeigeModus = new System.Windows.Forms.Label();
            this.cboxVerglArt = new System.Windows.Forms.ComboBox();
            this.cbDatenbankliste = new System.Windows.Forms.ComboBox();
            this.lbVergleich = new System.Windows.Forms.Label();
            this.cboxFilter = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // btnShow
            //
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            //
            // btnAbort
            //
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            //
            // btnHelp
            //
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            //
            // lbDiffAnzeigeModus
            //
            resources.ApplyResources(this.lbDiffAnzeigeModus, "lbDiffAnzeigeModus");
            this.lbDiffAnzeigeModus.Name = "lbDiffAnzeigeModus";
            //
            // cboxVerglArt
            //
            this.cboxVerglArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxVerglArt.FormattingEnabled = true;
            resources.ApplyResources(this.cboxVerglArt, "cboxVerglArt");
            this.cboxVerglArt.Name = "cboxVerglArt";
            //
            // cbDatenbankliste
            //
            this.cbDatenbankliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDatenbankliste.FormattingEnabled = true;
            resources.ApplyResources(this.cbDatenbankliste, "cbDatenbankliste");
            this.cbDatenbankliste.Name = "cbDatenbankliste";
            this.cbDatenbankliste.SelectedIndexChanged += new System.EventHandler(this.cbDatenbankliste_SelectedIndexChanged);
            //
            // lbVergleich
            //
            resources.ApplyResources(this.lbVergleich, "lbVergleich");
            this.lbVergleich.Name = "lbVergleich";
            //
            // cboxFilter
            //
            resources.ApplyResources(this.cboxFilter, "cboxFilter");
            this.cboxFilter.Checked = true;
            this.cboxFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cboxFilter.Name = "cboxFilter";
            this.cboxFilter.UseVisualStyleBackColor = true;
            //
            // FrmSelectVergleichsTabelle
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboxFilter);
            this.Controls.Add(this.lbDiffAnzeigeModus);
            this.Controls.Add(this.cboxVerglArt);
            this.Controls.Add(this.cbDatenbankliste);
            this.Controls.Add(this.lbVergleich);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnShow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmSelectVergleichsTabelle";
            this.Load += new System.EventHandler(this.FrmSelectVergleichsTabelle_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Private fields
        /// <summary>
        /// Container created in InitializeComponent that owns toolTip1 and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Button btnShow;
        private Button btnAbort;
        private Button btnHelp;
        private Label lbDiffAnzeigeModus;
        /// <summary>
        /// Holds ReportDiffAnzeigeModus objects; the designer makes it a DropDownList, so no free
        /// text can be entered.
        /// </summary>
        private ComboBox cboxVerglArt;
        /// <summary>
        /// Holds DatenbankManager objects that btnShow_Click casts directly.
        /// </summary>
        private ComboBox cbDatenbankliste;
        private Label lbVergleich;
        /// <summary>
        /// Checked by default; its state decides whether the viewer's filter is applied to the
        /// comparison.
        /// </summary>
        private CheckBox cboxFilter;
        private ToolTip toolTip1;
        #endregion
    }
}
