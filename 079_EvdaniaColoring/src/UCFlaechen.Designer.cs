namespace Evdania.Coloring
{
  partial class UCFlaechen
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFlaechen));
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
      this.grid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
      this.label1 = new System.Windows.Forms.Label();
      this.comboKriterium = new System.Windows.Forms.ComboBox();
      this.txtStatistik = new System.Windows.Forms.TextBox();
      this.btnStatistik = new System.Windows.Forms.Button();
      this.btnAssistent = new System.Windows.Forms.Button();
      this.lblStatistik = new System.Windows.Forms.Label();
      this.dropDownGruppe = new C1.Win.TrueDBGrid.C1TrueDBDropdown();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dropDownGruppe)).BeginInit();
      this.SuspendLayout();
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
      // UCFlaechen
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.dropDownGruppe);
      this.Controls.Add(this.txtStatistik);
      this.Controls.Add(this.btnStatistik);
      this.Controls.Add(this.btnAssistent);
      this.Controls.Add(this.lblStatistik);
      this.Controls.Add(this.grid);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.comboKriterium);
      resources.ApplyResources(this, "$this");
      this.Name = "UCFlaechen";
      this.Enter += new System.EventHandler(this.UCFlaechen_Enter);
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dropDownGruppe)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private C1.Win.TrueDBGrid.C1TrueDBGrid grid;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox comboKriterium;
    private System.Windows.Forms.TextBox txtStatistik;
    private System.Windows.Forms.Button btnStatistik;
    private System.Windows.Forms.Button btnAssistent;
    private System.Windows.Forms.Label lblStatistik;
    private C1.Win.TrueDBGrid.C1TrueDBDropdown dropDownGruppe;
  }
}
