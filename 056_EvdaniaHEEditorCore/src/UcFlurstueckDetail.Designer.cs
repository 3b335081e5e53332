namespace Evdania.HE_Editor.Core
{
    partial class UcFlurstueckDetail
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

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcFlurstueckDetail));
            this.btnTakePolyline = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBerechneterBefGrad = new System.Windows.Forms.TextBox();
            this.ucFlurstueckflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFlurstuecknummer = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUnbefestigteFlaeche = new System.Windows.Forms.TextBox();
            this.txtBefestigteFlaeche = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnTakePolyline
            // 
            this.btnTakePolyline.Image = ((System.Drawing.Image)(resources.GetObject("btnTakePolyline.Image")));
            this.btnTakePolyline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTakePolyline.Location = new System.Drawing.Point(363, 60);
            this.btnTakePolyline.Margin = new System.Windows.Forms.Padding(0);
            this.btnTakePolyline.Name = "btnTakePolyline";
            this.btnTakePolyline.Size = new System.Drawing.Size(28, 20);
            this.btnTakePolyline.TabIndex = 109;
            this.btnTakePolyline.Tag = "DoSetEnable";
            this.btnTakePolyline.UseVisualStyleBackColor = true;
            this.btnTakePolyline.Click += new System.EventHandler(this.btnTakePolyline_Click);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(416, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 13);
            this.label7.TabIndex = 107;
            this.label7.Text = "Befestigungsgrad";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(619, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 13);
            this.label4.TabIndex = 106;
            this.label4.Text = "%";
            // 
            // txtBerechneterBefGrad
            // 
            this.txtBerechneterBefGrad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBerechneterBefGrad.Enabled = false;
            this.txtBerechneterBefGrad.Location = new System.Drawing.Point(528, 59);
            this.txtBerechneterBefGrad.Name = "txtBerechneterBefGrad";
            this.txtBerechneterBefGrad.ReadOnly = true;
            this.txtBerechneterBefGrad.Size = new System.Drawing.Size(88, 20);
            this.txtBerechneterBefGrad.TabIndex = 105;
            // 
            // ucFlurstueckflaeche
            // 
            this.ucFlurstueckflaeche.DataClass = "FlurstueckDO";
            this.ucFlurstueckflaeche.DataMember = "GroesseGeom";
            this.ucFlurstueckflaeche.DisplayName = "Flurstückfläche";
            this.ucFlurstueckflaeche.DisplayNameLabel = "Flurstückfläche";
            this.ucFlurstueckflaeche.FillComboWithChild = false;
            this.ucFlurstueckflaeche.GesamteBreite = false;
            this.ucFlurstueckflaeche.IndexDataControl = 3;
            this.ucFlurstueckflaeche.IstDateinameExport = false;
            this.ucFlurstueckflaeche.IstDateinameImport = false;
            this.ucFlurstueckflaeche.Isy_DisplayMember = "WertBedeutung";
            this.ucFlurstueckflaeche.Isy_Nullable = true;
            this.ucFlurstueckflaeche.Isy_TypeName = null;
            this.ucFlurstueckflaeche.Isy_ValueMember = null;
            this.ucFlurstueckflaeche.KeineEinheit = false;
            this.ucFlurstueckflaeche.Location = new System.Drawing.Point(3, 59);
            this.ucFlurstueckflaeche.Multiline = false;
            this.ucFlurstueckflaeche.Name = "ucFlurstueckflaeche";
            this.ucFlurstueckflaeche.RefCombo_EntityInListCondition = null;
            this.ucFlurstueckflaeche.ReferenzAlsCombobox = false;
            this.ucFlurstueckflaeche.ReferenzAlsComboboxNullable = false;
            this.ucFlurstueckflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFlurstueckflaeche.Size = new System.Drawing.Size(357, 22);
            this.ucFlurstueckflaeche.StringAlsCombobox = false;
            this.ucFlurstueckflaeche.TabIndex = 108;
            this.ucFlurstueckflaeche.UseCompatibleTextRendering = false;
            // 
            // ucFlurstuecknummer
            // 
            this.ucFlurstuecknummer.DataClass = "FlurstueckDO";
            this.ucFlurstuecknummer.DataMember = "Flurstuecknummer";
            this.ucFlurstuecknummer.DisplayName = null;
            this.ucFlurstuecknummer.DisplayNameLabel = "Flurstücknummer";
            this.ucFlurstuecknummer.FillComboWithChild = false;
            this.ucFlurstuecknummer.GesamteBreite = false;
            this.ucFlurstuecknummer.IndexDataControl = 3;
            this.ucFlurstuecknummer.IstDateinameExport = false;
            this.ucFlurstuecknummer.IstDateinameImport = false;
            this.ucFlurstuecknummer.Isy_DisplayMember = "WertBedeutung";
            this.ucFlurstuecknummer.Isy_Nullable = true;
            this.ucFlurstuecknummer.Isy_TypeName = null;
            this.ucFlurstuecknummer.Isy_ValueMember = null;
            this.ucFlurstuecknummer.KeineEinheit = false;
            this.ucFlurstuecknummer.Location = new System.Drawing.Point(3, 3);
            this.ucFlurstuecknummer.Multiline = false;
            this.ucFlurstuecknummer.Name = "ucFlurstuecknummer";
            this.ucFlurstuecknummer.RefCombo_EntityInListCondition = null;
            this.ucFlurstuecknummer.ReferenzAlsCombobox = false;
            this.ucFlurstuecknummer.ReferenzAlsComboboxNullable = false;
            this.ucFlurstuecknummer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFlurstuecknummer.Size = new System.Drawing.Size(357, 22);
            this.ucFlurstuecknummer.StringAlsCombobox = false;
            this.ucFlurstuecknummer.TabIndex = 104;
            this.ucFlurstuecknummer.UseCompatibleTextRendering = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(416, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 13);
            this.label1.TabIndex = 112;
            this.label1.Text = "Befestigte Fläche";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(416, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 113;
            this.label2.Text = "Unbefestigte Fläche";
            // 
            // txtUnbefestigteFlaeche
            // 
            this.txtUnbefestigteFlaeche.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUnbefestigteFlaeche.Enabled = false;
            this.txtUnbefestigteFlaeche.Location = new System.Drawing.Point(528, 31);
            this.txtUnbefestigteFlaeche.Name = "txtUnbefestigteFlaeche";
            this.txtUnbefestigteFlaeche.ReadOnly = true;
            this.txtUnbefestigteFlaeche.Size = new System.Drawing.Size(88, 20);
            this.txtUnbefestigteFlaeche.TabIndex = 114;
            // 
            // txtBefestigteFlaeche
            // 
            this.txtBefestigteFlaeche.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBefestigteFlaeche.Enabled = false;
            this.txtBefestigteFlaeche.Location = new System.Drawing.Point(528, 3);
            this.txtBefestigteFlaeche.Name = "txtBefestigteFlaeche";
            this.txtBefestigteFlaeche.ReadOnly = true;
            this.txtBefestigteFlaeche.Size = new System.Drawing.Size(88, 20);
            this.txtBefestigteFlaeche.TabIndex = 115;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(619, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 13);
            this.label3.TabIndex = 116;
            this.label3.Text = "ha";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(619, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(19, 13);
            this.label5.TabIndex = 117;
            this.label5.Text = "ha";
            // 
            // UcFlurstueckDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtBefestigteFlaeche);
            this.Controls.Add(this.txtUnbefestigteFlaeche);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnTakePolyline);
            this.Controls.Add(this.ucFlurstueckflaeche);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtBerechneterBefGrad);
            this.Controls.Add(this.ucFlurstuecknummer);
            this.Name = "UcFlurstueckDetail";
            this.Size = new System.Drawing.Size(668, 85);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnTakePolyline;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFlurstueckflaeche;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBerechneterBefGrad;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFlurstuecknummer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUnbefestigteFlaeche;
        private System.Windows.Forms.TextBox txtBefestigteFlaeche;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
    }
}
