/*
 * Edits a label configuration's content entries in a grid where each row holds a content key, a
 * prefix, a postfix and a ZU flag. Init must run first to build the DataTable the grid binds to.
 * Assigning LabelConfiguration then calls SetContent, which loads the lookup of allowed keys,
 * fills the table from the parsed configuration and sizes the columns. On validation the rows are
 * read back in table order and handed to the configuration's SetContent. Column widths are
 * recomputed after every grid update, and cell tips show the cell text.
 */
using C1.Win.TrueDBGrid;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;

namespace Evdania.HE_Editor.Core
{
    public partial class UCGipsLabelContent : EvdaniaControlContainer
    {
      
        /// <summary>Konfiguration</summary>
        GipsLabelConfigurationDO labelConfig;
        /// <summary>Mögliche Inhalte</summary>
        Dictionary<string, string> dictValueItems;
        /// <summary>Datagrid source</summary>
        DataTable dataTable;

        /// <summary>
        /// Initialisierung
        /// </summary>
        public UCGipsLabelContent()
        {
            InitializeComponent();
            // Floating tips make the grid ask c1TrueDBGrid1_FetchCellTips for the text of the cell
            // under the pointer.
            this.c1TrueDBGrid1.CellTips = CellTipEnum.Floating;
        }

        /// <summary>Konfiguration</summary>
        public GipsLabelConfigurationDO LabelConfiguration { get { return this.labelConfig; } set { this.labelConfig = value; SetContent(); } }

        /// <summary>Mögliche Inhalte</summary>
        public Dictionary<string, string> ValueItems { set { this.dictValueItems = value; } }

        /// <summary>
        /// Initialisierung
        /// </summary>
        public void Init()
        {
            // A repeated call replaces the table and rebinds the grid. The column names here must
            // match the names checked in SetContent and the row indexes read in the Validating
            // handler.
            dataTable = new DataTable();

            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Content";
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Prefix";
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Postfix";
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = typeof(bool);
            column.ColumnName = "ZU";
            column.DefaultValue = false;
            dataTable.Columns.Add(column);

            this.c1TrueDBGrid1.DataSource = dataTable;
            this.c1TrueDBGrid1.AllowSort = false;
            // Display columns are matched to the DataTable columns by name to receive their
            // localized captions.
            foreach (C1DisplayColumn col in this.c1TrueDBGrid1.Splits[0].DisplayColumns)
            {
                if (col.Name == "Content")
                    col.DataColumn.Caption = Properties.Resources.Content;
                else if (col.Name == "Prefix")
                    col.DataColumn.Caption = Properties.Resources.Prefix;
                else if (col.Name == "Postfix")
                    col.DataColumn.Caption = Properties.Resources.Postfix;
                else if (col.Name == "ZU")
                    col.DataColumn.Caption = Properties.Resources.ZU;


                col.AutoSize();
            }
        }

        /// <summary>
        /// Zuweisen des Inhalts
        /// </summary>
        private void SetContent()
        {
            // Returns early when Init has not run yet, so a configuration assigned before Init is
            // not shown until it is assigned again.
            if (dataTable == null)
                return;

            // A configuration replaces any dictionary given through ValueItems with the lookup for
            // its Objekttyp and ContentType.
            if (labelConfig != null)
                dictValueItems = EditorManager.Manager.GipsContentDict(labelConfig.Objekttyp, labelConfig.ContentType);

            List<LabelContent> content;
            // Trage Inhalt ein
            foreach (C1DisplayColumn col in this.c1TrueDBGrid1.Splits[0].DisplayColumns)
            {
                // When there is no lookup, the Content column keeps whatever value list it already
                // had.
                if (col.DataColumn.DataField == "Content" && dictValueItems != null)
                {
                    col.DataColumn.ValueItems.Values.Clear();
                    foreach (var key in dictValueItems.Keys)
                    {
                        col.DataColumn.ValueItems.Values.Add(new ValueItem(key, dictValueItems[key]));
                    }
                    // With Translate the grid stores the key and shows its value. For a key "A"
                    // mapped to "Alpha", the table holds "A" and the cell shows "Alpha". Validate
                    // and DropDownList limit input to the listed keys.
                    col.DataColumn.ValueItems.Translate = true;
                    col.DataColumn.ValueItems.Validate = true;
                    col.DataColumn.ValueItems.Presentation = PresentationEnum.ComboBox;
                    col.DropDownList = true;
                }
            }

            // Binding stays suspended while the rows are cleared and refilled. Both return paths
            // below resume it.
            c1TrueDBGrid1.SuspendBinding();

            dataTable.Rows.Clear();

            if (labelConfig == null)
            {
                c1TrueDBGrid1.ResumeBinding();
                return;
            }

            // Namen vergeben, wenn noch keiner existiert
            if (string.IsNullOrEmpty(labelConfig.Name))
                labelConfig.Name = "labelconfig_" + labelConfig.Id;

            // When a lookup exists, entries whose Content is not a key of it are dropped here. They never reach
            // the grid, so Validating writes the configuration back without them.
            content = labelConfig.ParseContent().Where(content => dictValueItems == null || dictValueItems.ContainsKey(content.Content)).ToList();
            // Rows are added in the parsed order, and the Validating handler writes them back in
            // the same order.
            foreach (var item in content)
            {
                var row = dataTable.NewRow();
                row["Content"] = item.Content;
                row["Prefix"] = item.Prefix;
                row["Postfix"] = item.Postfix;
                row["ZU"] = item.ZU;

                dataTable.Rows.Add(row);
            }
            // ContentRef receives the same filtered list that fills the grid.
            if (labelConfig.ContentRef != null)
            {
                labelConfig.ContentRef.SetFromListLabelContent(content);
            }

            c1TrueDBGrid1.ResumeBinding();

            ColWidths();
            }

