/*
 * Edits a SpeicherschachtDO's table of heights and surfaces and keeps the derived columns in step.
 * SetGridElements fills rows from the entity's key/value list, with the key in HoeheAbSohle and
 * the value in Oberflaeche. Each row also gets an absolute Hoehe (key plus Sohlhoehe) and a volume
 * from ExtranSimulationManager. After column edits, updates and deletes, CalcValues syncs the two
 * height columns through Sohlhoehe and writes the largest Hoehe to HoeheVollfuellung, and InitNr
 * renumbers the rows. Nr and Volumen are read-only columns; code that writes them unlocks them
 * first and locks them again afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Evdania.Gui.Forms;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using C1.Win.C1TrueDBGrid;
using Evdania.Extran.Simulation;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// SpeicherschachthoehenGrid: Grid zur Eingabe und Bearbeitung der Speicherschachthoehen
    /// und des zugehoerigen Volumens.
    /// </summary>
    public class SpeicherschachthoehenGrid : EvdaniaGridKeyValuePair
    {
        /// <summary>
        /// Zugriff auf die interne Datatable.
        /// </summary>
        public DataTable Daten
        {
            // Returns the DataTable the grid binds to, so callers see the rows as the grid holds
            // them.
            get { return dataTable; }
        }


        /// <summary>
        /// This stringarray must be the first caption.
        /// </summary>
        override public string[] EvdaniaCaptions
        {
            // The getter returns a fresh one-element array holding null, and the setter ignores
            // its value; the captions live in m_Captions.
            get { return new string[1]; }
            set { }
        }

        public SpeicherschachthoehenGrid(System.ComponentModel.IContainer container) : base(container)
        {
            // Arrange Captions and Datatable
            InitCaptions();
            // InitDataColumns names its columns from m_Captions and does not fill them itself, so
            // InitCaptions must run first.
            InitDataColumns();
        }

        public SpeicherschachthoehenGrid() : base()
        {
            // Arrange Captions and Datatable
            InitCaptions();
            InitDataColumns();
        }

        private void InitCaptions()
        {
            // The column names equal these resource strings, which lets CalcValues reach cells by
            // resource text instead of by the caption fields.
            m_Captions = new string[5];
            m_captionNr = m_Captions[0] = Properties.Resources.SpeicherschachthoehenGridNr;
            m_captionKey = m_Captions[1] = Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle;
            m_captionValue = m_Captions[2] = Properties.Resources.SpeicherschachthoehenGridOberflaeche;
            m_Captions[3] = Properties.Resources.SpeicherschachthoehenGridHoehe;
            m_Captions[4] = Properties.Resources.SpeicherschachthoehenGridVolumen;
        }

        protected override void InitGridProperties()
        {
            base.InitGridProperties();
            this.DefColWidth = 90;

            // Heights and volume show three decimals and the surface two, following the column
            // order from InitDataColumns.
            this.Columns[1].NumberFormat = "#,0.000";
            this.Columns[2].NumberFormat = "#,0.00";
            this.Columns[3].NumberFormat = "#,0.000";
            this.Columns[4].NumberFormat = "#,0.000";
        }

        protected override void InitDataColumns()
        {
            if (this.dataTable.Columns.Count == 0)
            {
                // Nr and Volumen are read-only so only code fills them.
                DataColumn col = new DataColumn();
                col.DataType = System.Type.GetType("System.Int32");
                col.ColumnName = col.Caption = this.m_Captions[0];
                col.ReadOnly = true;
                this.dataTable.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = col.Caption = this.m_Captions[1];
                this.dataTable.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = col.Caption = this.m_Captions[2];
                this.dataTable.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = col.Caption = this.m_Captions[3];
                this.dataTable.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = col.Caption = this.m_Captions[4];
                col.ReadOnly = true;
                this.dataTable.Columns.Add(col);

                this.dataTable.TableName = "SpeicherschachthoehenGrid";
            }
        }
        /// <summary>
        /// This routine sets the values from the entity
        /// </summary>
        protected override void SetGridElements()
        {
            ExtranSimulationManager m = new ExtranSimulationManager();
            if (this.entity == null)
                return;

            // These two columns are opened so the loop can write Nr and Volumen, and they are
            // locked again once the rows are filled.
            dataTable.Columns[m_captionNr].ReadOnly = false;
            dataTable.Columns[m_Captions[4]].ReadOnly = false;

            SuspendBinding();

            // Setzen der Zeilen
            var list = this.entity.GetPropertyValue(m_DataMember) as List<EvdaniaKeyValuePair<double, double>>;
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    EvdaniaKeyValuePair<double, double> pair = list[i];

                    DataRow r = null;
                    // Existing rows are reused by position and only missing ones are appended,
                    // numbered i + 1. Example: with 3 rows and 5 pairs, rows 0 to 2 are
                    // overwritten and two rows with Nr 4 and 5 are added.
                    if (i >= dataTable.Rows.Count)
                    {
                        r = dataTable.NewRow();
                        r[m_captionNr] = i + 1;
                        dataTable.Rows.Add(r);
                    }
                    else
                    {
                        r = dataTable.Rows[i];
                        // EndEdit commits any pending edit on the reused row before its cells are
                        // overwritten.
                        r.EndEdit();
                    }

                    r[m_captionKey] = pair.Key;
                    r[m_captionValue] = pair.Value;
                    double volume = m.SpeicherschachtGetVolume(this.entity as SpeicherschachtDO, pair.Key);
                    // Example: with Sohlhoehe 100.0 and key 2.5, Hoehe is 102.5; the volume is
                    // what SpeicherschachtGetVolume returns for 2.5.
                    double hoehe = pair.Key + ((this.entity as SpeicherschachtDO)).Sohlhoehe;

                    r[m_Captions[3]] = hoehe;
                    r[m_Captions[4]] = volume;
                }

                // Surplus rows are removed from the end backwards so that the indexes still to
                // visit stay valid. With 5 rows and 3 pairs, indexes 4 and 3 are removed.
                for (int i = dataTable.Rows.Count - 1; i >= list.Count; i--)
                    dataTable.Rows.RemoveAt(i);
            }
            else
            {
                // An entity without a list empties the grid.
                dataTable.Rows.Clear();
            }
            dataTable.Columns[m_captionNr].ReadOnly = true;
            dataTable.Columns[m_Captions[4]].ReadOnly = true;

            ResumeBinding();

            lastEntity = entity;

            foreach (C1DisplayColumn column in this.Splits[0].DisplayColumns)
            {
                column.AutoSize();
            }
        }

        protected override void OnAfterColEdit(ColEventArgs e)
        {
            base.OnAfterColEdit(e);

            // The edited column's name decides in CalcValues which height is derived from which.
            this.CalcValues(e.Column.Name);
        }

        /// <summary>
        /// Funktion bestimmt anhand welcher Spalte im Grid geändert wurde die Zahlenwerte nach
        /// Rundung und Vorgabe ggf. neu und belegt die Felder im Grid entsprechend.
        /// </summary>
        /// <param name="colName">Name der Spalte im grid, die geändert wurde und auch den neuen Wert beinhaltet.</param>
        private void CalcValues(string colName)
        {
            SpeicherschachtDO speicherschacht = this.entity as SpeicherschachtDO;
            try
            {
                // An edit to Hoehe or Oberflaeche derives HoeheAbSohle from Hoehe wherever Hoehe
                // is set, and otherwise fills Hoehe from HoeheAbSohle. An edit to HoeheAbSohle
                // derives Hoehe from it. Any other name skips the sync and only recomputes the
                // maximum.
                if (colName == Properties.Resources.SpeicherschachthoehenGridHoehe ||
                    colName == Properties.Resources.SpeicherschachthoehenGridOberflaeche)
                {
                    foreach (DataRow row in this.dataTable.Rows)
                    {
                        if (row[Properties.Resources.SpeicherschachthoehenGridHoehe] != System.DBNull.Value)
                        {
                            // Example: with Sohlhoehe 100.0, a Hoehe of 103.2 gives HoeheAbSohle
                            // 3.2.
                            row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] = (double)row[Properties.Resources.SpeicherschachthoehenGridHoehe] - speicherschacht.Sohlhoehe;
                        }
                        else if (row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] != System.DBNull.Value)
                        {
                            row[Properties.Resources.SpeicherschachthoehenGridHoehe] = (double)row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] + speicherschacht.Sohlhoehe;
                        }
                    }
                }
                else if (colName == Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle)
                {
                    foreach (DataRow row in this.dataTable.Rows)
                    {
                        if (row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] != System.DBNull.Value)
                        {
                            row[Properties.Resources.SpeicherschachthoehenGridHoehe] = (double)row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] + speicherschacht.Sohlhoehe;
                        }
                    }
                }

                // If no row has a Hoehe, this start value of -9999 is what goes into
                // HoeheVollfuellung.
                double maxHoehe = -9999;
                foreach (DataRow row in this.dataTable.Rows)
                {
                    if (row[Properties.Resources.SpeicherschachthoehenGridHoehe] != System.DBNull.Value)
                    {
                        double value = (double)row[Properties.Resources.SpeicherschachthoehenGridHoehe];
                        if (value > maxHoehe)
                            maxHoehe = value;
                    }
                }

                // HoeheVollfuellung is written to the entity directly, not through the grid's
                // list.
                speicherschacht.HoeheVollfuellung = maxHoehe;
            }
            catch (Exception)
            {
                // Any exception shows the input-error message; cells already changed before the
                // failure keep their new values.
                MessageBox.Show(Properties.Resources.FehlerhafteEingabe);
            }
        }

        protected override void On_AddNew(EventArgs e)
        {
            base.On_AddNew(e);
        }

        /// <summary>
        /// Wenn ein Eintrag gelöscht wurde, die Nr. innerhalb der Tabelle neu schlichten.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnAfterUpdate(EventArgs e)
        {
            base.OnAfterUpdate(e);

            // Renumbering runs first. The Oberflaeche path then lets Hoehe win over HoeheAbSohle
            // in rows that have both.
            this.InitNr();
            this.CalcValues(Properties.Resources.SpeicherschachthoehenGridOberflaeche);
        }

        protected override void OnAfterDelete(EventArgs e)
        {
            base.OnAfterDelete(e);

            this.InitNr();
            // An empty name skips the height sync, so after a delete only Nr and the maximum are
            // refreshed.
            this.CalcValues("");
        }

        protected void InitNr()
        {
            // Nr is unlocked only for the renumbering, which gives it the values 1..n in the
            // current row order before it is locked again.
            dataTable.Columns[this.m_captionNr].ReadOnly = false;
            for (int i = 0; i < this.dataTable.Rows.Count; i++)
            {
                dataTable.Rows[i][this.m_captionNr] = i + 1;
            }
            dataTable.Columns[this.m_captionNr].ReadOnly = true;
        }
    }
}
