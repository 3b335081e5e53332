/*
 * Shows a pump's stages in a three-column grid and writes edits back to the pump entity.
 * SetGridElements reads two lists of key/value pairs from the entity: one from the property named
 * by m_DataMember and one from "TabelleRunter". It pairs them by index into rows of Leistung, Hoch
 * level and Runter level, then sets captions and the visibility of the third column from the pump
 * type. DoSetPropertyValue works the other way: it sorts the rows, rebuilds both lists, stores
 * them only if they changed, and reloads the grid. The two methods share lastEntity, which
 * SetGridElements sets and DoSetPropertyValue checks before writing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using C1.Win.C1TrueDBGrid;
using System.Collections.Generic;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Summary description for PumpeStufenGrid.
    /// </summary>
    public class PumpeStufenGrid : EvdaniaGridKeyValuePair
    {
        /// <summary>
        /// Zugriff auf die interne Datatable.
        /// </summary>
        public DataTable Daten
        {
            // Returns the DataTable the grid binds to, so callers see the rows as the grid
            // currently holds them.
            get { return dataTable;}
         }


        /// <summary>
        /// This stringarray must be the first caption.
        /// </summary>
        override public string[] EvdaniaCaptions
        {
            // The getter returns a fresh one-element array whose only entry is null, and the
            // setter discards its value; the column captions come from m_Captions instead.
            get { return new string[1]; }
            set  {}
        }

        public PumpeStufenGrid(System.ComponentModel.IContainer container) : base(container)
        {
            // Arrange Captions and Datatable
            InitCaptions();
            // InitDataColumns calls InitCaptions itself as well, so the captions exist even when
            // it runs on its own.
            InitDataColumns();
        }

        public PumpeStufenGrid() : base()
        {
            // Arrange Captions and Datatable
            InitCaptions();
            InitDataColumns();
        }

        private void InitCaptions()
        {
            // Five slots are allocated but only three are filled. m_captionValue names column 0
            // and m_captionKey names column 1, so a pair's Value is the Leistung and its Key is
            // the Hoch level.
            m_Captions = new string[5];
            this.m_Captions[0] = this.m_captionValue = Properties.Resources.PumpeStufenGridLeistung;
            this.m_Captions[1] = this.m_captionKey = Properties.Resources.PumpeStufenGridWasserstandHoch;
            this.m_Captions[2] = Properties.Resources.PumpeStufenGridWasserstandRunter;
       }

        protected override void InitGridProperties()
        {
            base.InitGridProperties();
            this.DefColWidth = 90;

            // Both level columns show two decimals and the Leistung column three; the indexes
            // follow the column order from InitDataColumns.
            this.Columns[1].NumberFormat = "#,0.00";
            this.Columns[2].NumberFormat = "#,0.00";
            this.Columns[0].NumberFormat = "#,0.000";
        }

        protected override void InitDataColumns()
        {
            InitCaptions();

            // Once the three columns exist, further calls change nothing.
            if (this.dataTable.Columns.Count == 0)
            {
                DataColumn col = null;
                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = col.Caption = this.m_Captions[0];
                this.dataTable.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = col.Caption = this.m_Captions[1];
                this.dataTable.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = col.Caption = this.m_Captions[2];
                this.dataTable.Columns.Add(col);

                this.dataTable.TableName = "PumpeStufenGrid";
            }
        }

        /// <summary>
        /// This routine sets the values from the entity
        /// </summary>
        protected override void SetGridElements()
        {
            if (this.entity == null)
                return;
                
            PumpeDO pumpe = this.entity as PumpeDO;

            List<EvdaniaKeyValuePair<double, double>> pumpenstufenHoch = null;
            List<EvdaniaKeyValuePair<double, double>> pumpenstufenRunter = null;

            // Either list may be missing, but only a missing Hoch list stops the load.
            pumpenstufenHoch = entity.GetPropertyValue(this.m_DataMember) as List<EvdaniaKeyValuePair<double, double>>;
            pumpenstufenRunter = entity.GetPropertyValue("TabelleRunter") as List<EvdaniaKeyValuePair<double, double>>;

            // Returning here keeps the previous rows in the table and leaves lastEntity unchanged.
            if (pumpenstufenHoch == null)
                return;

            SuspendBinding();
            
            dataTable.Rows.Clear();

            // Rows follow the Hoch list. Runter entries are matched by position, and Runter
            // entries beyond the Hoch count are ignored.
            for (int i = 0; i < pumpenstufenHoch.Count; i++)
            {
                EvdaniaKeyValuePair<double, double> pairHoch = pumpenstufenHoch[i];
                EvdaniaKeyValuePair<double, double> pairRunter = null;

                if (pumpenstufenRunter != null && i < pumpenstufenRunter.Count)
                {
                    pairRunter = pumpenstufenRunter[i];
                }

                DataRow r = dataTable.NewRow();
                dataTable.Rows.Add(r);
                // Example: Hoch pair (Key 1.20, Value 5.0) with Runter pair (Key 0.80, Value 5.0)
                // gives the row 5.0 | 1.20 | 0.80.
                r[0] = pairHoch.Value;
                r[1] = pairHoch.Key;

                if (pairRunter != null)
                {
                    // Both pairs must carry the same Leistung. If they differ, a message is shown,
                    // the Runter cell stays empty and the loop goes on.
                    if (pairRunter.Value == pairHoch.Value)
                    {
                        r[2] = pairRunter.Key;
                    }
                    else
                    {
                        MessageBox.Show("Fehler beim Zuordnen der Schaltstufen.");
                    }
                }
            }
            ResumeBinding();


            // DoSetPropertyValue compares the entity against this to know whether the rows belong
            // to it.
            lastEntity = entity;

            // Instationaer and Difunktion hide column 2 and give column 1 its own caption;
            // Abhaengig and Anzahl show both level columns. Any other type keeps whatever captions
            // and visibility the previous load left.
            switch (pumpe.Typ)
            {
                case EPumpentyp.Instationaer:
                    this.Columns[1].Caption = HE_Editor.Properties.Resources.PumpeStufenGridWasserstandKontinuierlich;
                    this.Splits[0].DisplayColumns[2].Visible = false;
                    break;

                case EPumpentyp.Difunktion:
                    this.Columns[1].Caption = HE_Editor.Properties.Resources.PumpeStufenGridWasserstandDifferenz;
                    this.Splits[0].DisplayColumns[2].Visible = false;
                    break;

                case EPumpentyp.Abhaengig:
                    this.Columns[1].Caption = HE_Editor.Properties.Resources.PumpeStufenGridWasserstandHoch;
                    this.Columns[2].Caption = HE_Editor.Properties.Resources.PumpeStufenGridWasserstandRunter;
                    this.Splits[0].DisplayColumns[2].Visible = true;
                    break;

                case EPumpentyp.Anzahl:
                    this.Columns[1].Caption = HE_Editor.Properties.Resources.PumpeStufenGridOfflineHoch;
                    this.Columns[2].Caption = HE_Editor.Properties.Resources.PumpeStufenGridOfflineRunter;
                    this.Splits[0].DisplayColumns[2].Visible = true;
                    break;
            }

            foreach (C1DisplayColumn column in this.Splits[0].DisplayColumns)
            {
                column.AutoSize();
            }
        }

        protected override void OnAfterColEdit(ColEventArgs e)
        {
            base.OnAfterColEdit(e);
        }

        protected override void On_AddNew(EventArgs e)
        {
            base.On_AddNew(e);
        }


        /// <summary>
        /// Overrides the Events
        /// </summary>
        /// <param name="e"></param>
        protected override void DoSetPropertyValue(ref CancelEventArgs e, BusinessEntity entity)
        {
            // An entity other than the one last loaded only reloads the grid and validates;
            // nothing is written back.
            if (entity != lastEntity)
            {   //hack!!! Wenn die Events falsch kommen
                this.SetGridElements();
                entity.Validate();
                return;
            }

            // The empty filter takes all rows, and sorting by the Hoch level column makes both
            // lists ascend by Hoch level, whatever order the rows were typed in.
            DataRow[] rows = this.dataTable.Select("", m_captionKey);

            // mylist collects (Hoch level, Leistung) pairs and mylist2 collects (Runter level,
            // Leistung) pairs, with each row's Leistung shared by both.
            var mylist = new List<EvdaniaKeyValuePair<double, double>>();
            var mylist2 = new List<EvdaniaKeyValuePair<double, double>>();
            // Any exception while building the lists cancels the edit through e.Cancel and leaves
            // the entity untouched.
            try
            {
                foreach (DataRow row in rows)
                {
                    // Hack zum Abfangen der Leistung 0.000 und des Wasserstands 0.000 bei Ladung der leeren letzten Zeile des Grids, nachdem man reingeklickt hat,
                    // statt auf "+" zu drücken (siehe HE_Editor_893_20161110)
                    var x = row[1];
                    var y = row[0];
                    // Empty cells become 0.0, so a half-filled row turns into a pair with zeros.
                    if (x == null || x == DBNull.Value)
                        x = 0.0;
                    if (y == null || y == DBNull.Value)
                        y = 0.0;

                    EvdaniaKeyValuePair<double, double> pair = new EvdaniaKeyValuePair<double, double>(Convert.ToDouble(x), Convert.ToDouble(y));
                    mylist.Add(pair);

                    x = row[2];

                    if (x == null || x == DBNull.Value)
                    {
                        // An empty Runter cell in the last sorted row ends the loop, so mylist
                        // keeps that row while mylist2 comes out one shorter; elsewhere the empty
                        // cell becomes 0.0.
                        if (row == rows[rows.Length - 1])
                            break;
                        x = 0.0;
                    }

                    pair = new EvdaniaKeyValuePair<double, double>(Convert.ToDouble(x), Convert.ToDouble(y));
                    mylist2.Add(pair);
                }                        
            }
            catch (Exception ex)
            {
                // hier steht die nächste Falscheingabe an, schon versehentlich reingenagelt
                e.Cancel = true;
                return;
            }


            // The first list is compared with the m_DataMember property and the second with
            // "TabelleRunter"; a change in either one triggers the write.
            if (IsListValueChanged(mylist) || IsListValueChanged(mylist2, "TabelleRunter"))
            {
                entity.SetModified();
                entity.SetPropertyValue(this.m_DataMember, mylist);

                // hack, um zu prüfen, wann die Liste am Entity gesetzt werden muss
                foreach (EvdaniaKeyValuePair<double, double> p in mylist2)
                {
                    // The Runter list is stored only if some pair has a non-zero Leistung. If all
                    // are zero, the entity keeps its old "TabelleRunter" while the Hoch list is
                    // replaced.
                    if (p.Value != 0)
                    {
                        entity.SetPropertyValue("TabelleRunter", mylist2);
                        break;
                    }
                }
                // Reloading shows the rows in sorted order with the zeros filled in.
                this.SetGridElements();
                entity.Validate();
            }
        }

        public void ResetGridElements()
        {
            this.SetGridElements();
        }
    }
}
