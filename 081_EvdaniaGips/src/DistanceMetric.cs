/*
 * Assigns an area to the pipe whose geometric midpoint lies nearest the area's point, provided
 * that distance does not exceed a limit fixed at construction. Midpoints are cached by pipe Id on
 * the first call that finds the cache empty; afterwards both overloads search only the cache and
 * ignore the pipes they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;

namespace Evdania.Gips
{
    internal class DistanceMetric : IAreaAssignmentMetric
    {
        #region Fields

        private readonly Dictionary<int, Point2d> _calculatedHaltungsMidPoints;
        /// <summary>
        /// Inclusive upper bound on the distance between the area's point and a pipe midpoint.
        /// </summary>
        private readonly double _assignWithinDistance;

        #endregion Fields


        public DistanceMetric(double assignWithinDistance)
        {
            _assignWithinDistance = assignWithinDistance;
            _calculatedHaltungsMidPoints = new Dictionary<int, Point2d>();
        }

        #region Methods

        private void BerechneHaltungsmittelpunkte(IEnumerable<RohrDO> haltungen)
        {
            foreach (RohrDO haltung in haltungen)
            {
                // Any exception for one pipe, including Add throwing on a duplicate Id, is logged
                // and that pipe is left out while the rest are still cached.
                try
                {
                    Point2d flaechenSchwerpunkt = haltung.GetGeometrischerMittelpunkt();
                    _calculatedHaltungsMidPoints.Add(haltung.Id, flaechenSchwerpunkt);
                }
                catch
                {
                    Logger.Log.Message(string.Format("Für die Haltung {0} konnte der Mittelpunkt nicht bestimmt werden.", haltung.Name));
                }
            }
        }

        public bool FindAssignmentPartner(IEnumerable<Point2d> flaechenVertices, RohrDO[] haltungen, out int shouldAssignToId)
        {
            Point2d flaechenSchwerpunkt = flaechenVertices.ToArray().BerechneSchwerpunkt();

            // Haltungsmittelpunkte nur einmal berechnen
            if (!_calculatedHaltungsMidPoints.Any())
            {
                BerechneHaltungsmittelpunkte(haltungen);
            }

            shouldAssignToId = -1;
            double shortestDistance = double.MaxValue;
            foreach (KeyValuePair<int, Point2d> haltungsMidPoint in _calculatedHaltungsMidPoints)
            {
                double distance = haltungsMidPoint.Value.GetDistanceTo(flaechenSchwerpunkt);
                // With a limit of 10 and midpoints at distances 12, 7 and 7, the 12 is rejected
                // and the first 7 met in dictionary order keeps the Id.
                if (distance <= _assignWithinDistance && distance < shortestDistance)
                {
                    shortestDistance = distance;
                    shouldAssignToId = haltungsMidPoint.Key;
                }
            }
            // True comes back even when nothing is within range; the Id is then -1.
            return true;
        }

        public bool FindAssignmentPartner(FlaecheDO flaeche, RohrDO[] haltungen, out int shouldAssignToId)
        {
            Point2d? flaechenSchwerpunkt;
            try
            {
                flaechenSchwerpunkt = flaeche.GetSchwerpunkt();
                // A null point is turned into an exception so it leaves through the same catch as
                // a failing GetSchwerpunkt, giving false and -1.
                if (!flaechenSchwerpunkt.HasValue) throw new Exception();
            }
            catch (Exception)
            {
                shouldAssignToId = -1;
                return false;
            }


            // Haltungsmittelpunkte nur einmal berechnen
            if (!_calculatedHaltungsMidPoints.Any())
            {
                BerechneHaltungsmittelpunkte(haltungen);
            }

            shouldAssignToId = -1;
            double shortestDistance = double.MaxValue;
            foreach (KeyValuePair<int, Point2d> haltungsMidPoint in _calculatedHaltungsMidPoints)
            {
                double distance = haltungsMidPoint.Value.GetDistanceTo(flaechenSchwerpunkt.Value);
                if (distance <= _assignWithinDistance && distance < shortestDistance)
                {
                    shortestDistance = distance;
                    shouldAssignToId = haltungsMidPoint.Key;
                }
            }
            return true;
        }

        #endregion
    }
}
