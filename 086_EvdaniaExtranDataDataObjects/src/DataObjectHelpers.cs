/*
 * Holds a shared table of twelve ascending durations (5 up to 1440) and a pipe-at-shaft record
 * whose TransformToScreen turns the shaft and pipe coordinates into integer screen points plus a
 * clockwise angle. Point is aliased to System.Drawing.Point because NetTopologySuite.Geometries
 * also defines a Point type. Call TransformToScreen after Haltung and IsAuslauf are set, since
 * both feed the coordinate lookup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;

namespace Evdania.Extran.Data.DataObjects
{
    public class SchaardtModellregen
    {
        public SchaardtModellregen()
        {
            
        }
        /// <summary>
        /// A static, mutable list shared by every caller, so adding to or removing from it changes
        /// the table for the whole process.
        /// </summary>
        public static List<int> Dauerstufen = new List<int> { 5, 10, 15, 30, 60, 90, 120, 180, 240, 360, 720, 1440 };
            
    }

    public class RohrGon
    {
        public RohrDO Haltung { get; set; }

        public double Gon { get; set; }

        public bool IsAuslauf { get; set; }

        public double TransformedAngle { get; set; }

        public Point TransformdedStart { get; set; }

        public Point TransformdedEnd { get; set; }

        public void TransformToScreen(
            SchachtDO schacht,
            Coordinate origin,
            double scale)
        {
            Coordinate schachtCoord;
            Coordinate rohrCoord;
            // Haltung and IsAuslauf decide which pair of coordinates the shaft returns, so both
            // must be set before this call.
            schacht.FindRelevantCoordinates(Haltung, IsAuslauf, out schachtCoord, out rohrCoord);

            double x1 = (schachtCoord.X - origin.X) * scale;
            // The world Y offset is negated because screen Y grows downward; with origin
            // (100,200), scale 2 and a point at (110,205), this gives x=20, y=-10.
            double y1 = (schachtCoord.Y - origin.Y) * scale * -1;
            TransformdedStart = new Point((int)Math.Round(x1), (int)Math.Round(y1));

            double x2 = (rohrCoord.X - origin.X) * scale;
            double y2 = (rohrCoord.Y - origin.Y) * scale * -1;
            TransformdedEnd = new Point((int)Math.Round(x2), (int)Math.Round(y2));

            // Transformierten Winkel im Uhrzeigersinn berechnen:
            // 0° rechts
            // 90° unten
            // 180° links
            // 270° oben
            double dX = (x2 - x1);
            // dY flips the screen difference back to upward-positive, and the -1 below turns the
            // counterclockwise atan2 result clockwise; a pipe pointing straight down gives dX=0,
            // dY=-10, atan2 = -90°, then 90°. The angle uses the unrounded doubles, so rounding
            // the points does not affect it.
            double dY = -(y2 - y1);
            TransformedAngle = (Math.Atan2(dY, dX) * 180 / Math.PI) * -1;
            // Negating atan2 gives values in [-180,180); adding 360 to the negative ones puts
            // every result in [0,360), so a pipe pointing left gives -180 and then 180.
            if (TransformedAngle < 0)
            {
                TransformedAngle = TransformedAngle + 360;
            }
        }
    }
}
