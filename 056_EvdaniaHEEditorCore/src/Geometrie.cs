/*
 * Computes the straight-line Euclidean distance between two points as the square root of dx² +
 * dy².
 */
using System;
using System.Drawing;

namespace Evdania.HE_Editor.Core;

internal static class Geometrie
{
    public static double GetDistance(PointF point1, PointF point2)
    {
        double dx = point2.X - point1.X;
        double dy = point2.Y - point1.Y;
        return Math.Sqrt(dx * dx + dy * dy);
    }
}
