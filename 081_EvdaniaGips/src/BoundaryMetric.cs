/*
 * Picks the pipe an area belongs to: the area's point must lie inside a circle around a pipe's
 * geometric midpoint, and among such pipes the nearest midpoint wins. Both overloads share one
 * cache of circles keyed by pipe Id, filled on the first call that finds it empty and disposed by
 * the finalizer.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    internal class BoundaryMetric:IAreaAssignmentMetric
    {
        /// <summary>
        /// Pipe Id to a circle centred on the pipe's midpoint with radius half its length; a
        /// duplicate Id makes Add throw while filling it.
        /// </summary>
        private Dictionary<int, CircularArc2d> _preCalculatedBoundaries;

        public BoundaryMetric()
        {
            _preCalculatedBoundaries = new Dictionary<int, CircularArc2d>();
        }

        ~BoundaryMetric()
        {
            foreach (KeyValuePair<int, CircularArc2d> preCalculatedBoundary in _preCalculatedBoundaries)
            {
                preCalculatedBoundary.Value.Dispose();
            }
        }

        private void PreCalculateHaltungsBoundaries(IEnumerable<RohrDO> haltungen)
        {
            foreach (RohrDO haltung in haltungen)
            {
                Point2d rohrMittelPoint = haltung.GetGeometrischerMittelpunkt();
                // A pipe of length 10 gets radius 5, so a point counts as near it only within 5
                // units of its midpoint.
                double radius = haltung.Laenge / 2.0;
                CircularArc2d arc = new CircularArc2d(rohrMittelPoint, radius);
                _preCalculatedBoundaries.Add(haltung.Id,arc);
            }
        }

        public bool FindAssignmentPartner(IEnumerable<Point2d> flaechenVertices, RohrDO[] haltungen, out int shouldAssignToId)
        {
            // Only the pipes passed on the first call with a non-empty array are cached; any later
            // pipe whose Id was not among them makes the indexer below throw KeyNotFoundException.
            if (_preCalculatedBoundaries == null || _preCalculatedBoundaries.Count == 0)
            {
                PreCalculateHaltungsBoundaries(haltungen);
            }

            double shortestDistance = double.MaxValue;

            Point2d schweprunkt = flaechenVertices.ToArray().BerechneSchwerpunkt();
            shouldAssignToId = -1;
            foreach (RohrDO r in haltungen)
            {
                var circularArc2D = _preCalculatedBoundaries[r.Id];

                // Schleife auch berücksichtigen, wenn die größte Fläche auf dem Knoten liegt
                if (!circularArc2D.IsInside(schweprunkt)) continue;

                double currentDistanceToHaltungsMid = r.GetGeometrischerMittelpunkt().GetDistanceTo(schweprunkt);
                // On equal distance the earlier pipe in the array stays; a point 3 from a
                // length-10 pipe's midpoint and 1 from a length-4 pipe's midpoint goes to the
                // second, since both circles hold it.
                if (currentDistanceToHaltungsMid >= shortestDistance) continue;

                shortestDistance = currentDistanceToHaltungsMid;
                shouldAssignToId = r.Id;
            }
            return shouldAssignToId != -1;
        }

        public bool FindAssignmentPartner(FlaecheDO flaeche, RohrDO[] haltungen, out int shouldAssignToId)
        {
            if (_preCalculatedBoundaries == null || _preCalculatedBoundaries.Count == 0)
            {
                PreCalculateHaltungsBoundaries(haltungen);
            }

            double shortestDistance = double.MaxValue;

            Point2d? schwerpunkt = flaeche.GetSchwerpunkt();

            shouldAssignToId = -1;

            // An area without a point yields false with Id -1 before any circle is tested.
            if (!schwerpunkt.HasValue)
            {
                return false;
            }
            
            foreach (RohrDO r in haltungen)
            {
                var circularArc2D = _preCalculatedBoundaries[r.Id];

                // Schleife auch berücksichtigen, wenn die größte Fläche auf dem Knoten liegt
                if (!circularArc2D.IsInside(schwerpunkt.Value)) continue;

                double currentDistanceToHaltungsMid = r.GetGeometrischerMittelpunkt().GetDistanceTo(schwerpunkt.Value);
                if (currentDistanceToHaltungsMid >= shortestDistance) continue;

                shortestDistance = currentDistanceToHaltungsMid;
                shouldAssignToId = r.Id;
            }
            return shouldAssignToId != -1;
        }
    }
}
