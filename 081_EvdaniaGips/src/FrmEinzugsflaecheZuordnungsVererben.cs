/*
 * Asks how pipe assignments should be inherited: either for the currently selected objects or for
 * all objects on one layer, and whether existing assignments may be overwritten. The caller passes
 * whether a selection exists, then reads the three public properties once the dialog closes with
 * OK.
 */
using Evdania.Gui.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Acad;

namespace Evdania.Gips
{
    public class FrmEinzugsflaecheZuordnungsVererben : Form
    {
        private readonly GipsProject _projekt;

        private IContainer components = null;
        private LayerComboBox layerComboBox1;
        private Button btnOK;
        private RadioButton rbSelectedZaunObjects;
        private RadioButton rbAllZaunObjectsFromLayer;
        private Button btnHelp;
        private Button btnCancel;
        private CheckBox chkOverrideExisting;

        /// <summary>
        /// When false, the caller is expected to use ForAllFromLayer instead.
        /// </summary>
        public bool ForZaunObjectsInSelection
        {
            get { return this.rbSelectedZaunObjects.Checked; }
        }

        /// <summary>
        /// Returns the text of the selected layer item. The constructor selects the first entry of
        /// the sorted list when the list is not empty.
        /// </summary>
        public string ForAllFromLayer
        {
            get { return this.layerComboBox1.SelectedItem.ToString(); }
        }

        public bool OverrideExistingAssignments
        {
            get { return this.chkOverrideExisting.Checked; }
        }

        public FrmEinzugsflaecheZuordnungsVererben(GipsProject projekt, bool withSelection)
        {
            _projekt = projekt;

            InitializeComponent();

            if (this.layerComboBox1.Items.Count > 0)
            {
                layerComboBox1.SelectedIndex = 0;
            }

            // Without a selection, the selection option is disabled and the layer
            // option stays checked.
            if (!withSelection)
            {
                // The layer radio stays checked from InitializeComponent, so the dialog falls back
                // to layer scope.
                this.rbSelectedZaunObjects.Enabled = false;
                return;
            }

            this.rbSelectedZaunObjects.Enabled = true;
            // Both radios share the form as their container, so checking this one unchecks the
            // layer option.
            this.rbSelectedZaunObjects.Checked = true;
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            // The caller reads this result to decide whether to use the properties.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_Gesamt.GipsEinzugsflaechenZuweisungVererben);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmEinzugsflaecheZuordnungsVererben));
            this.layerComboBox1 = new LayerComboBox(this.components);
            this.btnOK = new Button();
            this.rbSelectedZaunObjects = new RadioButton();
            this.rbAllZaunObjectsFromLayer = new RadioButton();
            this.btnHelp = new Button();
            this.btnCancel = new Button();
            this.chkOverrideExisting = new CheckBox();
            this.SuspendLayout();

            // layerComboBox1
            this.layerComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.layerComboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.layerComboBox1, "layerComboBox1");
            this.layerComboBox1.Name = "layerComboBox1";
            this.layerComboBox1.Sorted = true;

            // btnOK
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            // rbSelectedZaunObjects
            resources.ApplyResources(this.rbSelectedZaunObjects, "rbSelectedZaunObjects");
            this.rbSelectedZaunObjects.Name = "rbSelectedZaunObjects";
            this.rbSelectedZaunObjects.UseVisualStyleBackColor = true;

            // rbAllZaunObjectsFromLayer
            resources.ApplyResources(this.rbAllZaunObjectsFromLayer, "rbAllZaunObjectsFromLayer");
            this.rbAllZaunObjectsFromLayer.Checked = true;
            this.rbAllZaunObjectsFromLayer.Name = "rbAllZaunObjectsFromLayer";
            this.rbAllZaunObjectsFromLayer.TabStop = true;
            this.rbAllZaunObjectsFromLayer.UseVisualStyleBackColor = true;

            // btnHelp
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);

            // btnCancel
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            // chkOverrideExisting
            resources.ApplyResources(this.chkOverrideExisting, "chkOverrideExisting");
            this.chkOverrideExisting.Name = "chkOverrideExisting";
            this.chkOverrideExisting.UseVisualStyleBackColor = true;

            // FrmEinzugsflaecheZuordnungsVererben
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.chkOverrideExisting);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.rbAllZaunObjectsFromLayer);
            this.Controls.Add(this.rbSelectedZaunObjects);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.layerComboBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEinzugsflaecheZuordnungsVererben";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
