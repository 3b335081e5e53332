/*
 * Appends a point unless it equals the last point by X and Y, dropping consecutive duplicates. It
 * returns the added point, or default when skipped.
 */
using System.Collections.Generic;
using Thiessen.CommonCore;

namespace Thiessen.Core.Shared
{
    internal class SortedPointsList<T> : List<T> where T : Vector
    {
        public T AddSorted(T newPoint)
        {
            if (Count == 0 || (this[Count - 1].X != newPoint.X || this[Count - 1].Y != newPoint.Y))
            {
                Add(newPoint);
                return newPoint;
            }

            return default(T);
        }
    }
}
