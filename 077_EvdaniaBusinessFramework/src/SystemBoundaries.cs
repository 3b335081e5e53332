using System;
using System.Drawing;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Ausdehnung des Netzes aus den Koordinaten seiner Objekte; die Netzansicht richtet Zoom und Mitte danach aus.
    /// </summary>
    public class SystemBoundaries
    {
        private double minX, minY, maxX, maxY;

        /// <summary>Mindestens eine Koordinate ist erfasst.</summary>
        public bool HasSet { get; private set; }

        /// <summary>Die Ausdehnung hat sich seit ChangesAccepted geändert.</summary>
        public bool HasChanged { get; private set; }

        public void AddCoordinate(double? x, double? y)
        {
            if (!x.HasValue || !y.HasValue)
            {
                return;
            }
            if (!HasSet)
            {
                minX = maxX = x.Value;
                minY = maxY = y.Value;
                HasSet = HasChanged = true;
                return;
            }
            if (x < minX || x > maxX || y < minY || y > maxY)
            {
                minX = Math.Min(minX, x.Value);
                maxX = Math.Max(maxX, x.Value);
                minY = Math.Min(minY, y.Value);
                maxY = Math.Max(maxY, y.Value);
                HasChanged = true;
            }
        }

        public void ChangesAccepted()
        {
            HasChanged = false;
        }

        /// <summary>Größere der beiden Seitenlängen des umschließenden Rechtecks.</summary>
        public double Netzausdehnung => Math.Max(maxX - minX, maxY - minY);

        public PointF NetzZentrum => new PointF((float)((minX + maxX) / 2), (float)((minY + maxY) / 2));
    }
}
