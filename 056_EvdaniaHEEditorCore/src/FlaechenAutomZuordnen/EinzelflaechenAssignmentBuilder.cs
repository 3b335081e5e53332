namespace Evdania.HE_Editor.Core.FlaechenAutomZuordnen
{
    using Evdania.Extran.Data.DataObjects;
    using Evdania.HE_Editor.Core.Properties;
    using NetTopologySuite.Geometries;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Builder der eine EinzelflaechenAssignment aufbaut, einer bestehenden Einzelfläche eine Haltung zugeordnet
    /// werden kann, sofern die Flächen in der Nähe einer Haltung liegen und noch keiner Haltung zugeordnet sind.
    /// </summary>
    public class EinzelflaechenAssignmentBuilder
    {
        /// <summary>
        ///  Mittelpunkte der Haltungen.
        /// </summary>
        private readonly Dictionary<int, NetTopologySuite.Geometries.Point> _calculatedHaltungsMidPoints;

        /// <summary>
        /// Abstand unter welchem Haltungen und Flächen als einander zugewiesen angesehen werden.
        /// </summary>
        private readonly double _assignWithinDistance;

        /// <summary>
        /// Gibt an, ob bereits Haltungen aus dem Mittelpunkt-Cache entnommen wurden.
        /// </summary>
        private bool _haltungenEntnommen;

        /// <summary>
        /// Konstruktor, welcher die Distanz für Zuordnungen übernimmt.
        /// </summary>
        /// <param name="assignWithinDistance"></param>
        public EinzelflaechenAssignmentBuilder(double assignWithinDistance)
        {
            // The midpoint cache is filled on the first search and reused afterwards. Pipes passed
            // to later calls are ignored while it holds entries or once pipes have been taken from it.
            _assignWithinDistance = assignWithinDistance;
            _calculatedHaltungsMidPoints = new Dictionary<int, Point>();
        }

        /// <summary>
        /// A pipe that throws, including a duplicate Id in Add, is logged and skipped without
        /// stopping the loop.
        /// </summary>
        private void BerechneHaltungsmittelpunkte(IEnumerable<RohrDO> haltungen)
        {
            foreach (var haltung in haltungen)
            {
                try
                {
                    var haltungsMidPoint = haltung.GetGeometrischerMittelpunkt();
                    // Equals is used because NaN == NaN is false, while NaN.Equals(NaN) is true.
                    // Pipes with a NaN coordinate get no midpoint.
                    if (!haltungsMidPoint.X.Equals(double.NaN) && !haltungsMidPoint.Y.Equals(double.NaN))
                    {
                        _calculatedHaltungsMidPoints.Add(haltung.Id, haltungsMidPoint);
                    }
                }
                catch
                {
                    Evdania.IO.Logger.Log.Message(Properties.Resources.rohr + " " + haltung.Name + ": " + Resources.BerechneHaltungsmittelpunkte_LogMeldung);
                }
            }
        }

        /// <summary>
        /// This returns true even when no pipe lies within range, so the caller must check
        /// shouldAssignToId for -1.
        /// </summary>
        private bool FindAssignmentPartner(Point flaechenSchwerpunkt, RohrDO[] haltungen, out int shouldAssignToId, bool onlyOneFlaechePerHaltung = false)
        {
            shouldAssignToId = -1;
            if (flaechenSchwerpunkt == null)
            {
                return false;
            }

            try
            {
                // Once removals have emptied the cache, it stays empty, so removed pipes do not
                // become available again.
                if (!_calculatedHaltungsMidPoints.Any() && !_haltungenEntnommen)
                {
                    BerechneHaltungsmittelpunkte(haltungen);
                }

                shouldAssignToId = -1;
                var shortestDistance = double.MaxValue;

                foreach (var tmpHaltung in _calculatedHaltungsMidPoints)
                {
                    System.Windows.Vector vec = new System.Windows.Vector(tmpHaltung.Value.X - flaechenSchwerpunkt.X, tmpHaltung.Value.Y - flaechenSchwerpunkt.Y);
                    // Length is the Euclidean distance. For example, offsets of 3 and 4 give 5.
                    var manhattonDistance = vec.Length;

                    // The limit is inclusive. On equal distances, the pipe met first in the
                    // dictionary keeps the assignment.
                    if (manhattonDistance <= _assignWithinDistance && manhattonDistance < shortestDistance)
                    {
                        shortestDistance = manhattonDistance;
                        shouldAssignToId = tmpHaltung.Key;
                    }
                }

                // In one-surface-per-pipe mode, the chosen pipe leaves the cache, so later
                // surfaces cannot get it.
                if (shouldAssignToId != -1 && onlyOneFlaechePerHaltung)
                {
                    _calculatedHaltungsMidPoints.Remove(shouldAssignToId);
                    _haltungenEntnommen = true;
                }
            }
            catch (System.Exception)
            {
                shouldAssignToId = -1;
                return false;
            }

            return true;
        }

        public bool FindAssignmentPartner(IFlaeche flaeche, RohrDO[] haltungen, out int shouldAssignToId,
            bool onlyOneFlaechePerHaltung = false)
        {
            Point flaechenSchwerpunkt;
            try
            {
                // Only the first part's centroid is used. A null surface, a geometry that is not a
                // collection, or an empty collection all end in the catch below and return false.
                flaechenSchwerpunkt = ((GeometryCollection)flaeche?.Geometry)?.Geometries[0]?.Centroid;
                if (flaechenSchwerpunkt == null)
                {
                    throw new System.Exception();
                }
            }
            catch (System.Exception)
            {
                shouldAssignToId = -1;
                return false;
            }

            return FindAssignmentPartner(flaechenSchwerpunkt, haltungen, out shouldAssignToId, onlyOneFlaechePerHaltung);
        }
    }
}
