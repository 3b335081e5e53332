/*
 * Lets the user take a feature set (passed to the constructor or picked from a file), choose a
 * merge option, map its attributes in the embedded user control and optionally describe a group to
 * create. The feature set, its file path and the system object are shared by the file picker, the
 * preview button and the OK check. The caller reads FeatureSet, TargetType, Zuordnungen,
 * MergeOption and the group properties after the dialog ends with DialogResult.OK. A separate
 * preview window shows at most 20 copied rows, and closing this form closes it too.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Gis.Interfaces;
using System.IO;

namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    public partial class FrmShapeImportDatenuebernahme : FrmBasis
    {
        //
        // Properties
        //
        public IFeatureSetProvider FeatureSetProvider { get; set; } = new DefaultFeatureSetProvider();
        /// <summary>
        /// The three group properties read the controls directly, so they always return the current
        /// contents and no copy is kept.
        /// </summary>
        public bool GruppeErzeugen => chkCreateGruppe.Checked;

        public string GruppeName => tbGruppeName.Text;

        public string GruppeKommentar => tbGruppeKommentar.Text;

        /// <summary>
        /// Assigned only in btnOK_Click. Until then it holds the enum's default value.
        /// </summary>
        public EMergeOption MergeOption { get; private set; }

        ExtranSystem _extranSystem;

        public Type TargetType => ucDatenuebernahmeAttributZuordnung1.TargetType;

        public UebernahmeZuordnungen Zuordnungen => ucDatenuebernahmeAttributZuordnung1.Zuordnungen;

        /// <summary>
        /// Set by the constructor and replaced whenever the user picks a new file.
        /// </summary>
        public IFeatureSet FeatureSet { get; private set; }

        /// <summary>
        /// Set only by btnPickFile_Click. It stays null when the feature set comes from the
        /// constructor, so the suggested comment then gets no file name, because
        /// Path.GetFileName(null) returns null.
        /// </summary>
        private string FilePath { get; set; }

        private List<string> _einzugsflaechenLayer;

        /// <summary>
        /// At most one preview window exists at a time. Its FormClosed handler sets this back to
        /// null.
        /// </summary>
        private Gis.UI.FrmFeatureTable FrmPreviewTable;

        //
        // Constructor
        //
        public FrmShapeImportDatenuebernahme(ExtranSystem extranSystem, IFeatureSet featureSet, Type type = null)
        {
            InitializeComponent();
            if (EditorManager.Manager.IsFogPro)
            {
                Text = Resources.DatenuebernahmeAusGisDaten;
            }
            // Runs after InitializeComponent because cmbOption must exist. This also gives the
            // combobox its first selection.
            InitOptionCombobox();

            // Subscribed before Init, so any TargetTypeChanged raised during Init already
            // refreshes the suggested group name and comment.
            ucDatenuebernahmeAttributZuordnung1.TargetTypeChanged += TargetTypeChanged;

            FeatureSet = featureSet;
            _extranSystem = extranSystem;
            if (type != null)
            {
                // The type needs a public parameterless constructor. An instance is created only
                // to read its display name for the title; if it is not a EvdaniaObjektDO, only a
                // space is appended.
                var target = Activator.CreateInstance(type);
                Text = Text + " " + (target as EvdaniaObjektDO)?.GetDisplayName("");
            }

            // Without a feature set, the mapping and OK stay disabled until a file is picked. The
            // Shown handler hides the file row only when a feature set is present.
            if (featureSet != null)
            {
                ucDatenuebernahmeAttributZuordnung1.Init(extranSystem, featureSet);
            }
            else
            {
                ucDatenuebernahmeAttributZuordnung1.Enabled = false;
                btnOK.Enabled = false;
            }
            FormClosed += OnFormClosed;
        }

        //
        // Event handler
        //
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            ClosePreviewTable();
        }
        private void TargetTypeChanged(object sender, EventArgs e)
        {
            CreateSuggestedGroupNameAndComment();
        }

        private void CreateSuggestedGroupNameAndComment()
        {
            // The name is the Import resource plus the current time, formatted with a two-digit
            // year and a 24-hour clock, so repeated imports get distinct suggestions down to the
            // second.
            tbGruppeName.Text = Resources.Import + " " + DateTime.Now.ToString("dd.MM.yy HH:mm:ss");
            tbGruppeKommentar.Text = String.Format(Resources.DatenuebernahmeAusShapefile,
                ucDatenuebernahmeAttributZuordnung1.TargetTypeDisplayName, Path.GetFileName(FilePath));
        }

        //
        // Methoden
        //
        public void InitOptionCombobox()
        {
            // Keeps the earlier choice across repeated calls by matching the enum value, since the
            // tuples are new objects each time. On the first call nothing is selected, so index 0
            // (UpdateAppend) is chosen.
            var previousValue = (cmbOption.SelectedItem as Tuple<EMergeOption, string>)?.Item1;
            cmbOption.Items.Clear();
            cmbOption.Items.Add(new Tuple<EMergeOption, string>(EMergeOption.UpdateAppend, Resources.ImportOptionNeuUpdate));
            cmbOption.Items.Add(new Tuple<EMergeOption, string>(EMergeOption.NurAnlegen, Resources.ImportOptionNurNeu));
            cmbOption.Items.Add(new Tuple<EMergeOption, string>(EMergeOption.NurAendern, Resources.ImportOptionNurUpdate));
            cmbOption.DisplayMember = "Item2";
            bool found = false;
            if(previousValue != null)
            {
                foreach(Tuple<EMergeOption, string> item in cmbOption.Items)
                {
                    if(item.Item1 == previousValue)
                    {
                        cmbOption.SelectedItem = item;
                        found = true;
                        break;
                    }
                }
            }
            if(!found)
            {
                cmbOption.SelectedIndex = 0;
            }
        }

        private void FrmGISUebernahmeFlaechenAttributZuordnung_Load(object sender, EventArgs e)
        {
            
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks run in order: group name, row count, mapping, then duplicate names.
            // FeatureSet is non-null here because OK is enabled only once a feature set exists.
            if (GruppeErzeugen && String.IsNullOrEmpty(GruppeName))
            {
                MessageBox.Show(Resources.GruppeErzeugenKeinName);
                return;
            }

            if (FeatureSet.NumRows() == 0)
            {
                MessageBox.Show(Resources.DieTabelleOderFeatureClassEnthaeltKeineZeilen);
                return;
            }

            // The cast relies on InitOptionCombobox always leaving an item selected. A
            // DropDownList box cannot be cleared by typing.
            MergeOption = ((Tuple<EMergeOption, string>)cmbOption.SelectedItem).Item1;

            //Pruefen ob jeder Dst-Wert nur einmal verwendet wird
            if (!ucDatenuebernahmeAttributZuordnung1.CheckUebernahmeZuordnungen())
            {
                return;
            }

            if (ucDatenuebernahmeAttributZuordnung1.HasNameDuplicates())
            {
                if (MessageBox.Show(Resources.ShapeimportDuplicatesInNameColumn,
                        Resources.Warnung, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                // After the user confirms the warning about duplicate names, this overrides
                // whatever option the combobox showed.
                MergeOption = EMergeOption.NurAnlegen;
            }

            // The caller checks this result before reading the mapping and option properties.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.ShapeImport);
        }

        private void FrmFlaechenUebernahmeAttributZuordnung_Shown(object sender, EventArgs e)
        {
            //Die Zeile mit dem Dateiauswahl-Panel ausblenden, wenn ein FeatureSet vorhanden ist.
            if (FeatureSet != null)
            {
                // Heights are measured before row 0 is collapsed. For example, if row 0 is 60 px,
                // both the table and the form shrink by 60 px and the other rows keep their size.
                int[] heights = tableLayoutPanel1.GetRowHeights();
                tableLayoutPanel1.RowStyles[0].SizeType = SizeType.Absolute;
                tableLayoutPanel1.RowStyles[0].Height = 0.0f;
                tableLayoutPanel1.Height -= heights[0];

                Height -= heights[0];

                PerformLayout();
            }
        }

        /// <summary>
        /// Runs as async void, so every exception must be caught here. The old preview is closed
        /// and its button disabled first because it would show the previous data.
        /// </summary>
        private async void btnPickFile_Click(object sender, EventArgs e)
        {
            try
            {
                ClosePreviewTable();

                btnDataSourcePreview.Enabled = false;

                //FeatureSetProvider ist per default auf DefaultFeatureSetProvider konfiguriert
                //(siehe Property-Deklaration oben)
                var res = await FeatureSetProvider.GetFeatureSetFromUser();
                // A failure without a message returns silently. The controls keep their previous
                // state, but the preview button stays disabled.
                if (!res.Success)
                {
                    if (res.Message != null)
                    {
                        MessageBox.Show(res.Message);
                    }
                    return;
                }

                FilePath = res.FilePath;

                var featureSet = res.FeatureSet;
                // FilePath is already updated at this point, even if no feature set came back.
                if (featureSet == null) return;

                FeatureSet = featureSet;
                tbFilepath.Text = FilePath;
                ucDatenuebernahmeAttributZuordnung1.Enabled = true;
                lblOption.Enabled = true;
                cmbOption.Enabled = true;
                // The user control is initialised last, after the controls it depends on have been
                // enabled.
                btnOK.Enabled = true;
                //Vorschau-Button aktivieren
                btnDataSourcePreview.Enabled = true;
                //UserControl Setzen
                ucDatenuebernahmeAttributZuordnung1.Init(_extranSystem, featureSet);
            }
            catch (Exception ex)
            {
                // This also catches exceptions thrown by the user control's Init.
                MessageBox.Show(Resources.DateiKannNichtGeoeffnetWerden + " (Error: " + ex.Message + ")");
            }
        }

        private void ClosePreviewTable()
        {
            // Closing the window raises FrmPreviewTable_FormClosed, which clears the field.
            FrmPreviewTable?.Close();
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {

        }

        private void ucDatenuebernahmeAttributZuordnung1_Load(object sender, EventArgs e)
        {

        }

        private void chkCreateGruppe_CheckedChanged(object sender, EventArgs e)
        {
            // The group name and comment controls are enabled only while the checkbox is checked.
            lblGruppeName.Enabled = chkCreateGruppe.Checked;
            tbGruppeName.Enabled = chkCreateGruppe.Checked;
            lblGruppeKommentar.Enabled = chkCreateGruppe.Checked;
            tbGruppeKommentar.Enabled = chkCreateGruppe.Checked;
        }

        private void btnDataSourcePreview_Click(object sender, EventArgs e)
        {
            // An open preview is reused: it is restored if minimized and then brought to the
            // front.
            if (FrmPreviewTable != null && !FrmPreviewTable.IsDisposed)
            {
                if (FrmPreviewTable.WindowState == FormWindowState.Minimized)
                {
                    FrmPreviewTable.WindowState = FormWindowState.Normal;
                }
                FrmPreviewTable.BringToFront();
                return;
            }

            FrmPreviewTable = new Evdania.Gis.UI.FrmFeatureTable(Resources.Attributtabelle);
            FrmPreviewTable.FormClosed += FrmPreviewTable_FormClosed;

            // copy Table
            var t = new DotSpatial.Data.FeatureSet();
            // Clone copies only the columns. CopyRows then adds rows, so the preview never shares
            // rows with the imported table.
            t.DataTable = FeatureSet.DataTable.Clone();
            CopyRows(FeatureSet.DataTable, t.DataTable, 20);

            FrmPreviewTable.FeatureSet = t;
            FrmPreviewTable.Icon = Icon;
            FrmPreviewTable.DontShowHelp = true;
            FrmPreviewTable.Show();

            void CopyRows(DataTable source, DataTable dest, int rows)
            {
                // Caps the copy at the row count: a 5-row table copies 5 rows, a 500-row table
                // copies 20.
                rows = Math.Min(rows, source.Rows.Count);
                for (var i = 0; i < rows; i++)
                {
                    dest.Rows.Add(source.Rows[i].ItemArray);
                }
            }
        }

        private void FrmPreviewTable_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field lets the next click create a new preview window.
            FrmPreviewTable = null;
        }
    }
}
