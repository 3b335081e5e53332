// Written from its callers: the chart core's data helpers (value checks, bound-value reading,
// conversions), which no part holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class DataUtils
    {
        public static bool IsValid(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        public static bool IsValid(double x, double y)
        {
            return IsValid(x) && IsValid(y);
        }

        /// <summary>
        /// Reads a bound value from an item; the binding may be a dotted property path. Items
        /// that describe their own properties (data rows) are read through their descriptors.
        /// </summary>
        public static object GetValue(object item, string binding)
        {
            if (item == null || string.IsNullOrEmpty(binding))
                return null;
            object value = item;
            foreach (string name in binding.Split('.'))
            {
                if (value == null)
                    return null;
                var prop = TypeDescriptor.GetProperties(value).Find(name.Trim(), true);
                if (prop == null)
                    return null;
                value = prop.GetValue(value);
            }
            return value;
        }

        public static double ToDouble(object value)
        {
            if (value == null || value is DBNull)
                return double.NaN;
            if (value is DateTime)
                return ToOADate((DateTime)value);
            if (value is double)
                return (double)value;
            if (value is string)
            {
                double d;
                return double.TryParse((string)value, NumberStyles.Any, CultureInfo.CurrentCulture, out d) ? d : double.NaN;
            }
            try
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return double.NaN;
            }
        }

        public static bool IsDateType(Type type)
        {
            type = type == null ? null : Nullable.GetUnderlyingType(type) ?? type;
            return type == typeof(DateTime) || type == typeof(DateTimeOffset);
        }

        public static double ToOADate(DateTime date)
        {
            return date.ToOADate();
        }

        public static DateTime FromOADate(double value)
        {
            return DateTime.FromOADate(value);
        }

        public static double GetAbsSum(double[] values)
        {
            double sum = 0;
            if (values != null)
                foreach (double v in values)
                    if (IsValid(v))
                        sum += Math.Abs(v);
            return sum;
        }

        /// <summary>
        /// The bounds of a series' valid (x, y) values, x from dimension 1 or the index; Empty
        /// when it has none.
        /// </summary>
        public static _Rect GetDataRect(ISeries series)
        {
            double[] ys = series.GetValues(0), xs = series.GetValues(1);
            if (ys == null)
                return _Rect.Empty;
            double minX = double.NaN, maxX = double.NaN, minY = double.NaN, maxY = double.NaN;
            for (int i = 0; i < ys.Length; i++)
            {
                double x = xs != null ? (i < xs.Length ? xs[i] : double.NaN) : i, y = ys[i];
                if (!IsValid(x, y))
                    continue;
                if (double.IsNaN(minX) || x < minX) minX = x;
                if (double.IsNaN(maxX) || x > maxX) maxX = x;
                if (double.IsNaN(minY) || y < minY) minY = y;
                if (double.IsNaN(maxY) || y > maxY) maxY = y;
            }
            return double.IsNaN(minX) ? _Rect.Empty : new _Rect(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// The bound x values of the data source's items; null without a source or x binding.
        /// </summary>
        public static List<object> GetXItems(IChart chart, object dataSource, string bindingX)
        {
            if (dataSource == null || string.IsNullOrEmpty(bindingX))
                return null;
            var src = dataSource is IListSource ? ((IListSource)dataSource).GetList() : dataSource as IEnumerable;
            if (src == null)
                return null;
            var list = new List<object>();
            foreach (var item in src)
                list.Add(GetValue(item, bindingX));
            return list;
        }

        public static string[] SplitBindings(string bindings)
        {
            if (string.IsNullOrEmpty(bindings))
                return new string[0];
            string[] parts = bindings.Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = parts[i].Trim();
            return parts;
        }
    }
}
