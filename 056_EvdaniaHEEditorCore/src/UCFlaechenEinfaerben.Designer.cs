namespace Evdania.HE_Editor.Core
{
    partial class UCFlaechenEinfaerben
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFlaechenEinfaerben));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cbWasFlaechen = new System.Windows.Forms.ComboBox();
            this.gridBestand = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.dropSelection = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBestand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropSelection)).BeginInit();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.SystemColors.Control;
            this.panel5.Controls.Add(this.cbWasFlaechen);
            this.panel5.Location = new System.Drawing.Point(3, 4);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(580, 48);
            this.panel5.TabIndex = 7;
            // 
            // cbWasFlaechen
            // 
            this.cbWasFlaechen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWasFlaechen.FormattingEnabled = true;
            this.cbWasFlaechen.Location = new System.Drawing.Point(8, 12);
            this.cbWasFlaechen.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.cbWasFlaechen.Name = "cbWasFlaechen";
            this.cbWasFlaechen.Size = new System.Drawing.Size(320, 21);
            this.cbWasFlaechen.TabIndex = 2;
            this.cbWasFlaechen.SelectedIndexChanged += new System.EventHandler(this.cbWasFlaechen_SelectedIndexChanged);
            // 
            // gridBestand
            // 
            this.gridBestand.AllowAddNew = true;
            this.gridBestand.AllowDelete = true;
            this.gridBestand.AllowFilter = false;
            this.gridBestand.AllowSort = false;
            this.gridBestand.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.gridBestand.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridBestand.GroupByCaption = "Drag a column header here to group by that column";
            this.gridBestand.Images.Add(((System.Drawing.Image)(resources.GetObject("gridBestand.Images"))));
            this.gridBestand.Location = new System.Drawing.Point(0, 58);
            this.gridBestand.Name = "gridBestand";
            this.gridBestand.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridBestand.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridBestand.PreviewInfo.ZoomFactor = 75D;
            this.gridBestand.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridBestand.PrintInfo.PageSettings")));
            this.gridBestand.Size = new System.Drawing.Size(626, 224);
            this.gridBestand.TabIndex = 8;
            this.gridBestand.Text = "c1TrueDBGrid1";
            this.gridBestand.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.gridBestand_AfterColUpdate);
            this.gridBestand.ColEdit += new C1.Win.C1TrueDBGrid.ColEventHandler(this.gridBestand_ColEdit);
            this.gridBestand.ButtonClick += new C1.Win.C1TrueDBGrid.ColEventHandler(this.gridBestand_ButtonClick);
            this.gridBestand.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.gridBestand_FetchCellStyle);
            this.gridBestand.PropBag = resources.GetString("gridBestand.PropBag");
            // 
            // dropSelection
            // 
            this.dropSelection.AllowColMove = false;
            this.dropSelection.AllowColSelect = false;
            this.dropSelection.AllowFilter = false;
            this.dropSelection.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.AllRows;
            this.dropSelection.AlternatingRows = false;
            this.dropSelection.CaptionStyle = style1;
            this.dropSelection.ColumnCaptionHeight = 17;
            this.dropSelection.ColumnFooterHeight = 17;
            this.dropSelection.ColumnHeaders = false;
            this.dropSelection.DropdownWidth = C1.Win.C1TrueDBGrid.DropdownWidthEnum.Column;
            this.dropSelection.EvenRowStyle = style2;
            this.dropSelection.FetchRowStyles = false;
            this.dropSelection.FooterStyle = style3;
            this.dropSelection.HeadingStyle = style4;
            this.dropSelection.HighLightRowStyle = style5;
            this.dropSelection.Images.Add(((System.Drawing.Image)(resources.GetObject("dropSelection.Images"))));
            this.dropSelection.Location = new System.Drawing.Point(251, 112);
            this.dropSelection.Name = "dropSelection";
            this.dropSelection.OddRowStyle = style6;
            this.dropSelection.RecordSelectorStyle = style7;
            this.dropSelection.RowDivider.Color = System.Drawing.Color.DarkGray;
            this.dropSelection.RowDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.Single;
            this.dropSelection.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.dropSelection.ScrollTips = false;
            this.dropSelection.Size = new System.Drawing.Size(125, 71);
            this.dropSelection.Style = style8;
            this.dropSelection.TabIndex = 9;
            this.dropSelection.Text = "c1TrueDBDropdown1";
            this.dropSelection.Visible = false;
            this.dropSelection.PropBag = resources.GetString("dropSelection.PropBag");
            // 
            // UCFlaechenEinfaerben
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dropSelection);
            this.Controls.Add(this.gridBestand);
            this.Controls.Add(this.panel5);
            this.Name = "UCFlaechenEinfaerben";
            this.Size = new System.Drawing.Size(626, 282);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBestand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dropSelection)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ComboBox cbWasFlaechen;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid gridBestand;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown dropSelection;
    }
}
