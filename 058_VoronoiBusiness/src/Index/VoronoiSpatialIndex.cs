using System;
using System.Collections.Generic;
using System.Linq;
using Voronoi.Domain;

namespace Voronoi.Business.Index
{
    /// <summary>
    /// Grid of square cells; each geometry is filed under every cell its extent touches. A
    /// geometry that spans more than MAX_CELLS cells is kept aside and returned for every query.
    /// </summary>
    internal class VoronoiSpatialIndex<T> where T : IVoronoiExtentProvider
    {
        private const long MAX_CELLS = 4096;

        private readonly double _cellSize;
        private readonly Dictionary<(long, long), List<T>> _cells = new Dictionary<(long, long), List<T>>();
        private readonly List<T> _large = new List<T>();

        public VoronoiSpatialIndex(double cellSize)
        {
            if (cellSize <= double.Epsilon)
            {
                throw new ArgumentOutOfRangeException(nameof(cellSize));
            }
            _cellSize = cellSize;
        }

        public void AddGeometry(T geometry)
        {
            var (minX, minY, maxX, maxY) = CellRange(geometry.Extent);
            if ((maxX - minX + 1) * (maxY - minY + 1) > MAX_CELLS)
            {
                _large.Add(geometry);
                return;
            }
            for (var x = minX; x <= maxX; x++)
            {
                for (var y = minY; y <= maxY; y++)
                {
                    if (!_cells.TryGetValue((x, y), out var list))
                    {
                        _cells[(x, y)] = list = new List<T>();
                    }
                    list.Add(geometry);
                }
            }
        }

        /// <summary>
        /// Geometries whose cells meet the extent's cells; each is returned once.
        /// </summary>
        public IEnumerable<T> GetPotentiallyIntersectingGeometries(VoronoiExtent extent)
        {
            var (minX, minY, maxX, maxY) = CellRange(extent);
            var result = new HashSet<T>(_large);
            if ((maxX - minX + 1) * (maxY - minY + 1) > MAX_CELLS)
            {
                result.UnionWith(_cells.Where(c => c.Key.Item1 >= minX && c.Key.Item1 <= maxX &&
                                                   c.Key.Item2 >= minY && c.Key.Item2 <= maxY)
                                       .SelectMany(c => c.Value));
                return result;
            }
            for (var x = minX; x <= maxX; x++)
            {
                for (var y = minY; y <= maxY; y++)
                {
                    if (_cells.TryGetValue((x, y), out var list))
                    {
                        result.UnionWith(list);
                    }
                }
            }
            return result;
        }

        private (long, long, long, long) CellRange(VoronoiExtent extent)
        {
            return ((long)Math.Floor(extent.MinPoint.X / _cellSize), (long)Math.Floor(extent.MinPoint.Y / _cellSize),
                    (long)Math.Floor(extent.MaxPoint.X / _cellSize), (long)Math.Floor(extent.MaxPoint.Y / _cellSize));
        }
    }
}
