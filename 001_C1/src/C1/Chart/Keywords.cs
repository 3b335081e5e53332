using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace C1.Chart
{
	/// <summary>
	/// Defines key words for replacement in chart elements.
	/// The replacement key word is a name surrounded with the {} braces.
	/// You can use the following keywords:
	/// - {name} - the name of the point;
	/// - {value} - the value of the point;
	/// - {x} - the x-coordinate of the point;
	/// - {y} - the y-coordinate of the point;
	/// - {p} - the percent of the point with respect to the total sum, for pie and sunburst charts only;
	/// - {P} - the percent of the point with respect to the parent sum, for sunburst charts only;
	/// - {seriesName} - the name of the series; can be used with x, y, value keywords;
	/// - {pointIndex} - the zero-based index of the point within the series; can be used inside the series;
	/// - {item} - the data item.
	/// - {columnName} - the data column name; can be used inside the series with bound data.
	/// Custom format is allowed inside the braces: "{name:format}", for example,
	/// {value:0.####} might be replaced with the value "123.46".
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class Keywords
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Keywords"/> class.
		/// </summary>
		/// <param name="ht">The source hit-test information.</param>
		public Keywords(HitTestInfo ht)
		{
			// The constructor stores the hit values up front so that Replace1 can use them as a
			// fallback for names its switch does not handle.
			_dict = new Dictionary<string, object>();
			_hit = ht;
			if (ht.Series != null)
			{
				this["seriesName"] = ht.Series.Name;
				this["x"] = ht.X;
				// "value" and "y" are set to the same Y, so either placeholder gives the same
				// result.
				this["y"] = this["value"] = ht.Y;
				this["dataX"] = ht.XValue;
				this["dataY"] = ht.YValue;
			}
			else
			{
				this["value"] = ht.Y;
			}

			if (ht.PointIndex >= 0)
			{
				this["pointIndex"] = ht.PointIndex;
			}
		}

		private Dictionary<string, object> _dict;
		private HitTestInfo _hit;	

		[System.Runtime.CompilerServices.IndexerName("Indexer")]
		internal object this[string name]
		{
			get
			{
				// The getter throws KeyNotFoundException for a name that was never set; Replace1
				// uses TryGetValue instead so that it does not throw.
				return _dict[name];
			}
			set
			{
				_dict[name] = value;
			}
		}

		/// <summary>
		/// Resolves one placeholder in three steps: the switch, then the stored dictionary, then a
		/// member of the data item. An unresolved name becomes an empty string, not the original
		/// "{name}" text.
		/// </summary>
		string Replace1(string name, string format)
		{
			string result = "";
			object val = null;
			switch (name)
			{
				case "x":
					// Without a format, the already formatted label is used; with a format, the
					// raw X is used so that the format string can apply to a number.
					val = string.IsNullOrEmpty(format) ? _hit.XLabel : _hit.X;
					break;
				case "value":
				case "y":
					val = string.IsNullOrEmpty(format) ? _hit.YLabel : _hit.Y;
					break;
				case "seriesName":
					if (_hit.Series != null)
					{
						val = _hit.Series.Name;
					}
					break;
				case "pointIndex":
					if (_hit.PointIndex >= 0)
					{
						val = _hit.PointIndex;
					}
					break;
				case "name":
					var pnames = _hit.ChartSource as IPieChart;
					if (pnames != null)
					{
						var names = pnames.GetNames();
						if (names != null && _hit.PointIndex >= 0 && _hit.PointIndex < names.Length)
						{
							val = names[_hit.PointIndex];
						}
					}
					else
					{
						val = string.IsNullOrEmpty(format) ? _hit.XLabel : _hit.X;
					}
					break;
				case "p":
					{
						var mpchart = RenderUtils.AsMultiPie(_hit.ChartSource);
						if (mpchart != null && mpchart.NGroups > 1)
						{
							var v = mpchart.GetValues(_hit.GroupIndex);
							var sum = DataUtils.GetAbsSum(v);
							// This checks both bounds of PointIndex before indexing the values.
							if (_hit.PointIndex >= 0 && _hit.PointIndex < v.Length && sum != 0)
							{
								// For example, values 10, 30 and -60 give an absolute sum of 100,
								// so the point with 30 gives 30.
								val = 100 * v[_hit.PointIndex] / sum;
							}
						}
						else if (_hit.ChartSource is ISunburst)
						{
							var item = (_hit.ChartSource as ISunburst).GetTreeItem(_hit.PointIndex);
							if (item != null)
							{
								var sum = (_hit.ChartSource as IPieChart).GetSum();
								if (sum != 0)
								{
									val = 100 * item.Value / sum;
								}
							}
						}
						else if (_hit.ChartSource is IPieChart)
						{
							var v = (_hit.ChartSource as IPieChart).GetValues();
							var sum = (_hit.ChartSource as IPieChart).GetSum();
							if (_hit.PointIndex >= 0 && _hit.PointIndex < v.Length && sum != 0)
							{
								val = 100 * v[_hit.PointIndex] / sum;
							}
						}
					}
					break;
				case "P":
					{
						if (_hit.ChartSource is ISunburst)
						{
							var item = (_hit.ChartSource as ISunburst).GetTreeItem(_hit.PointIndex);
							if (item != null)
							{
								if (item.ParentItem == null)
								{
									var sum = (_hit.ChartSource as IPieChart).GetSum();
									if (sum != 0)
									{
										val = 100 * item.Value / sum;
									}
								}
								else
								{
									// Percent relative to the siblings' total. For example,
									// sibling values 20 and 60 give 25 for the item with 20.
									var parentSum = item.ParentItem.Items.Sum(i => i.Value);
									if (parentSum != 0)
									{
										val = 100 * item.Value / parentSum;
									}
								}
							}
						}
					}
					break;
				case "item":
					val = _hit.Item;
					break;
			}

			// A null from the switch, whether from an unknown name or an unmet condition, falls
			// through to the stored values.
			if (val == null)
			{
				_dict.TryGetValue(name, out val);
			}

			if (val == null)
			{
				var item = _hit.Item;
				if (item != null)
				{
					val = DataUtils.GetValue(item, name);
				}
			}

			if (val != null)
			{
				// The format is placed inside a composite format item, so "{value:0.##}" becomes
				// string.Format("{0:0.##}", val).
				result = string.IsNullOrEmpty(format) ? val.ToString() : string.Format("{0:" + format + "}", val);
			}

			return result;
		}

		/// <summary>
		/// Replace keywords in a string with a values.
		/// </summary>
		/// <param name="s">The string to process.</param>
		/// <returns>The string with the replaced keywords.</returns>
		public string Replace(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}

			// The lazy groups stop at the first '}' or ':'. Group 1 is the name and group 3 is the
			// format, which is empty when there is no colon.
			var re = new Regex(@"\{(.*?)(:(.*?))?\}");
			return re.Replace(s, m => Replace1(m.Groups[1].Value, m.Groups[3].Value));
		}
	}
}
