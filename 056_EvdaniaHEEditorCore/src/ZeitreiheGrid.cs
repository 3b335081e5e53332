/*
 * Abstract grid for time series with a TimeSpan key column. Subclasses supply only the value
 * caption. The constructors read ValueCaption during base construction, so an override must not
 * depend on fields that a subclass constructor sets. Before an edit is committed, time cells with
 * hours above 23 are rewritten into day notation and must then parse as a TimeSpan. Double cells
 * must parse as double, and any failure shows a message and cancels the edit.
 */
using System.ComponentModel;
using Evdania.HE_Editor.Core.Properties;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Gui.Forms;
using System;

namespace Evdania.HE_Editor.Core
{
	public abstract class ZeitreiheGrid : EvdaniaGridKeyValuePairTimespan
	{
		protected abstract string ValueCaption { get; }

		protected ZeitreiheGrid()
		{
			InitCaptions();
		}

		protected ZeitreiheGrid(IContainer container) : base(container)
		{
			InitCaptions();
		}

		private void InitCaptions()
		{
			m_Captions = new string[3];

			m_captionNr = m_Captions[0] = Resources.GridNr;
			m_captionKey = m_Captions[1] = Resources.AuslassGridZeitreiheZeit;
			m_captionValue = m_Captions[2] = ValueCaption;
		}

		protected override void OnBeforeColUpdate(BeforeColUpdateEventArgs e)
		{
			base.OnBeforeColUpdate(e);

			var value = e.Column.DataColumn.Value as string;

			if (string.IsNullOrEmpty(value))
			{
				value = "0";
			}
			else
			{
				if (e.Column.DataColumn.DataType == typeof(TimeSpan))
				{
					try
					{
						// The reformatted text is written back into the cell, so the stored value
						// is the day form. If the rewrite throws, the raw text is checked instead.
						e.Column.DataColumn.Value = value = ReformatIfRequired(value);
					}
					catch (Exception)
					{
						//Don't care...
					}
					// After the rewrite, for example, 25:30 becomes 1.1:30 and parses as one day,
					// one hour and thirty minutes.
					if (!TimeSpan.TryParse(value, out _))
					{
						MessageBox.Show(Resources.AuslassZeitreiheGridEingabeZeitdauer);
						e.Cancel = true;
					}
				}
				else
				{
					var checkDouble = 0.0;
					// Only double-typed columns are parsed, so the read-only number column never
					// triggers the message.
					if (e.Column.DataColumn.DataType == typeof(double) && !double.TryParse(value, out checkDouble))
					{
						MessageBox.Show(Resources.AuslassZeitreiheGridEingabeWasserstand);
						e.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// Wandelt Stundenangaben über 23 in Tage und Stunden um (z.B. 25:30 -> 1.1:30).
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string ReformatIfRequired(string value)
		{
			// TimeSpans with days are always unambigous
			if (value.Contains("."))
			{
				// A dot already marks a day part, so the text is left as it is.
				return value;
			}

			var s = value.Split(':');


			// Only a leading integer above 23 triggers the rewrite. Values like 23:59 or a
			// non-numeric first part stay unchanged.
			if (s.Length != 0 && int.TryParse(s[0], out var firstItem) && firstItem > 23)
			{
				// For 25 this gives one day and 25 % 24 = 1 hour, so value becomes "1.1". For 48
				// it gives 2 days and 0 hours.
				var additionalDays = (int)Math.Floor(firstItem / 24.0M);
				firstItem = firstItem % 24;
				value = $"{additionalDays}.{firstItem}";
				if (s.Length > 1)
				{
					// The remaining parts, such as minutes and seconds, are appended unchanged
					// with their colons. For example, "1.1" plus ":30" gives "1.1:30".
					for (int i = 1; i < s.Length; i++)
					{
						value = value + ":" + s[i];
					}
				}
			}
			return value;
		}
	}
}
