using System;
using System.Windows.Forms;

namespace Evdania.Gips.Core
{
    partial class FrmStrangGefaelle
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen gelöst werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStrangGefaelle));
            this.rbGefaelleMitteln = new System.Windows.Forms.RadioButton();
            this.btnStrangWaehlen = new System.Windows.Forms.Button();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.gefaelle = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDiscard = new System.Windows.Forms.Button();
            this.lblPath = new System.Windows.Forms.Label();
            this.lblPathStatic = new System.Windows.Forms.Label();
            this.btnPickStartEnd = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gefaelle)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbGefaelleMitteln
            // 
            resources.ApplyResources(this.rbGefaelleMitteln, "rbGefaelleMitteln");
            this.rbGefaelleMitteln.Checked = true;
            this.rbGefaelleMitteln.Name = "rbGefaelleMitteln";
            this.rbGefaelleMitteln.TabStop = true;
            this.rbGefaelleMitteln.Tag = "GefaelleAngleichen";
            this.rbGefaelleMitteln.UseVisualStyleBackColor = true;
            // 
            // btnStrangWaehlen
            // 
            resources.ApplyResources(this.btnStrangWaehlen, "btnStrangWaehlen");
            this.btnStrangWaehlen.Name = "btnStrangWaehlen";
            this.btnStrangWaehlen.UseVisualStyleBackColor = true;
            this.btnStrangWaehlen.Click += new System.EventHandler(this.btnStrangWaehlen_Click);
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Tag = "GefaelleNachVorgabe";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // gefaelle
            // 
            this.gefaelle.DecimalPlaces = 1;
            this.gefaelle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.gefaelle, "gefaelle");
            this.gefaelle.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.gefaelle.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.gefaelle.Name = "gefaelle";
            this.gefaelle.ValueChanged += new System.EventHandler(this.gefaelle_ValueChanged);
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.rbGefaelleMitteln);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Controls.Add(this.gefaelle);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDiscard);
            this.groupBox2.Controls.Add(this.lblPath);
            this.groupBox2.Controls.Add(this.lblPathStatic);
            this.groupBox2.Controls.Add(this.btnPickStartEnd);
            this.groupBox2.Controls.Add(this.btnStrangWaehlen);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btnDiscard
            // 
            resources.ApplyResources(this.btnDiscard, "btnDiscard");
            this.btnDiscard.Name = "btnDiscard";
            this.btnDiscard.UseVisualStyleBackColor = true;
            this.btnDiscard.Click += new System.EventHandler(this.btnDiscard_Click);
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.Name = "lblPath";
            // 
            // lblPathStatic
            // 
            resources.ApplyResources(this.lblPathStatic, "lblPathStatic");
            this.lblPathStatic.Name = "lblPathStatic";
            // 
            // btnPickStartEnd
            // 
            resources.ApplyResources(this.btnPickStartEnd, "btnPickStartEnd");
            this.btnPickStartEnd.Name = "btnPickStartEnd";
            this.btnPickStartEnd.UseVisualStyleBackColor = true;
            this.btnPickStartEnd.Click += new System.EventHandler(this.btnPickStartEnd_Click);
            // 
            // FrmStrangGefaelle
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStrangGefaelle";
            ((System.ComponentModel.ISupportInitialize)(this.gefaelle)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private RadioButton rbGefaelleMitteln;
        private Button btnStrangWaehlen;
        private RadioButton radioButton1;
        private NumericUpDown gefaelle;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button btnPickStartEnd;
        private Label lblPathStatic;
        private Label lblPath;
        private ToolTip toolTip1;
        private Button btnDiscard;
        private Label label3;
    }
}
