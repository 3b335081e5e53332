/*
 * Lets the user pick a coordinate reference system from two grids and, when a source system was
 * passed in, choose a datum transformation from it to the pick. One grid holds a short recommended
 * list and the other a filterable, name-sorted list of projected systems from KBSManager. Both
 * grids share one SelectionChanged handler, which clears the other grid's selection and passes the
 * chosen row to SetCurrentProjection, which shows it and refills the transformation combo box. The
 * handler is detached while a grid is rebound, so a rebind is not taken as a user choice, and
 * _initialized keeps it idle until Load has run. After DialogResult.OK the caller reads
 * NewProjectKBS and DatumTransform.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Projections;
using Evdania.Gis.Base;
using Evdania.Gui.Controls;
using C1.Win.Sizer;
using JetBrains.Annotations;
using Microsoft.WindowsAPICodePack.Dialogs;
using Task = System.Threading.Tasks.Task;
namespace Evdania.Gis.UI
{
    /// <summary>
    /// Dialog zur Auswahl eines Koordinatenbezugssystems
    /// </summary>
    public class FrmKBSAuswahl : FrmBasis
    {
        /// <summary>
        /// Source system given to the constructor; while it is null, SetCurrentProjection stops
        /// before any transformation methods are offered.
        /// </summary>
        public ProjectionInfo OldProjectKBS;
        /// <summary>
        /// Result of the dialog, refreshed from the grids on each handled selection; btnOK_Click
        /// will not close the dialog while it is null.
        /// </summary>
        public ProjectionInfo NewProjectKBS;
        /// <summary>
        /// Set only in btnOK_Click from the selected combo item's Value; it keeps its previous
        /// value when the combo has no selection.
        /// </summary>
        public DatumTransform DatumTransform;

        [NotNull] private readonly KBSManager _kbsManager;

        /// <summary>
        /// Lazily filled cache of the known projected systems, sorted by name, shared by the
        /// constructor's binding and every filter run.
        /// </summary>
        private List<ProjectionInfo> _knownPcs;
        /// <summary>
        /// False until FrmKBSAuswahl_Load finishes, so selection events raised while the grids are
        /// bound and first shown are ignored.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Last height of dgvWorldKBS while it was visible; checkBox1_CheckedChanged uses it to
        /// know how far to shrink or grow the form.
        /// </summary>
        private int _dgvWorldHeight;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TextBox tbKBSFilter;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.TextBox tbSelectedProjectionName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbCurrentProjectionProj4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView dgvWorldKBS;
        private System.Windows.Forms.CheckBox cbShowPCS;
        private System.Windows.Forms.CheckBox cbShowGCS;
        private System.Windows.Forms.DataGridView dgvRecommendedKBS;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmboTransformMethod;
        private System.Windows.Forms.Label lblCurrentKBS;
        private System.Windows.Forms.TextBox tbCurrentKBS;
        private C1.Win.Sizer.C1Sizer c1Sizer1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ToolTip toolTip1;

        public FrmKBSAuswahl(ProjectionInfo oldProjectKBS = null)
        {
            // Must run first, because every later step uses the controls it creates.
            InitializeComponent();

            _kbsManager = KBSManager.Instance;

            if (oldProjectKBS != null)
            {
                OldProjectKBS = oldProjectKBS;
                // Looks the system up by its authority code, so the text box shows the manager's
                // name for that code rather than the name on the passed object.
                tbCurrentKBS.Text = _kbsManager.GetProjectionInfoById(OldProjectKBS.AuthorityCode)!.Name;
            }
            // Tabellen initialisieren

            InitDataGridViewStructure(dgvRecommendedKBS);
            // Columns are added before any DataSource is set, because AutoGenerateColumns is
            // turned off in InitDataGridViewStructure.
            InitDataGridViewStructure(dgvWorldKBS);

            // Daten der Tabellen setzen

            // für die kurze Tabelle
            this.dgvRecommendedKBS.SelectionChanged -= new System.EventHandler(this.dataGridView_SelectionChanged);
            // Binding can make the first row current and raise SelectionChanged; the handler is
            // detached around it so nothing reaches SetCurrentProjection before the user acts.
            dgvRecommendedKBS.DataSource = new BindingList<ProjectionInfo>(_kbsManager.GetRecommendedKBS().ToList());
            this.dgvRecommendedKBS.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);

            // für die Weltkarten-Tabelle
            this.dgvWorldKBS.SelectionChanged -= new System.EventHandler(this.dataGridView_SelectionChanged);
            // Starts with the full, unfiltered list; ApplyFilters later replaces this binding.
            dgvWorldKBS.DataSource = new BindingList<ProjectionInfo>(GetCachedKnownProjections(true, false).ToList());
            this.dgvWorldKBS.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
        }

        /// <summary>
        /// Setzt den Wert, ob der Aufruf aus dem Kartenviewer heraus erfolgt
        /// </summary>
        public bool FromViewer { get; set; }

        /// <summary>
        /// Locks the transformation choice in viewer mode, clears rows the grids selected on their
        /// own, then arms the selection handler and collapses the world list.
        /// </summary>
        private void FrmKBSAuswahl_Load([NotNull] object sender, EventArgs e)
        {
            if (FromViewer)
            {
                cmboTransformMethod.Enabled = false;
                toolTip1.SetToolTip(cmboTransformMethod, Evdania.Gui.Controls.Properties.Resources.ViewerKeineKoordinatentransformation);
            }


            // Vorhandene Einträge in den Tabellen deselektieren
            if (dgvWorldKBS.SelectedCells.Count > 0)
            {
                // Each selected cell's row is deselected; with FullRowSelect and MultiSelect off,
                // this is the one current row.
                for (int i = 0; i < dgvWorldKBS.SelectedCells.Count; i++)
                    dgvWorldKBS.Rows[dgvWorldKBS.SelectedCells[i].RowIndex].Selected = false;
            }

            if (dgvRecommendedKBS.SelectedRows.Count > 0)
            {
                for (int i = 0; i < dgvRecommendedKBS.SelectedCells.Count; i++)
                    dgvRecommendedKBS.Rows[dgvRecommendedKBS.SelectedCells[i].RowIndex].Selected = false;
            }

            // Set only after the clearing above, so those deselections return early in the
            // handler.
            _initialized = true;
            // Taken here while the world grid is still visible, because checkBox1 starts checked
            // in the designer.
            _dgvWorldHeight = dgvWorldKBS.Size.Height;

            // The change from checked to unchecked fires checkBox1_CheckedChanged, which hides the
            // world list and shrinks the form by its height, so the dialog opens collapsed.
            checkBox1.Checked = false;
        }

        /// <summary>
        /// Adds a name column and an authority-code column, both bound by property name; called
        /// once per grid before its DataSource is set.
        /// </summary>
        private void InitDataGridViewStructure(DataGridView dgv)
        {
            dgv.AutoGenerateColumns = false;

            var nameColumn = new DataGridViewTextBoxColumn
            {
                Name = Evdania.Gui.Controls.Properties.Resources.Koordinatenbezugssystem,
                DataPropertyName = nameof(ProjectionInfo.Name),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };

            var authorityColumn = new DataGridViewTextBoxColumn
            {
                Name = Evdania.Gui.Controls.Properties.Resources.AutoritaetsID,
                DataPropertyName = nameof(ProjectionInfo.AuthorityCode),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            authorityColumn.CellTemplate.Style.Format = "EPSG: {0}";

            // Added first, so the name is the leftmost column.
            dgv.Columns.Add(nameColumn);
            dgv.Columns.Add(authorityColumn);
        }

        /// <summary>
        /// Liefert alle bekannten Projektionen
        /// </summary>
        /// <param name="pcs">Angabe PCS</param>
        /// <param name="gcs">Angabe GCS</param>
        /// <returns>Liste von Projektionen</returns>
        private IEnumerable<ProjectionInfo> GetCachedKnownProjections(bool pcs, bool gcs)
        {
            // Daten einmalig laden

            if (_knownPcs == null)
            {
                // The method is a lazy iterator: this block runs only when the result is first
                // enumerated, as ToList does in the constructor and in ApplyFilters, and later
                // calls reuse the list.
                _knownPcs = new List<ProjectionInfo>();
                foreach (var proj in _kbsManager.GetKnownPCS().OrderBy(proj => proj.Name))
                    _knownPcs.Add(proj);
            }

            // Wenn Anzeige der PCS gewünscht ist
            if (pcs)
            {
                // With pcs false nothing is yielded, so the result is an empty sequence.
                foreach (ProjectionInfo info in _knownPcs)
                {
                    yield return info;
                }
            }
        }

        private void tbKBSFilter_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke rebinds the world grid from the full cached list.
            ApplyFilters();
        }

        private void ApplyFilters()
        {
            // Always starts from the complete cache, so a shorter filter text widens the result
            // again.
            var projections = GetCachedKnownProjections(true, false).ToList();
            projections = ApplyTextBoxFilter(projections);

            this.dgvWorldKBS.SelectionChanged -= new System.EventHandler(this.dataGridView_SelectionChanged);
            // A new BindingList replaces the binding; the handler is detached so the rebind does
            // not count as a selection.
            dgvWorldKBS.DataSource = new BindingList<ProjectionInfo>(projections);
            // Leaves no row selected in the world grid after filtering; NewProjectKBS keeps its
            // last value until the user picks again.
            dgvWorldKBS.CurrentCell = null;
            this.dgvWorldKBS.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
        }

        private List<ProjectionInfo> ApplyTextBoxFilter(List<ProjectionInfo> pInfo)
        {
            try
            {
                // Case-insensitive substring match on the name, or match on the code's digits:
                // "2583" matches code 25832, and "utm" matches any name containing UTM. An empty
                // filter matches every entry.
                var filter = tbKBSFilter.Text.Trim().ToLower();
                var filteredList = pInfo.Where(m => m.Name.ToLower().Contains(filter) ||
                                                    m.AuthorityCode.ToString().Contains(filter))
                    .OrderBy(proj => proj.Name).ToList();
                return filteredList;
            }
            catch (Exception)
            {
                // Any exception, such as a null Name, returns the list unfiltered.
                return pInfo;
            }
        }

        /// <summary>
        /// Das ausgewählte KBS ermitteln und zurückgeben.
        /// </summary>
        private ProjectionInfo GetSelectedKBS()
        {
            // The world grid wins; with MultiSelect off it has at most one selected row.
            DataGridViewSelectedRowCollection selectedRowCollection = dgvWorldKBS.SelectedRows;
            if (selectedRowCollection.Count > 0)
            {
                return selectedRowCollection[0].DataBoundItem as ProjectionInfo;
            }
            else
            {
                selectedRowCollection = dgvRecommendedKBS.SelectedRows; // wenn nichts in der großen Tabelle ausgewählt wurde, gilt die Auswahl aus der kurzen Tabelle

                if (selectedRowCollection.Count > 0)
                {
                    return selectedRowCollection[0].DataBoundItem as ProjectionInfo ;
                }
            }

            // Null when neither grid has a selected row.
            return null;
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (!_initialized)
                return;
            // Bei der Auswahl in einer Tabelle die andere löschen
            if (sender == dgvWorldKBS)
            {
                // deselektieren der kurzen Liste
                if (dgvRecommendedKBS.SelectedRows.Count > 0)
                {
                    // Detached while clearing, otherwise each deselection would re-enter this
                    // handler for the recommended grid.
                    this.dgvRecommendedKBS.SelectionChanged -=
                        new System.EventHandler(this.dataGridView_SelectionChanged);
                    for (int i = 0; i < dgvRecommendedKBS.SelectedCells.Count; i++)
                        dgvRecommendedKBS.Rows[dgvRecommendedKBS.SelectedCells[i].RowIndex].Selected = false;
                    this.dgvRecommendedKBS.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
                }
            }
            // deselektieren der vollständigen Liste
            else if (dgvWorldKBS.SelectedCells.Count > 0)
            {
                // Same guard for the world grid when the selection came from the recommended grid.
                this.dgvWorldKBS.SelectionChanged -= new System.EventHandler(this.dataGridView_SelectionChanged);
                for (int i = 0; i < dgvWorldKBS.SelectedCells.Count; i++)
                    dgvWorldKBS.Rows[dgvWorldKBS.SelectedCells[i].RowIndex].Selected = false;
                this.dgvWorldKBS.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            }

            var dgv = sender as DataGridView;
            DataGridViewSelectedRowCollection selectedRows = dgv?.SelectedRows;
            // Only exactly one selected row goes on; a deselection with zero rows leaves
            // NewProjectKBS and the text boxes as they were.
            if (selectedRows == null || selectedRows.Count != 1)
                return;

            var pInfo = selectedRows[0].DataBoundItem as ProjectionInfo;
            if (pInfo == null) return;

            SetCurrentProjection(pInfo);
        }

        private void SetCurrentProjection(ProjectionInfo pInfo)
        {
            tbSelectedProjectionName.Text = pInfo.Name;
            tbCurrentProjectionProj4.Text = pInfo.ToProj4String();
            // Read back through GetSelectedKBS rather than taken from pInfo; the other grid was
            // cleared just before, so both normally agree.
            NewProjectKBS = GetSelectedKBS();

            // Without a source system there is nothing to transform from, so the combo keeps its
            // old items.
            if (OldProjectKBS==null || NewProjectKBS==null)
                return;
            FillTransformationMethods();
        }

        private void FillTransformationMethods()
        {
            // In viewer mode no items are ever added, and the combo stays disabled from Load.
            if (FromViewer)
            {
                return;
            }

            KBSManager _kbsManager = KBSManager.Instance;
            // For a projected system the datum key comes from GetCRS; otherwise the system's own
            // name is the key. Each string must equal a key in DatumTransforms exactly to match.
            string sourceDatum = _kbsManager.IsProjected(OldProjectKBS.AuthorityCode) ?
                _kbsManager.GetCRS(OldProjectKBS.AuthorityCode) :
                OldProjectKBS.Name;
            string targetDatum = _kbsManager.IsProjected(NewProjectKBS.AuthorityCode) ?
                _kbsManager.GetCRS(NewProjectKBS.AuthorityCode) :
                NewProjectKBS.Name;


            // If either side has no datum key, the list is emptied and the combo's enabled state
            // is left unchanged.
            if (string.IsNullOrEmpty(sourceDatum) || string.IsNullOrEmpty(targetDatum))
            {
                cmboTransformMethod.Items.Clear();
                return;
            }


            cmboTransformMethod.Enabled = true;
            // Direction matters: only transforms from the source datum to the target datum are
            // collected, not the reverse.
            var matchingDatumTransformations = new List<KeyValuePair<KBSManager.DatumTransformFromTo, DatumTransform>>();
            foreach (var item in KBSManager.Instance.DatumTransforms)
            {
                var key = item.Key;
                if (key.SOURCE_DATUM == sourceDatum && key.TARGET_DATUM == targetDatum)
                {
                    matchingDatumTransformations.Add(item);
                }
            }

            cmboTransformMethod.Items.Clear();
            foreach (var transform in matchingDatumTransformations)
            {
                // Anonymous items carry the display text and the transform; btnOK_Click and the
                // BWTA2017 check read them back through dynamic.
                cmboTransformMethod.Items.Add(new
                {
                    Text = transform.Key.TransformOperationName,
                    Value = transform.Value
                });
            }

            cmboTransformMethod.DisplayMember = "Text";
            // Setting the index fires cmboTransformMethod_SelectedIndexChanged, so the BWTA2017
            // check can run right after filling.
            if (matchingDatumTransformations.Any())
            {
                cmboTransformMethod.SelectedIndex = 0;
            }
        }

        private void cbShowGCS_CheckedChanged(object sender, EventArgs e)
        {
            ApplyFilters();
        }

        private void cbShowPCS_CheckedChanged(object sender, EventArgs e)
        {
            ApplyFilters();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Abort is set in the handler after the button's own Cancel result, so Abort is what
            // callers see.
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without a chosen system the dialog stays open after the message.
            if (NewProjectKBS == null)
            {
                MessageBox.Show(Evdania.Gui.Controls.Properties.Resources.KBSMessageNoneSelected);
                return;
            }


            if (cmboTransformMethod.SelectedItem != null)
            {
                // Reads Value from the anonymous item through dynamic; the as cast gives null if
                // it is not a DatumTransform.
                dynamic ct = cmboTransformMethod.SelectedItem;
                if (cmboTransformMethod.SelectedItem != null) DatumTransform = ct.Value as DatumTransform;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.KBSAuswahl);
        }

        /// <summary>
        /// show / hide WorldKBSList
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // Shows or hides the world list with its filter, and changes the form height by the
            // same span.
            bool show = checkBox1.Checked;

            // set visibility
            dgvWorldKBS.Visible = show;
            // Both type checkboxes stay hidden in either state.
            cbShowGCS.Visible = false;
            cbShowPCS.Visible = false;
            tbKBSFilter.Visible = show;
            lblFilter.Visible = show;

            // calc distance between control to resize
            int upperBorder = tbKBSFilter.Location.Y;                                   // upper border of space to fill in
            // With the filter at y=200 and the grid at y=230 with a remembered height of 300, the
            // span is 530-200=330 pixels.
            int lowerBorder = dgvWorldKBS.Location.Y + _dgvWorldHeight; // lower border of space to fill in

            // resize form
            if (!show)
            {
                // Hiding and showing use the same span, so hiding and then showing again restores
                // the height as long as _dgvWorldHeight did not change in between.
                Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - (lowerBorder - upperBorder));
            }
            else
            {
                Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + (lowerBorder - upperBorder));
            }
        }

        private void FrmKBSAuswahl_Resize(object sender, EventArgs e)
        {
            // save tablelist size for later use
            if (dgvWorldKBS.Visible)
            {
                // Saved only while the grid is visible, so the shrink on hiding cannot overwrite
                // the height needed to grow back.
                _dgvWorldHeight = dgvWorldKBS.Size.Height;
            }
        }

        private void cmboTransformMethod_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (cmboTransformMethod.SelectedItem == null)
            {
                return;
            }


            dynamic ct = cmboTransformMethod.SelectedItem;
            // Matches on the display text containing BWTA2017, case-sensitively.
            if (((string)ct.Text).Contains("BWTA2017"))
            {
                if (!KBSManager.Instance.BWTA2017TransformationExists())
                {
                    // The existence check is repeated after the information dialog returns, so a
                    // grid file placed in the folder meanwhile keeps the BWTA2017 choice.
                    InformUserMissingBWTA2017();
                    if (!KBSManager.Instance.BWTA2017TransformationExists())
                    {
                        FallbackBeta2007();
                    }
                }
            }
        }

        /// <summary>
        /// Changes Selection to Beta2007 Transformation.
        /// Fallback option if BWTA2017 Datafile was not found.
        /// </summary>
        private void FallbackBeta2007()
        {
            // Detached so the index change here does not re-run the BWTA2017 check.
            cmboTransformMethod.SelectedIndexChanged -= cmboTransformMethod_SelectedIndexChanged;
            // Finds the first item whose text contains beta2007 in any letter case; if there is
            // none, the first item is selected.
            int items = Array.FindIndex(cmboTransformMethod.Items.Cast<object>().ToArray(),
                item => ((string)((dynamic)item).Text).ToLower().Contains("beta2007"));
            cmboTransformMethod.SelectedIndex = items != -1 ? items : 0;
            cmboTransformMethod.SelectedIndexChanged += cmboTransformMethod_SelectedIndexChanged;
        }

        private void InformUserMissingBWTA2017()
        {
            // Offers three command links: open the folder where the grid file is expected, open
            // the download page, or close.
            TaskDialog td = new TaskDialog();
            td.Caption = Evdania.Gui.Controls.Properties.Resources.Information;
            td.Icon = TaskDialogStandardIcon.Information;
            td.InstructionText = Evdania.Gui.Controls.Properties.Resources.FrmKBSAuswahlTransformationsgitterdateiFehlt;
            // The message names the directory where the grid file has to be placed.
            td.Text = string.Format(Evdania.Gui.Controls.Properties.Resources.FrmKBSAuswahlInstruction, KBSManager.PathSpatialAuxDirTransformOps);
            td.Cancelable = true;

            // Open Transformationsgitter TargetDir button
            TaskDialogCommandLink cmdOpenTargetDir = new TaskDialogCommandLink("cmdOpenTargetDir", Evdania.Gui.Controls.Properties.Resources.FrmKBSAuswahlOpenZielverzeichnis);
            cmdOpenTargetDir.Instruction = Evdania.Gui.Controls.Properties.Resources.FrmKBSAuswahlOpenZielverzeichnisInstructions;
            cmdOpenTargetDir.Default = true;
            cmdOpenTargetDir.Click += (sender, args) =>
            {
                // Opens the folder through shell execute, so the system's file browser shows it.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = KBSManager.PathSpatialAuxDirTransformOps, UseShellExecute = true });
            };

            // Open DownloadPage Button
            TaskDialogCommandLink cmdOpenDownloadPage = new TaskDialogCommandLink("cmdOpenDownloadPage", Evdania.Gui.Controls.Properties.Resources.FrmKBSAuswahlOpenDownloadPage);
            cmdOpenDownloadPage.Instruction = Evdania.Gui.Controls.Properties.Resources.FrmKBSAuswahlDownloadPageInstructions;
            cmdOpenDownloadPage.Click += (sender, args) =>
            {
                // Opens the download page in the default browser through shell execute.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = "http://help.example/help.php?app=info&hid=etrs89", UseShellExecute = true });
            };

            // Close Buttom
            TaskDialogCommandLink cmdClose = new TaskDialogCommandLink("cmdClose", Evdania.Gui.Controls.Properties.Resources.Schließen);
            cmdClose.Instruction = Evdania.Gui.Controls.Properties.Resources.FrmKBSAuswahlSchliessenInstructions;
            cmdClose.Click += (sender, args) =>
            {
                // Closes only the task dialog; the selection form stays open.
                td.Close();
            };


            td.Controls.Add(cmdOpenDownloadPage);
            td.Controls.Add(cmdOpenTargetDir);
            td.Controls.Add(cmdClose);
            td.Show();

        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer container, which owns the tooltip component.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer-Code

        /// <summary>
        /// Creates and lays out all controls and wires their events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKBSAuswahl));
            System.Windows.Forms.DataGridViewCellStyle worldAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle recommendedAlternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tbKBSFilter = new System.Windows.Forms.TextBox();
            this.lblFilter = new System.Windows.Forms.Label();
            this.tbSelectedProjectionName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCurrentProjectionProj4 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dgvWorldKBS = new System.Windows.Forms.DataGridView();
            this.cbShowPCS = new System.Windows.Forms.CheckBox();
            this.cbShowGCS = new System.Windows.Forms.CheckBox();
            this.dgvRecommendedKBS = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.label4 = new System.Windows.Forms.Label();
            this.cmboTransformMethod = new System.Windows.Forms.ComboBox();
            this.lblCurrentKBS = new System.Windows.Forms.Label();
            this.tbCurrentKBS = new System.Windows.Forms.TextBox();
            this.c1Sizer1 = new C1.Win.Sizer.C1Sizer();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorldKBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecommendedKBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tbKBSFilter
            // 
            resources.ApplyResources(this.tbKBSFilter, "tbKBSFilter");
            this.tbKBSFilter.Name = "tbKBSFilter";
            this.tbKBSFilter.TextChanged += new System.EventHandler(this.tbKBSFilter_TextChanged);
            // 
            // lblFilter
            // 
            resources.ApplyResources(this.lblFilter, "lblFilter");
            this.lblFilter.Name = "lblFilter";
            // 
            // tbSelectedProjectionName
            // 
            resources.ApplyResources(this.tbSelectedProjectionName, "tbSelectedProjectionName");
            this.tbSelectedProjectionName.Name = "tbSelectedProjectionName";
            this.tbSelectedProjectionName.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbCurrentProjectionProj4
            // 
            resources.ApplyResources(this.tbCurrentProjectionProj4, "tbCurrentProjectionProj4");
            this.tbCurrentProjectionProj4.Name = "tbCurrentProjectionProj4";
            this.tbCurrentProjectionProj4.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dgvWorldKBS
            // 
            this.dgvWorldKBS.AllowUserToAddRows = false;
            this.dgvWorldKBS.AllowUserToDeleteRows = false;
            this.dgvWorldKBS.AllowUserToResizeColumns = false;
            this.dgvWorldKBS.AllowUserToResizeRows = false;
            worldAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dgvWorldKBS.AlternatingRowsDefaultCellStyle = worldAlternatingStyle;
            this.dgvWorldKBS.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvWorldKBS.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvWorldKBS.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvWorldKBS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dgvWorldKBS, "dgvWorldKBS");
            this.dgvWorldKBS.MultiSelect = false;
            this.dgvWorldKBS.Name = "dgvWorldKBS";
            this.dgvWorldKBS.ReadOnly = true;
            this.dgvWorldKBS.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvWorldKBS.RowHeadersVisible = false;
            this.dgvWorldKBS.RowTemplate.Height = 15;
            this.dgvWorldKBS.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvWorldKBS.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // cbShowPCS
            // 
            resources.ApplyResources(this.cbShowPCS, "cbShowPCS");
            this.cbShowPCS.Checked = true;
            this.cbShowPCS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowPCS.Name = "cbShowPCS";
            this.cbShowPCS.UseVisualStyleBackColor = true;
            this.cbShowPCS.CheckedChanged += new System.EventHandler(this.cbShowPCS_CheckedChanged);
            // 
            // cbShowGCS
            // 
            resources.ApplyResources(this.cbShowGCS, "cbShowGCS");
            this.cbShowGCS.Checked = true;
            this.cbShowGCS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowGCS.Name = "cbShowGCS";
            this.cbShowGCS.UseVisualStyleBackColor = true;
            this.cbShowGCS.CheckedChanged += new System.EventHandler(this.cbShowGCS_CheckedChanged);
            // 
            // dgvRecommendedKBS
            // 
            this.dgvRecommendedKBS.AllowUserToAddRows = false;
            this.dgvRecommendedKBS.AllowUserToDeleteRows = false;
            this.dgvRecommendedKBS.AllowUserToResizeColumns = false;
            this.dgvRecommendedKBS.AllowUserToResizeRows = false;
            recommendedAlternatingStyle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dgvRecommendedKBS.AlternatingRowsDefaultCellStyle = recommendedAlternatingStyle;
            resources.ApplyResources(this.dgvRecommendedKBS, "dgvRecommendedKBS");
            this.dgvRecommendedKBS.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvRecommendedKBS.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvRecommendedKBS.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvRecommendedKBS.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecommendedKBS.MultiSelect = false;
            this.dgvRecommendedKBS.Name = "dgvRecommendedKBS";
            this.dgvRecommendedKBS.ReadOnly = true;
            this.dgvRecommendedKBS.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dgvRecommendedKBS.RowHeadersVisible = false;
            this.dgvRecommendedKBS.RowTemplate.Height = 15;
            this.dgvRecommendedKBS.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecommendedKBS.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cmboTransformMethod
            // 
            resources.ApplyResources(this.cmboTransformMethod, "cmboTransformMethod");
            this.cmboTransformMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboTransformMethod.FormattingEnabled = true;
            this.cmboTransformMethod.Name = "cmboTransformMethod";
            this.cmboTransformMethod.SelectedIndexChanged += new System.EventHandler(this.cmboTransformMethod_SelectedIndexChanged);
            // 
            // lblCurrentKBS
            // 
            resources.ApplyResources(this.lblCurrentKBS, "lblCurrentKBS");
            this.lblCurrentKBS.Name = "lblCurrentKBS";
            // 
            // tbCurrentKBS
            // 
            resources.ApplyResources(this.tbCurrentKBS, "tbCurrentKBS");
            this.tbCurrentKBS.Name = "tbCurrentKBS";
            this.tbCurrentKBS.ReadOnly = true;
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Controls.Add(this.checkBox1);
            this.c1Sizer1.Controls.Add(this.dgvWorldKBS);
            this.c1Sizer1.Controls.Add(this.lblCurrentKBS);
            this.c1Sizer1.Controls.Add(this.tbCurrentKBS);
            this.c1Sizer1.Controls.Add(this.cbShowGCS);
            this.c1Sizer1.Controls.Add(this.cmboTransformMethod);
            this.c1Sizer1.Controls.Add(this.cbShowPCS);
            this.c1Sizer1.Controls.Add(this.label4);
            this.c1Sizer1.Controls.Add(this.label3);
            this.c1Sizer1.Controls.Add(this.dgvRecommendedKBS);
            this.c1Sizer1.Controls.Add(this.tbCurrentProjectionProj4);
            this.c1Sizer1.Controls.Add(this.label1);
            this.c1Sizer1.Controls.Add(this.label2);
            this.c1Sizer1.Controls.Add(this.tbKBSFilter);
            this.c1Sizer1.Controls.Add(this.tbSelectedProjectionName);
            this.c1Sizer1.Controls.Add(this.lblFilter);
            this.c1Sizer1.Controls.Add(this.btnHelp);
            this.c1Sizer1.Controls.Add(this.btnOK);
            this.c1Sizer1.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
            // Three rows: the fixed upper part (current and recommended systems), the world list with its filter, which
            // gives and takes the height when it is hidden or shown (checkBox1), and the fixed lower part (selection, buttons).
            this.c1Sizer1.GridDefinition = "39.285714:True:False;36.071429:False:False;23.214286:True:False;\t98.97567221510883:False:False;";
            this.c1Sizer1.Name = "c1Sizer1";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // FrmKBSAuswahl
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.c1Sizer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKBSAuswahl";
            this.Load += new System.EventHandler(this.FrmKBSAuswahl_Load);
            this.Resize += new System.EventHandler(this.FrmKBSAuswahl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWorldKBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecommendedKBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
