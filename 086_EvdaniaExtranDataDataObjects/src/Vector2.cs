using System;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Ebener Vektor mit Koordinaten in doppelter Genauigkeit (Richtungen an Knoten).
    /// </summary>
    internal struct Vector2
    {
        public double X;
        public double Y;

        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double Length()
        {
            return Math.Sqrt(X * X + Y * Y);
        }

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
