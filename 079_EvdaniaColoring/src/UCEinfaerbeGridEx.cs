/*
 * Hosts a predefined-coloring combo, a criterion combo and a grid, and hands them to an
 * EinfaerbeGridEx, which then drives them. The label lbVordef follows the predefined combo's
 * visibility and enabled state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Coloring
{
    public class UCEinfaerbeGridEx : UserControl
    {
        private EinfaerbeGridEx _einfaerbeGridEx;
        private IContainer components;
        private C1.Win.TrueDBGrid.C1TrueDBDropdown dropDownGruppe;
        private C1.Win.TrueDBGrid.C1TrueDBGrid grid;
        private Label label1;
        private Label lbVordef;
        private ComboBox cbVordefinierte;
        private ComboBox cbEinfaerbekriterium;

        public UCEinfaerbeGridEx()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The helper is stored and initialised with this control's combos and grid; call this
        /// before using the helper.
        /// </summary>
        public void Init(EinfaerbeGridEx einf)
        {
            _einfaerbeGridEx = einf;

            einf.Init(cbVordefinierte, cbEinfaerbekriterium, grid);
        }

        /// <summary>
        /// Keeps the label in step when the helper shows or hides the predefined combo.
        /// </summary>
        private void cbVordefinierte_VisibleChanged(object sender, EventArgs e)
        {
            lbVordef.Visible = cbVordefinierte.Visible;
        }

        private void cbVordefinierte_EnabledChanged(object sender, EventArgs e)
        {
            lbVordef.Enabled = cbVordefinierte.Enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the VisibleChanged and EnabledChanged handlers for cbVordefinierte are
        /// attached here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCEinfaerbeGridEx));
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
            dropDownGruppe = new C1.Win.TrueDBGrid.C1TrueDBDropdown();
            grid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            label1 = new Label();
            lbVordef = new Label();
            cbVordefinierte = new ComboBox();
            cbEinfaerbekriterium = new ComboBox();
            ((ISupportInitialize)dropDownGruppe).BeginInit();
            ((ISupportInitialize)grid).BeginInit();
            SuspendLayout();
            // 
            // dropDownGruppe
            // 
            dropDownGruppe.AllowColMove = false;
            dropDownGruppe.AllowColSelect = false;
            resources.ApplyResources(dropDownGruppe, "dropDownGruppe");
            dropDownGruppe.AllowRowSizing = C1.Win.TrueDBGrid.RowSizingEnum.AllRows;
            dropDownGruppe.AlternatingRows = false;
            dropDownGruppe.CaptionStyle = style1;
            dropDownGruppe.ColumnCaptionHeight = 17;
            dropDownGruppe.ColumnFooterHeight = 17;
            dropDownGruppe.ColumnHeaders = false;
            dropDownGruppe.ColumnSelectorStyle = style2;
            dropDownGruppe.DropdownWidth = C1.Win.TrueDBGrid.DropdownWidthEnum.Column;
            dropDownGruppe.EvenRowStyle = style3;
            dropDownGruppe.FetchRowStyles = false;
            dropDownGruppe.FooterStyle = style4;
            dropDownGruppe.HeadingHotStyle = style5;
            dropDownGruppe.HeadingStyle = style6;
            dropDownGruppe.HighLightRowStyle = style7;
            dropDownGruppe.Images.Add((Image)resources.GetObject("dropDownGruppe.Images"));
            dropDownGruppe.Name = "dropDownGruppe";
            dropDownGruppe.OddRowStyle = style8;
            dropDownGruppe.PropBag = resources.GetString("dropDownGruppe.PropBag");
            dropDownGruppe.RecordSelectorStyle = style9;
            dropDownGruppe.RowDivider.Color = (Color)resources.GetObject("resource.Color");
            dropDownGruppe.RowDivider.Style = (C1.Win.TrueDBGrid.LineStyleEnum)resources.GetObject("resource.Style");
            dropDownGruppe.RowSelectorStyle = style10;
            dropDownGruppe.RowSubDividerColor = Color.DarkGray;
            dropDownGruppe.ScrollTips = false;
            dropDownGruppe.Style = style11;
            // 
            // grid
            // 
            resources.ApplyResources(grid, "grid");
            grid.Images.Add((Image)resources.GetObject("grid.Images"));
            grid.Name = "grid";
            grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            grid.PreviewInfo.ZoomFactor = 75D;
            grid.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            grid.PrintInfo.MeasurementPrinterName = null;
            grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lbVordef
            // 
            resources.ApplyResources(lbVordef, "lbVordef");
            lbVordef.Name = "lbVordef";
            // 
            // cbVordefinierte
            // 
            cbVordefinierte.DropDownStyle = ComboBoxStyle.DropDownList;
            cbVordefinierte.FormattingEnabled = true;
            resources.ApplyResources(cbVordefinierte, "cbVordefinierte");
            cbVordefinierte.Name = "cbVordefinierte";
            cbVordefinierte.EnabledChanged += cbVordefinierte_EnabledChanged;
            cbVordefinierte.VisibleChanged += cbVordefinierte_VisibleChanged;
            // 
            // cbEinfaerbekriterium
            // 
            cbEinfaerbekriterium.DropDownStyle = ComboBoxStyle.DropDownList;
            cbEinfaerbekriterium.FormattingEnabled = true;
            resources.ApplyResources(cbEinfaerbekriterium, "cbEinfaerbekriterium");
            cbEinfaerbekriterium.Name = "cbEinfaerbekriterium";
            // 
            // UCEinfaerbeGridEx
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(dropDownGruppe);
            Controls.Add(grid);
            Controls.Add(label1);
            Controls.Add(lbVordef);
            Controls.Add(cbVordefinierte);
            Controls.Add(cbEinfaerbekriterium);
            resources.ApplyResources(this, "$this");
            Name = "UCEinfaerbeGridEx";
            ((ISupportInitialize)dropDownGruppe).EndInit();
            ((ISupportInitialize)grid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
