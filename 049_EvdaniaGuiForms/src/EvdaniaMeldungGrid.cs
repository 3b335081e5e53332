/*
 * Shows a list of ValidateResult objects in a TrueDBGrid by copying each one into a row of a
 * private DataTable that is bound as the grid's data source. Assigning MeldungsListe rebuilds the
 * table, its column setup and its rows on the UI thread. The boolean first column is the only
 * editable one, and the hidden last column "tag" holds the ValidateResult itself, so selection
 * handlers can get back to its object id. The check, copy and filter methods all go through the
 * table's DefaultView, so the row filter built in OnFilterChange limits which rows they touch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Controls;

namespace Evdania.Gui.Forms
{
	/// <summary>
	/// GridControl zur Anzeige von Validierungsergebnissen, vom Typ ValidateResult, aus der Businesslogik (Business.Framework.ValidateResult).
	/// </summary>
	public class EvdaniaMeldungGrid : C1TrueDBGrid 
	{
        #region constructor

        public EvdaniaMeldungGrid()
		{
		}

		#endregion
				
		#region properties
        /// <summary>
        /// Read by CreateTable when the Kategorie value items are built, so it must be set before
        /// MeldungsListe is assigned for the extra "Gips" entry to appear.
        /// </summary>
        public bool IsGips { get; set; }
        /// <summary>
        /// Backing list for MeldungsListe; null is allowed and yields an empty table that still has
        /// its columns.
        /// </summary>
        private List<ValidateResult> m_Liste;
		/// <summary>
		/// ConvertViewingObject2Table
		/// </summary>
		public List<ValidateResult> MeldungsListe
		{
			// Every assignment, including one that repeats the same list, rebuilds the table and
			// rebinds the grid.
			set	
			{
				m_Liste = value;
				// Invoke runs the rebuild synchronously on the control's thread, so a background
				// caller returns only after the grid is filled.
				if (InvokeRequired)
				{
					AktualisiereGridDelegate del = ConvertDataSource2Table;
					Invoke(del);
				}
				else
				{
					ConvertDataSource2Table();
				}
			}
			get
			{
				return m_Liste;
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Markierte Zeilen als Datarows zurückgeben
		/// </summary>
		/// <returns>Datarows als List</returns>
		public List<DataRow> SelectedDataRows()
		{
			List<DataRow> list= new List<DataRow>();
			// The currency manager's list is the bound view, so its indices follow the current
			// sort and filter, not the table's row order.
			CurrencyManager cm = (CurrencyManager)this.BindingContext[this.DataSource, this.DataMember];
			if (this.SelectedRows.Count > 0)
			{
				foreach (int n in this.SelectedRows)
				{
					if (n >= 0)
					{
						// SelectedRows holds grid row indices; DataRowIndex maps each one into the
						// bound list, and -1 marks a grid row without a data row.
						int dRindex = Splits[0].Rows[n].DataRowIndex;
						if (dRindex != -1)
						{
							DataRow rr = ((DataRowView) cm.List[dRindex]).Row;
							list.Add(rr);
						}
					}
				}
			}
			return list;
		}

		public List<DataRow> CheckedDataRows()
		{
			List<DataRow> list= new List<DataRow>();
			// Only rows that pass the current RowFilter are visited, so checked rows hidden by a
			// filter are not returned.
			var enu = m_dtValidateResults.DefaultView;
			foreach (DataRowView dr in enu)
			{
				// Column 0 is the checkbox column; ConvertDataSource2Table sets it to false on
				// every row, so the cast does not meet DBNull.
				if((bool) dr.Row[0]==true)
					list.Add(dr.Row);
			}
			return list;
		}

		public void CheckAllRows()
		{
			// As in CheckedDataRows, only the rows visible under the current filter are changed.
			var enu = m_dtValidateResults.DefaultView;
			foreach (DataRowView dr in enu)
			{
				 dr.Row[0]=true;
			}
		}
		public void UnCheckAllRows()
		{
			var enu = m_dtValidateResults.DefaultView;
			foreach (DataRowView dr in enu)
			{
				dr.Row[0]=false;
			}
		}
		public void InvertCheckRows()
		{
			var enu = m_dtValidateResults.DefaultView;
			foreach (DataRowView dr in enu)
			{
				dr.Row[0] = !(bool)dr.Row[0];
			}
		}


		/// <summary>
		/// CopyToClipboard
		/// </summary>
		public void CopyCheckedToClipboard()
		{
			try
			{
				StringBuilder sb = new StringBuilder();
				string s = "";
				// Starts at 1 to skip the checkbox column; the tag column has already been removed
				// from the display columns, so the header matches the data columns below.
				for (int i = 1; i < Splits[0].DisplayColumns.Count; i++)
				{
					s += (Splits[0].DisplayColumns[i].Name) + "\t";
				}
				sb.AppendLine(s);

				var enu = m_dtValidateResults.DefaultView;
				foreach (DataRowView dr in enu)
				{
					if ((bool)dr.Row[0]==true)
					{
						s = "";
						// The range 1 to Count-2 skips the checkbox at index 0 and the tag object
						// at the last index. With the eight columns from CreateTable, c runs from
						// 1 to 6.
						for (int c = 1; c < (m_dtValidateResults.Columns.Count - 1); c++)
						{
							s += dr[c] + "\t ";
						}
						sb.AppendLine(s);
					}
				}

				// Passing false means the text is not kept on the clipboard after the application
				// exits.
				Clipboard.SetDataObject(sb.ToString(), false);
                MessageBox.Show(this, Evdania.Gui.Forms.Properties.Resources.DatenInClipboard, String.Empty);
			}
			catch (Exception ex)
			{
				// Any exception is only shown to the user, so a failure leaves the clipboard in
				// whatever state it reached.
				MessageBox.Show(this, ex.Message, String.Empty);
			}
		}

		/// <summary>
		/// EditSelectedError
		/// </summary>
		public void EditSelectedError(EvdaniaSystem system)
		{
			CurrencyManager cm = (CurrencyManager)this.BindingContext[this.DataSource, this.DataMember];
			if (this.SelectedRows.Count > 0)
			{
				foreach (int n in this.SelectedRows)
				{
					// The first selected row whose result has a positive ObjektId opens its entity
					// dialog and ends the loop. If that id cannot be resolved, the method also
					// returns without trying further rows.
					if (n != -1)
					{
						int dRindex = Splits[0].Rows[n].DataRowIndex;
						if (dRindex != -1)
						{
							// The "tag" column holds the ValidateResult object stored by
							// ConvertDataSource2Table.
							ValidateResult v = (ValidateResult) ((DataRowView) cm.List[dRindex]).Row["tag"];
							if (v.ObjektId > 0)
							{
								BusinessEntity pDO = (BusinessEntity)system.GetById(v.ObjektId);
								if (pDO == null) return;
								pDO.ShowDialog();
								return;
							}
					}
					}
				}				
			}
		}

        /// <summary>
        /// Map view that receives select and zoom requests; it stays null until SetNetzansichtOwner
        /// is called, and while it is null ZoomSelectedError does nothing.
        /// </summary>
        private INetzansichtOwner netzansichtOwner;
        public void SetNetzansichtOwner(INetzansichtOwner owner)
        {
            netzansichtOwner = owner;
        }

        /// <summary>
		/// ZoomSelectedError
		/// </summary>
		public void ZoomSelectedError(EvdaniaSystem system)
		{
		    CurrencyManager cm = (CurrencyManager) BindingContext[DataSource, DataMember];
            if (SelectedRows.Count > 0)
            {
                // Only the first selected row is used, even when several are selected.
                var n = SelectedRows[0];
                int dRindex = Splits[0].Rows[n].DataRowIndex;
                if (dRindex == -1) return;

                ValidateResult v = (ValidateResult) ((DataRowView) cm.List[dRindex]).Row["tag"];
                if (v.ObjektId > 0)
                {
                    var mapZoomObject = (BusinessEntity)system.GetById(v.ObjektId);
                    if (this.netzansichtOwner != null && mapZoomObject != null)
                    {
                        // The object is selected before the zoom only when the owner asks for it;
                        // the zoom itself happens whenever the entity was found.
                        if (this.netzansichtOwner.DoSelectDuringGoToElement)
                        {
                            this.netzansichtOwner.SelectObject(mapZoomObject.Name,mapZoomObject.Objektart,mapZoomObject.Id);
                        }
                        this.netzansichtOwner.DoZoomToObj(mapZoomObject.Name, mapZoomObject.Objektart, mapZoomObject.Id);
                    }
                }
            }
		}
        /// <summary>
		/// CopyToClipboard
		/// </summary>
		public void CopySelectionToClipboard()
		{
			try
			{
                StringBuilder sb = new StringBuilder();
                if (SelectedRows.Count > 0)
                {
                    // Each selected row becomes one line holding the cell text of every selected
                    // column, each followed by ";". With no selected columns the lines are empty.
                    foreach (int n in this.SelectedRows)
                    {
                        var s = "";
                        foreach (C1DataColumn dr in this.SelectedCols)
                        {
                            s += dr.CellText(n) + ";";
                        }
                        sb.AppendLine(s);
                    }
                    Clipboard.SetDataObject(sb.ToString(), false);
                }
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, String.Empty);
			}
		}
		#endregion
				
		#region private methods

		/// <summary>
		/// CreateTable
		/// </summary>
        private void CreateTable()
        {
            // A new table replaces the old one on each call, and the grid columns are regenerated
            // from it when DataSource is set.
            m_dtValidateResults = new DataTable();

            // pseudo Spalte (Checkbock) fuer direkte Auswahl der Elemente zum Empfang an den Main-Owner
            DataColumn column = new DataColumn(Evdania.Gui.Forms.Properties.Resources.MeldungGridGewaehlt, typeof(bool));
            column.ReadOnly = false;
            m_dtValidateResults.Columns.Add(column);
            // alle anderen schreibgeschuetzt

            m_dtValidateResults.Columns.Add(new DataColumn(Evdania.Gui.Forms.Properties.Resources.MeldungGridArt, typeof(string)));
            m_dtValidateResults.Columns.Add(new DataColumn(Evdania.Gui.Forms.Properties.Resources.Kategorie, typeof(string)));
            // The data field carries a "_" suffix; the loop below sets the caption back to the
            // plain resource text.
            m_dtValidateResults.Columns.Add(new DataColumn(Evdania.Gui.Forms.Properties.Resources.MeldungGridTyp + "_", typeof(string)));
            m_dtValidateResults.Columns.Add(new DataColumn(Evdania.Gui.Forms.Properties.Resources.MeldungGridName, typeof(string)));
            m_dtValidateResults.Columns.Add(new DataColumn(Evdania.Gui.Forms.Properties.Resources.MeldungGridEigenschaft, typeof(string)));
            m_dtValidateResults.Columns.Add(new DataColumn(Evdania.Gui.Forms.Properties.Resources.MeldungGridMeldung, typeof(string)));
            // Holds the ValidateResult of each row so that edit and zoom can reach ObjektId; its
            // display column is removed further down.
            m_dtValidateResults.Columns.Add(new DataColumn("tag", typeof(object))); //QS:somit geht die row und colindex nicht verloren

            // Index 0, the checkbox, is the only column left editable.
            for (int ii = 1; ii < m_dtValidateResults.Columns.Count; ii++)
                m_dtValidateResults.Columns[ii].ReadOnly = true;

            DataSource = m_dtValidateResults;
            // Statt des DataColumnNamens für die Spaltenueberschrift die Ressource verwenden
            foreach (C1DataColumn dc in Columns)
            {
                if (dc.DataField == Evdania.Gui.Forms.Properties.Resources.MeldungGridTyp + "_")
                {
                    dc.Caption = Evdania.Gui.Forms.Properties.Resources.MeldungGridTyp;
                    break;
                }
            }

            C1DisplayColumn dcTag = null;
            // fill ValueItems with ComboBox-Entries
            foreach (C1DisplayColumn c1display in Splits[0].DisplayColumns)
            {
                // remove [Tag]-column; not visible
                if (c1display.Name == "tag")
                {
                    // The column is only noted here and removed after the loop, because
                    // DisplayColumns is being enumerated.
                    dcTag = c1display;
                    continue;
                }

                if (c1display.Name == Evdania.Gui.Forms.Properties.Resources.Kategorie)
                {
                    // Each ValueItem pairs a stored value (first argument) with the text shown
                    // (second). Translate makes the grid show the second, and OnFilterChange maps
                    // a filter that equals the shown text back to the stored value.
                    var value = new ValueItem("Extran", "EXTRAN");
                    c1display.DataColumn.ValueItems.Values.Add(value);
                    value = new ValueItem("Hystem", "HYSTEM");
                    c1display.DataColumn.ValueItems.Values.Add(value);
                    value = new ValueItem("Zebev", "ZEBEV");
                    c1display.DataColumn.ValueItems.Values.Add(value);
                    value = new ValueItem("Import", "IMPORT");
                    c1display.DataColumn.ValueItems.Values.Add(value);
                    // The stored value of this entry is a filter expression rather than a
                    // category. Choosing "HYSTEM + EXTRAN" in the filter dropdown hands that
                    // expression to the where-clause parser.
                    value = new ValueItem("=STRINGLISTE (Hystem;Extran)", "HYSTEM + EXTRAN");
                    c1display.DataColumn.ValueItems.Values.Add(value);
                    value = new ValueItem("Export", "EXPORT");
                    c1display.DataColumn.ValueItems.Values.Add(value);
                    
                    if (IsGips)
                    {
                        value = new ValueItem("Gips", "Gips");
                        c1display.DataColumn.ValueItems.Values.Add(value);
                    }
                    c1display.DataColumn.ValueItems.Translate = true;
                    c1display.DataColumn.FilterDropdown = true;
                    // wegen bug im truedbgrid noetig
                    c1display.DataColumn.FilterDropdownText = "(" + Evdania.Gui.Forms.Properties.Resources.Alle + ")";
                }

                else if (c1display.Name == Evdania.Gui.Forms.Properties.Resources.MeldungGridArt)
                {
                    // These entries use the display name for both stored and shown value, because
                    // rows store GetDisplayName(v.Typ) in this column.
                    var value = new ValueItem(
                            ValidationTypeExtension.GetDisplayName(ValidationType.Information),
                            ValidationTypeExtension.GetDisplayName(ValidationType.Information));
                    c1display.DataColumn.ValueItems.Values.Insert(0,value);
                    value = new ValueItem(
                            ValidationTypeExtension.GetDisplayName(ValidationType.Error),
                            ValidationTypeExtension.GetDisplayName(ValidationType.Error));
                    c1display.DataColumn.ValueItems.Values.Insert(1, value);
                    value = new ValueItem(
                      ValidationTypeExtension.GetDisplayName(ValidationType.Warning),
                      ValidationTypeExtension.GetDisplayName(ValidationType.Warning));
                    c1display.DataColumn.ValueItems.Values.Add(value);
                    value = new ValueItem(
                            ValidationTypeExtension.GetDisplayName(ValidationType.Error),
                            ValidationTypeExtension.GetDisplayName(ValidationType.Error));
                    c1display.DataColumn.ValueItems.Values.Add(value);

                    //ADD stringlist like Kompensation + Information
                    value = new ValueItem(
                            "=STRINGLISTE ("+ValidationTypeExtension.GetDisplayName(ValidationType.Error) + ";" + ValidationTypeExtension.GetDisplayName(ValidationType.Information) +")",
                            ValidationTypeExtension.GetDisplayName(ValidationType.Error)+ " + " +ValidationTypeExtension.GetDisplayName(ValidationType.Information));
                    c1display.DataColumn.ValueItems.Values.Add(value);
                    //ADD stringlist like Kompensation + Information + Aufwand
                    value = new ValueItem(
                            "=STRINGLISTE (" + ValidationTypeExtension.GetDisplayName(ValidationType.Error)+ ";" 
                            + ValidationTypeExtension.GetDisplayName(ValidationType.Information) + ";" 
                            + ValidationTypeExtension.GetDisplayName(ValidationType.Warning)+ ")",
                            ValidationTypeExtension.GetDisplayName(ValidationType.Error) + " + " 
                            + ValidationTypeExtension.GetDisplayName(ValidationType.Information) + " + " 
                            + ValidationTypeExtension.GetDisplayName(ValidationType.Warning));
                    c1display.DataColumn.ValueItems.Values.Add(value);
                    c1display.DataColumn.ValueItems.Translate = true;
                    c1display.DataColumn.FilterDropdown = true;
                    // wegen bug im truedbgrid noetig
                    c1display.DataColumn.FilterDropdownText = "(" + Evdania.Gui.Forms.Properties.Resources.Alle + ")";
                }

                else if (c1display.Name == Evdania.Gui.Forms.Properties.Resources.MeldungGridMeldung)
                {
                    c1display.Width = 600;
                }
            
            }
            // drop the [tag]-column
            if (dcTag != null) Splits[0].DisplayColumns.RemoveAt(Splits[0].DisplayColumns.IndexOf(dcTag));
        }

		/// <summary>
		/// ConvertDataSource2Table
		/// </summary>
		private void ConvertDataSource2Table()
		{
			// create columns for Table
			CreateTable();
			// clear content
			m_dtValidateResults.Rows.Clear();
			// create first layer of rows
			if (m_Liste == null)
			{
				return;
			}

			// Binding is suspended while rows are added and resumed before the columns are
			// auto-sized.
			SuspendBinding();
			foreach (ValidateResult v in m_Liste)
			{
                // Results whose object type equals this resource string are left out of the grid.
                if (v.Objekttyp != EvdaniaObjektDO.GetResourceString("RegenschreiberZuordnungDO_ClassName"))
				{
					DataRow dRow = m_dtValidateResults.NewRow();
					// The row fields follow the column order from CreateTable: 0 check, 1 type
					// display name, 2 category, 3 object type, 4 object name, 5 property, 6
					// message, 7 the ValidateResult itself.
					dRow[0] = false;
					dRow[1] = ValidationTypeExtension.GetDisplayName(v.Typ);
					dRow[2] = v.Category;
					dRow[3] = v.Objekttyp;
					dRow[4] = v.Objektname;
					dRow[5] = v.Property;
					dRow[6] = v.Message;
					dRow[7] = v;
					m_dtValidateResults.Rows.Add(dRow);
				}
			}
			ResumeBinding();

            // ajust the width of the columns
            foreach (C1DisplayColumn dc in Splits[0].DisplayColumns)
            {
                dc.AutoSize();
            }
		}




		#endregion

        #region backup and restore filtering
        /// <summary>
        /// Holds one FilterText per grid column, in column order, between SaveFilter and
        /// RestoreFilter.
        /// </summary>
        List<string> m_ListFilters = new List<string>();

        /// <summary>
        /// fFilter in Liste zwischenspeichern
        /// </summary>
        public void SaveFilter()
        {
            // Typically called before MeldungsListe is reassigned, since CreateTable regenerates
            // the columns and their filter texts.
            m_ListFilters.Clear();
            foreach (C1DataColumn dColumn in Columns)
            {
                m_ListFilters.Add(dColumn.FilterText);
            }
        }

        /// <summary>
        /// Filter aus Liste zurueckschreiben
        /// </summary>
        public void RestoreFilter()
        {
            // Filters are written back by position, so they land on the right columns only if the
            // column order is unchanged. Empty entries are skipped, and any exception is swallowed
            // so the grid stays usable.
            try
            {
                for (int i = 0; i < m_ListFilters.Count; i++)
                {
                    if (Columns.Count > i - 1)
                    {
                        if (!String.IsNullOrEmpty(m_ListFilters[i]))
                            Columns[i].FilterText = m_ListFilters[i];
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
		#region C1TrueDBGrid-Eventhandling
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvdaniaMeldungGrid));
			this.BeginInit();
			this.SuspendLayout();
			// 
			// _Layout.Images
			// 
			this.Images.Add(((System.Drawing.Image)(resources.GetObject("$this.Images"))));
			// 
			// _Layout.PreviewInfo
			// 
			this.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.PreviewInfo.ZoomFactor = 75;
			this.EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// OnFilterChange
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFilterChange(EventArgs e)
		{
			StringBuilder filterQuery = new StringBuilder();
			
			foreach (C1DataColumn dc in Columns)
			{
                // The grid's own filter row is not used for parsing; every column's FilterText is
                // turned into a DataView expression here.
                var wHereClauseParser = new DataTableWhereClauseParser();
                // falls Spalte ueber Itemlist eine Auswahl bietet, muss der uebersetzte Wert zur
                // Abfrage verwendet werden.
                var TheFilter = dc.FilterText;
                if (dc.ValueItems.Values.Count > 0)
                {
                    foreach (ValueItem vi in dc.ValueItems.Values)
                    {
                        // Substitution happens only when the whole filter text equals a display
                        // value. For example, "HYSTEM + EXTRAN" in Kategorie becomes "=STRINGLISTE
                        // (Hystem;Extran)" before parsing, while partial text is parsed as typed.
                        if (vi.DisplayValue.ToString() == dc.FilterText)
                        {
                            TheFilter = dc.FilterText.Replace(vi.DisplayValue.ToString(), vi.Value.ToString());
                            break;
                        }
                    }
                }

                // da der C1TrueDBGrid-Filterrow das Parsen nicht kann ist das EvdaniaParse zuständig
                String s = wHereClauseParser.Parse(Col, dc.DataType, dc.DataField, TheFilter, ',');

                // Each non-empty clause is wrapped in parentheses and joined with AND. Filters on
                // Kategorie and Meldung give "(a) AND (b)", and no filters give an empty RowFilter
                // that shows all rows.
                if (s.Length > 0)
                {
                    s = "(" + s + ")";
                    if (filterQuery.Length > 0)
                        filterQuery.Append(" AND ");
                    filterQuery.Append(s);
                }
            }
			
            string sOldFilter = m_dtValidateResults.DefaultView.RowFilter;
            try
            {
                // If the built expression is rejected by the DataView, the previous filter is put
                // back, so the visible rows do not change.
                m_dtValidateResults.DefaultView.RowFilter = filterQuery.ToString();

            }
            catch (Exception)
            {
                m_dtValidateResults.DefaultView.RowFilter = sOldFilter;
            }
			base.OnFilterChange(e);
		}

		/// <summary>
		/// OnDataSourceChanged
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDataSourceChanged(EventArgs e)
		{
			base.OnDataSourceChanged (e);
		}

		#endregion

		#region private Variables

		/// <summary>
		/// Table behind the grid; it is created by CreateTable. The check and copy methods read it,
		/// so calling them before the first MeldungsListe assignment finds it null.
		/// </summary>
		private DataTable m_dtValidateResults;

		/// <summary>
		/// Parameterless delegate used to pass ConvertDataSource2Table to Invoke.
		/// </summary>
		private delegate void AktualisiereGridDelegate();

		#endregion
	}
}
