using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Listengrid für die Stützpunkte einer Bodenklasse
    /// </summary>
    internal class Bodenklasse2DStuetzpunkteGrid : EvdaniaGridKeyValuePair
    {
        #region Captions

        /// <summary>
        /// Captions abholen und setzen.
        /// Item 0 = spalte 2
        /// </summary>
        public override string[] EvdaniaCaptions
        {
            get
            {
                // Returns a new single-element null array on every call, and assignments are
                // discarded. The real captions live in m_Captions.
                string[] captions = new string[1];
                return captions;
            }
            set { }
        }
        #endregion

        /// <summary>
        /// erzeugt das Grid
        /// </summary>
        /// <param name="container">Container f√ºr das Grid</param>
        public Bodenklasse2DStuetzpunkteGrid(IContainer container) : base(container)
        {
            // Captions must exist before InitDataColumns, which names columns from m_Captions.
            InitCaptions();
            InitDataColumns();
        }

        /// <summary>
        /// erzeuge die Listengridumgebung
        /// </summary>
        public Bodenklasse2DStuetzpunkteGrid()
        {
            InitCaptions();
            InitDataColumns();
        }

        /// <summary>
        /// Captions mit text f√ºllen
        /// </summary>
        private void InitCaptions()
        {
            // Three captions map to the columns: number, water level and correction value.
            m_Captions = new string[3];
            // Captions generieren
            m_captionNr = m_Captions[0] = Properties.Resources.AuslassStuetzpunkteGridNr;
            m_captionKey = m_Captions[1] = Properties.Resources.Wasserstand_Meter;
            m_captionValue = m_Captions[2] = Properties.Resources.KST_Wert;
        }

        /// <summary>
        /// Gridstruktur wird erzeugt
        /// </summary>
        protected override void InitGridProperties()
        {
            base.InitGridProperties();

            this.DefColWidth = 90;
            // Columns 1 and 2 are the two double columns. With "#,0.00", 1234.5 shows as 1,234.50.
            this.Columns[1].NumberFormat = "#,0.00";
            this.Columns[2].NumberFormat = "#,0.00";
        }

        /// <summary>
        /// erzeugt die Formatierung der Spalten
        /// </summary>
        protected override void InitDataColumns()
        {
            // Columns are only added once, so repeated calls do not duplicate them.
            if (this.dataTable.Columns.Count == 0)
            {
                // Spalte f√ºr Zeilennummer
                DataColumn dataCol = new DataColumn();
                dataCol.DataType = System.Type.GetType("System.Int32");
                dataCol.ColumnName = dataCol.Caption = m_Captions[0];
                // The row number is not editable.
                dataCol.ReadOnly = true;
                this.dataTable.Columns.Add(dataCol);

                // Spalte f√ºr Wasserstand
                dataCol = new DataColumn();
                dataCol.DataType = System.Type.GetType("System.Double");
                dataCol.ColumnName = dataCol.Caption = m_Captions[1];
                this.dataTable.Columns.Add(dataCol);

                // Spalte f√ºr Bodenklassenkorrekturwert
                dataCol = new DataColumn();
                dataCol.DataType = System.Type.GetType("System.Double");
                dataCol.ColumnName = dataCol.Caption = m_Captions[2];
                this.dataTable.Columns.Add(dataCol);

                this.dataTable.TableName = "Bodenklasse2DStuetzpunkteGrid";
            }// if dataTable-columns.count
        }

        /// <summary>
        /// wird ausgel√∂st, bevor der Wert einer Zelle aktualisiert wird
        /// </summary>
        /// <param name="e">C1.Win.TrueDBGrid.BeforeColUpdateEventArgs</param>
        protected override void OnBeforeColUpdate(C1.Win.TrueDBGrid.BeforeColUpdateEventArgs e)
        {
            base.OnBeforeColUpdate(e);
            // An empty cell is set to "0" before the update.
            if (string.IsNullOrEmpty(e.Column.DataColumn.Value as string))
            {
                e.Column.DataColumn.Value = "0";
            }
            else
            {
                double wert = 0;
                // Only double columns are checked. Text that does not parse as a number is
                // rejected, and the edit is cancelled.
                if ((e.Column.DataColumn.DataType == typeof(double)) && !double.TryParse(e.Column.DataColumn.Value as string, out wert))
                {
                    MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.AuslassZeitreiheGridEingabeWasserstand);
                    e.Cancel = true;
                }//if
            }//if
        }
    }
}
