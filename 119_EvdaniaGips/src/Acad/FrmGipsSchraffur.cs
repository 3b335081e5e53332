/*
 * Modal dialog that collects the settings for placing a hatch: input and output layer, hatch
 * pattern, scale, angle and whether the hatch takes the object colour. The caller shows the form
 * and reads the properties afterwards. Scale and angle are parsed only when OK is pressed. The
 * layer, pattern and checkbox getters read the controls live at the moment they are called. The
 * dialog closes with DialogResult.OK only when both numbers parse.
 */
using System;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Gips.Acad
{
    /// <summary>
    /// Dialog, um die Parameter für GIPS Schraffuren während des Setzens dieser einzugeben
    /// </summary>
    public class FrmGipsSchraffur : Form
    {
        /// <summary>
        /// Filled only by btnOk_Click and stays 0 until OK has been pressed.
        /// </summary>
        private double _skalierung;
        private double _winkel;

        private System.ComponentModel.IContainer components;
        private Button btnOk;
        private Button btnHelp;
        private Button btnCancel;
        private Evdania.Acad.LayerComboBox cmboInputLayer;
        private Label lblLayer;
        private Label lblWinkel;
        private Label lblMuster;
        private Evdania.Acad.HatchComboBox hatchComboBox1;
        private MaskedTextBox mtbWinkel;
        private MaskedTextBox mtbSkalierung;
        private Label lblSkalierung;
        private Evdania.Acad.LayerComboBox cmboOutputLayer;
        private Label lblOutputLayer;
        private Label label1;
        private CheckBox schraffurWieObjektFarbe;

        /// <summary>
        /// Holt die Skalierung
        /// </summary>
        public double Skalierung
        {
            get { return this._skalierung; }
        }

        /// <summary>
        /// Holt den Winkel
        /// </summary>
        public double Winkel
        {
            get { return this._winkel; }
        }

        /// <summary>
        /// Holt den Namen des Zielebene
        /// </summary>
        public string SelectedOutputLayer
        {
            // Reads the combo box when called, so an item must be selected; with no selection
            // SelectedItem is null and the ToString call throws.
            get { return this.cmboOutputLayer.SelectedItem.ToString(); }
        }

        /// <summary>
        /// Holt den Namen der Eingabeebene
        /// </summary>
        public string SelectedInputLayer
        {
            get { return this.cmboInputLayer.SelectedItem.ToString();}
        }
        
        /// <summary>
        /// Holt den Wert der Checkbox
        /// </summary>
        public bool SchraffurWieObjektfarbe {get { return this.schraffurWieObjektFarbe.Checked; }}

        /// <summary>
        /// Holt das ausgewählte Muster
        /// </summary>
        public string HatchPattern
        {
            get { return this.hatchComboBox1.SelectedItem.ToString(); }
        }

        public FrmGipsSchraffur()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Parsed with the current culture, so under a German culture "1,5" yields 1.5. On
            // failure TryParse sets the field to 0, the box gets focus and the dialog stays open.
            if (!double.TryParse(mtbSkalierung.Text, out this._skalierung))
            {
                mtbSkalierung.Focus();
                return;
            }
            // Reached only after the scale parsed, so a bad angle leaves the new scale already
            // stored in _skalierung.
            if (!double.TryParse(mtbWinkel.Text, out this._winkel))
            {
                mtbWinkel.Focus();
                return;
            }
            // Setting OK is what tells the ShowDialog caller that Skalierung and Winkel hold
            // parsed values.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel already carries DialogResult.Cancel, so the caller sees Cancel when this
            // closes the dialog.
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsSchraffur);
        }

        private void layerComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void hatchComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGipsSchraffur));
            this.btnOk = new Button();
            this.btnHelp = new Button();
            this.btnCancel = new Button();
            this.lblLayer = new Label();
            this.lblWinkel = new Label();
            this.lblMuster = new Label();
            this.cmboInputLayer = new Evdania.Acad.LayerComboBox(this.components);
            this.hatchComboBox1 = new Evdania.Acad.HatchComboBox(this.components);
            this.mtbWinkel = new MaskedTextBox();
            this.mtbSkalierung = new MaskedTextBox();
            this.lblSkalierung = new Label();
            this.cmboOutputLayer = new Evdania.Acad.LayerComboBox(this.components);
            this.lblOutputLayer = new Label();
            this.label1 = new Label();
            this.schraffurWieObjektFarbe = new CheckBox();
            this.SuspendLayout();

            // btnOk
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += this.btnOk_Click;

            // btnHelp
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += this.btnHelp_Click;

            // btnCancel
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += this.btnCancel_Click;

            // lblLayer
            resources.ApplyResources(this.lblLayer, "lblLayer");
            this.lblLayer.Name = "lblLayer";

            // lblWinkel
            resources.ApplyResources(this.lblWinkel, "lblWinkel");
            this.lblWinkel.Name = "lblWinkel";

            // lblMuster
            resources.ApplyResources(this.lblMuster, "lblMuster");
            this.lblMuster.Name = "lblMuster";

            // cmboInputLayer
            this.cmboInputLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmboInputLayer.FormattingEnabled = true;
            resources.ApplyResources(this.cmboInputLayer, "cmboInputLayer");
            this.cmboInputLayer.Name = "cmboInputLayer";
            this.cmboInputLayer.Sorted = true;
            this.cmboInputLayer.SelectedIndexChanged += this.layerComboBox1_SelectedIndexChanged;

            // hatchComboBox1
            this.hatchComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.hatchComboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.hatchComboBox1, "hatchComboBox1");
            this.hatchComboBox1.Name = "hatchComboBox1";
            this.hatchComboBox1.Sorted = true;
            this.hatchComboBox1.SelectedIndexChanged += this.hatchComboBox1_SelectedIndexChanged;

            // mtbWinkel
            resources.ApplyResources(this.mtbWinkel, "mtbWinkel");
            this.mtbWinkel.Name = "mtbWinkel";

            // mtbSkalierung
            resources.ApplyResources(this.mtbSkalierung, "mtbSkalierung");
            this.mtbSkalierung.Name = "mtbSkalierung";

            // lblSkalierung
            resources.ApplyResources(this.lblSkalierung, "lblSkalierung");
            this.lblSkalierung.Name = "lblSkalierung";

            // cmboOutputLayer
            this.cmboOutputLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmboOutputLayer.FormattingEnabled = true;
            resources.ApplyResources(this.cmboOutputLayer, "cmboOutputLayer");
            this.cmboOutputLayer.Name = "cmboOutputLayer";
            this.cmboOutputLayer.Sorted = true;

            // lblOutputLayer
            resources.ApplyResources(this.lblOutputLayer, "lblOutputLayer");
            this.lblOutputLayer.Name = "lblOutputLayer";

            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            // schraffurWieObjektFarbe
            resources.ApplyResources(this.schraffurWieObjektFarbe, "schraffurWieObjektFarbe");
            this.schraffurWieObjektFarbe.Name = "schraffurWieObjektFarbe";
            this.schraffurWieObjektFarbe.UseVisualStyleBackColor = true;

            // FrmGipsSchraffur
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.schraffurWieObjektFarbe);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblOutputLayer);
            this.Controls.Add(this.cmboOutputLayer);
            this.Controls.Add(this.mtbSkalierung);
            this.Controls.Add(this.lblSkalierung);
            this.Controls.Add(this.mtbWinkel);
            this.Controls.Add(this.hatchComboBox1);
            this.Controls.Add(this.lblMuster);
            this.Controls.Add(this.lblWinkel);
            this.Controls.Add(this.lblLayer);
            this.Controls.Add(this.cmboInputLayer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGipsSchraffur";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
