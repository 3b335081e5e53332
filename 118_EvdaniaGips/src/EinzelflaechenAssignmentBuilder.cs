using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.IO;
using Teigha.Geometry;

namespace Evdania.Gips
{
    /// <summary>
    /// Finds the nearest pipe midpoint within a fixed distance of an area's centroid. Returns the
    /// pipe Id, or -1.
    /// </summary>
    internal class EinzelflaechenAssignmentBuilder
    {
        private readonly Dictionary<int, Point2d> _calculatedHaltungsMidPoints; //Key ist HaltungsID (Rohr Id)
        private readonly double _assignWithinDistance;
        private bool _haltungenEntnommen; //true, sobald Haltungen aus dem Cache entnommen wurden


        /// <summary>
        /// Unterstützt Prozess für Einzelflächenzuweisung.
        /// </summary>
        public EinzelflaechenAssignmentBuilder(double assignWithinDistance)
        {
            _assignWithinDistance = assignWithinDistance;
            _calculatedHaltungsMidPoints = new Dictionary<int, Point2d>();
        }

        /// <summary>
        /// Pipes whose midpoint is NaN or whose calculation throws are left out of the cache; a
        /// throw is logged by pipe name. A duplicate pipe Id makes Add throw, which is caught and
        /// logged the same way.
        /// </summary>
        private void BerechneHaltungsmittelpunkte(IEnumerable<RohrDO> haltungen)
        {
            foreach (var haltung in haltungen)
            {
                try
                {
                    var pos = haltung.GetGeometrischerMittelpunkt();
                    if (!double.IsNaN(pos.X) && !double.IsNaN(pos.Y))
                    {
                        _calculatedHaltungsMidPoints.Add(haltung.Id, pos);
                    }
                }
                catch
                {
                    Logger.Log.Message(Resources.rohr + " " + haltung.Name + ": " + Resources.BerechneHaltungsmittelpunkte_LogMeldung);
                }
            }
        }

        private bool FindAssignmentPartner(Point2d? flaechenSchwerpunkt, RohrDO[] haltungen, out int shouldAssignToId, bool onlyOneFlaechePerHaltung = false)
        {
            try
            {
                // The midpoint cache is filled only on the first call; later calls ignore the
                // passed pipes, so a builder must not be reused with a different pipe list. If the
                // cache is empty because every midpoint failed, it is recomputed on each call; once
                // pipes have been taken from it, it stays empty, so they are not assigned again.
                if (!_calculatedHaltungsMidPoints.Any() && !_haltungenEntnommen)
                {
                    BerechneHaltungsmittelpunkte(haltungen);
                }

                shouldAssignToId = -1;
                var minimumDistance = double.MaxValue;

                foreach (var haltungsPoint in _calculatedHaltungsMidPoints)
                {

                    // The nullable is always set here, because both public overloads return early
                    // when no centroid exists.
                    var dist = haltungsPoint.Value.GetDistanceTo(flaechenSchwerpunkt.Value);
                    // A pipe qualifies only within the distance, inclusive; on equal distances the
                    // first pipe in dictionary order is kept because the comparison is strict.
                    // Example: distances 3.0 and 3.0 with limit 5 keep the first.
                    if (dist <= _assignWithinDistance && dist < minimumDistance)
                    {
                        minimumDistance = dist;
                        shouldAssignToId = haltungsPoint.Key;
                    }
                }
                //Wenn eine Zuweisung zu einer Haltung gefunden wird und nur einer Haltung eine Fläche zugeordnet werden soll,dann wird der Punkt der Haltung aus der Liste von berechneten MidPoints genommen.
                if (shouldAssignToId != -1 && onlyOneFlaechePerHaltung) _haltungenEntnommen = _calculatedHaltungsMidPoints.Remove(shouldAssignToId);
            }
            catch (Exception)
            {
                shouldAssignToId = -1;
                return false;
            }

            return true;
        }

        public bool FindAssignmentPartner(FlurstueckDO flaeche,RohrDO[] haltungen, out int shouldAssignToId, bool onlyOneFlaechePerHaltung = false)
        {
            Point2d? flaechenSchwerpunkt;
            try
            {
                flaechenSchwerpunkt = flaeche.GetSchwerpunkt(null);
                // A missing centroid is turned into an exception so that it shares the -1/false
                // path with a throwing GetSchwerpunkt.
                if (!flaechenSchwerpunkt.HasValue)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                shouldAssignToId = -1;
                return false;
            }

            return FindAssignmentPartner(flaechenSchwerpunkt, haltungen, out shouldAssignToId, onlyOneFlaechePerHaltung);
        }

        public bool FindAssignmentPartner(FlaecheDO flaeche, RohrDO[] haltungen, out int shouldAssignToId, bool onlyOneFlaechePerHaltung = false)
        {
            Point2d? flaechenSchwerpunkt;
            try
            {
                flaechenSchwerpunkt = flaeche.GetSchwerpunkt(null);
                if (!flaechenSchwerpunkt.HasValue)
                {
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                shouldAssignToId = -1;
                return false;
            }


            return FindAssignmentPartner(flaechenSchwerpunkt, haltungen, out shouldAssignToId, onlyOneFlaechePerHaltung);
        }
    }
}
