/*
 * Shows a storage shaft's height table (height above invert and surface area) from a
 * SpeicherbauwerkDO property as an editable DataTable and keeps the derived columns in step.
 * SetGridElements copies the entity's list of key/value pairs into rows. It adds an absolute
 * height (key plus Sohlhoehe) and a volume computed by ExtranSimulationManager, stores the last
 * row's volume in VolumenVollfuellung and raises TableRebuild. After cell edits, updates and
 * deletes, CalcValues converts between absolute height and height above invert and stores the
 * largest absolute height in HoeheVollfuellung. SetVolume replaces the whole table with a
 * constant-area profile for a given volume.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
	public class SpeicherschachthoehenGrid : EvdaniaGridKeyValuePair
	{
		/// <summary>
		/// Exposes the backing table itself rather than a copy, so changes made by callers show in
		/// the grid.
		/// </summary>
		public DataTable Daten
		{
			get { return dataTable; }
		}

        // Custom Event
        public event EventHandler<EventArgs> TableRebuild;

        // Event-Handler Methode
        protected virtual void OnRaiseCustomEvent(EventArgs e)
        {
            // Copying the delegate to a local first means a handler that unsubscribes between the
            // null check and the call cannot cause a null invocation.
            EventHandler<EventArgs> handler = TableRebuild;
            if (handler != null)
            {
                handler(this, e);
            }
        }
		
		/// <summary>
		/// The getter returns a new one-element array holding null and the setter ignores
		/// assignments, so the captions set by InitCaptions stay in effect.
		/// </summary>
		public override string[] EvdaniaCaptions
		{
			get { return new string[1]; }
			set { }
		}
		
		public SpeicherschachthoehenGrid(System.ComponentModel.IContainer container)
			: base(container)
		{
			// InitCaptions must run first because InitDataColumns names the columns from
			// m_Captions.
			InitCaptions();
			InitDataColumns();
		}

		public SpeicherschachthoehenGrid()
		{
			InitCaptions();
			InitDataColumns();
		}
		
		/// <summary>
		/// Turns a total volume into a prismatic profile: the area is the volume divided by the
		/// depth from Sohlhoehe to Gelaendehoehe, stored at height 0 and at full depth. Example:
		/// Gelaendehoehe 105, Sohlhoehe 100 and volume 50 give height 5, area 10 and the points (0,
		/// 10) and (5, 10). Nothing changes when the entity is not a SpeicherbauwerkDO or the depth
		/// is zero or negative.
		/// </summary>
		public void SetVolume(double volume)
		{
			SpeicherbauwerkDO speicher = entity as SpeicherbauwerkDO;
			if (speicher == null)
			{
				return;
			}

			double height = speicher.Gelaendehoehe - speicher.Sohlhoehe;
			if (height <= 0)
			{
				return;
			}
			double area = volume / height;

			FullyObservableCollection<EvdaniaKeyValuePair<double, double>> value = new FullyObservableCollection<EvdaniaKeyValuePair<double,double>>();
			value.Add(new EvdaniaKeyValuePair<double, double>(0, area));
			value.Add(new EvdaniaKeyValuePair<double, double>(height, area));

			entity.SetPropertyValue(m_DataMember, value);

			// Rebuilds the rows from the new list; CalcValues with an empty name then skips both
			// conversion branches and only recomputes HoeheVollfuellung.
			SetGridElements();
			CalcValues("");
		}

		private void InitCaptions()
		{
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
			DefColWidth = 90;
			this.Columns[1].NumberFormat = "#,0.000";
			this.Columns[3].NumberFormat = "#,0.00";
			this.Columns[2].NumberFormat = "#,0.000";
			this.Columns[4].NumberFormat = "#,0.000";
		}

		/// <summary>
		/// Runs only on an empty table, so repeated calls add no duplicate columns. The columns go
		/// in the order number, height above invert, absolute height, surface, volume, which
		/// differs from the caption indexes; number and volume are read-only for the user.
		/// </summary>
		protected override void InitDataColumns()
		{
			if (dataTable.Columns.Count == 0)
			{
				DataColumn oDbDatenCol;
					
				oDbDatenCol = new DataColumn();
				oDbDatenCol.DataType = Type.GetType("System.Int32");
				oDbDatenCol.ColumnName = oDbDatenCol.Caption = m_Captions[0];
				oDbDatenCol.ReadOnly = true;
				dataTable.Columns.Add(oDbDatenCol);

				oDbDatenCol = new DataColumn();
				oDbDatenCol.DataType = Type.GetType("System.Double");
				oDbDatenCol.ColumnName = oDbDatenCol.Caption = m_Captions[1];
				dataTable.Columns.Add(oDbDatenCol);
				
                oDbDatenCol = new DataColumn();
                oDbDatenCol.DataType = Type.GetType("System.Double");
                oDbDatenCol.ColumnName = oDbDatenCol.Caption = m_Captions[3];
                dataTable.Columns.Add(oDbDatenCol);

                oDbDatenCol = new DataColumn();
                oDbDatenCol.DataType = Type.GetType("System.Double");
                oDbDatenCol.ColumnName = oDbDatenCol.Caption = m_Captions[2];
                dataTable.Columns.Add(oDbDatenCol);

				oDbDatenCol = new DataColumn();
                oDbDatenCol.DataType = Type.GetType("System.Double");
                oDbDatenCol.ColumnName = oDbDatenCol.Caption = m_Captions[4];
                oDbDatenCol.ReadOnly = true;
                dataTable.Columns.Add(oDbDatenCol);

				dataTable.TableName = "SpeicherschachthoehenGrid";
			}
		}
		
		protected override void SetGridElements()
		{
			ExtranSimulationManager oESM = new ExtranSimulationManager();
			if (entity != null)
			{
				// Number and volume are written during the rebuild, so their read-only flag is
				// lifted here and set again afterwards.
				dataTable.Columns[m_captionNr].ReadOnly = false;
				dataTable.Columns[m_Captions[4]].ReadOnly = false;
				SuspendBinding();
				double volume = 0;
				IList<EvdaniaKeyValuePair<double, double>> value = entity.GetPropertyValue(m_DataMember) as IList<EvdaniaKeyValuePair<double, double>>;
				if (value != null)
				{
					for (int i = 0; i < value.Count; i++)
					{
						EvdaniaKeyValuePair<double, double> kvp = value[i];
						DataRow dr = null;
						// Existing rows are reused by index and only missing rows are created and
						// numbered; surplus rows are removed after the loop.
						if (i >= dataTable.Rows.Count)
						{
							dr = this.dataTable.NewRow();
							dr[m_captionNr] = i + 1;
							dataTable.Rows.Add(dr);
						}
						else
						{
							dr = this.dataTable.Rows[i];
							dr.EndEdit();
						}
						dr[m_captionKey] = kvp.Key;
						dr[m_captionValue] = kvp.Value;

						double hoeheNN = kvp.Key + (entity as SpeicherbauwerkDO).Sohlhoehe;
						dr[m_Captions[3]] = hoeheNN;

						// After the loop, volume holds the last row's value, which becomes
						// VolumenVollfuellung; with an empty list or no list it stays 0.
						volume = oESM.SpeicherschachtGetVolume(entity as SpeicherbauwerkDO, kvp.Key);
						dr[m_Captions[4]] = volume;

					}
				
					// Runs backwards so that removing a row does not shift the indexes of rows
					// still to be removed.
					for (int i = dataTable.Rows.Count - 1; i >= value.Count; i--)

						dataTable.Rows.RemoveAt(i); // nicht mehr benötigte Zeilen löschen
				}
				else
				{
					// A null property, or one that is not such a list, empties the table.
					dataTable.Rows.Clear();
				}
					
				dataTable.Columns[m_captionNr].ReadOnly = true;
				dataTable.Columns[m_Captions[4]].ReadOnly = true;
				(entity as SpeicherbauwerkDO).VolumenVollfuellung = volume;
				ResumeBinding();
				lastEntity = entity;
				foreach(C1DisplayColumn col in this.Splits[0].DisplayColumns)				
					col.AutoSize();
				
			}

            // Raised on every call, including when entity is null and the table is left untouched.
            OnRaiseCustomEvent(new EventArgs());
        }

		protected override void OnAfterColEdit(ColEventArgs e)
		{	
			base.OnLeave(e);
			base.OnAfterColEdit(e);
			CalcValues(e.Column.Name);			
		}

        /// <summary>
        /// colName picks the source column. After an edit of absolute height or surface, a row's
        /// absolute height wins and height above invert is derived from it; otherwise height above
        /// invert supplies the absolute height. After an edit of height above invert, it always
        /// drives the absolute height. Example with Sohlhoehe 100: an absolute height of 103.5
        /// gives 3.5 above invert. Any exception, such as a failed cast of a cell value, shows the
        /// FehlerhafteEingabe message instead.
        /// </summary>
        private void CalcValues(string colName)
		{
			SpeicherbauwerkDO spb = entity as SpeicherbauwerkDO;
			try
			{
				if (colName == Properties.Resources.SpeicherschachthoehenGridHoehe || colName == Properties.Resources.SpeicherschachthoehenGridOberflaeche)
				{
					foreach (DataRowView row in this.dataTable.DefaultView)
					{
						if (row[Properties.Resources.SpeicherschachthoehenGridHoehe] != DBNull.Value)
						{
							row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] = (double)row[Properties.Resources.SpeicherschachthoehenGridHoehe] - spb.Sohlhoehe;
						}
						else if (row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] != DBNull.Value)
						{
							row[Properties.Resources.SpeicherschachthoehenGridHoehe] = (double)row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] + spb.Sohlhoehe;
						}
					}
				}
				else if (colName == Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle)  // Höhe ab Sohle geändert 
				{
					foreach (DataRowView row in this.dataTable.DefaultView)
					{
						if (row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] != DBNull.Value)
						{
							row[Properties.Resources.SpeicherschachthoehenGridHoehe] = (double)row[Properties.Resources.SpeicherschachthoehenGridHoeheAbSohle] + spb.Sohlhoehe;
						}
					}
				}

			// Starting at -9999 means a table without any absolute heights leaves
			// HoeheVollfuellung at -9999.
			double maxHeight = -9999;
			foreach (DataRowView row in this.dataTable.DefaultView)
			{
				if (row[Properties.Resources.SpeicherschachthoehenGridHoehe] != DBNull.Value)
				{
					double sh = (double)row[Properties.Resources.SpeicherschachthoehenGridHoehe];
					if (sh > maxHeight)
					{
						maxHeight = sh;
					}
				}
			}
			
			spb.HoeheVollfuellung = maxHeight;
            }
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show(Properties.Resources.FehlerhafteEingabe);
			}
		}

		protected override void OnAfterUpdate(EventArgs e)
		{
			base.OnAfterUpdate(e);
			// Renumbers the rows and passes the surface name, so every row recomputes its height
			// above invert from its absolute height where one exists.
			InitNr();
            CalcValues(Properties.Resources.SpeicherschachthoehenGridOberflaeche);
		}

		public void AfterUpdate()
		{
			SetGridElements();
		}

		protected override void OnAfterDelete(EventArgs e)
		{
			base.OnAfterDelete(e);
			// After a delete only the numbering and the maximum height change, hence the empty
			// column name.
			InitNr();
			CalcValues("");
		}

		/// <summary>
		/// Writes 1-based numbers in row order and lifts the number column's read-only flag only
		/// while doing so.
		/// </summary>
		protected void InitNr()
		{
			dataTable.Columns[m_captionNr].ReadOnly = false;
			for (int i = 0; i < this.dataTable.Rows.Count; i++)
			{
				dataTable.Rows[i][m_captionNr] = i + 1;
			}
			dataTable.Columns[m_captionNr].ReadOnly = true;
		}
	}
}
