/*
 * Builds a DataView-style filter expression from the filter strings a user types per column. Parse
 * keeps one WhereItem per column index and turns that item's condition into a filter fragment. The
 * fragment depends on the column type and on a leading keyword: list, range, outside range, like,
 * or empty. Parse then joins the fragments of all items marked IsOK with GlobalLogicalOperator.
 * The whereItems dictionary and the reused StringBuilder keep state between calls, so each call
 * returns the combined filter for every column parsed so far. Clear resets that state, and an
 * empty condition drops its column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Threading;

namespace Evdania.Gui.Controls
{
	public class DataTableWhereClauseParser
	{
		/// <summary>
		/// The enum field starts as DOT (its first member), which matches the "." default of the
		/// string below until the setter runs.
		/// </summary>
		private NumberDecimalSeparator dataSourceNumberDecimalSeparator;
		private string strDataSourceNumberDecimalSeparator = ".";

		public NumberDecimalSeparator DataSourceNumberDecimalSeparator
		{
			get { return dataSourceNumberDecimalSeparator; }
			set
			{
				dataSourceNumberDecimalSeparator = value;
				switch (dataSourceNumberDecimalSeparator)
				{
					case NumberDecimalSeparator.DOT: strDataSourceNumberDecimalSeparator = @"."; break;
					case NumberDecimalSeparator.COMMA: strDataSourceNumberDecimalSeparator = @","; break;
					// SYSTEM_DEPENDENT reads the current culture's separator when the setter runs,
					// not when Parse runs.
					default: strDataSourceNumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; break;
				}
			}
		}

		/// <summary>
		/// Shared by Parse for building one column's fragment and then the joined result. It is
		/// emptied before each of these uses.
		/// </summary>
		StringBuilder sb = new StringBuilder();

		/// <summary>
		/// Keywords are "=" plus a localized resource word, with fixed short forms. Parse compares
		/// them against the upper-cased condition, so a keyword matches only in its upper-case
		/// spelling.
		/// </summary>
		private string strStartsWithBereich = "=" + Evdania.Gui.Controls.Properties.Resources.FilterausdruckBereich;
		private string strStartsWithBereichShort = "=B";

		private string strStartsWithOhneBereich = "=" + Evdania.Gui.Controls.Properties.Resources.FilterausdruckOhneBereich;
		private string strStartsWithOhneBereichShort = "=O";

		private string strStartsWithListe = "=" + Evdania.Gui.Controls.Properties.Resources.FilterausdruckListe;
		private string strStartsWithListeShort = "=LI";

		private string strStartsWithWie = "=" + Evdania.Gui.Controls.Properties.Resources.FilterausdruckWie;

		private string strStartsWithLeer = "=" + Evdania.Gui.Controls.Properties.Resources.FilterausdruckLeer;

		private string strStartsWithStringListe = "=STRINGLISTE";


		#region klassen
		private enum WhereItemKind
		{
			Operator,
			Value,
			Logic
		}

		/// <summary>
		/// Condition first holds the raw user input. Once the input is parsed successfully,
		/// Condition is overwritten with the generated filter fragment.
		/// </summary>
		private class WhereItem
		{
			public WhereItem(Type t, string f, string b)
			{
				DataType = t;
				DataField = f;
				Condition = b;
				IsOK = false;
			}

			public string DataField { get; set; }
			public string Condition { get; set; }
			public bool IsOK { get; set; }
			public Type DataType { get; set; }
		}
		#endregion klassen


		/// <summary>
		/// Keyed by column index. The join at the end of Parse follows the dictionary's enumeration
		/// order, not ascending column index.
		/// </summary>
		Dictionary<int, WhereItem> whereItems = new Dictionary<int, WhereItem>();

		/// <summary>
		/// Globale logische Verknüpfung
		/// </summary>
		public GlobalLogicalOperatorKind GlobalLogicalOperator { get; set; }

		public void Clear()
		{
			whereItems.Clear();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index">SpaltenIndex</param>
		/// <param name="type">Daten Type der Spalte</param>
		/// <param name="feld">Feldname</param>
		/// <param name="bedingung">Bedingung</param>
		/// <returns></returns>
		public string Parse(int index, Type type, string feld, string bedingung, char delim = ';')
		{
			// An empty field name returns "" without updating or joining the stored items.
			if ( string.IsNullOrEmpty(feld) )
			{
				return "";
			}

			WhereItem whereItem;
			// An existing entry keeps the DataType it was created with; the type argument is only
			// used for a new index.
			if ( whereItems.ContainsKey(index) )
			{
				whereItem = whereItems[index];

				if ( !whereItem.DataField.Equals(feld) )
				{
					whereItem.DataField = feld;
				}
			}
			else
			{
				whereItem = whereItems[index] = new WhereItem(type, feld, bedingung);
			}


			whereItem.Condition = bedingung;
			// Reset first, so an input that fails to parse drops out of the result instead of
			// keeping its previous fragment.
			whereItems[index].IsOK = false;

			string strBedingung;
			if ( whereItem.DataType == typeof(string) )
			{
				// Spaces are kept for string columns because they are part of the like pattern, so
				// an all-space input is still treated as a condition.
				strBedingung = whereItem.Condition;		// für DataView
			}
			else
			{
				strBedingung = whereItem.Condition.Trim();
			}

			// An empty condition removes the column's entry, which clears its filter.
			if ( strBedingung.Length > 0 )
			{
				sb.Remove(0, sb.Length);

				// Numeric columns only. Types not listed here, such as decimal or DateTime, fall
				// through to the text branch below.
				if ( whereItem.DataType == typeof(double) || whereItem.DataType == typeof(double?) ||
					whereItem.DataType == typeof(int) || whereItem.DataType == typeof(int?) ||
					whereItem.DataType == typeof(short) || whereItem.DataType == typeof(short?) ||
					whereItem.DataType == typeof(long) || whereItem.DataType == typeof(long?) ||
					whereItem.DataType == typeof(Int16) || whereItem.DataType == typeof(Int16?) ||
					whereItem.DataType == typeof(Int32) || whereItem.DataType == typeof(Int32?) ||
					whereItem.DataType == typeof(Int64) || whereItem.DataType == typeof(Int64?) )
				{
					// Uses CurrentUICulture. Example with de-DE and a DOT source: "1.234,5" loses
					// the group separator to give "1234,5", then becomes "1234.5".
					var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
					strBedingung = strBedingung.Replace(culture.NumberFormat.NumberGroupSeparator, string.Empty);
					strBedingung = strBedingung.Replace(culture.NumberFormat.NumberDecimalSeparator, this.strDataSourceNumberDecimalSeparator);

					if ( strBedingung.ToUpper().StartsWith(strStartsWithListe) ||
						strBedingung.ToUpper().StartsWith(strStartsWithListeShort) )
					{
						strBedingung = strBedingung.ToUpper().Trim();
						// The list is only built when ")" is the last character. If there is no
						// "(", pos is -1 and the items start at the first character.
						int pos = strBedingung.IndexOf("(");
						if ( strBedingung.LastIndexOf(")") == strBedingung.Length - 1 )
						{
							bool first = true;
							// Entries are split on ';' and joined with ',' (or with delim if another
							// is given). Example: "=LI(1;2;3)" gives "Feld IN (1,2,3)".
							string[] items = strBedingung.Substring(pos + 1, strBedingung.Length - pos - 2).Split(new char[] { ';' });

							sb.Append(whereItem.DataField + " IN (");
							foreach ( string item in items )
							{
								if ( first )
								{
									first = false;
								}
								else
								{
									sb.Append(delim == ';' ? ',' : delim);
								}
								sb.Append(item);
							}
							sb.Append(")");
							whereItems[index].IsOK = true;
						}
					}
					else if ( strBedingung.ToUpper().StartsWith(strStartsWithBereich) ||
						strBedingung.ToUpper().StartsWith(strStartsWithBereichShort) )
					{
						// Example: "=B(10;20)" becomes ">=10;20)", then ">=10 and Feld<=20)", and
						// after ")" is removed gives "Feld>=10 and Feld<=20".
						strBedingung = strBedingung.ToUpper();
						strBedingung = strBedingung.Replace(strStartsWithBereich + "(", ">=");
						strBedingung = strBedingung.Replace(strStartsWithBereichShort + "(", ">=");
						strBedingung = strBedingung.Replace(";", " and " + whereItem.DataField + "<=");
						if ( strBedingung.EndsWith(")") )
						{
							strBedingung = strBedingung.Replace(")", "");
							sb.Append(whereItem.DataField + strBedingung);
							whereItems[index].IsOK = true;
						}
					}
					else if ( strBedingung.ToUpper().StartsWith(strStartsWithOhneBereich) ||
						strBedingung.ToUpper().StartsWith(strStartsWithOhneBereichShort) )
					{
						// Example: "=O(10;20)" becomes "<10;20)", then "<10 or Feld>20)". The
						// opening "(" added below pairs with the kept ")" to give "(Feld<10 or
						// Feld>20)".
						strBedingung = strBedingung.ToUpper();
						strBedingung = strBedingung.Replace(strStartsWithOhneBereich + "(", "<");
						strBedingung = strBedingung.Replace(strStartsWithOhneBereichShort + "(", "<");
						strBedingung = strBedingung.Replace(";", " or " + whereItem.DataField + ">");
						if ( strBedingung.EndsWith(")") )
						{
							sb.Append("(" + whereItem.DataField + strBedingung);
							whereItems[index].IsOK = true;
						}
					}
					else if ( strBedingung.ToUpper().Trim().StartsWith(strStartsWithLeer) )
					{
						strBedingung = string.Format("{0} is null", whereItem.DataField);
						sb.Append(strBedingung);
						whereItems[index].IsOK = true;
					}
					else if ( strBedingung.Length == 0 )
					{
						// Nothing left after removing separators; IsOK stays false.
					}
					else if ( strBedingung.Substring(0, 1).IndexOfAny(new char[] { '<', '>', '=' }) == -1 )
					{
						sb.Append(whereItem.DataField + " = " + strBedingung);
						whereItems[index].IsOK = true;
					}
					else
					{
						sb.Append(whereItem.DataField + " " + strBedingung);
						whereItems[index].IsOK = true;
					}
				}

				else if ( whereItem.DataType == typeof(bool) || whereItem.DataType.IsEnum )
				{
					// The untrimmed condition is used as written, with no quoting.
					sb.Append(whereItem.DataField + " = " + whereItem.Condition);
					whereItems[index].IsOK = true;
				}

				else
				{
					// Unlike the numeric list, the text is not upper-cased, so "=LI(a;B)" gives
					// "Feld IN ('a','B')" with the case kept.
					if ( strBedingung.ToUpper().Trim().StartsWith(strStartsWithListe) ||
						strBedingung.ToUpper().Trim().StartsWith(strStartsWithListeShort) )
					{
						strBedingung = strBedingung.Trim();
						int pos = strBedingung.IndexOf("(");
						if ( strBedingung.LastIndexOf(")") == strBedingung.Length - 1 )
						{
							bool first = true;
							string[] items = strBedingung.Substring(pos + 1, strBedingung.Length - pos - 2).Split(new char[] { ';' });

							sb.Append(whereItem.DataField + " IN (");
							foreach ( string item in items )
							{
								if ( first )
								{
									first = false;
								}
								else
								{
									sb.Append(delim == ';' ? ',' : delim);
								}
								// Each entry is quoted as written, with quotes inside an entry
								// doubled.
								sb.AppendFormat("'{0}'", item.Replace("'", "''"));
							}
							sb.Append(")");
							whereItems[index].IsOK = true;
						}
					}

					else if ( strBedingung.ToUpper().Trim().StartsWith(strStartsWithStringListe) )
					{
						strBedingung = strBedingung.Trim();
						int pos = strBedingung.IndexOf("(");
						if ( strBedingung.LastIndexOf(")") == strBedingung.Length - 1 )
						{
							bool first = true;
							string[] items = strBedingung.Substring(pos + 1, strBedingung.Length - pos - 2).Split(new char[] { ';' });

							sb.Append("(" + whereItem.DataField + " like ");
							foreach ( string item in items )
							{
								if ( first )
								{
									first = false;
								}
								else
								{
									sb.Append(" OR " + whereItem.DataField + " like ");
								}
								// Each entry becomes a prefix match, combined with OR. Example:
								// "=STRINGLISTE(ab;cd)" gives "(Feld like 'ab*' OR Feld like
								// 'cd*')"; quotes inside an entry are doubled.
								sb.AppendFormat("'{0}*'", item.Replace("'", "''"));
							}
							sb.Append(")");
							whereItems[index].IsOK = true;
						}
					}

					else if ( strBedingung.ToUpper().Trim().StartsWith(strStartsWithWie) )
					{
						// The whole input is upper-cased and quotes are doubled. The keyword
						// followed by exactly one space is then replaced by "Feld like '", and the
						// user writes any wildcards themselves.
						strBedingung = strBedingung.ToUpper().Trim().Replace("'", "''");
						strBedingung = strBedingung.Replace(strStartsWithWie + " ", whereItem.DataField + " like '");
						strBedingung = strBedingung + "'";
						sb.Append(strBedingung);
						whereItems[index].IsOK = true;
					}
					else if ( strBedingung.ToUpper().Trim().StartsWith(strStartsWithLeer) )
					{
						strBedingung = string.Format("{0} is null", whereItem.DataField);
						sb.Append(strBedingung);
						whereItems[index].IsOK = true;
					}
					else
					{
						// The fallback is a prefix match on the untrimmed input: "ab" gives "Feld
						// like 'ab*'".
						sb.Append(whereItem.DataField + " like '" + whereItem.Condition.Replace("'", "''") + "*'");
						whereItems[index].IsOK = true;
					}
				}

				// On the next call for this index, Condition is replaced from the new input at the
				// top, so a stored fragment is never parsed again.
				if ( whereItems[index].IsOK )
				{
					whereItems[index].Condition = sb.ToString();
				}
			}
			else
			{
				whereItems.Remove(index);
			}

			sb.Remove(0, sb.Length);
			// Fragments are joined with the enum name. For example, "A" and "B" with AND give "A
			// AND B"; items that are not OK are skipped.
			Dictionary<int, WhereItem>.Enumerator e = whereItems.GetEnumerator();
			while ( e.MoveNext() )
			{
				if ( e.Current.Value.IsOK )
				{
					if ( sb.Length > 0 )
					{
						sb.AppendFormat(" {0} ", GlobalLogicalOperator.ToString());
					}
					sb.Append(e.Current.Value.Condition);
				}
			}
			return sb.ToString();
		}


		/// <summary>
		/// Escape Literale für Verknüpfung mit allen like-Fragmenten
		/// </summary>
		/// <param name="valueWithoutWildcards"></param>
		/// <returns></returns>
		public string EscapeLikeValue(string valueWithoutWildcards)
		{
			// Brackets make wildcard and bracket characters literal, and quotes are doubled. For
			// example, "50%*" gives "50[%][*]".
			StringBuilder sb = new StringBuilder();
			for ( int i = 0; i < valueWithoutWildcards.Length; i++ )
			{
				char c = valueWithoutWildcards[i];
				if ( c == '*' || c == '%' || c == '[' || c == ']' )
					sb.Append("[").Append(c).Append("]");
				else if ( c == '\'' )
					sb.Append("''");
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		public enum GlobalLogicalOperatorKind
		{
			AND,
			OR
		}

		public enum NumberDecimalSeparator
		{
			DOT,
			COMMA,
			SYSTEM_DEPENDENT
		}

	}
}
