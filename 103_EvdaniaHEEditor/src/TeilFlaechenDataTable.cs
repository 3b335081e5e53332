/*
 * Shows a list of double pairs as an editable two-column table and totals the second values into a
 * TextBox. The constructor fills the table from the list and writes the sum once. Save empties
 * that same list instance and refills it from the current rows, so edits reach the caller only
 * after Save. SummeFlaeche recomputes the total from the rows on every read.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using System.Windows.Forms;
using System.Data;

#endregion

namespace Evdania.HE_Editor
{
    public class TeilFlaechenDataTable : DataTable
    {
        private List<EvdaniaKeyValuePair<double, double>> m_list;
        private TextBox m_txtSummeflaeche;

        public TeilFlaechenDataTable(List<EvdaniaKeyValuePair<double, double>> list, TextBox tb)
        {
            m_txtSummeflaeche = tb;
            m_list = list;
            DataColumn t0 = new DataColumn("CN",typeof(Int32));
            Columns.Add(t0);
            DataColumn t1 = new DataColumn("Groesse",typeof(Double));
            this.Columns.Add(t1);
            // Both cells are required, so a row with either cell empty cannot be committed.
            Columns[1].AllowDBNull = false;
            Columns[0].AllowDBNull = false;
            CopyList(list);
        }

        private void CopyList(List<EvdaniaKeyValuePair<double, double>> list)
        {
            double dSum = 0;
            this.Clear();
            foreach (EvdaniaKeyValuePair<double, double> tpl in list)
            {
                DataRow dr = this.NewRow();
                dr[0] = tpl.Key;
                dr[1] = tpl.Value;
                dSum += tpl.Value;
                this.Rows.Add(dr);
            }
            // Two decimals with at least one leading digit: 3.456 gives "3.46", an empty list
            // gives "0.00".
            m_txtSummeflaeche.Text =
                String.Format("{0:#######0.00}", dSum);
        }


        public string SummeFlaeche
        {
            get
            {
                double dTmp = 0;
                foreach (DataRow dr in this.Rows)
                {
                    dTmp += Convert.ToDouble(dr[1]);
                }
                return string.Format("{0:#######0.00}", dTmp);
            }
        }

        public void Save()
        {
            CopyDataTable(m_list);
        }

        private void CopyDataTable(List<EvdaniaKeyValuePair<double, double>> list)
        {
            list.Clear();
            foreach (DataRow dr in this.Rows)
            {
                list.Add(new EvdaniaKeyValuePair<double, double>(Convert.ToDouble(dr[0]),
                        Convert.ToDouble(dr[1])));
            }
        }
    }
}
