// Written for the build from its caller (Hoehenmodell; the class was in no part): a spatial index of elements
// by their bounding boxes over an area, handed on to NetTopologySuite's quadtree.
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Index.Quadtree;

namespace Evdania.Gips
{
    internal class GipsQuadtree<T> where T : IHasBoundingBox
    {
        private readonly GipsAaBb _bounds;
        private readonly Quadtree<T> _index = new Quadtree<T>();

        /// <param name="level">Depth of this node, 0 for the root (the index below is one tree).</param>
        /// <param name="bounds">The area covered: a query outside it finds nothing.</param>
        public GipsQuadtree(int level, GipsAaBb bounds)
        {
            Level = level;
            _bounds = bounds;
        }

        public int Level { get; }

        public void Insert(T item)
        {
            _index.Insert(ToEnvelope(item.GetAaBb()), item);
        }

        /// <summary>
        /// Adds to returnObjects (a new list when null) the elements whose bounding box meets that of item,
        /// and returns the list.
        /// </summary>
        public List<T> Retrieve(List<T> returnObjects, IHasBoundingBox item)
        {
            var result = returnObjects ?? new List<T>();
            var box = item.GetAaBb();
            if (_bounds.Intersects(box))
                result.AddRange(_index.Query(ToEnvelope(box)).Where(e => e.GetAaBb().Intersects(box)));
            return result;
        }

        private static Envelope ToEnvelope(GipsAaBb box)
        {
            return new Envelope(box.MinX, box.MaxX, box.MinY, box.MaxY);
        }
    }
}
