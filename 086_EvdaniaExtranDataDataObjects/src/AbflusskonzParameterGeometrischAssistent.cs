/*
 * Derives runoff-concentration parameters for a list of FlaecheDO objects from their geometry.
 * Calculate first copies the geometry of a linked Pauschalflaeche onto each Flaeche. It then
 * measures each Flaeche's minimum bounding rectangle and its distance to the linked target
 * geometry. It turns these into surface and channel flow times, and from those into storage
 * parameters. Geometry borrowed in the first step is removed again before Calculate returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Gis.Base;

namespace Evdania.Extran.Data.DataObjects
{
    public class AbflusskonzParameterGeometrischAssistent
    {
        /// <summary>
        /// Source of the PauschalflaecheDO list that Calculate fetches; it does not change it.
        /// </summary>
        private readonly EvdaniaSystem m_extranSystem;
        /// <summary>
        /// Flaechen that Calculate modifies in place; the same list instances are updated.
        /// </summary>
        private readonly List<FlaecheDO> m_flaechen;

        public AbflusskonzParameterGeometrischAssistent(EvdaniaSystem extranSystem, List<FlaecheDO> flaechen)
        {
            m_extranSystem = extranSystem;
            m_flaechen = flaechen;
        }

        /// <summary>
        /// Returns null when every Flaeche received values, and an empty list also gives null.
        /// Otherwise it returns a message with the updated and total counts, and Flaechen that were
        /// skipped keep their earlier values.
        /// </summary>
        public string Calculate(double flowVelocityOnSurface, double flowVelocityInPipe, double calibrationFactor)
        {
            var flaechenCounter = 0;

            // Taken before the first loop, so Flaechen that only gain geometry from a
            // Pauschalflaeche are also set back to null at the end.
            var flaechenWithoutGeometry = m_flaechen.Where(fl => fl.Geometry == null || fl.Geometry.IsEmpty).Cast<FlaecheDO>().ToList();

            // First step: Write pauschalflaechen geometry into subflaechen
            var pauschalflaechen = m_extranSystem.GetList<PauschalflaecheDO>();
            foreach (var flaeche in m_flaechen)
            {
                var pauschalSubFlaechen = flaeche.ListRefs.Where(re => re is PauschalSubFlaecheDO);
                if (pauschalSubFlaechen.Any())
                {
                    // Only the first PauschalSubFlaecheDO reference is used; any others are
                    // ignored.
                    var subFlaeche = pauschalSubFlaechen.ElementAt(0) as PauschalSubFlaecheDO;
                    if (subFlaeche.PauschalflaecheRef != null
                        && subFlaeche.PauschalflaecheRef.Geometry != null 
                        && !subFlaeche.PauschalflaecheRef.Geometry.IsEmpty)
                    {
                        flaeche.Geometry = subFlaeche.PauschalflaecheRef.Geometry;
                    }
                }
            }

            foreach (var flaeche in m_flaechen)
            {
                // Flaechen with no usable area are skipped and not counted.
                if (flaeche.Geometry == null || flaeche.Geometry.IsEmpty || flaeche.Geometry.Area <= 0)
                {
                    continue;
                }

                // Without any target reference there is no end point to measure a distance to.
                if (flaeche.HaltungRef == null && flaeche.RegenwasserbehandlungRef == null && flaeche.EinzelflaecheRef == null)
                {
                    continue;
                }

                double flaechenLengthSum = 0;
                double distance = 0;

                //1. Compute bounding rectangle of flaeche
                Polygon flaecheBoundingRectangle = MinimumBoundingRectangleConstructor.GetMinimumBoundingRectangle(flaeche.Geometry);
                // The sum of one long side and one short side approximates the longest surface
                // flow path. For example, a 40 by 20 rectangle gives 60.
                GetRectangleSideLengths(flaecheBoundingRectangle, out double length, out double width);
                flaechenLengthSum = width + length;

                //2. Get end geometry
                Geometry endGeometry = null;
                // Target priority is Haltung first, then Regenwasserbehandlung, then
                // Einzelflaeche.
                if (flaeche.HaltungRef != null)
                {
                    endGeometry = flaeche.HaltungRef.GetGeometry();
                }
                else if (flaeche.RegenwasserbehandlungRef != null)
                {
                    endGeometry = flaeche.RegenwasserbehandlungRef.GetGeometry();
                }
                else
                {
                    // Weg der Oberflächenentwässerung ist nicht Berücksichtigt, da der Einfluss sehr gering ist
                    endGeometry = flaeche.EinzelflaecheRef.GetGeometry();
                }

                if (endGeometry == null)
                {
                    continue;
                }

                //3. Calculate distance from the rectangle to endGeometry
                if (flaecheBoundingRectangle.Intersects(endGeometry))
                {
                    // Overlap means no channel flow time, so only the surface time remains.
                    distance = 0;
                }
                else if (flaeche.HaltungRef == null && flaeche.RegenwasserbehandlungRef == null && flaeche.EinzelflaecheRef != null)
                {
                    // This branch runs only when Einzelflaeche is the target. It measures to the
                    // centroid of that Einzelflaeche's own bounding rectangle, and uses its
                    // Geometry property rather than the GetGeometry result.
                    Polygon einzelflaecheRect = MinimumBoundingRectangleConstructor.GetMinimumBoundingRectangle(flaeche.EinzelflaecheRef.Geometry);
                    distance = GetShortestDistanceOfRectToRectCentroid(flaecheBoundingRectangle, einzelflaecheRect);
                }
                else
                {
                    distance = GetShortestDistanceOfRectanglePointToTarget(flaecheBoundingRectangle, endGeometry);
                }

                // 4. Calculate concentrated and spreaded flow
                double tSf1Seconds = flaechenLengthSum / flowVelocityOnSurface;
                // Worked example: a sum of 60 at a surface velocity of 0.5 gives 120 s, and a
                // distance of 30 at a pipe velocity of 1 gives 30 s.
                double tSf2Seconds = distance / flowVelocityInPipe;

                // The calibration factor scales both parts before they are combined, so with a
                // factor of 1 the total is 150 s.
                tSf1Seconds *= calibrationFactor;
                tSf2Seconds *= calibrationFactor;

                double tSfSeconds = tSf2Seconds + tSf1Seconds;

                flaeche.BerechnungSpeicherkonstante = EBerechnungSpeicherkonstante.TFliessweg;
                flaeche.AnzahlSpeicher = 3;
                // Three storages with a constant of a quarter of the total flow time in minutes.
                // Here 0.25 * 150 / 60 = 0.625, and the centroid travel time is 3 * 0.625 = 1.875.
                flaeche.Speicherkonstante = Math.Round(0.25 * tSfSeconds / 60, 3);
                flaeche.Schwerpunktlaufzeit = 3 * flaeche.Speicherkonstante;
                // With the example values, the surface time is 2 minutes and the channel time is
                // 0.5 minutes.
                flaeche.FliesszeitOberflaeche = Math.Round(tSf1Seconds / 60, 2);
                flaeche.LaengsteFliesszeitKanal = Math.Round(tSf2Seconds / 60, 2);

                flaechenCounter++;
            }

            // Restore all flaechen that had no geometry before the upcoming operations
            flaechenWithoutGeometry.ForEach(f => { f.Geometry = null; });

            // Counts fewer than the list size mean at least one Flaeche was skipped by one of the
            // continue branches.
            if (flaechenCounter < m_flaechen.Count)
            {
                return string.Format(Resources.FliesszeitGesetztFuerFlaechenMeldung, flaechenCounter, m_flaechen.Count);
            }

            return null;
        }

        /// <summary>
        /// Reads two adjacent sides from the first three ring vertices and swaps them so that
        /// length is always at least width.
        /// </summary>
        private void GetRectangleSideLengths(Polygon rectangleGeometry, out double length, out double width)
        {
            if (rectangleGeometry.ExteriorRing.NumPoints < 3)
            {
                throw new ArgumentException("Not enough points in rectangle");
            }

            length = GetDistanceBetweenTwoPoints(rectangleGeometry.ExteriorRing.GetPointN(0), rectangleGeometry.ExteriorRing.GetPointN(1));
            width = GetDistanceBetweenTwoPoints(rectangleGeometry.ExteriorRing.GetPointN(1), rectangleGeometry.ExteriorRing.GetPointN(2));

            if (width > length)
            {
                double temp = width;
                width = length;
                length = temp;
            }
        }

        /// <summary>
        /// Plain Euclidean distance in the X/Y plane; any Z value is ignored.
        /// </summary>
        private double GetDistanceBetweenTwoPoints(Point point1, Point point2)
        {
            double deltaX = point1.X - point2.X;
            double deltaY = point1.Y - point2.Y;
            return Math.Sqrt(Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2));
        }

        /// <summary>
        /// Returns the smallest distance from any vertex of startRect to the centroid of
        /// targetRect. The closing ring vertex repeats the first one, so it does not change the
        /// minimum.
        /// </summary>
        private double GetShortestDistanceOfRectToRectCentroid(Polygon startRect, Polygon targetRect)
        {
            if (startRect.NumPoints < 4 || targetRect.NumPoints < 4)
            {
                throw new ArgumentException("Zu wenig Punkte für einn Rechteck");
            }
            Point targetRectCentroid =  targetRect.Centroid;

            // Starts at MaxValue so that the first vertex always replaces it.
            double shortestDistance = double.MaxValue;
            LineString startRectLineString = startRect.ExteriorRing;
            for (int i = 0; i < startRectLineString.NumPoints; i++)
            {
                double curDist = GetDistanceBetweenTwoPoints(startRectLineString.GetPointN(i), targetRectCentroid);
                shortestDistance = Math.Min(shortestDistance, curDist);
            }

            return shortestDistance;
        }

        /// <summary>
        /// Returns the smallest distance from a rectangle vertex to the target. Distances are
        /// measured from vertices only, not from points along the rectangle's edges.
        /// </summary>
        private double GetShortestDistanceOfRectanglePointToTarget(Polygon rectangleGeometry, Geometry targetGeometry)
        {
            LineSegment lineSegment = null;
            Point point = null;
            // A LineString target is reduced to a straight segment between its first and last
            // points, so intermediate vertices are ignored.
            if (targetGeometry as LineString != null)
            {
                var p1 = (targetGeometry as LineString).GetPointN(0);
                var p2 = (targetGeometry as LineString).GetPointN(targetGeometry.NumPoints - 1);
                lineSegment = new LineSegment(p1.X, p1.Y, p2.X, p2.Y);
            }
            else
            {
                // Any target that is not a LineString must be a Point, because any other geometry
                // type makes this cast throw InvalidCastException.
                point = (Point)targetGeometry;
            }

            var startRect = rectangleGeometry.ExteriorRing;
            if (startRect.NumPoints < 4)
            {
                throw new ArgumentException(string.Format("rectangle must have at least 4 points"));
            }

            double shortestDistance = double.MaxValue;

            for (int i = 0; i < startRect.NumPoints; i++)
            {
                Point target = point;
                if (lineSegment != null)
                {
                    // For each vertex, the target is the nearest point on the segment, not a fixed
                    // end point.
                    var closestPoint = lineSegment.ClosestPoint(startRect.GetCoordinateN(i));
                    target = GeometryUtils.CreatePoint(closestPoint.X, closestPoint.Y);
                }
                var distance = GetDistanceBetweenTwoPoints(startRect.GetPointN(i), target);
                if (distance < shortestDistance)
                {
                    shortestDistance = distance;
                }
            }
            // With the MaxValue start, a ring of at least four points always yields a real
            // distance.
            return shortestDistance;
        }
    }
}
