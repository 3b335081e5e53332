namespace PelraRo.Assistent
{
    partial class ucAssistPageVerteilung
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAssistPageVerteilung));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblDVWKEinheit = new System.Windows.Forms.Label();
            this.txtDVWK = new Evdania.Gui.Controls.NumericTextBox();
            this.rbDVWK = new System.Windows.Forms.RadioButton();
            this.lblZeitEuler2 = new System.Windows.Forms.Label();
            this.lblZeitEuler1 = new System.Windows.Forms.Label();
            this.lblBlock = new System.Windows.Forms.Label();
            this.lblStandard = new System.Windows.Forms.Label();
            this.txtEuler2 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtEuler1 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtBlockregen = new Evdania.Gui.Controls.NumericTextBox();
            this.txtStandarddatensatz = new Evdania.Gui.Controls.NumericTextBox();
            this.rbEuler2 = new System.Windows.Forms.RadioButton();
            this.rbEuler1 = new System.Windows.Forms.RadioButton();
            this.rbBlock = new System.Windows.Forms.RadioButton();
            this.rbStandard = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDVWKEinheit);
            this.groupBox1.Controls.Add(this.txtDVWK);
            this.groupBox1.Controls.Add(this.rbDVWK);
            this.groupBox1.Controls.Add(this.lblZeitEuler2);
            this.groupBox1.Controls.Add(this.lblZeitEuler1);
            this.groupBox1.Controls.Add(this.lblBlock);
            this.groupBox1.Controls.Add(this.lblStandard);
            this.groupBox1.Controls.Add(this.txtEuler2);
            this.groupBox1.Controls.Add(this.txtEuler1);
            this.groupBox1.Controls.Add(this.txtBlockregen);
            this.groupBox1.Controls.Add(this.txtStandarddatensatz);
            this.groupBox1.Controls.Add(this.rbEuler2);
            this.groupBox1.Controls.Add(this.rbEuler1);
            this.groupBox1.Controls.Add(this.rbBlock);
            this.groupBox1.Controls.Add(this.rbStandard);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblDVWKEinheit
            // 
            resources.ApplyResources(this.lblDVWKEinheit, "lblDVWKEinheit");
            this.lblDVWKEinheit.Name = "lblDVWKEinheit";
            // 
            // txtDVWK
            // 
            this.txtDVWK.AllowDigits = true;
            this.txtDVWK.AllowGroupSeperator = false;
            this.txtDVWK.AllowNegativ = false;
            this.txtDVWK.FractionalDigits = 2;
            resources.ApplyResources(this.txtDVWK, "txtDVWK");
            this.txtDVWK.Name = "txtDVWK";
            this.txtDVWK.Enter += new System.EventHandler(this.txtDVWK_Enter);
            // 
            // rbDVWK
            // 
            resources.ApplyResources(this.rbDVWK, "rbDVWK");
            this.rbDVWK.Name = "rbDVWK";
            this.rbDVWK.UseVisualStyleBackColor = true;
            // 
            // lblZeitEuler2
            // 
            resources.ApplyResources(this.lblZeitEuler2, "lblZeitEuler2");
            this.lblZeitEuler2.Name = "lblZeitEuler2";
            // 
            // lblZeitEuler1
            // 
            resources.ApplyResources(this.lblZeitEuler1, "lblZeitEuler1");
            this.lblZeitEuler1.Name = "lblZeitEuler1";
            // 
            // lblBlock
            // 
            resources.ApplyResources(this.lblBlock, "lblBlock");
            this.lblBlock.Name = "lblBlock";
            // 
            // lblStandard
            // 
            resources.ApplyResources(this.lblStandard, "lblStandard");
            this.lblStandard.Name = "lblStandard";
            // 
            // txtEuler2
            // 
            this.txtEuler2.AllowDigits = true;
            this.txtEuler2.AllowGroupSeperator = false;
            this.txtEuler2.AllowNegativ = false;
            this.txtEuler2.FractionalDigits = 2;
            resources.ApplyResources(this.txtEuler2, "txtEuler2");
            this.txtEuler2.Name = "txtEuler2";
            this.txtEuler2.Enter += new System.EventHandler(this.txtEuler2_Enter);
            // 
            // txtEuler1
            // 
            this.txtEuler1.AllowDigits = true;
            this.txtEuler1.AllowGroupSeperator = false;
            this.txtEuler1.AllowNegativ = false;
            this.txtEuler1.FractionalDigits = 2;
            resources.ApplyResources(this.txtEuler1, "txtEuler1");
            this.txtEuler1.Name = "txtEuler1";
            this.txtEuler1.Enter += new System.EventHandler(this.txtEuler1_Enter);
            // 
            // txtBlockregen
            // 
            this.txtBlockregen.AllowDigits = true;
            this.txtBlockregen.AllowGroupSeperator = false;
            this.txtBlockregen.AllowNegativ = false;
            this.txtBlockregen.FractionalDigits = 2;
            resources.ApplyResources(this.txtBlockregen, "txtBlockregen");
            this.txtBlockregen.Name = "txtBlockregen";
            this.txtBlockregen.Enter += new System.EventHandler(this.txtBlockregen_Enter);
            // 
            // txtStandarddatensatz
            // 
            this.txtStandarddatensatz.AllowDigits = true;
            this.txtStandarddatensatz.AllowGroupSeperator = false;
            this.txtStandarddatensatz.AllowNegativ = false;
            this.txtStandarddatensatz.FractionalDigits = 2;
            resources.ApplyResources(this.txtStandarddatensatz, "txtStandarddatensatz");
            this.txtStandarddatensatz.Name = "txtStandarddatensatz";
            this.txtStandarddatensatz.Enter += new System.EventHandler(this.txtStandarddatensatz_Enter);
            // 
            // rbEuler2
            // 
            resources.ApplyResources(this.rbEuler2, "rbEuler2");
            this.rbEuler2.Name = "rbEuler2";
            this.rbEuler2.UseVisualStyleBackColor = true;
            // 
            // rbEuler1
            // 
            resources.ApplyResources(this.rbEuler1, "rbEuler1");
            this.rbEuler1.Name = "rbEuler1";
            this.rbEuler1.UseVisualStyleBackColor = true;
            // 
            // rbBlock
            // 
            resources.ApplyResources(this.rbBlock, "rbBlock");
            this.rbBlock.Name = "rbBlock";
            this.rbBlock.UseVisualStyleBackColor = true;
            // 
            // rbStandard
            // 
            resources.ApplyResources(this.rbStandard, "rbStandard");
            this.rbStandard.Checked = true;
            this.rbStandard.Name = "rbStandard";
            this.rbStandard.TabStop = true;
            this.rbStandard.UseVisualStyleBackColor = true;
            // 
            // ucAssistPageVerteilung
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "ucAssistPageVerteilung";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblZeitEuler2;
        private System.Windows.Forms.Label lblZeitEuler1;
        private System.Windows.Forms.Label lblBlock;
        private System.Windows.Forms.Label lblStandard;
        internal Evdania.Gui.Controls.NumericTextBox txtEuler2;
        internal Evdania.Gui.Controls.NumericTextBox txtEuler1;
        internal Evdania.Gui.Controls.NumericTextBox txtBlockregen;
        internal Evdania.Gui.Controls.NumericTextBox txtStandarddatensatz;
        internal System.Windows.Forms.RadioButton rbEuler2;
        internal System.Windows.Forms.RadioButton rbEuler1;
        internal System.Windows.Forms.RadioButton rbBlock;
        internal System.Windows.Forms.RadioButton rbStandard;
        private System.Windows.Forms.Label lblDVWKEinheit;
        private Evdania.Gui.Controls.NumericTextBox txtDVWK;
        internal System.Windows.Forms.RadioButton rbDVWK;
    }
}
