/*
 * An ellipse stored as its centre point plus X and Y diameters; only the centre is in
 * DefiningGeometry, so transforms move it but leave the diameters unchanged.
 */
using System.Windows.Media.Media3D;

namespace Evdania.Laengsschnitt.Visuals
{
    internal class EllipsisDrawCall : LinearDrawCall
    {
        public double CenterX { get { return this.DefiningGeometry[0].X; }}
        public double CenterY { get { return this.DefiningGeometry[0].Y; }}
        public double DurchmesserX { get;}
        /// <summary>
        /// Half the diameter; for example, 2.0 gives 1.0.
        /// </summary>
        private double RadiusX { get { return this.DurchmesserX / 2;}}
        public double DurchmesserY { get;}
        private double RadiusY { get { return this.DurchmesserY / 2;}}

        public EllipsisDrawCall(double centerX, double centerY, double durchmesserX, double durchmesserY)
        {
            this.DefiningGeometry = new System.Collections.Generic.List<Vector3D>() { new Vector3D(centerX, centerY, 0) };
            this.DurchmesserX = durchmesserX;
            this.DurchmesserY = durchmesserY;
        }
    }
}
