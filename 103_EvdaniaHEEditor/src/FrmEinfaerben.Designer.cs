namespace Evdania.HE_Editor
{
    partial class FrmEinfaerben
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

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinfaerben));
            C1.Win.TrueDBGrid.Style style1 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style2 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style3 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style4 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style5 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style6 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style7 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style8 = new C1.Win.TrueDBGrid.Style();
            this.grid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbGruppe = new System.Windows.Forms.RadioButton();
            this.cbWas = new System.Windows.Forms.ComboBox();
            this.rbKante = new System.Windows.Forms.RadioButton();
            this.rbKnoten = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dropDownGruppe = new C1.Win.TrueDBGrid.C1TrueDBDropdown();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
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
            this.grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("grid.PrintInfo.PageSettings")));
            this.grid.Error += new C1.Win.TrueDBGrid.ErrorEventHandler(this.grid_Error);
            this.grid.FetchCellStyle += new C1.Win.TrueDBGrid.FetchCellStyleEventHandler(this.grid_FetchCellStyle);
            this.grid.AfterColUpdate += new C1.Win.TrueDBGrid.ColEventHandler(this.grid_AfterColUpdate);
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbGruppe);
            this.panel1.Controls.Add(this.cbWas);
            this.panel1.Controls.Add(this.rbKante);
            this.panel1.Controls.Add(this.rbKnoten);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // rbGruppe
            // 
            resources.ApplyResources(this.rbGruppe, "rbGruppe");
            this.rbGruppe.Name = "rbGruppe";
            this.rbGruppe.TabStop = true;
            this.rbGruppe.UseVisualStyleBackColor = true;
            // 
            // cbWas
            // 
            this.cbWas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWas.FormattingEnabled = true;
            resources.ApplyResources(this.cbWas, "cbWas");
            this.cbWas.Name = "cbWas";
            this.cbWas.SelectedIndexChanged += new System.EventHandler(this.cbWas_SelectedIndexChanged);
            // 
            // rbKante
            // 
            resources.ApplyResources(this.rbKante, "rbKante");
            this.rbKante.Name = "rbKante";
            this.rbKante.TabStop = true;
            this.rbKante.UseVisualStyleBackColor = true;
            // 
            // rbKnoten
            // 
            resources.ApplyResources(this.rbKnoten, "rbKnoten");
            this.rbKnoten.Name = "rbKnoten";
            this.rbKnoten.TabStop = true;
            this.rbKnoten.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnReset);
            this.panel2.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dropDownGruppe
            // 
            this.dropDownGruppe.AllowColMove = false;
            this.dropDownGruppe.AllowColSelect = false;
            resources.ApplyResources(this.dropDownGruppe, "dropDownGruppe");
            this.dropDownGruppe.AllowRowSizing = C1.Win.TrueDBGrid.RowSizingEnum.IndividualRows;
            this.dropDownGruppe.AlternatingRows = false;
            this.dropDownGruppe.CaptionStyle = style1;
            this.dropDownGruppe.ColumnCaptionHeight = 17;
            this.dropDownGruppe.ColumnFooterHeight = 17;
            this.dropDownGruppe.ColumnHeaders = false;
            this.dropDownGruppe.DropdownWidth = C1.Win.TrueDBGrid.DropdownWidthEnum.Column;
            this.dropDownGruppe.EvenRowStyle = style2;
            this.dropDownGruppe.FetchRowStyles = false;
            this.dropDownGruppe.FooterStyle = style3;
            this.dropDownGruppe.HeadingStyle = style4;
            this.dropDownGruppe.HighLightRowStyle = style5;
            this.dropDownGruppe.Images.Add(((System.Drawing.Image)(resources.GetObject("dropDownGruppe.Images"))));
            this.dropDownGruppe.Name = "dropDownGruppe";
            this.dropDownGruppe.OddRowStyle = style6;
            this.dropDownGruppe.RecordSelectorStyle = style7;
            this.dropDownGruppe.RowDivider.Color = ((System.Drawing.Color)(resources.GetObject("resource.Color")));
            this.dropDownGruppe.RowDivider.Style = ((C1.Win.TrueDBGrid.LineStyleEnum)(resources.GetObject("resource.Style")));
            this.dropDownGruppe.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.dropDownGruppe.ScrollTips = false;
            this.dropDownGruppe.Style = style8;
            this.dropDownGruppe.PropBag = resources.GetString("dropDownGruppe.PropBag");
            // 
            // FrmEinfaerben
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dropDownGruppe);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmEinfaerben";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmEinfaerben_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dropDownGruppe)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private C1.Win.TrueDBGrid.C1TrueDBGrid grid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbWas;
        private System.Windows.Forms.RadioButton rbKante;
        private System.Windows.Forms.RadioButton rbKnoten;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton rbGruppe;
        private C1.Win.TrueDBGrid.C1TrueDBDropdown dropDownGruppe;
    }
}
