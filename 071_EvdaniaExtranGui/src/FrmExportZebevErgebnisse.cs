/*
 * Asks for a result export format, a target file and, for some formats, a run label. The
 * constructor fills the format list in a fixed order. The selected index then drives two things:
 * the save dialog's filter choice (index + 1) and whether the run label field is enabled (indices
 * 4 and 5 only). OK insists on a file name and asks before overwriting a file that was typed in
 * rather than chosen through the save dialog. Callers read `txtDateiname`, `cbFormat` and
 * `Rechenlaufbezeichnung`.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
    public class FrmExportZebevErgebnisse : FrmBasis
    {
        public FrmExportZebevErgebnisse()
        {
            //// Erforderlich für die Windows Form-Designerunterstützung
            InitializeComponent();
            cbFormat.Items.Clear();
            cbFormat.Items.Add(Properties.Resources.ExportHe6CSV);
            cbFormat.Items.Add(Properties.Resources.ExportZeb6Ser);
            cbFormat.Items.Add(Properties.Resources.ExportZeb6CSV);
            cbFormat.Items.Add(Properties.Resources.ExportIsy96EY);
            cbFormat.Items.Add(Properties.Resources.ExportIsy06XML);
            cbFormat.Items.Add(Properties.Resources.ExportErgIsy13XML);

            // Setting the index raises `SelectedIndexChanged`, wired in `InitializeComponent`,
            // which disables the run label field for the first format.
            cbFormat.SelectedIndex = 0;
        }

        private void btnAbort_Click(object sender, System.EventArgs e)
        {
            // The designer gives `btnAbort` the result `Cancel`. This handler replaces it with
            // `Abort` before closing.
            DialogResult = DialogResult.Abort;
            Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (txtDateiname.Text.Length == 0)
            {
                MessageBox.Show(Properties.Resources.DateinameFehlt, Text);
                return;
            }

            // The question is skipped when the name still equals the one the save dialog returned,
            // because `OverwritePrompt` already asked there. A typed name of an existing file is
            // asked about here.
            if (txtDateiname.Text != saveFileDialog1.FileName && File.Exists(txtDateiname.Text))
            {
                if (MessageBox.Show(string.Format(Properties.Resources.DateiExistiert, txtDateiname.Text), Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1.FileName = txtDateiname.Text;
            saveFileDialog1.Filter = Properties.Resources.DateifilterExportZebev;
            // `FilterIndex` counts from 1, so combo index 0 selects the first filter entry.
            saveFileDialog1.FilterIndex = cbFormat.SelectedIndex + 1;
            saveFileDialog1.OverwritePrompt = true;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                txtDateiname.Text = saveFileDialog1.FileName;
            else
                saveFileDialog1.FileName = string.Empty;
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.ExportZebevErgebnisse);
        }

        /// <summary>
        /// Stellt die Rechenlaufbezeichnung bereit.
        /// </summary>
        public string Rechenlaufbezeichnung
        {
            get { return txtRechenlaufbezeichnung.Text; }
        }

        private void cbFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first four formats (indices 0–3) disable the run label field, and the last two
            // enable it. Text typed earlier stays in the box and is still returned by
            // `Rechenlaufbezeichnung`.
            if (cbFormat.SelectedIndex < 4)
            {
                txtRechenlaufbezeichnung.Enabled = false;
                return;
            }
            txtRechenlaufbezeichnung.Enabled = true;
        }

        #region Vom Windows Form-Designer generierter Code

        private IContainer components;
        private Button btnOK;
        private Button btnAbort;
        private Label lblDateiname;
        private Button btnSelect;
        private Label lblFormat;
        private SaveFileDialog saveFileDialog1;
        internal TextBox txtDateiname;
        internal ComboBox cbFormat;
        private Button btnHelp;
        private Label lblRechenlaufbezeichnung;
        private TextBox txtRechenlaufbezeichnung;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmExportZebevErgebnisse));
            this.btnOK = new Button();
            this.btnAbort = new Button();
            this.lblDateiname = new Label();
            this.txtDateiname = new TextBox();
            this.btnSelect = new Button();
            this.lblFormat = new Label();
            this.cbFormat = new ComboBox();
            this.saveFileDialog1 = new SaveFileDialog();
            this.btnHelp = new Button();
            this.lblRechenlaufbezeichnung = new Label();
            this.txtRechenlaufbezeichnung = new TextBox();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.DialogResult = DialogResult.Cancel;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
            // 
            // lblDateiname
            // 
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            this.lblDateiname.Name = "lblDateiname";
            // 
            // txtDateiname
            // 
            resources.ApplyResources(this.txtDateiname, "txtDateiname");
            this.txtDateiname.Name = "txtDateiname";
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            // 
            // lblFormat
            // 
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // cbFormat
            // 
            this.cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormat.FormattingEnabled = true;
            resources.ApplyResources(this.cbFormat, "cbFormat");
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.SelectedIndexChanged += new EventHandler(this.cbFormat_SelectedIndexChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "net";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // lblRechenlaufbezeichnung
            // 
            resources.ApplyResources(this.lblRechenlaufbezeichnung, "lblRechenlaufbezeichnung");
            this.lblRechenlaufbezeichnung.Name = "lblRechenlaufbezeichnung";
            // 
            // txtRechenlaufbezeichnung
            // 
            resources.ApplyResources(this.txtRechenlaufbezeichnung, "txtRechenlaufbezeichnung");
            this.txtRechenlaufbezeichnung.Name = "txtRechenlaufbezeichnung";
            // 
            // FrmExportZebevErgebnisse
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnAbort;
            this.Controls.Add(this.lblRechenlaufbezeichnung);
            this.Controls.Add(this.txtRechenlaufbezeichnung);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.cbFormat);
            this.Controls.Add(this.lblFormat);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.lblDateiname);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExportZebevErgebnisse";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
