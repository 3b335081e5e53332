namespace PelraRo
{
    partial class UCMessdaten
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnSelectElement;
        private System.Windows.Forms.ToolTip toolTip1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucElement;
        private System.Windows.Forms.ComboBox cbTyp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblKommentar;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKommentar;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRegenende;
        private Evdania.Gui.Forms.EvdaniaUserControl txtName;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRegenbeginn;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAnpassungOnline;
        private UCPlotTable ucPlotTable1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMessDatenSteuernElement;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMessdaten));
            this.btnSelectElement = new System.Windows.Forms.Button();
            this.cbTyp = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblKommentar = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucRegenende = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAnpassungOnline = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucElement = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKommentar = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtName = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegenbeginn = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucPlotTable1 = new UCPlotTable();
            this.ucMessDatenSteuernElement = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // btnSelectElement
            // 
            resources.ApplyResources(this.btnSelectElement, "btnSelectElement");
            this.btnSelectElement.Name = "btnSelectElement";
            this.btnSelectElement.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnSelectElement, resources.GetString("btnSelectElement.ToolTip"));
            this.btnSelectElement.UseVisualStyleBackColor = true;
            this.btnSelectElement.Click += new System.EventHandler(this.btnSelectElement_Click);
            // 
            // cbTyp
            // 
            this.cbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTyp.FormattingEnabled = true;
            resources.ApplyResources(this.cbTyp, "cbTyp");
            this.cbTyp.Name = "cbTyp";
            this.toolTip1.SetToolTip(this.cbTyp, resources.GetString("cbTyp.ToolTip"));
            this.cbTyp.SelectedIndexChanged += new System.EventHandler(this.cbTyp_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // lblKommentar
            // 
            resources.ApplyResources(this.lblKommentar, "lblKommentar");
            this.lblKommentar.Name = "lblKommentar";
            // 
            // ucRegenende
            // 
            this.ucRegenende.ControlPosition = 70;
            this.ucRegenende.CustomFormat = " dd.MM.yyyy  HH:mm";
            this.ucRegenende.DataMember = "Regenende";
            resources.ApplyResources(this.ucRegenende, "ucRegenende");
            this.ucRegenende.DisplayNameLabel = "Regenende";
            this.ucRegenende.FillComboWithChild = false;
            this.ucRegenende.GesamteBreite = true;
            this.ucRegenende.IndexDataControl = 1;
            this.ucRegenende.IstDateinameExport = false;
            this.ucRegenende.IstDateinameImport = false;
            this.ucRegenende.IstVerzeichnis = false;
            this.ucRegenende.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenende.Isy_Nullable = true;
            this.ucRegenende.Isy_TypeName = null;
            this.ucRegenende.Isy_ValueMember = null;
            this.ucRegenende.KeineEinheit = false;
            this.ucRegenende.Multiline = false;
            this.ucRegenende.Name = "ucRegenende";
            this.ucRegenende.RefCombo_EntityInListCondition = null;
            this.ucRegenende.ReferenzAlsCombobox = false;
            this.ucRegenende.ReferenzAlsComboboxNullable = false;
            this.ucRegenende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenende.StringAlsCombobox = false;
            this.toolTip1.SetToolTip(this.ucRegenende, resources.GetString("ucRegenende.ToolTip"));
            this.ucRegenende.UseCompatibleTextRendering = false;
            // 
            // ucAnpassungOnline
            // 
            this.ucAnpassungOnline.DataMember = "OnlineAnpassung";
            resources.ApplyResources(this.ucAnpassungOnline, "ucAnpassungOnline");
            this.ucAnpassungOnline.DisplayNameLabel = "Online-Anpassung";
            this.ucAnpassungOnline.FillComboWithChild = false;
            this.ucAnpassungOnline.GesamteBreite = false;
            this.ucAnpassungOnline.IndexDataControl = 4;
            this.ucAnpassungOnline.IstDateinameExport = false;
            this.ucAnpassungOnline.IstDateinameImport = false;
            this.ucAnpassungOnline.IstVerzeichnis = false;
            this.ucAnpassungOnline.Isy_DisplayMember = "WertBedeutung";
            this.ucAnpassungOnline.Isy_Nullable = true;
            this.ucAnpassungOnline.Isy_TypeName = null;
            this.ucAnpassungOnline.Isy_ValueMember = null;
            this.ucAnpassungOnline.KeineEinheit = false;
            this.ucAnpassungOnline.Multiline = false;
            this.ucAnpassungOnline.Name = "ucAnpassungOnline";
            this.ucAnpassungOnline.RefCombo_EntityInListCondition = null;
            this.ucAnpassungOnline.ReferenzAlsCombobox = false;
            this.ucAnpassungOnline.ReferenzAlsComboboxNullable = false;
            this.ucAnpassungOnline.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAnpassungOnline.StringAlsCombobox = false;
            this.ucAnpassungOnline.UseCompatibleTextRendering = false;
            // 
            // ucElement
            // 
            this.ucElement.DataMember = "Element";
            resources.ApplyResources(this.ucElement, "ucElement");
            this.ucElement.DisplayNameLabel = "Element";
            this.ucElement.FillComboWithChild = false;
            this.ucElement.GesamteBreite = false;
            this.ucElement.IndexDataControl = 3;
            this.ucElement.IstDateinameExport = false;
            this.ucElement.IstDateinameImport = false;
            this.ucElement.IstVerzeichnis = false;
            this.ucElement.Isy_DisplayMember = "WertBedeutung";
            this.ucElement.Isy_Nullable = true;
            this.ucElement.Isy_TypeName = null;
            this.ucElement.Isy_ValueMember = null;
            this.ucElement.KeineEinheit = false;
            this.ucElement.Multiline = false;
            this.ucElement.Name = "ucElement";
            this.ucElement.RefCombo_EntityInListCondition = null;
            this.ucElement.ReferenzAlsCombobox = false;
            this.ucElement.ReferenzAlsComboboxNullable = false;
            this.ucElement.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucElement.StringAlsCombobox = false;
            this.ucElement.UseCompatibleTextRendering = false;
            // 
            // ucKommentar
            // 
            this.ucKommentar.DataMember = "Kommentar";
            resources.ApplyResources(this.ucKommentar, "ucKommentar");
            this.ucKommentar.DisplayNameLabel = "Kommentar";
            this.ucKommentar.FillComboWithChild = false;
            this.ucKommentar.GesamteBreite = true;
            this.ucKommentar.IndexDataControl = 2;
            this.ucKommentar.IstDateinameExport = false;
            this.ucKommentar.IstDateinameImport = false;
            this.ucKommentar.IstVerzeichnis = false;
            this.ucKommentar.Isy_DisplayMember = "WertBedeutung";
            this.ucKommentar.Isy_Nullable = true;
            this.ucKommentar.Isy_TypeName = null;
            this.ucKommentar.Isy_ValueMember = null;
            this.ucKommentar.KeineEinheit = false;
            this.ucKommentar.Multiline = true;
            this.ucKommentar.Name = "ucKommentar";
            this.ucKommentar.RefCombo_EntityInListCondition = null;
            this.ucKommentar.ReferenzAlsCombobox = false;
            this.ucKommentar.ReferenzAlsComboboxNullable = false;
            this.ucKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Vertical;
            this.ucKommentar.StringAlsCombobox = false;
            this.ucKommentar.UseCompatibleTextRendering = false;
            // 
            // txtName
            // 
            this.txtName.ControlPosition = 90;
            this.txtName.DataMember = "Name";
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.DisplayNameLabel = "Name";
            this.txtName.FillComboWithChild = false;
            this.txtName.GesamteBreite = false;
            this.txtName.IndexDataControl = 1;
            this.txtName.IstDateinameExport = false;
            this.txtName.IstDateinameImport = false;
            this.txtName.IstVerzeichnis = false;
            this.txtName.Isy_DisplayMember = "WertBedeutung";
            this.txtName.Isy_Nullable = true;
            this.txtName.Isy_TypeName = null;
            this.txtName.Isy_ValueMember = null;
            this.txtName.KeineEinheit = false;
            this.txtName.Multiline = false;
            this.txtName.Name = "txtName";
            this.txtName.RefCombo_EntityInListCondition = null;
            this.txtName.ReferenzAlsCombobox = false;
            this.txtName.ReferenzAlsComboboxNullable = false;
            this.txtName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.txtName.StringAlsCombobox = false;
            this.txtName.UseCompatibleTextRendering = false;
            // 
            // ucRegenbeginn
            // 
            this.ucRegenbeginn.ControlPosition = 90;
            this.ucRegenbeginn.CustomFormat = " dd.MM.yyyy  HH:mm";
            this.ucRegenbeginn.DataMember = "Regenbeginn";
            resources.ApplyResources(this.ucRegenbeginn, "ucRegenbeginn");
            this.ucRegenbeginn.DisplayNameLabel = "Regenbeginn";
            this.ucRegenbeginn.FillComboWithChild = false;
            this.ucRegenbeginn.GesamteBreite = true;
            this.ucRegenbeginn.IndexDataControl = 1;
            this.ucRegenbeginn.IstDateinameExport = false;
            this.ucRegenbeginn.IstDateinameImport = false;
            this.ucRegenbeginn.IstVerzeichnis = false;
            this.ucRegenbeginn.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenbeginn.Isy_Nullable = true;
            this.ucRegenbeginn.Isy_TypeName = null;
            this.ucRegenbeginn.Isy_ValueMember = null;
            this.ucRegenbeginn.KeineEinheit = false;
            this.ucRegenbeginn.Multiline = false;
            this.ucRegenbeginn.Name = "ucRegenbeginn";
            this.ucRegenbeginn.RefCombo_EntityInListCondition = null;
            this.ucRegenbeginn.ReferenzAlsCombobox = false;
            this.ucRegenbeginn.ReferenzAlsComboboxNullable = false;
            this.ucRegenbeginn.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenbeginn.StringAlsCombobox = false;
            this.ucRegenbeginn.UseCompatibleTextRendering = false;
            // 
            // ucPlotTable1
            // 
            this.ucPlotTable1.BackColor = System.Drawing.SystemColors.Control;
            this.ucPlotTable1.Daten = null;
            this.ucPlotTable1.IsRaster = false;
            this.ucPlotTable1.List = null;
            resources.ApplyResources(this.ucPlotTable1, "ucPlotTable1");
            this.ucPlotTable1.Name = "ucPlotTable1";
            // 
            // ucMessDatenSteuernElement
            // 
            this.ucMessDatenSteuernElement.DataMember = "MessdatenSteuernElement";
            resources.ApplyResources(this.ucMessDatenSteuernElement, "ucMessDatenSteuernElement");
            this.ucMessDatenSteuernElement.DisplayNameLabel = "MessdatenSteuernElement";
            this.ucMessDatenSteuernElement.FillComboWithChild = false;
            this.ucMessDatenSteuernElement.GesamteBreite = false;
            this.ucMessDatenSteuernElement.IndexDataControl = 4;
            this.ucMessDatenSteuernElement.IstDateinameExport = false;
            this.ucMessDatenSteuernElement.IstDateinameImport = false;
            this.ucMessDatenSteuernElement.IstVerzeichnis = false;
            this.ucMessDatenSteuernElement.Isy_DisplayMember = "WertBedeutung";
            this.ucMessDatenSteuernElement.Isy_Nullable = true;
            this.ucMessDatenSteuernElement.Isy_TypeName = null;
            this.ucMessDatenSteuernElement.Isy_ValueMember = null;
            this.ucMessDatenSteuernElement.KeineEinheit = false;
            this.ucMessDatenSteuernElement.Multiline = false;
            this.ucMessDatenSteuernElement.Name = "ucMessDatenSteuernElement";
            this.ucMessDatenSteuernElement.RefCombo_EntityInListCondition = null;
            this.ucMessDatenSteuernElement.ReferenzAlsCombobox = false;
            this.ucMessDatenSteuernElement.ReferenzAlsComboboxNullable = false;
            this.ucMessDatenSteuernElement.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMessDatenSteuernElement.StringAlsCombobox = false;
            this.ucMessDatenSteuernElement.UseCompatibleTextRendering = false;
            // 
            // UCMessdaten
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucMessDatenSteuernElement);
            this.Controls.Add(this.ucPlotTable1);
            this.Controls.Add(this.ucAnpassungOnline);
            this.Controls.Add(this.btnSelectElement);
            this.Controls.Add(this.ucElement);
            this.Controls.Add(this.cbTyp);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblKommentar);
            this.Controls.Add(this.ucKommentar);
            this.Controls.Add(this.ucRegenende);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.ucRegenbeginn);
            resources.ApplyResources(this, "$this");
            this.Name = "UCMessdaten";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
