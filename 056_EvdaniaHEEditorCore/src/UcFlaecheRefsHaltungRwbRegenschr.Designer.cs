namespace Evdania.HE_Editor.Core
{
    partial class UcFlaecheRefsHaltungRwbRegenschr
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcFlaecheRefsHaltungRwbRegenschr));
            this.ucHaltung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegenwasserbehandlung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegenschreiber = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnTakeKante = new System.Windows.Forms.Button();
            this.btnTakeRWB = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucHaltung
            // 
            this.ucHaltung.DataMember = "Haltung";
            this.ucHaltung.DisplayName = "Haltung";
            this.ucHaltung.DisplayNameLabel = "Haltung";
            this.ucHaltung.FillComboWithChild = false;
            this.ucHaltung.GesamteBreite = false;
            this.ucHaltung.IndexDataControl = 3;
            this.ucHaltung.IstDateinameExport = false;
            this.ucHaltung.IstDateinameImport = false;
            this.ucHaltung.Isy_DisplayMember = "WertBedeutung";
            this.ucHaltung.Isy_Nullable = true;
            this.ucHaltung.Isy_TypeName = null;
            this.ucHaltung.Isy_ValueMember = null;
            this.ucHaltung.KeineEinheit = false;
            this.ucHaltung.Location = new System.Drawing.Point(0, 4);
            this.ucHaltung.Multiline = false;
            this.ucHaltung.Name = "ucHaltung";
            this.ucHaltung.RefCombo_EntityInListCondition = null;
            this.ucHaltung.ReferenzAlsCombobox = false;
            this.ucHaltung.ReferenzAlsComboboxNullable = false;
            this.ucHaltung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHaltung.Size = new System.Drawing.Size(342, 22);
            this.ucHaltung.StringAlsCombobox = false;
            this.ucHaltung.TabIndex = 0;
            this.ucHaltung.UseCompatibleTextRendering = false;
            // 
            // ucRegenwasserbehandlung
            // 
            this.ucRegenwasserbehandlung.DataMember = "Regenwasserbehandlung";
            this.ucRegenwasserbehandlung.DisplayName = "Regenwasserbehandlung";
            this.ucRegenwasserbehandlung.DisplayNameLabel = "Regenwasserbehandlung";
            this.ucRegenwasserbehandlung.FillComboWithChild = false;
            this.ucRegenwasserbehandlung.GesamteBreite = false;
            this.ucRegenwasserbehandlung.IndexDataControl = 5;
            this.ucRegenwasserbehandlung.IstDateinameExport = false;
            this.ucRegenwasserbehandlung.IstDateinameImport = false;
            this.ucRegenwasserbehandlung.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenwasserbehandlung.Isy_Nullable = true;
            this.ucRegenwasserbehandlung.Isy_TypeName = null;
            this.ucRegenwasserbehandlung.Isy_ValueMember = null;
            this.ucRegenwasserbehandlung.KeineEinheit = false;
            this.ucRegenwasserbehandlung.Location = new System.Drawing.Point(0, 30);
            this.ucRegenwasserbehandlung.Multiline = false;
            this.ucRegenwasserbehandlung.Name = "ucRegenwasserbehandlung";
            this.ucRegenwasserbehandlung.RefCombo_EntityInListCondition = null;
            this.ucRegenwasserbehandlung.ReferenzAlsCombobox = false;
            this.ucRegenwasserbehandlung.ReferenzAlsComboboxNullable = false;
            this.ucRegenwasserbehandlung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenwasserbehandlung.Size = new System.Drawing.Size(342, 22);
            this.ucRegenwasserbehandlung.StringAlsCombobox = false;
            this.ucRegenwasserbehandlung.TabIndex = 1;
            this.ucRegenwasserbehandlung.UseCompatibleTextRendering = false;
            // 
            // ucRegenschreiber
            // 
            this.ucRegenschreiber.DataMember = "Regenschreiber";
            this.ucRegenschreiber.DisplayName = "Regenschreiber";
            this.ucRegenschreiber.DisplayNameLabel = "Regenschreiber";
            this.ucRegenschreiber.FillComboWithChild = false;
            this.ucRegenschreiber.GesamteBreite = false;
            this.ucRegenschreiber.IndexDataControl = 3;
            this.ucRegenschreiber.IstDateinameExport = false;
            this.ucRegenschreiber.IstDateinameImport = false;
            this.ucRegenschreiber.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenschreiber.Isy_Nullable = true;
            this.ucRegenschreiber.Isy_TypeName = null;
            this.ucRegenschreiber.Isy_ValueMember = null;
            this.ucRegenschreiber.KeineEinheit = false;
            this.ucRegenschreiber.Location = new System.Drawing.Point(0, 58);
            this.ucRegenschreiber.Multiline = false;
            this.ucRegenschreiber.Name = "ucRegenschreiber";
            this.ucRegenschreiber.RefCombo_EntityInListCondition = null;
            this.ucRegenschreiber.ReferenzAlsCombobox = true;
            this.ucRegenschreiber.ReferenzAlsComboboxNullable = true;
            this.ucRegenschreiber.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenschreiber.Size = new System.Drawing.Size(342, 22);
            this.ucRegenschreiber.StringAlsCombobox = false;
            this.ucRegenschreiber.TabIndex = 2;
            this.ucRegenschreiber.UseCompatibleTextRendering = false;
            // 
            // btnTakeKante
            // 
            this.btnTakeKante.Image = ((System.Drawing.Image)(resources.GetObject("btnTakeKante.Image")));
            this.btnTakeKante.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTakeKante.Location = new System.Drawing.Point(345, 3);
            this.btnTakeKante.Margin = new System.Windows.Forms.Padding(0);
            this.btnTakeKante.Name = "btnTakeKante";
            this.btnTakeKante.Size = new System.Drawing.Size(28, 21);
            this.btnTakeKante.TabIndex = 61;
            this.btnTakeKante.Tag = "DoSetEnable";
            this.btnTakeKante.UseVisualStyleBackColor = true;
            this.btnTakeKante.Click += new System.EventHandler(this.btnTakeKante_Click);
            // 
            // btnTakeRWB
            // 
            this.btnTakeRWB.Image = ((System.Drawing.Image)(resources.GetObject("btnTakeRWB.Image")));
            this.btnTakeRWB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnTakeRWB.Location = new System.Drawing.Point(345, 31);
            this.btnTakeRWB.Margin = new System.Windows.Forms.Padding(0);
            this.btnTakeRWB.Name = "btnTakeRWB";
            this.btnTakeRWB.Size = new System.Drawing.Size(28, 21);
            this.btnTakeRWB.TabIndex = 63;
            this.btnTakeRWB.Tag = "DoSetEnable";
            this.btnTakeRWB.UseVisualStyleBackColor = true;
            this.btnTakeRWB.Click += new System.EventHandler(this.btnTakeRWB_Click);
            // 
            // UcFlaecheRefsHaltungRwbRegenschr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnTakeRWB);
            this.Controls.Add(this.btnTakeKante);
            this.Controls.Add(this.ucRegenschreiber);
            this.Controls.Add(this.ucRegenwasserbehandlung);
            this.Controls.Add(this.ucHaltung);
            this.Name = "UcFlaecheRefsHaltungRwbRegenschr";
            this.Size = new System.Drawing.Size(477, 83);
            this.ResumeLayout(false);

        }

        #endregion

        private Evdania.Gui.Forms.EvdaniaUserControl ucHaltung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRegenwasserbehandlung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRegenschreiber;
        private System.Windows.Forms.Button btnTakeKante;
        private System.Windows.Forms.Button btnTakeRWB;
    }
}
