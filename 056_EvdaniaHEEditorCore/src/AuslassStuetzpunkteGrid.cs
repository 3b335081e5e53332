/*
 * Grid for outlet support points with three columns: a read-only integer number, a time and a
 * water level. Both constructors set the captions first, because InitDataColumns names the columns
 * after m_Captions. Before an edit is committed, a time must parse as a number from 0 up to but
 * excluding 24, and a water level must parse as a double. Invalid input shows a message and
 * cancels the edit.
 */
using Evdania.HE_Editor.Core.Properties;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Gui.Forms;
using System.Data;
using System.ComponentModel;
using System;

namespace Evdania.HE_Editor.Core
{
	public class AuslassStuetzpunkteGrid : EvdaniaGridKeyValuePair
	{
		/// <summary>
		/// Each get returns a new one-element array holding null, and any assigned value is
		/// ignored. The real captions are kept in m_Captions.
		/// </summary>
		public override string[] EvdaniaCaptions { get => new string[1]; set { } }

		public AuslassStuetzpunkteGrid(IContainer container) : base(container)
		{
			InitCaptions();
			InitDataColumns();
		}

		public AuslassStuetzpunkteGrid()
		{
			InitCaptions();
			InitDataColumns();
		}

		private void InitCaptions()
		{
			m_Captions = new string[3];

			m_captionNr = m_Captions[0] = Resources.AuslassStuetzpunkteGridNr;
			m_captionKey = m_Captions[1] = Resources.AuslassStuetzpunkteGridZeit;
			m_captionValue = m_Captions[2] = Resources.AuslassStuetzpunkteGridWasserstand;
		}

		protected override void InitGridProperties()
		{
			base.InitGridProperties();
			DefColWidth = 90;
			// The time and water level columns are shown with two decimals and digit grouping.
			Columns[1].NumberFormat = "#,0.00";
			Columns[2].NumberFormat = "#,0.00";
		}

		protected override void InitDataColumns()
		{
			// Columns are added only while the table is empty, so repeated calls do not add them
			// twice.
			if (dataTable.Columns.Count == 0)
			{
				var col = new DataColumn();
				col.DataType = Type.GetType("System.Int32");
				col.ColumnName = col.Caption = m_Captions[0];
				col.ReadOnly = true;
				dataTable.Columns.Add(col);

				col = new DataColumn();
				col.DataType = Type.GetType("System.Double");
				col.ColumnName = col.Caption = m_Captions[1];
				dataTable.Columns.Add(col);

				col = new DataColumn();
				col.DataType = Type.GetType("System.Double");
				col.ColumnName = col.Caption = m_Captions[2];
				dataTable.Columns.Add(col);

				dataTable.TableName = "AuslassStuetzpunkteGrid";
			}
		}

		protected override void OnBeforeColUpdate(BeforeColUpdateEventArgs e)
		{
			base.OnBeforeColUpdate(e);

			var value = e.Column.DataColumn.Value as string;

			// Empty input skips every check, so the edit is not cancelled.
			if (string.IsNullOrEmpty(value))
			{
				value = "0";
			}
			else
			{
				// The time column is recognised by its caption. For example, 23.5 passes, while 24
				// or -1 shows the message and cancels the edit.
				if (e.Column.DataColumn.Caption == Resources.AuslassStuetzpunkteGridZeit)
				{
					var valid = true;
					var check = 0.0;
					if (!double.TryParse(value, out check))
					{
						valid = false;
					}
					if (check < 0 || check >= 24)
					{
						valid = false;
					}
					if (!valid)
					{
						MessageBox.Show(Resources.AuslassStuetzpunkteGridEingabeZeit);
						e.Cancel = true;
					}
				}
				else
				{
					double checkDouble = 0.0;
					// Only double-typed columns are parsed, so the read-only integer number column
					// is never checked here.
					if (e.Column.DataColumn.DataType == typeof(double) && !double.TryParse(value, out checkDouble))
					{
						MessageBox.Show(Resources.AuslassZeitreiheGridEingabeWasserstand);
						e.Cancel = true;
					}
				}
			}
		}
	}
}
