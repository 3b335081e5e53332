namespace Evdania.HE_Editor
{
    partial class UCSchachtLangzeitExt
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBezugsniveau;
        private System.Windows.Forms.Label lbUeberstauV2;
        private System.Windows.Forms.Label lbUeberfl2;
        private System.Windows.Forms.Label lbUeberst2;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZulUeberstauvolumen;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZulUeberflutungshaeufigkeit;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZulUeberstauhaeufigkeit;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBebauungsklasse;

        public UCSchachtLangzeitExt()
        {
            InitializeComponent();
        }
            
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
            this.ucBezugsniveau = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lbUeberstauV2 = new System.Windows.Forms.Label();
            this.lbUeberfl2 = new System.Windows.Forms.Label();
            this.lbUeberst2 = new System.Windows.Forms.Label();
            this.ucZulUeberstauvolumen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZulUeberflutungshaeufigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZulUeberstauhaeufigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBebauungsklasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucBezugsniveau
            // 
            this.ucBezugsniveau.ControlPosition = 150;
            this.ucBezugsniveau.DataClass = "SchachtDO";
            this.ucBezugsniveau.DataMember = "SchachtLangzeitExt_Bezugsniveau";
            this.ucBezugsniveau.DisplayName = null;
            this.ucBezugsniveau.FillComboWithChild = false;
            this.ucBezugsniveau.GesamteBreite = false;
            this.ucBezugsniveau.IndexDataControl = 1;
            this.ucBezugsniveau.IstDateinameExport = false;
            this.ucBezugsniveau.IstDateinameImport = false;
            this.ucBezugsniveau.KeineEinheit = false;
            this.ucBezugsniveau.Location = new System.Drawing.Point(3, 197);
            this.ucBezugsniveau.Multiline = false;
            this.ucBezugsniveau.Name = "ucBezugsniveau";
            this.ucBezugsniveau.RefCombo_EntityInListCondition = null;
            this.ucBezugsniveau.ReferenzAlsCombobox = false;
            this.ucBezugsniveau.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBezugsniveau.Size = new System.Drawing.Size(411, 22);
            this.ucBezugsniveau.TabIndex = 7;
            // 
            // lbUeberstauV2
            // 
            this.lbUeberstauV2.AutoSize = true;
            this.lbUeberstauV2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbUeberstauV2.Location = new System.Drawing.Point(4, 139);
            this.lbUeberstauV2.Name = "lbUeberstauV2";
            this.lbUeberstauV2.Size = new System.Drawing.Size(64, 13);
            this.lbUeberstauV2.TabIndex = 6;
            this.lbUeberstauV2.Text = "gemäß AHA";
            // 
            // lbUeberfl2
            // 
            this.lbUeberfl2.AutoSize = true;
            this.lbUeberfl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbUeberfl2.Location = new System.Drawing.Point(4, 95);
            this.lbUeberfl2.Name = "lbUeberfl2";
            this.lbUeberfl2.Size = new System.Drawing.Size(114, 13);
            this.lbUeberfl2.TabIndex = 4;
            this.lbUeberfl2.Text = "gemäß DWA und AHA";
            // 
            // lbUeberst2
            // 
            this.lbUeberst2.AutoSize = true;
            this.lbUeberst2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbUeberst2.Location = new System.Drawing.Point(3, 54);
            this.lbUeberst2.Name = "lbUeberst2";
            this.lbUeberst2.Size = new System.Drawing.Size(114, 13);
            this.lbUeberst2.TabIndex = 2;
            this.lbUeberst2.Text = "gemäß DWA und AHA";
            // 
            // ucZulUeberstauvolumen
            // 
            this.ucZulUeberstauvolumen.ControlPosition = 150;
            this.ucZulUeberstauvolumen.DataClass = "SchachtDO";
            this.ucZulUeberstauvolumen.DataMember = "SchachtLangzeitExt_ZulUeberstauvolumen";
            this.ucZulUeberstauvolumen.DisplayName = null;
            this.ucZulUeberstauvolumen.FillComboWithChild = false;
            this.ucZulUeberstauvolumen.GesamteBreite = false;
            this.ucZulUeberstauvolumen.IndexDataControl = 1;
            this.ucZulUeberstauvolumen.IstDateinameExport = false;
            this.ucZulUeberstauvolumen.IstDateinameImport = false;
            this.ucZulUeberstauvolumen.KeineEinheit = false;
            this.ucZulUeberstauvolumen.Location = new System.Drawing.Point(3, 119);
            this.ucZulUeberstauvolumen.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ucZulUeberstauvolumen.Multiline = false;
            this.ucZulUeberstauvolumen.Name = "ucZulUeberstauvolumen";
            this.ucZulUeberstauvolumen.RefCombo_EntityInListCondition = null;
            this.ucZulUeberstauvolumen.ReferenzAlsCombobox = false;
            this.ucZulUeberstauvolumen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZulUeberstauvolumen.Size = new System.Drawing.Size(411, 22);
            this.ucZulUeberstauvolumen.TabIndex = 5;
            // 
            // ucZulUeberflutungshaeufigkeit
            // 
            this.ucZulUeberflutungshaeufigkeit.ControlPosition = 150;
            this.ucZulUeberflutungshaeufigkeit.DataClass = "SchachtDO";
            this.ucZulUeberflutungshaeufigkeit.DataMember = "SchachtLangzeitExt_ZulUeberflutungshaeufigkeit";
            this.ucZulUeberflutungshaeufigkeit.DisplayName = null;
            this.ucZulUeberflutungshaeufigkeit.FillComboWithChild = false;
            this.ucZulUeberflutungshaeufigkeit.GesamteBreite = false;
            this.ucZulUeberflutungshaeufigkeit.IndexDataControl = 1;
            this.ucZulUeberflutungshaeufigkeit.IstDateinameExport = false;
            this.ucZulUeberflutungshaeufigkeit.IstDateinameImport = false;
            this.ucZulUeberflutungshaeufigkeit.KeineEinheit = false;
            this.ucZulUeberflutungshaeufigkeit.Location = new System.Drawing.Point(3, 75);
            this.ucZulUeberflutungshaeufigkeit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ucZulUeberflutungshaeufigkeit.Multiline = false;
            this.ucZulUeberflutungshaeufigkeit.Name = "ucZulUeberflutungshaeufigkeit";
            this.ucZulUeberflutungshaeufigkeit.RefCombo_EntityInListCondition = null;
            this.ucZulUeberflutungshaeufigkeit.ReferenzAlsCombobox = false;
            this.ucZulUeberflutungshaeufigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZulUeberflutungshaeufigkeit.Size = new System.Drawing.Size(411, 22);
            this.ucZulUeberflutungshaeufigkeit.TabIndex = 3;
            // 
            // ucZulUeberstauhaeufigkeit
            // 
            this.ucZulUeberstauhaeufigkeit.ControlPosition = 150;
            this.ucZulUeberstauhaeufigkeit.DataClass = "SchachtDO";
            this.ucZulUeberstauhaeufigkeit.DataMember = "SchachtLangzeitExt_ZulUeberstauhaeufigkeit";
            this.ucZulUeberstauhaeufigkeit.DisplayName = null;
            this.ucZulUeberstauhaeufigkeit.FillComboWithChild = false;
            this.ucZulUeberstauhaeufigkeit.GesamteBreite = false;
            this.ucZulUeberstauhaeufigkeit.IndexDataControl = 1;
            this.ucZulUeberstauhaeufigkeit.IstDateinameExport = false;
            this.ucZulUeberstauhaeufigkeit.IstDateinameImport = false;
            this.ucZulUeberstauhaeufigkeit.KeineEinheit = false;
            this.ucZulUeberstauhaeufigkeit.Location = new System.Drawing.Point(3, 34);
            this.ucZulUeberstauhaeufigkeit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ucZulUeberstauhaeufigkeit.Multiline = false;
            this.ucZulUeberstauhaeufigkeit.Name = "ucZulUeberstauhaeufigkeit";
            this.ucZulUeberstauhaeufigkeit.RefCombo_EntityInListCondition = null;
            this.ucZulUeberstauhaeufigkeit.ReferenzAlsCombobox = false;
            this.ucZulUeberstauhaeufigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZulUeberstauhaeufigkeit.Size = new System.Drawing.Size(411, 22);
            this.ucZulUeberstauhaeufigkeit.TabIndex = 1;
            // 
            // ucBebauungsklasse
            // 
            this.ucBebauungsklasse.DataClass = "SchachtDO";
            this.ucBebauungsklasse.DataMember = "SchachtLangzeitExt_Bebauungsklasse";
            this.ucBebauungsklasse.DisplayName = null;
            this.ucBebauungsklasse.FillComboWithChild = false;
            this.ucBebauungsklasse.GesamteBreite = false;
            this.ucBebauungsklasse.IndexDataControl = 2;
            this.ucBebauungsklasse.IstDateinameExport = false;
            this.ucBebauungsklasse.IstDateinameImport = false;
            this.ucBebauungsklasse.KeineEinheit = false;
            this.ucBebauungsklasse.Location = new System.Drawing.Point(3, 3);
            this.ucBebauungsklasse.Multiline = false;
            this.ucBebauungsklasse.Name = "ucBebauungsklasse";
            this.ucBebauungsklasse.RefCombo_EntityInListCondition = null;
            this.ucBebauungsklasse.ReferenzAlsCombobox = false;
            this.ucBebauungsklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBebauungsklasse.Size = new System.Drawing.Size(436, 22);
            this.ucBebauungsklasse.TabIndex = 0;
            // 
            // UCSchachtLangzeitExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucBezugsniveau);
            this.Controls.Add(this.lbUeberstauV2);
            this.Controls.Add(this.lbUeberfl2);
            this.Controls.Add(this.lbUeberst2);
            this.Controls.Add(this.ucZulUeberstauvolumen);
            this.Controls.Add(this.ucZulUeberflutungshaeufigkeit);
            this.Controls.Add(this.ucZulUeberstauhaeufigkeit);
            this.Controls.Add(this.ucBebauungsklasse);
            this.Name = "UCSchachtLangzeitExt";
            this.Size = new System.Drawing.Size(479, 228);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
