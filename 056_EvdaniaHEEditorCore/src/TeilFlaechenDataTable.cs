/*
 * Keeps a list of CN/area pairs and an editable three-column table in step. The constructor copies
 * the list into rows and shows the area total in a text box. Every later row change or deletion
 * rebuilds the whole list from the rows and refreshes that total. The inInit flag mutes those
 * events while the table is first filled, and GetCurrentValues reads the rows into a new
 * collection without touching the list.
 */
using Evdania.Basestructures;
using System;
using System.Data;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Datatable mit eigabemöglichkeiten für Teilfläche
    /// </summary>
    public class TeilFlaechenDataTable : System.Data.DataTable
    {
        /// <summary>
        /// The caller's collection itself, not a copy; Save empties and refills it in place, so the
        /// holder of that collection sees every edit.
        /// </summary>
        private Evdania.Basestructures.FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_list;
        private TextBox m_txtSummeflaeche;
        /// <summary>
        /// True only while the constructor fills the rows, so the change handlers skip saving
        /// during that time.
        /// </summary>
        private bool inInit;

        public Evdania.Basestructures.FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Liste
        {
            get
            {
                return this.m_list;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="list"></param>
        /// <param name="tb"></param>
        public TeilFlaechenDataTable(Evdania.Basestructures.FullyObservableCollection<EvdaniaKeyValuePair<double,double>> list, TextBox tb)
        {
            inInit = true;
            m_txtSummeflaeche = tb;
            // Set before CopyList runs, because CopyList enumerates this same list.
            m_list = list;
            DataColumn dc0 = new DataColumn("CN", typeof(int));
            Columns.Add(dc0);
            DataColumn dc1 = new DataColumn("Groesse", typeof(double));
            Columns.Add(dc1);
            DataColumn dc2 = new DataColumn("Kommentar", typeof(string));
            Columns.Add(dc2);
            // Only the comment may stay empty; a row without CN or area is rejected.
            Columns[2].AllowDBNull = true;
            Columns[1].AllowDBNull = false;
            Columns[0].AllowDBNull = false;
            CopyList(list);
            inInit = false;
        }

        #region Methods

        private void CopyList(FullyObservableCollection<EvdaniaKeyValuePair<double,double>> list)
        {
            double sumflaeche = 0;
            this.Clear();
            foreach (EvdaniaKeyValuePair<double, double> pair in list)
            {
                DataRow dr = NewRow();
                dr[0] = pair.Key;
                dr[1] = pair.Value;
                // Plain pairs carry no comment, so their Kommentar cell stays empty; only table
                // entries supply one.
                EvdaniaTableEntry<double, double> pt = pair as EvdaniaTableEntry<double, double>;
                if (pt != null)
                {
                    dr[2] = pt.Comment;
                }
                sumflaeche += pair.Value;
                Rows.Add(dr);
            }
            // Two decimals, e.g. areas 12.5 and 3.25 give 15.75, and an empty list gives 0.00.
            m_txtSummeflaeche.Text = string.Format("{0:#######0.00}", sumflaeche);
        }


        /// <summary>
        /// Liefert die Summe der Flächen
        /// </summary>
        public string SummeFlaeche
        {
            get
            {
                double sumflaeche = 0;
                foreach (DataRow dr in Rows)
                {
                    sumflaeche += Convert.ToDouble(dr[1]);
                }
                return string.Format("{0:#######0.00}", sumflaeche);
            }
        }

        
        /// <summary>
        /// RowDeleted
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowDeleted(DataRowChangeEventArgs e)
        {
            base.OnRowDeleted(e);
            if (inInit)
            {
                return;
            }
            double sumflaeche = Save();
            m_txtSummeflaeche.Text = string.Format("{0:#######0.00}", sumflaeche);
        }

        /// <summary>
        /// RowChanged
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRowChanged(DataRowChangeEventArgs e)
        {
            base.OnRowChanged(e);
            // Adding rows during construction raises this event, and saving then would clear and
            // rebuild the very list CopyList is still enumerating.
            if (inInit)
            {
                return;
            }
            double sumflaeche = Save();
            m_txtSummeflaeche.Text = string.Format("{0:#######0.00}", sumflaeche);
        }

        /// <summary>
        /// Speicher die geänderten und das neue interne Objekt
        /// </summary>
        public double Save()
        {
            double sumflaeche = 0;
            // The list is rebuilt from scratch on every edit rather than patched, so its order
            // follows the row order.
            m_list.Clear();
            foreach (DataRow dr in Rows)
            {
                // Deleted rows stay in Rows until their changes are accepted, so they are skipped.
                // Each kept row becomes a commented table entry, whatever type its original pair
                // had.
                if (dr.RowState != DataRowState.Detached && dr.RowState != DataRowState.Deleted)
                {
                    m_list.Add(new EvdaniaTableEntry<double, double>(Convert.ToDouble(dr[0]), Convert.ToDouble(dr[1]), Convert.ToString(dr[2])));
                    sumflaeche += Convert.ToDouble(dr[1]);
                }
            }
            return sumflaeche;
        }


        public Evdania.Basestructures.FullyObservableCollection<EvdaniaKeyValuePair<double, double>> GetCurrentValues()
        {
            // A fresh collection under a local name that hides the field, so the bound list is
            // left unchanged.
            Evdania.Basestructures.FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_list = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            foreach (DataRow dr in Rows)
            {
                if (dr.RowState != DataRowState.Detached && dr.RowState != DataRowState.Deleted)
                {
                    m_list.Add(new EvdaniaTableEntry<double, double>(Convert.ToDouble(dr[0]), Convert.ToDouble(dr[1]), Convert.ToString(dr[2])));
                }
            }
            return m_list;
        }
        #endregion
    }
}
