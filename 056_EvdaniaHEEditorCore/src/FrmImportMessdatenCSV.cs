/*
 * Lets the user pick a CSV file of measured data, enter a name for the new data set and choose its
 * type (Wasserstand, Zufluss or Durchfluss), with a preview of the chosen file. Every change to
 * the file name, the name text, the type buttons or the format selection runs CheckForValidInputs,
 * which enables OK only when all inputs are valid. The EvdaniaSystem passed to the constructor
 * supplies the existing MessdatenDO names, so a name already in use is rejected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO;
using System.Linq;

namespace Evdania.HE_Editor.Core
{
    public class FrmImportMessdatenCSV : Form
    {
        private readonly ShowMessdatenFormatDlgHandler evtHdlShowFormatDialog;
        /// <summary>
        /// Read by NameAlreadyExists to fetch the existing MessdatenDO objects.
        /// </summary>
        private readonly EvdaniaSystem system;

        private IContainer components;
        private ErrorProvider errorProvider1;
        private Label label11;
        internal TextBox txtDateiname;
        private Button btnHelp;
        private Button btnSelect;
        private Button btnAbort;
        private Button btnOK;
        private Panel panel1;
        private UcMessdatenImportPreview ucMessdatenImportPreview1;
        private ComboBox cbFormatbeschr;
        private Button btnFormatOeffnen;
        private ToolTip toolTip1;
        private Label label3;
        private Label lblDateiname;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private Label label1;
        internal TextBox txtDatensatzname;
        private GroupBox groupBox1;
        private RadioButton rbWasserstand;
        private RadioButton rbDurchfluss;
        private RadioButton rbZufluss;

        public FrmImportMessdatenCSV(EvdaniaSystem system)
        {
            InitializeComponent();
            this.system = system;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // FileInfo.Name drops the directory, so "C:\data\pegel.csv" suggests "pegel.csv" when
            // the dialog reopens.
            if (!string.IsNullOrEmpty(txtDateiname.Text))
                openFileDialog.FileName = new FileInfo(txtDateiname.Text).Name;
            openFileDialog.Filter = "*.csv|*.csv";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtDateiname.Text = openFileDialog.FileName;
                // The preview gets the path only after OK, so cancelling leaves both the text and
                // the preview unchanged.
                ucMessdatenImportPreview1.SetQuelldateiname(txtDateiname.Text);
            }
        }
        
        private void btnFormatOeffnen_Click(object sender, EventArgs e)
        {
            // Exceptions from the format dialog are logged rather than shown, and the import form
            // stays open.
            try
            {
                var f = new FrmCsvFormat();
                f.ShowDialog();
            }
            catch (Exception l)
            {
                Logger.Log.Message(l);
            }
        }

        private void FrmImportMessdatenCSV_Load(object sender, EventArgs e)
        {
            txtDateiname.BackColor = EvdaniaUserControl.NotOptionalColor;
            txtDatensatzname.BackColor = EvdaniaUserControl.NotOptionalColor;
        }

        private void btnOK_Click(object sender, EventArgs e)
        { }

        private void CheckForValidInputs(object sender, EventArgs e)
        {
            // && stops at the first false condition, so the name lookup runs only once the file
            // exists and a non-blank name is entered. File.Exists is checked again on every
            // change, not only when a file is picked.
            btnOK.Enabled = !string.IsNullOrWhiteSpace(txtDateiname.Text) &&
                            File.Exists(txtDateiname.Text) &&
                            !string.IsNullOrWhiteSpace(txtDatensatzname.Text) &&
                            !NameAlreadyExists(txtDatensatzname.Text) &&
                            (rbWasserstand.Checked || rbZufluss.Checked || rbDurchfluss.Checked) &&
                            (cbFormatbeschr.Items.Count > 0 && cbFormatbeschr.SelectedIndex != -1);
        }

        private bool NameAlreadyExists(string name)
        {
            // == compares exactly and is case-sensitive, so "Pegel1" and "pegel1" count as
            // different names. The whole list is scanned on each keystroke in the name box.
            return system.GetList<MessdatenDO>().Where(a => a.Name == name).Count() > 0;
        }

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
            components = new Container();
            errorProvider1 = new ErrorProvider(components);
            cbFormatbeschr = new ComboBox();
            btnFormatOeffnen = new Button();
            label3 = new Label();
            label11 = new Label();
            txtDateiname = new TextBox();
            btnHelp = new Button();
            btnSelect = new Button();
            btnAbort = new Button();
            btnOK = new Button();
            openFileDialog = new OpenFileDialog();
            saveFileDialog = new SaveFileDialog();
            panel1 = new Panel();
            ucMessdatenImportPreview1 = new UcMessdatenImportPreview();
            lblDateiname = new Label();
            toolTip1 = new ToolTip(components);
            label1 = new Label();
            txtDatensatzname = new TextBox();
            rbWasserstand = new RadioButton();
            groupBox1 = new GroupBox();
            rbDurchfluss = new RadioButton();
            rbZufluss = new RadioButton();
            ((ISupportInitialize)errorProvider1).BeginInit();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            // errorProvider1
            //
            errorProvider1.ContainerControl = this;
            //
            // cbFormatbeschr
            //
            cbFormatbeschr.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFormatbeschr.FormattingEnabled = true;
            cbFormatbeschr.Location = new Point(12, 29);
            cbFormatbeschr.Name = "cbFormatbeschr";
            cbFormatbeschr.Size = new Size(337, 21);
            cbFormatbeschr.TabIndex = 1;
            cbFormatbeschr.SelectedIndexChanged += CheckForValidInputs;
            //
            // btnFormatOeffnen
            //
            btnFormatOeffnen.ImeMode = ImeMode.NoControl;
            btnFormatOeffnen.Location = new Point(369, 29);
            btnFormatOeffnen.Name = "btnFormatOeffnen";
            btnFormatOeffnen.Size = new Size(80, 23);
            btnFormatOeffnen.TabIndex = 2;
            btnFormatOeffnen.Text = "Bearbeiten...";
            toolTip1.SetToolTip(btnFormatOeffnen, "Ausgewählte Messdaten-Formatbeschreibung bearbeiten");
            btnFormatOeffnen.UseVisualStyleBackColor = true;
            btnFormatOeffnen.Click += btnFormatOeffnen_Click;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            label3.ImeMode = ImeMode.NoControl;
            label3.Location = new Point(3, 10);
            label3.Name = "label3";
            label3.Size = new Size(121, 13);
            label3.TabIndex = 0;
            label3.Text = "Formatbeschreibung";
            //
            // label11
            //
            label11.AutoSize = true;
            label11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            label11.ImeMode = ImeMode.NoControl;
            label11.Location = new Point(12, 9);
            label11.Margin = new Padding(3, 0, 3, 3);
            label11.Name = "label11";
            label11.Size = new Size(47, 13);
            label11.TabIndex = 15;
            label11.Text = "Quelle:";
            //
            // txtDateiname
            //
            txtDateiname.Location = new Point(15, 42);
            txtDateiname.Name = "txtDateiname";
            txtDateiname.ReadOnly = true;
            txtDateiname.Size = new Size(540, 20);
            txtDateiname.TabIndex = 17;
            txtDateiname.TextChanged += CheckForValidInputs;
            //
            // btnHelp
            //
            btnHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnHelp.ImeMode = ImeMode.NoControl;
            btnHelp.Location = new Point(526, 461);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(75, 23);
            btnHelp.TabIndex = 31;
            btnHelp.Text = "&Hilfe";
            btnHelp.UseVisualStyleBackColor = true;
            //
            // btnSelect
            //
            btnSelect.ImeMode = ImeMode.NoControl;
            btnSelect.Location = new Point(561, 40);
            btnSelect.Name = "btnSelect";
            btnSelect.Size = new Size(40, 23);
            btnSelect.TabIndex = 18;
            btnSelect.Text = "...";
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Click += btnSelect_Click;
            //
            // btnAbort
            //
            btnAbort.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAbort.DialogResult = DialogResult.Cancel;
            btnAbort.ImeMode = ImeMode.NoControl;
            btnAbort.Location = new Point(445, 461);
            btnAbort.Name = "btnAbort";
            btnAbort.Size = new Size(75, 23);
            btnAbort.TabIndex = 30;
            btnAbort.Text = "&Abbrechen";
            btnAbort.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Enabled = false;
            btnOK.ImeMode = ImeMode.NoControl;
            btnOK.Location = new Point(364, 461);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 28;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            //
            // panel1
            //
            panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel1.Controls.Add(ucMessdatenImportPreview1);
            panel1.Controls.Add(cbFormatbeschr);
            panel1.Controls.Add(btnFormatOeffnen);
            panel1.Controls.Add(label3);
            panel1.Location = new Point(12, 173);
            panel1.Name = "panel1";
            panel1.Size = new Size(589, 282);
            panel1.TabIndex = 29;
            //
            // ucMessdatenImportPreview1
            //
            ucMessdatenImportPreview1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ucMessdatenImportPreview1.Location = new Point(6, 68);
            ucMessdatenImportPreview1.Name = "ucMessdatenImportPreview1";
            ucMessdatenImportPreview1.Size = new Size(580, 211);
            ucMessdatenImportPreview1.TabIndex = 3;
            //
            // lblDateiname
            //
            lblDateiname.AutoSize = true;
            lblDateiname.ImeMode = ImeMode.NoControl;
            lblDateiname.Location = new Point(12, 25);
            lblDateiname.Margin = new Padding(3, 0, 3, 3);
            lblDateiname.Name = "lblDateiname";
            lblDateiname.Size = new Size(58, 13);
            lblDateiname.TabIndex = 16;
            lblDateiname.Text = "Dateiname";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.ImeMode = ImeMode.NoControl;
            label1.Location = new Point(12, 73);
            label1.Name = "label1";
            label1.Size = new Size(81, 13);
            label1.TabIndex = 32;
            label1.Text = "Datensatzname";
            //
            // txtDatensatzname
            //
            txtDatensatzname.Location = new Point(15, 89);
            txtDatensatzname.MaxLength = 30;
            txtDatensatzname.Name = "txtDatensatzname";
            txtDatensatzname.Size = new Size(540, 20);
            txtDatensatzname.TabIndex = 33;
            txtDatensatzname.TextChanged += CheckForValidInputs;
            //
            // rbWasserstand
            //
            rbWasserstand.AutoSize = true;
            rbWasserstand.Location = new Point(58, 16);
            rbWasserstand.Name = "rbWasserstand";
            rbWasserstand.Size = new Size(87, 17);
            rbWasserstand.TabIndex = 34;
            rbWasserstand.Text = "Wasserstand";
            rbWasserstand.UseVisualStyleBackColor = true;
            rbWasserstand.CheckedChanged += CheckForValidInputs;
            //
            // groupBox1
            //
            groupBox1.Controls.Add(rbDurchfluss);
            groupBox1.Controls.Add(rbZufluss);
            groupBox1.Controls.Add(rbWasserstand);
            groupBox1.Location = new Point(15, 124);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(540, 43);
            groupBox1.TabIndex = 35;
            groupBox1.TabStop = false;
            groupBox1.Text = "Typ";
            //
            // rbDurchfluss
            //
            rbDurchfluss.AutoSize = true;
            rbDurchfluss.Location = new Point(314, 16);
            rbDurchfluss.Name = "rbDurchfluss";
            rbDurchfluss.Size = new Size(75, 17);
            rbDurchfluss.TabIndex = 36;
            rbDurchfluss.Text = "Durchfluss";
            rbDurchfluss.UseVisualStyleBackColor = true;
            rbDurchfluss.CheckedChanged += CheckForValidInputs;
            //
            // rbZufluss
            //
            rbZufluss.AutoSize = true;
            rbZufluss.Location = new Point(200, 16);
            rbZufluss.Name = "rbZufluss";
            rbZufluss.Size = new Size(59, 17);
            rbZufluss.TabIndex = 35;
            rbZufluss.Text = "Zufluss";
            rbZufluss.UseVisualStyleBackColor = true;
            rbZufluss.CheckedChanged += CheckForValidInputs;
            //
            // FrmImportMessdatenCSV
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(617, 496);
            Controls.Add(groupBox1);
            Controls.Add(label1);
            Controls.Add(txtDatensatzname);
            Controls.Add(label11);
            Controls.Add(txtDateiname);
            Controls.Add(btnHelp);
            Controls.Add(btnSelect);
            Controls.Add(btnAbort);
            Controls.Add(btnOK);
            Controls.Add(panel1);
            Controls.Add(lblDateiname);
            Name = "FrmImportMessdatenCSV";
            Text = "Messdaten importieren";
            Load += FrmImportMessdatenCSV_Load;
            ((ISupportInitialize)errorProvider1).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
