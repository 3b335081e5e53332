/*
 * Shows the measurement import parameters stored for a database in a read-only grid window. The
 * constructor copies each parameter into a DataTable of nine string columns, binds it to the grid,
 * then sets each column's caption from resources and right-aligns the numeric columns. The close
 * button closes the window, and the help button opens a topic in the help file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Gui.Properties;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
    public partial class FrmMessdatenImportParameter : FrmBasis
    {
        /// <summary>
        /// The list must not be null because its Count is read first; the database name is added to
        /// the window title after three spaces.
        /// </summary>
        public FrmMessdatenImportParameter(List<MessdatenImportParameter> list, string datenbankName)
        {
            InitializeComponent();
            Text += "   " + datenbankName;
            // With no entries or one, the grid uses its normal view; with two or more it switches
            // to the group-by view so rows can be grouped by a column.
            if (list.Count < 2)
            {
                c1Grid.DataView = DataViewEnum.Normal;
            }
            else
            {
                c1Grid.DataView = DataViewEnum.GroupBy;
            }
            var parameter = new MessdatenImportParameter();
            // The column names double as the grid's DataField values, and the caption lookup below
            // builds its resource key from them, e.g. "Einheit" becomes
            // "MessdatenImportParameter_Einheit", so renaming a column also changes its key.
            var t = new DataTable();
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "ZeitpunktDisplay";
            t.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "TabelleDisplayname";
            t.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "SpalteDisplayname";
            t.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "Einheit";
            t.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "OffsetDisplay";
            t.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "UmrechnungsfaktorDisplay";
            t.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "MinWertDisplay";
            t.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "MaxWertDisplay";
            t.Columns.Add(dataColumn);
            dataColumn = new DataColumn();
            dataColumn.DataType = Type.GetType("System.String");
            dataColumn.ColumnName = "Quelldatei";
            t.Columns.Add(dataColumn);

            foreach (MessdatenImportParameter mp in list)
            {
                // Cells are filled by position, so the order here must match the order in which
                // the columns were added above.
                DataRow dr = t.NewRow();
                dr[0] = mp.ZeitpunktDisplay;
                dr[1] = mp.TabelleDisplayname;
                dr[2] = mp.SpalteDisplayname;
                dr[3] = mp.Einheit;
                dr[4] = mp.OffsetDisplay;
                dr[5] = mp.UmrechnungsfaktorDisplay;
                dr[6] = mp.MinWertDisplay;
                dr[7] = mp.MaxWertDisplay;
                dr[8] = mp.Quelldatei;
                t.Rows.Add(dr);
            }
            c1Grid.DataSource = t;
            // This runs after the DataSource is set, because the grid builds its display columns
            // from the bound table.
            foreach (C1DisplayColumn displayColumn in c1Grid.Splits[0].DisplayColumns)
            {
                displayColumn.DataColumn.Caption = Resources.ResourceManager.GetString("MessdatenImportParameter_" + displayColumn.DataColumn.DataField);
                // Matching is by substring, so "OffsetDisplay", "UmrechnungsfaktorDisplay",
                // "MinWertDisplay" and "MaxWertDisplay" are right-aligned, while text columns such
                // as "Quelldatei" keep the default alignment.
                if (displayColumn.DataColumn.DataField.Contains("Offset") || displayColumn.DataColumn.DataField.Contains("Umrechnungsfaktor") ||
                    displayColumn.DataColumn.DataField.Contains("MinWert") || displayColumn.DataColumn.DataField.Contains("MaxWert"))
                {
                    displayColumn.Style.HorizontalAlignment = AlignHorzEnum.Far;
                }
                displayColumn.AutoSize();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.MessdatenHistorie);
        }
    }
}
