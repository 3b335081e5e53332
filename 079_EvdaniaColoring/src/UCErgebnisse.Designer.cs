namespace Evdania.Coloring
{
    partial class UCErgebnisse
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCErgebnisse));
            C1.Win.TrueDBGrid.Style style1 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style2 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style3 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style4 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style5 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style6 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style7 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style8 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style9 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style10 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style11 = new C1.Win.TrueDBGrid.Style();
            this.lblDatei = new System.Windows.Forms.Label();
            this.lblArt = new System.Windows.Forms.Label();
            this.lblDateiErgebnis = new System.Windows.Forms.Label();
            this.lblModeErgebnis = new System.Windows.Forms.Label();
            this.grid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.label1 = new System.Windows.Forms.Label();
            this.lbVordef = new System.Windows.Forms.Label();
            this.comboVordefinierte = new System.Windows.Forms.ComboBox();
            this.comboKriterium = new System.Windows.Forms.ComboBox();
            this.txtStatistik = new System.Windows.Forms.TextBox();
            this.btnStatistik = new System.Windows.Forms.Button();
            this.btnAssistent = new System.Windows.Forms.Button();
            this.lblStatistik = new System.Windows.Forms.Label();
            this.dropDownGruppe = new C1.Win.TrueDBGrid.C1TrueDBDropdown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucUnterauswahl = new UCUnterauswahl();
            this.ucUnterauswahlKosim = new UCUnterauswahlKosim();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropDownGruppe)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDatei
            // 
            resources.ApplyResources(this.lblDatei, "lblDatei");
            this.lblDatei.Name = "lblDatei";
            // 
            // lblArt
            // 
            resources.ApplyResources(this.lblArt, "lblArt");
            this.lblArt.Name = "lblArt";
            // 
            // lblDateiErgebnis
            // 
            resources.ApplyResources(this.lblDateiErgebnis, "lblDateiErgebnis");
            this.lblDateiErgebnis.Name = "lblDateiErgebnis";
            // 
            // lblModeErgebnis
            // 
            resources.ApplyResources(this.lblModeErgebnis, "lblModeErgebnis");
            this.lblModeErgebnis.Name = "lblModeErgebnis";
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.Name = "grid";
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.grid.PrintInfo.MeasurementPrinterName = null;
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbVordef
            // 
            resources.ApplyResources(this.lbVordef, "lbVordef");
            this.lbVordef.Name = "lbVordef";
            // 
            // comboVordefinierte
            // 
            this.comboVordefinierte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboVordefinierte.FormattingEnabled = true;
            resources.ApplyResources(this.comboVordefinierte, "comboVordefinierte");
            this.comboVordefinierte.Name = "comboVordefinierte";
            this.comboVordefinierte.EnabledChanged += new System.EventHandler(this.cbVordefinierte_EnabledChanged);
            this.comboVordefinierte.VisibleChanged += new System.EventHandler(this.cbVordefinierte_VisibleChanged);
            // 
            // comboKriterium
            // 
            this.comboKriterium.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboKriterium.FormattingEnabled = true;
            resources.ApplyResources(this.comboKriterium, "comboKriterium");
            this.comboKriterium.Name = "comboKriterium";
            this.comboKriterium.SelectedIndexChanged += new System.EventHandler(this.comboKriterium_SelectedIndexChanged);
            // 
            // txtStatistik
            // 
            resources.ApplyResources(this.txtStatistik, "txtStatistik");
            this.txtStatistik.Name = "txtStatistik";
            this.txtStatistik.ReadOnly = true;
            // 
            // btnStatistik
            // 
            resources.ApplyResources(this.btnStatistik, "btnStatistik");
            this.btnStatistik.Name = "btnStatistik";
            this.btnStatistik.UseVisualStyleBackColor = true;
            // 
            // btnAssistent
            // 
            resources.ApplyResources(this.btnAssistent, "btnAssistent");
            this.btnAssistent.Name = "btnAssistent";
            this.btnAssistent.UseVisualStyleBackColor = true;
            // 
            // lblStatistik
            // 
            resources.ApplyResources(this.lblStatistik, "lblStatistik");
            this.lblStatistik.Name = "lblStatistik";
            // 
            // dropDownGruppe
            // 
            this.dropDownGruppe.AllowColMove = false;
            this.dropDownGruppe.AllowColSelect = false;
            resources.ApplyResources(this.dropDownGruppe, "dropDownGruppe");
            this.dropDownGruppe.AllowRowSizing = C1.Win.TrueDBGrid.RowSizingEnum.AllRows;
            this.dropDownGruppe.AlternatingRows = false;
            this.dropDownGruppe.CaptionStyle = style1;
            this.dropDownGruppe.ColumnCaptionHeight = 17;
            this.dropDownGruppe.ColumnFooterHeight = 17;
            this.dropDownGruppe.ColumnHeaders = false;
            this.dropDownGruppe.ColumnSelectorStyle = style2;
            this.dropDownGruppe.DropdownWidth = C1.Win.TrueDBGrid.DropdownWidthEnum.Column;
            this.dropDownGruppe.EvenRowStyle = style3;
            this.dropDownGruppe.FetchRowStyles = false;
            this.dropDownGruppe.FooterStyle = style4;
            this.dropDownGruppe.HeadingHotStyle = style5;
            this.dropDownGruppe.HeadingStyle = style6;
            this.dropDownGruppe.HighLightRowStyle = style7;
            this.dropDownGruppe.Images.Add(((System.Drawing.Image)(resources.GetObject("dropDownGruppe.Images"))));
            this.dropDownGruppe.Name = "dropDownGruppe";
            this.dropDownGruppe.OddRowStyle = style8;
            this.dropDownGruppe.PropBag = resources.GetString("dropDownGruppe.PropBag");
            this.dropDownGruppe.RecordSelectorStyle = style9;
            this.dropDownGruppe.RowDivider.Color = ((System.Drawing.Color)(resources.GetObject("resource.Color")));
            this.dropDownGruppe.RowDivider.Style = ((C1.Win.TrueDBGrid.LineStyleEnum)(resources.GetObject("resource.Style")));
            this.dropDownGruppe.RowSelectorStyle = style10;
            this.dropDownGruppe.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.dropDownGruppe.ScrollTips = false;
            this.dropDownGruppe.Style = style11;
            // 
            // ucUnterauswahl
            // 
            resources.ApplyResources(this.ucUnterauswahl, "ucUnterauswahl");
            this.ucUnterauswahl.Name = "ucUnterauswahl";
            // 
            // ucUnterauswahlKosim
            // 
            resources.ApplyResources(this.ucUnterauswahlKosim, "ucUnterauswahlKosim");
            this.ucUnterauswahlKosim.Name = "ucUnterauswahlKosim";
            // 
            // UCErgebnisse
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucUnterauswahlKosim);
            this.Controls.Add(this.ucUnterauswahl);
            this.Controls.Add(this.dropDownGruppe);
            this.Controls.Add(this.txtStatistik);
            this.Controls.Add(this.btnStatistik);
            this.Controls.Add(this.btnAssistent);
            this.Controls.Add(this.lblStatistik);
            this.Controls.Add(this.lblDatei);
            this.Controls.Add(this.lblArt);
            this.Controls.Add(this.lblDateiErgebnis);
            this.Controls.Add(this.lblModeErgebnis);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbVordef);
            this.Controls.Add(this.comboVordefinierte);
            this.Controls.Add(this.comboKriterium);
            resources.ApplyResources(this, "$this");
            this.Name = "UCErgebnisse";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropDownGruppe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblDatei;
        private System.Windows.Forms.Label lblArt;
        private System.Windows.Forms.Label lblDateiErgebnis;
        private System.Windows.Forms.Label lblModeErgebnis;
        private C1.Win.TrueDBGrid.C1TrueDBGrid grid;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbVordef;
        private System.Windows.Forms.ComboBox comboVordefinierte;
        private System.Windows.Forms.ComboBox comboKriterium;
        private System.Windows.Forms.TextBox txtStatistik;
        private System.Windows.Forms.Button btnStatistik;
        private System.Windows.Forms.Button btnAssistent;
        private System.Windows.Forms.Label lblStatistik;
        private C1.Win.TrueDBGrid.C1TrueDBDropdown dropDownGruppe;
        private System.Windows.Forms.ToolTip toolTip1;
        private UCUnterauswahl ucUnterauswahl;
        private UCUnterauswahlKosim ucUnterauswahlKosim;
    }
}
