/*
 * Orders time-series entries, each a timestamp with a value, by timestamp alone for use in
 * standard sorting.
 */
using System;
using System.Collections.Generic;

namespace Evdania.Extran.Data.DataObjects
{
    public class TimePointComparer : IComparer<KeyValuePair<DateTime, double>>
    {
        /// <summary>
        /// Values are ignored, so entries with equal timestamps compare as equal.
        /// </summary>
        public int Compare(KeyValuePair<DateTime, double> a, KeyValuePair<DateTime, double> b)
        {
            return a.Key.CompareTo(b.Key);
        }

        public static TimePointComparer Instance
        {
            get
            {
                // Each read returns a new comparer; it holds no state, so any instance gives the
                // same results.
                return new TimePointComparer();
            }
        }
    }
}
