/*
 * Finds each pair of added objects whose points lie within a fixed distance of each other. Each
 * point is kept both as a square in a quadtree, for fast candidate lookup, and in a dictionary
 * holding its exact coordinates. GetSurroundings walks the dictionary and queries the tree around
 * every point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Geometries;
using NetTopologySuite.Index.Quadtree;

namespace Evdania.Gis.Algorithms
{
    public class FindSurrounding<T>
    {
        private Quadtree<T> qt;
        private double distance;

        private Dictionary<T, (double, double)> objectToPos;

        public FindSurrounding(double d)
        {
            qt = new Quadtree<T>();
            distance = d;
            objectToPos = new Dictionary<T, (double, double)>();
        }


        public void Add(double x, double y, T o)
        {
            qt.Insert(toEnvelope(x, y), o);
            // An object can be added only once, because Dictionary.Add throws on a repeated key.
            objectToPos.Add(o, (x, y));
        }

        private List<T> Surrounding(double x, double y)
        {
            var qresult = qt.Query(toEnvelope(x, y));
            var result = new List<T>();

            foreach (var o in qresult)
            {
                var p1 = toEnvelope(x, y).Centre;
                var (o2x, o2y) = objectToPos[o];
                var p2 = toEnvelope(o2x, o2y).Centre;

                // Envelope centres are the original points. The quadtree may return candidates
                // outside the square, so this exact test decides; with d=5, (0,0) and (3,4) are
                // exactly 5 apart and match.
                if (p1.Distance(p2) <= distance)
                {
                    result.Add(o);
                }
            }
            return result;
        }

        private List<T> Surrounding((double, double) value)
        {
            return Surrounding(value.Item1, value.Item2);
        }

        public List<(T, T)> GetSurroundings()
        {
            var res = new List<(T, T)>();
            var unique = new HashSet<T>();
            foreach (var kvp in objectToPos)
            {
                foreach (var o in Surrounding(kvp.Value))
                {
                    // Objects whose own walk already ran are skipped, so a pair found from both
                    // ends is reported only once.
                    if (!unique.Contains(o))
                    {
                        if (!EqualityComparer<T>.Default.Equals(kvp.Key, o))
                        {
                            res.Add((kvp.Key, o));
                        }
                    }
                }
                unique.Add(kvp.Key);
            }

            return res;
        }


        private Envelope toEnvelope(double x, double y)
        {
            // Two squares of side distance overlap when both axis gaps are at most distance, which
            // covers every point within the circle.
            return new Envelope(x-distance/2, x+distance/2, y-distance/2, y+distance/2);
        }
    }
}
