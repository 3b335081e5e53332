/*
 * Adds a symbol for DrosselDO edges on top of the base edge drawing. The symbol is a line from the
 * front sole point to the rear one that ends in a small triangle pointing at the rear point when
 * the segment is long enough. The element comes from DrawingManager.CurrentElement, and both sole
 * heights pass through AdjustHeight before use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Laengsschnitt.Visuals;
using System.Drawing;

namespace Evdania.Laengsschnitt.Drawing
{
    internal class DrosselDrawer : BaseKantenDrawer
    {
        public override Type DrawsType => typeof(DrosselDO);

        public override DrawCalls Draw()
        {
            DrawCalls retVal = base.Draw();

            CreateDrossel(retVal);

            return retVal;
        }

        /// <summary>
        /// Rotates about the origin in the X-Y plane, where positive angles turn X towards Y; the Z
        /// value of the result is set to 0.
        /// </summary>
        public Vector3D RotateRadians(Vector3D v, double radians)
        {
            var ca = Math.Cos(radians);
            var sa = Math.Sin(radians);
            return new Vector3D(ca * v.X - sa * v.Y, sa * v.X + ca * v.Y, 0);
        }

        private void CreateDrossel(DrawCalls drawCalls)
        {
            // Only a DrosselDO as the current element adds the symbol; otherwise only the base
            // draw calls are returned.
            if (!(DrawingManager.CurrentElement is DrosselDO drossel))
            {
                return;
            }
            

            var col = ColorSet.GetColor(EColorPurpose.ElemColor, drossel);

            // adjusting heights for every point that is too close
            double hoeheVorneAngepasst = AdjustHeight(SohlhoeheVorne);
            double hoeheHintenAngepasst = AdjustHeight(SohlhoeheHinten);

            var l = (new Vector3D(DrawingManager.XKoordinateVorne, hoeheVorneAngepasst, 0) - new Vector3D(DrawingManager.XKoordinateHinten, hoeheHintenAngepasst, 0)).Length;

            // Segments of length 6 or less get only a plain line. Longer ones get a line ending 3
            // units before the rear point, plus a triangle whose height of 3 fills that gap.
            if (l > 6)
            {

                Vector3D start = new Vector3D(DrawingManager.XKoordinateVorne, hoeheVorneAngepasst, 0);
                Vector3D end = new Vector3D(DrawingManager.XKoordinateHinten, hoeheHintenAngepasst, 0);
                List<Vector3D> drosselShape = new List<Vector3D>(){
                    new Vector3D(0,0,0),
                    new Vector3D(1,0,0),
                    new Vector3D(0,3,0),
                    new Vector3D(-1,0,0),
                    new Vector3D(0,0,0)};

                Vector3D direction = end - start;
                direction.Normalize();

                double linLength = l - 3;

                Vector3D linePoint = new Vector3D(direction.X, direction.Y, 0);
                linePoint *= linLength;
                linePoint += start;

                Vector3D originAxis = new Vector3D(0, 1, 0);
                Vector3D lineDirection = new Vector3D(direction.X, direction.Y, 0);
                lineDirection.Normalize();
                // winkel is the unsigned angle between +Y and the direction, taken from the dot
                // product, so it lies between 0 and π.
                double winkel = Math.Acos(originAxis.X * lineDirection.X + originAxis.Y * lineDirection.Y);

                LineDrawCall line =
                    new LineDrawCall(new Vector3D(DrawingManager.XKoordinateVorne, hoeheVorneAngepasst, 0),
                                     new Vector3D(linePoint.X, linePoint.Y, 0)) { Color = col };

                drawCalls.Add(line);

                var shape = new List<Vector3D>();

                foreach (Vector3D m_Vector in drosselShape)
                {
                    // Worked example: start (0,0) and end (8,0) give linePoint (5,0) and winkel
                    // π/2. Rotating by -π/2 maps the apex (0,3) to (3,0) and the base corners
                    // (±1,0) to (0,∓1), so the triangle spans (5,-1) and (5,1) and tips at (8,0).
                    shape.Add(RotateRadians(m_Vector, -winkel));
                }
                var linE = new List<Vector3D>();
                foreach (Vector3D vector in shape)
                {
                    linE.Add(vector + linePoint);
                }

                var pline = new PolylineDrawCall(linE) { Color = col };
                drawCalls.Add(pline);
            }
            else
            {
                drawCalls.Add(new LineDrawCall(new Vector3D(DrawingManager.XKoordinateVorne, hoeheVorneAngepasst, 0),
                    new Vector3D(DrawingManager.XKoordinateHinten, hoeheHintenAngepasst, 0)) { Color = col });
            }

        }

    }
}
