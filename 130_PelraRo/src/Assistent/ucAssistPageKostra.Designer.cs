namespace PelraRo.Assistent
{
    partial class ucAssistPageKostra
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAssistPageKostra));
            this.pnDWDKostraFelder = new System.Windows.Forms.Panel();
            this.line1 = new System.Windows.Forms.GroupBox();
            this.line2 = new System.Windows.Forms.GroupBox();
            this.txtT100D12std = new System.Windows.Forms.TextBox();
            this.txtT100D24std = new System.Windows.Forms.TextBox();
            this.txtT100D48std = new System.Windows.Forms.TextBox();
            this.txtT100D72std = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.txtT1D24stdEinheit = new System.Windows.Forms.Label();
            this.lblT1D48stdEinheit = new System.Windows.Forms.Label();
            this.lblT1D72stdEinheit = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.lblT1D24std = new System.Windows.Forms.Label();
            this.lblT1D12std = new System.Windows.Forms.Label();
            this.lblx = new System.Windows.Forms.Label();
            this.lblT1D48std = new System.Windows.Forms.Label();
            this.lblT1D72std = new System.Windows.Forms.Label();
            this.txtT1D15min = new System.Windows.Forms.TextBox();
            this.txtT1D60min = new System.Windows.Forms.TextBox();
            this.txtT1D12std = new System.Windows.Forms.TextBox();
            this.txtT1D24std = new System.Windows.Forms.TextBox();
            this.txtT1D48std = new System.Windows.Forms.TextBox();
            this.txtT1D72std = new System.Windows.Forms.TextBox();
            this.txtT100D15min = new System.Windows.Forms.TextBox();
            this.txtT100D60min = new System.Windows.Forms.TextBox();
            this.cmdKopieren = new System.Windows.Forms.Button();
            this.cmbKostra = new System.Windows.Forms.ComboBox();
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmbDatenbasis = new System.Windows.Forms.ComboBox();
            this.lblDauerstufen = new System.Windows.Forms.Label();
            this.pnKostra2020Felder = new System.Windows.Forms.Panel();
            this.lblSpalte = new System.Windows.Forms.Label();
            this.lblZeile = new System.Windows.Forms.Label();
            this.txtSpalte = new Evdania.Gui.Controls.NumericTextBox();
            this.txtZeile = new Evdania.Gui.Controls.NumericTextBox();
            this.pnDWDKostraFelder.SuspendLayout();
            this.pnKostra2020Felder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnDWDKostraFelder
            // 
            this.pnDWDKostraFelder.Controls.Add(this.line1);
            this.pnDWDKostraFelder.Controls.Add(this.line2);
            this.pnDWDKostraFelder.Controls.Add(this.txtT100D12std);
            this.pnDWDKostraFelder.Controls.Add(this.txtT100D24std);
            this.pnDWDKostraFelder.Controls.Add(this.txtT100D48std);
            this.pnDWDKostraFelder.Controls.Add(this.txtT100D72std);
            this.pnDWDKostraFelder.Controls.Add(this.label24);
            this.pnDWDKostraFelder.Controls.Add(this.label25);
            this.pnDWDKostraFelder.Controls.Add(this.label26);
            this.pnDWDKostraFelder.Controls.Add(this.txtT1D24stdEinheit);
            this.pnDWDKostraFelder.Controls.Add(this.lblT1D48stdEinheit);
            this.pnDWDKostraFelder.Controls.Add(this.lblT1D72stdEinheit);
            this.pnDWDKostraFelder.Controls.Add(this.label16);
            this.pnDWDKostraFelder.Controls.Add(this.label17);
            this.pnDWDKostraFelder.Controls.Add(this.label18);
            this.pnDWDKostraFelder.Controls.Add(this.lblT1D24std);
            this.pnDWDKostraFelder.Controls.Add(this.lblT1D12std);
            this.pnDWDKostraFelder.Controls.Add(this.lblx);
            this.pnDWDKostraFelder.Controls.Add(this.lblT1D48std);
            this.pnDWDKostraFelder.Controls.Add(this.lblT1D72std);
            this.pnDWDKostraFelder.Controls.Add(this.txtT1D15min);
            this.pnDWDKostraFelder.Controls.Add(this.txtT1D60min);
            this.pnDWDKostraFelder.Controls.Add(this.txtT1D12std);
            this.pnDWDKostraFelder.Controls.Add(this.txtT1D24std);
            this.pnDWDKostraFelder.Controls.Add(this.txtT1D48std);
            this.pnDWDKostraFelder.Controls.Add(this.txtT1D72std);
            this.pnDWDKostraFelder.Controls.Add(this.txtT100D15min);
            this.pnDWDKostraFelder.Controls.Add(this.txtT100D60min);
            resources.ApplyResources(this.pnDWDKostraFelder, "pnDWDKostraFelder");
            this.pnDWDKostraFelder.Name = "pnDWDKostraFelder";
            // 
            // line1
            // 
            this.line1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.line1, "line1");
            this.line1.Name = "line1";
            this.line1.TabStop = false;
            this.line1.Tag = "DoSetEnable";
            // 
            // line2
            // 
            this.line2.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            resources.ApplyResources(this.line2, "line2");
            this.line2.Name = "line2";
            this.line2.TabStop = false;
            this.line2.Tag = "DoSetEnable";
            // 
            // txtT100D12std
            // 
            resources.ApplyResources(this.txtT100D12std, "txtT100D12std");
            this.txtT100D12std.Name = "txtT100D12std";
            // 
            // txtT100D24std
            // 
            resources.ApplyResources(this.txtT100D24std, "txtT100D24std");
            this.txtT100D24std.Name = "txtT100D24std";
            // 
            // txtT100D48std
            // 
            resources.ApplyResources(this.txtT100D48std, "txtT100D48std");
            this.txtT100D48std.Name = "txtT100D48std";
            // 
            // txtT100D72std
            // 
            resources.ApplyResources(this.txtT100D72std, "txtT100D72std");
            this.txtT100D72std.Name = "txtT100D72std";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // txtT1D24stdEinheit
            // 
            resources.ApplyResources(this.txtT1D24stdEinheit, "txtT1D24stdEinheit");
            this.txtT1D24stdEinheit.Name = "txtT1D24stdEinheit";
            // 
            // lblT1D48stdEinheit
            // 
            resources.ApplyResources(this.lblT1D48stdEinheit, "lblT1D48stdEinheit");
            this.lblT1D48stdEinheit.Name = "lblT1D48stdEinheit";
            // 
            // lblT1D72stdEinheit
            // 
            resources.ApplyResources(this.lblT1D72stdEinheit, "lblT1D72stdEinheit");
            this.lblT1D72stdEinheit.Name = "lblT1D72stdEinheit";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // lblT1D24std
            // 
            resources.ApplyResources(this.lblT1D24std, "lblT1D24std");
            this.lblT1D24std.Name = "lblT1D24std";
            // 
            // lblT1D12std
            // 
            resources.ApplyResources(this.lblT1D12std, "lblT1D12std");
            this.lblT1D12std.Name = "lblT1D12std";
            // 
            // lblx
            // 
            resources.ApplyResources(this.lblx, "lblx");
            this.lblx.Name = "lblx";
            // 
            // lblT1D48std
            // 
            resources.ApplyResources(this.lblT1D48std, "lblT1D48std");
            this.lblT1D48std.Name = "lblT1D48std";
            // 
            // lblT1D72std
            // 
            resources.ApplyResources(this.lblT1D72std, "lblT1D72std");
            this.lblT1D72std.Name = "lblT1D72std";
            // 
            // txtT1D15min
            // 
            resources.ApplyResources(this.txtT1D15min, "txtT1D15min");
            this.txtT1D15min.Name = "txtT1D15min";
            // 
            // txtT1D60min
            // 
            resources.ApplyResources(this.txtT1D60min, "txtT1D60min");
            this.txtT1D60min.Name = "txtT1D60min";
            // 
            // txtT1D12std
            // 
            resources.ApplyResources(this.txtT1D12std, "txtT1D12std");
            this.txtT1D12std.Name = "txtT1D12std";
            // 
            // txtT1D24std
            // 
            resources.ApplyResources(this.txtT1D24std, "txtT1D24std");
            this.txtT1D24std.Name = "txtT1D24std";
            // 
            // txtT1D48std
            // 
            resources.ApplyResources(this.txtT1D48std, "txtT1D48std");
            this.txtT1D48std.Name = "txtT1D48std";
            // 
            // txtT1D72std
            // 
            resources.ApplyResources(this.txtT1D72std, "txtT1D72std");
            this.txtT1D72std.Name = "txtT1D72std";
            // 
            // txtT100D15min
            // 
            resources.ApplyResources(this.txtT100D15min, "txtT100D15min");
            this.txtT100D15min.Name = "txtT100D15min";
            this.txtT100D15min.Enter += new System.EventHandler(this.txt_Enter);
            // 
            // txtT100D60min
            // 
            resources.ApplyResources(this.txtT100D60min, "txtT100D60min");
            this.txtT100D60min.Name = "txtT100D60min";
            // 
            // cmdKopieren
            // 
            resources.ApplyResources(this.cmdKopieren, "cmdKopieren");
            this.cmdKopieren.Name = "cmdKopieren";
            this.cmdKopieren.UseVisualStyleBackColor = true;
            this.cmdKopieren.Click += new System.EventHandler(this.cmdKopieren_Click);
            // 
            // cmbKostra
            // 
            this.cmbKostra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKostra.FormattingEnabled = true;
            resources.ApplyResources(this.cmbKostra, "cmbKostra");
            this.cmbKostra.Name = "cmbKostra";
            this.cmbKostra.SelectedIndexChanged += new System.EventHandler(this.cmbKostra_SelectedIndexChanged);
            // 
            // cmdImport
            // 
            resources.ApplyResources(this.cmdImport, "cmdImport");
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmbDatenbasis
            // 
            this.cmbDatenbasis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDatenbasis.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDatenbasis, "cmbDatenbasis");
            this.cmbDatenbasis.Name = "cmbDatenbasis";
            this.cmbDatenbasis.SelectedIndexChanged += new System.EventHandler(this.cmbDatenbasis_SelectedIndexChanged);
            // 
            // lblDauerstufen
            // 
            resources.ApplyResources(this.lblDauerstufen, "lblDauerstufen");
            this.lblDauerstufen.Name = "lblDauerstufen";
            // 
            // pnKostra2020Felder
            // 
            this.pnKostra2020Felder.Controls.Add(this.lblSpalte);
            this.pnKostra2020Felder.Controls.Add(this.lblZeile);
            this.pnKostra2020Felder.Controls.Add(this.txtSpalte);
            this.pnKostra2020Felder.Controls.Add(this.txtZeile);
            resources.ApplyResources(this.pnKostra2020Felder, "pnKostra2020Felder");
            this.pnKostra2020Felder.Name = "pnKostra2020Felder";
            // 
            // lblSpalte
            // 
            resources.ApplyResources(this.lblSpalte, "lblSpalte");
            this.lblSpalte.Name = "lblSpalte";
            // 
            // lblZeile
            // 
            resources.ApplyResources(this.lblZeile, "lblZeile");
            this.lblZeile.Name = "lblZeile";
            // 
            // txtSpalte
            // 
            this.txtSpalte.AllowDigits = false;
            this.txtSpalte.AllowGroupSeperator = false;
            this.txtSpalte.AllowNegativ = false;
            this.txtSpalte.FractionalDigits = 0;
            resources.ApplyResources(this.txtSpalte, "txtSpalte");
            this.txtSpalte.Name = "txtSpalte";
            // 
            // txtZeile
            // 
            this.txtZeile.AllowDigits = false;
            this.txtZeile.AllowGroupSeperator = false;
            this.txtZeile.AllowNegativ = false;
            this.txtZeile.FractionalDigits = 0;
            resources.ApplyResources(this.txtZeile, "txtZeile");
            this.txtZeile.Name = "txtZeile";
            // 
            // ucAssistPageKostra
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnKostra2020Felder);
            this.Controls.Add(this.lblDauerstufen);
            this.Controls.Add(this.cmbDatenbasis);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.cmbKostra);
            this.Controls.Add(this.cmdKopieren);
            this.Controls.Add(this.pnDWDKostraFelder);
            this.Name = "ucAssistPageKostra";
            this.Load += new System.EventHandler(this.ucAssistPageKostra_Load);
            this.pnDWDKostraFelder.ResumeLayout(false);
            this.pnDWDKostraFelder.PerformLayout();
            this.pnKostra2020Felder.ResumeLayout(false);
            this.pnKostra2020Felder.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnDWDKostraFelder;
        private System.Windows.Forms.TextBox txtT100D12std;
        private System.Windows.Forms.TextBox txtT100D24std;
        private System.Windows.Forms.TextBox txtT100D48std;
        private System.Windows.Forms.TextBox txtT100D72std;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label txtT1D24stdEinheit;
        private System.Windows.Forms.Label lblT1D48stdEinheit;
        private System.Windows.Forms.Label lblT1D72stdEinheit;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblT1D24std;
        private System.Windows.Forms.Label lblT1D12std;
        private System.Windows.Forms.Label lblx;
        private System.Windows.Forms.Label lblT1D48std;
        private System.Windows.Forms.Label lblT1D72std;
        private System.Windows.Forms.TextBox txtT1D15min;
        private System.Windows.Forms.TextBox txtT1D60min;
        private System.Windows.Forms.TextBox txtT1D12std;
        private System.Windows.Forms.TextBox txtT1D24std;
        private System.Windows.Forms.TextBox txtT1D48std;
        private System.Windows.Forms.TextBox txtT1D72std;
        private System.Windows.Forms.TextBox txtT100D15min;
        private System.Windows.Forms.TextBox txtT100D60min;
        private System.Windows.Forms.Button cmdKopieren;
        private System.Windows.Forms.ComboBox cmbKostra;
        private System.Windows.Forms.GroupBox line2;
        private System.Windows.Forms.GroupBox line1;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.ComboBox cmbDatenbasis;
        private System.Windows.Forms.Label lblDauerstufen;
        private System.Windows.Forms.Panel pnKostra2020Felder;
        private System.Windows.Forms.Label lblSpalte;
        private System.Windows.Forms.Label lblZeile;
        private Evdania.Gui.Controls.NumericTextBox txtSpalte;
        private Evdania.Gui.Controls.NumericTextBox txtZeile;
    }
}
