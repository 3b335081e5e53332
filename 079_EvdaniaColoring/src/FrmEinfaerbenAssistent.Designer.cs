namespace Evdania.Coloring
{
    partial class FrmEinfaerbenAssistent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtKriterium;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblMaximum;
        private System.Windows.Forms.TextBox txtMaximum;
        private System.Windows.Forms.TextBox txtMinimum;
        private System.Windows.Forms.Label lblMinimum;
        private System.Windows.Forms.TextBox txtAnzahlNull;
        private System.Windows.Forms.TextBox txtAnzahl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblAnzahl;
        private System.Windows.Forms.TextBox txtMittelwert;
        private System.Windows.Forms.Label lblMittelwert;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage pageAmpel;
        private System.Windows.Forms.TextBox txtAmpelRot;
        private System.Windows.Forms.TextBox txtAmpelGelb;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabPage pageKlasseneinteilung;
        private System.Windows.Forms.NumericUpDown txtAnzahlKlassen;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtKlassenIntervall;
        private System.Windows.Forms.Label label10;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinfaerbenAssistent));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKriterium = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMittelwert = new System.Windows.Forms.TextBox();
            this.lblMittelwert = new System.Windows.Forms.Label();
            this.lblMaximum = new System.Windows.Forms.Label();
            this.txtMaximum = new System.Windows.Forms.TextBox();
            this.txtMinimum = new System.Windows.Forms.TextBox();
            this.lblMinimum = new System.Windows.Forms.Label();
            this.txtAnzahlNull = new System.Windows.Forms.TextBox();
            this.txtAnzahl = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAnzahl = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageAmpel = new System.Windows.Forms.TabPage();
            this.txtAmpelRot = new System.Windows.Forms.TextBox();
            this.txtAmpelGelb = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pageKlasseneinteilung = new System.Windows.Forms.TabPage();
            this.txtKlassenIntervall = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtAnzahlKlassen = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.pageAmpel.SuspendLayout();
            this.pageKlasseneinteilung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnzahlKlassen)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtKriterium
            // 
            resources.ApplyResources(this.txtKriterium, "txtKriterium");
            this.txtKriterium.Name = "txtKriterium";
            this.txtKriterium.ReadOnly = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtMittelwert);
            this.groupBox1.Controls.Add(this.lblMittelwert);
            this.groupBox1.Controls.Add(this.lblMaximum);
            this.groupBox1.Controls.Add(this.txtMaximum);
            this.groupBox1.Controls.Add(this.txtMinimum);
            this.groupBox1.Controls.Add(this.lblMinimum);
            this.groupBox1.Controls.Add(this.txtAnzahlNull);
            this.groupBox1.Controls.Add(this.txtAnzahl);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblAnzahl);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtMittelwert
            // 
            resources.ApplyResources(this.txtMittelwert, "txtMittelwert");
            this.txtMittelwert.Name = "txtMittelwert";
            this.txtMittelwert.ReadOnly = true;
            // 
            // lblMittelwert
            // 
            resources.ApplyResources(this.lblMittelwert, "lblMittelwert");
            this.lblMittelwert.Name = "lblMittelwert";
            // 
            // lblMaximum
            // 
            resources.ApplyResources(this.lblMaximum, "lblMaximum");
            this.lblMaximum.Name = "lblMaximum";
            // 
            // txtMaximum
            // 
            resources.ApplyResources(this.txtMaximum, "txtMaximum");
            this.txtMaximum.Name = "txtMaximum";
            this.txtMaximum.ReadOnly = true;
            // 
            // txtMinimum
            // 
            resources.ApplyResources(this.txtMinimum, "txtMinimum");
            this.txtMinimum.Name = "txtMinimum";
            this.txtMinimum.ReadOnly = true;
            // 
            // lblMinimum
            // 
            resources.ApplyResources(this.lblMinimum, "lblMinimum");
            this.lblMinimum.Name = "lblMinimum";
            // 
            // txtAnzahlNull
            // 
            resources.ApplyResources(this.txtAnzahlNull, "txtAnzahlNull");
            this.txtAnzahlNull.Name = "txtAnzahlNull";
            this.txtAnzahlNull.ReadOnly = true;
            // 
            // txtAnzahl
            // 
            resources.ApplyResources(this.txtAnzahl, "txtAnzahl");
            this.txtAnzahl.Name = "txtAnzahl";
            this.txtAnzahl.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblAnzahl
            // 
            resources.ApplyResources(this.lblAnzahl, "lblAnzahl");
            this.lblAnzahl.Name = "lblAnzahl";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.pageAmpel);
            this.tabControl1.Controls.Add(this.pageKlasseneinteilung);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // pageAmpel
            // 
            this.pageAmpel.Controls.Add(this.txtAmpelRot);
            this.pageAmpel.Controls.Add(this.txtAmpelGelb);
            this.pageAmpel.Controls.Add(this.label8);
            this.pageAmpel.Controls.Add(this.label7);
            resources.ApplyResources(this.pageAmpel, "pageAmpel");
            this.pageAmpel.Name = "pageAmpel";
            this.pageAmpel.UseVisualStyleBackColor = true;
            // 
            // txtAmpelRot
            // 
            resources.ApplyResources(this.txtAmpelRot, "txtAmpelRot");
            this.txtAmpelRot.Name = "txtAmpelRot";
            // 
            // txtAmpelGelb
            // 
            resources.ApplyResources(this.txtAmpelGelb, "txtAmpelGelb");
            this.txtAmpelGelb.Name = "txtAmpelGelb";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // pageKlasseneinteilung
            // 
            this.pageKlasseneinteilung.Controls.Add(this.txtKlassenIntervall);
            this.pageKlasseneinteilung.Controls.Add(this.label10);
            this.pageKlasseneinteilung.Controls.Add(this.txtAnzahlKlassen);
            this.pageKlasseneinteilung.Controls.Add(this.label9);
            resources.ApplyResources(this.pageKlasseneinteilung, "pageKlasseneinteilung");
            this.pageKlasseneinteilung.Name = "pageKlasseneinteilung";
            this.pageKlasseneinteilung.UseVisualStyleBackColor = true;
            // 
            // txtKlassenIntervall
            // 
            resources.ApplyResources(this.txtKlassenIntervall, "txtKlassenIntervall");
            this.txtKlassenIntervall.Name = "txtKlassenIntervall";
            this.txtKlassenIntervall.ReadOnly = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // txtAnzahlKlassen
            // 
            resources.ApplyResources(this.txtAnzahlKlassen, "txtAnzahlKlassen");
            this.txtAnzahlKlassen.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtAnzahlKlassen.Name = "txtAnzahlKlassen";
            this.txtAnzahlKlassen.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtAnzahlKlassen.ValueChanged += new System.EventHandler(this.txtAnzahlKlassen_ValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // FrmEinfaerbenAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtKriterium);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "FrmEinfaerbenAssistent";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmEinfaerbenAssistent_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.pageAmpel.ResumeLayout(false);
            this.pageAmpel.PerformLayout();
            this.pageKlasseneinteilung.ResumeLayout(false);
            this.pageKlasseneinteilung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnzahlKlassen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
