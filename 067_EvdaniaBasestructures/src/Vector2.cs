using System;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Ebener Vektor (X, Y) für Richtungs- und Winkelrechnungen an Knoten und Haltungen.
    /// </summary>
    public struct Vector2
    {
        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        /// <summary>Länge (euklidische Norm).</summary>
        public double Length()
        {
            return Math.Sqrt(X * X + Y * Y);
        }

        /// <summary>Skalarprodukt.</summary>
        public static double Dot(Vector2 a, Vector2 b)
        {
            return a.X * b.X + a.Y * b.Y;
        }

        public static Vector2 operator /(Vector2 v, double d)
        {
            return new Vector2(v.X / d, v.Y / d);
        }
    }
}
