/*
 * Reads one named member from each item of a bound data source and returns the results as arrays
 * of numbers, strings or objects, or infers a value kind from the first non-null value.
 * GetCollection turns the source into an IEnumerable, and every other data method goes through it
 * before fetching per-item values with DataUtils.GetValue and the binding name. Null items keep
 * their slot as NaN or null, so output arrays stay aligned with the source order. GetBinding picks
 * a per-dimension binding name out of a comma-separated list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Chart
{
	/// <summary>
	/// Container for internal values that are used to support multiple platforms.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class BindingUtils
	{
		/// <summary>
		/// Gets value.
		/// </summary>
		/// <param name="dataSource">dataSource.</param>
		/// <returns>Return value.</returns>
		public static IEnumerable GetCollection(object dataSource)
		{
			// A direct IEnumerable is used first and IListSource is only the fallback; any other
			// source, including null, yields null, which every caller treats as no data.
			IEnumerable coll = dataSource as IEnumerable;
			if (coll == null)
			{
				IListSource listSource = dataSource as IListSource;
				if (listSource != null)
				{
					coll = listSource.GetList();
				}
			}

			return coll;
		}

		/// <summary>
		/// Gets dataType.
		/// </summary>
		/// <param name="dataSource">dataSource.</param>
		/// <param name="binding">binding.</param>
		/// <returns>Return dataType.</returns>
		public static DataType GetDataType(object dataSource, string binding)
		{
			// Only the first non-null value decides: a DateTime gives Date, and any other type, an
			// empty source or an empty binding leaves Number.
			DataType type = DataType.Number;
			IEnumerable coll = GetCollection(dataSource);
			if (coll != null && !string.IsNullOrEmpty(binding))
			{
				foreach (object item in coll)
				{
					object val = DataUtils.GetValue(item, binding);
					if (val != null)
					{
						if (val.GetType() == typeof(DateTime))
						{
							type = DataType.Date;
							break;
						}

						break;
					}
				}
			}

			return type;
		}

		/// <summary>
		/// Gets dataValueType.
		/// </summary>
		/// <param name="dataSource">dataSource.</param>
		/// <param name="binding">binding.</param>
		/// <returns>Return dataValueType.</returns>
		public static DataValueType GetDataValueType(object dataSource, string binding)
		{
			DataValueType type = DataValueType.Number;
			IEnumerable coll = GetCollection(dataSource);
			if (coll != null && !string.IsNullOrEmpty(binding))
			{
				foreach (object item in coll)
				{
					// Null items are skipped, so the first non-null value from a non-null item
					// decides: DateTime gives Date, string gives String, and anything else, or no
					// value at all, gives Number.
					if (item != null)
					{
						object val = DataUtils.GetValue(item, binding);
						if (val != null)
						{
							if (val.GetType() == typeof(DateTime))
							{
								type = DataValueType.Date;
								break;
							}
							else if (val.GetType() == typeof(string))
							{
								type = DataValueType.String;
								break;
							}

							break;
						}
					}
				}
			}

			return type;
		}

		/// <summary>
		/// Gets binding.
		/// </summary>
		/// <param name="dim">dim.</param>
		/// <param name="binding">binding.</param>
		/// <param name="bindingX">bindingX.</param>
		/// <returns>Return binding.</returns>
		public static string GetBinding(int dim, string binding, string bindingX)
		{
			// Dimension 1 maps to the separate X binding. Other dimensions index the comma list,
			// shifted down by one above 1, so for "a,b,c" dim 0 gives "a", dim 2 gives "b" and dim
			// 3 gives "c".
			if (dim == 1)
			{
				return bindingX;
			}

			string[] bindings = binding?.Split(new char[] { ',' });
			if (dim > 1)
			{
				dim--;
			}

			// A null binding makes this lifted comparison false, and an index past the end of the
			// list also falls through to null.
			if (dim < bindings?.Length)
			{
				return bindings[dim];
			}

			return null;
		}

		/// <summary>
		/// Gets values.
		/// </summary>
		/// <param name="dataSource">dataSource.</param>
		/// <param name="binding">binding.</param>
		/// <returns>Return values.</returns>
		public static double[] GetValues(object dataSource, string binding)
		{
			var res = new List<double>();
			IEnumerable coll = GetCollection(dataSource);
			// Set once at least one converted value is a real number, so an all-NaN result can be
			// told apart from a usable one.
			bool anyVal = false;
			if (coll != null && !string.IsNullOrEmpty(binding))
			{
				foreach (object item in coll)
				{
					if (item == null)
					{
						res.Add(double.NaN);
					}
					else
					{
						double val = DataUtils.ToDouble(DataUtils.GetValue(item, binding));
						if (!anyVal && !double.IsNaN(val))
						{
							anyVal = true;
						}

						res.Add(val);
					}
				}
			}

			// An empty result, or one made only of NaN, returns null rather than an array; for
			// example two null items give [NaN, NaN], which becomes null.
			return res.Count > 0 && anyVal ? res.ToArray() : null;
		}

		/// <summary>
		/// Gets names.
		/// </summary>
		/// <param name="dataSource">dataSource.</param>
		/// <param name="binding">binding.</param>
		/// <returns>Return names.</returns>
		public static string[] GetNames(object dataSource, string binding)
		{
			var res = new List<string>();
			IEnumerable coll = GetCollection(dataSource);
			if (coll != null && !string.IsNullOrEmpty(binding))
			{
				foreach (object item in coll)
				{
					if (item == null)
					{
						res.Add(null);
					}
					else
					{
						object val = DataUtils.GetValue(item, binding);
						// Missing values stay null and present ones are stored as their ToString
						// text.
						res.Add(val != null ? val.ToString() : null);
					}
				}
			}

			// Unlike GetValues, an array holding only nulls is still returned; only an empty
			// result gives null.
			return res.Count > 0 ? res.ToArray() : null;
		}

		/// <summary>
		/// Gets objects.
		/// </summary>
		/// <param name="dataSource">dataSource.</param>
		/// <param name="binding">binding.</param>
		/// <returns>Return objects.</returns>
		public static object[] GetObjects(object dataSource, string binding)
		{
			var res = new List<object>();
			IEnumerable coll = GetCollection(dataSource);
			if (coll != null && !string.IsNullOrEmpty(binding))
			{
				foreach (object item in coll)
				{
					if (item == null)
					{
						res.Add(null);
					}
					else
					{
						object val = DataUtils.GetValue(item, binding);
						// Values are stored exactly as GetValue returns them, with no conversion.
						res.Add(val);
					}
				}
			}

			return res.Count > 0 ? res.ToArray() : null;
		}
	}
}
