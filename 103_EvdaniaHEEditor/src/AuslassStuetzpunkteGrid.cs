/*
 * Shows a three-column table in a grid: a read-only integer number, a time value and a water
 * level, with the last two as doubles. Both constructors first set the captions from resources and
 * then build the DataTable columns named after them, so InitCaptions must run before
 * InitDataColumns. Before an edited cell is committed, OnBeforeColUpdate checks it. The time must
 * parse as a double from 0 up to but not including 24, and other double columns must parse at all.
 * A failed check shows a resource message and cancels the edit, while empty input passes
 * unchecked.
 */
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Grid zur Darstellung einer Wasserstands-Zeitreihe
    /// </summary>
    public class AuslassStuetzpunkteGrid : EvdaniaGridKeyValuePair
    {
        /// <summary>
        /// The getter returns a new one-element array whose only entry is null, and the setter
        /// discards what it is given; the captions actually used live in m_Captions.
        /// </summary>
        public override string[] EvdaniaCaptions
        {
            get
            {
                return new string[1];
            }
            set
            {
            }
        }

        /// <summary>
        /// Konstruktor mit Container
        /// </summary>
        public AuslassStuetzpunkteGrid(System.ComponentModel.IContainer container) : base(container) 
        {
            // InitDataColumns names its columns from m_Captions[0..2], so the captions have to be
            // filled first.
            InitCaptions();
            InitDataColumns();
        }

        /// <summary>
        /// Parameterloser Konstruktor
        /// </summary>
        public AuslassStuetzpunkteGrid()
            : base()
        {
            InitCaptions();
            InitDataColumns();
        }

        /// <summary>
        /// Captions festlegen
        /// </summary>
        private void InitCaptions()
        {
            // Each element is also stored in m_captionNr, m_captionKey and m_captionValue, so
            // those fields and the column names are the same resource strings; the order number,
            // time, water level fixes the column order.
            this.m_Captions = new string[]
            {
                this.m_captionNr = Properties.Resources.AuslassStuetzpunkteGridNr,
                this.m_captionKey = Properties.Resources.AuslassStuetzpunkteGridZeit,
                this.m_captionValue = Properties.Resources.AuslassStuetzpunkteGridWasserstand
            };
        }

        /// <summary>
        /// Eigenschaften des Grids gültig für alle Einträge setzen
        /// </summary>
        protected override void InitGridProperties()
        {
            base.InitGridProperties();
            DefColWidth = 90;
            // Columns 1 and 2 (time and water level) get a group separator and two decimals, e.g.
            // 1234.5 shows as 1,234.50 with the separators of the current culture.
            Columns[1].NumberFormat = "#,0.00";
            Columns[2].NumberFormat = "#,0.00";
        }
                
        /// <summary>
        /// DataColumns festlegen, Reihenfolge bestimmt die Anzeige
        /// </summary>
        protected override void InitDataColumns()
        {
            // Columns are only added to an empty table, so repeated calls do nothing; adding the
            // same column names again would make DataColumnCollection.Add throw a
            // DuplicateNameException.
            if (dataTable.Columns.Count == 0)
            {
                // Reihenfolge bestimmt die Anzeige
                DataColumn col0 = new DataColumn();
                col0.DataType = System.Type.GetType("System.Int32");
                col0.ColumnName = col0.Caption = this.m_Captions[0];
                // The running number cannot be edited by the user.
                col0.ReadOnly = true;
                dataTable.Columns.Add(col0);

                DataColumn col1 = new DataColumn();
                col1.DataType = System.Type.GetType("System.Double");
                col1.ColumnName = col1.Caption = this.m_Captions[1];
                dataTable.Columns.Add(col1);

                DataColumn col2 = new DataColumn();
                col2.DataType = System.Type.GetType("System.Double");
                col2.ColumnName = col2.Caption = this.m_Captions[2];
                dataTable.Columns.Add(col2);

                dataTable.TableName = "AuslassStuetzpunkteGrid";
            }//if (dataTable.Columns.Count == 0)
        }
                
        protected override void SetGridElements()
        {
            base.SetGridElements();
            var objAusla = entity;
        }

        protected override void OnAfterColEdit(C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            base.OnAfterColEdit(e);
        }

        protected override void On_AddNew(EventArgs e)
        {
            base.On_AddNew(e);
        }

        // <summary>
        // Zelle im grid wird verlassen
        // </summary>
        // <param name="e">CancelEventArgs</param>
        protected override void OnBeforeColUpdate(C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            base.OnBeforeColUpdate(e);
            // A value that is not a string yields null here and is then treated like empty input.
            string strValue = e.Column.DataColumn.Value as string;
            
            // Empty or non-string input is accepted without any check and without cancelling.
            if (String.IsNullOrEmpty(strValue))
            {
                strValue = "0";
                return;
            }

            // The time column is recognised by its caption, the same resource string InitCaptions
            // assigned as the column name and caption.
            if (e.Column.DataColumn.Caption == Evdania.HE_Editor.Properties.Resources.AuslassStuetzpunkteGridZeit)
            {
                var blTest = true;
                var dblWert = 0.0;

                // TryParse uses the current culture; on failure dblWert stays 0, so the range
                // check below passes but blTest is already false.
                if (!double.TryParse(strValue, out dblWert))
                {
                    blTest = false;
                }

                // Examples: "23.5" is accepted, while "24" and "-1" are rejected.
                if (dblWert < 0.0 || dblWert >= 24.0)
                {
                    blTest = false;
                }

                if (!blTest)
                {
                    MessageBox.Show(Evdania.HE_Editor.Properties.Resources.AuslassStuetzpunkteGridEingabeZeit);
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                var dblWert = 0.0;
                // Only double-typed columns are parsed here; the integer number column is
                // read-only anyway.
                if (e.Column.DataColumn.DataType == typeof(double)
                   && !double.TryParse(strValue, out dblWert))
                {
                    // This reuses the water-level message resource of AuslassZeitreiheGrid.
                    MessageBox.Show(Evdania.HE_Editor.Properties.Resources.AuslassZeitreiheGridEingabeWasserstand);
                    e.Cancel = true;
                }            
            }
        }
    }
}