        /// <summary>
        /// Setze Säulenbreite
        /// </summary>
        private void ColWidths()
        {
            foreach (C1DisplayColumn col in this.c1TrueDBGrid1.Splits[0].DisplayColumns)
            {
                // Each column is clamped between a fifth and a third of the grid width. For a grid
                // 600 wide, the minimum is 120 and the maximum is 200. An autosized lookup column
                // of 90 becomes 103 after the arrow allowance, which is then raised to 120.
                col.MinWidth = this.c1TrueDBGrid1.Size.Width / 5;
                int maxWidth = this.c1TrueDBGrid1.Size.Width / 3;
                col.AutoSize();
                //Lookup Feld hat kleine Pfeile um Lookup anzuzeigen
                if (col.DataColumn.ValueItems.Translate)
                    col.Width = col.Width + 13;

                // The maximum is applied before the minimum, so the minimum wins if the two ever
                // conflict.
                if (col.Width > maxWidth)
                    col.Width = maxWidth;
                if (col.Width < col.MinWidth)
                    col.Width = col.MinWidth;

            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
        }

        /// <summary>
        /// Schreiben der Daten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UCGipsLabelContent_Validating(object sender, CancelEventArgs e)
        {
            List<LabelContent> content = new List<LabelContent>();

            // Ends an edit that is still open in a cell before the rows are read.
            c1TrueDBGrid1.EditActive = false;

            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    LabelContent lc = new LabelContent();
                    lc.Content = row["Content"].ToString();
                    lc.Postfix = row["Postfix"].ToString();
                    lc.Prefix = row["Prefix"].ToString();
                    // The ZU column defaults to false, so rows added through the grid also hold a
                    // bool here.
                    lc.ZU = (bool)(row["ZU"]);
                    content.Add(lc);
                }
            }

            // Without a configuration the collected rows are discarded.
            if (labelConfig != null)
            {
                labelConfig.SetContent(content);
            }

        }

        private void c1TrueDBGrid1_AfterUpdate(object sender, EventArgs e)
        {
            ColWidths();
        }

        private void c1TrueDBGrid1_FetchCellTips(object sender, FetchCellTipsEventArgs e)
        {

            try
            {
                this.c1TrueDBGrid1.Focus();
                if (e.Column != null && e.Row != -1)
                {
                    // Columns holding a Boolean value, such as ZU, get no tip.
                    if (e.Column.DataColumn.Value is Boolean)
                    {
                        e.CellTip = "";
                    }
                    else
                    {
                        string text = e.Column.DataColumn.CellText(e.Row);
                        // Empty or whitespace cells get no tip. Any other cell shows its displayed
                        // text followed by "  -".
                        e.CellTip = (string.IsNullOrWhiteSpace(text)) ? "" : e.Column.DataColumn.CellText(e.Row) + "  -";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while building the tip is logged and not rethrown, so the tip
                // request itself never fails.
                Log.Message("UCGipsLabelContent");
                Log.Message(ex);
            }
        }
    }
}
