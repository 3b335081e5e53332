/*
 * Turns a cross-section given as an ordered list of points into a table of (Y, Z) pairs. Convert
 * first shifts the points so the first lies at Y 0 and the lowest at Z 0. If asked, it then trims
 * the higher bank and cuts that bank's edge segment at the lower bank's height, so both ends share
 * one height. Finally it appends every point to Tabelle. IntersectionGP and Intersect supply the
 * cut by crossing a bank segment with a horizontal line, and all changes are made in place on
 * GerinnePunkte.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Evdania.Basestructures;

namespace Evdania.HeTools.GerinneImport
{
    public class Gerinne
    {
        public string StationID;

        public List<GerinnePunkt> GerinnePunkte;
        /// <summary>
        /// Convert fills this with one (Y, Z) pair per point and appends after whatever it already
        /// holds.
        /// </summary>
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle;

        public Gerinne(string Name)
        {
            StationID =Name;
            GerinnePunkte = new List<GerinnePunkt>();
            Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
        }

        /// <summary>
        /// Moves all points so the first has Y 0 and the lowest has Z 0; e.g. Y 10, 12, 15 with Z
        /// 5, 2, 6 become Y 0, 2, 5 with Z 3, 0, 4. GerinnePunkte[0] is read, so at least one point
        /// is needed.
        /// </summary>
        private void Normalize()
        {
            double dTransY = GerinnePunkte[0].Y * -1;

            double dMinZ = 99999;
            foreach (GerinnePunkt gp in GerinnePunkte)
            {
                dMinZ = Math.Min(dMinZ, gp.Z);
            }
            dMinZ *= -1;
            foreach (GerinnePunkt gp in GerinnePunkte)
            {
                gp.Y = gp.Y + dTransY;
                gp.Z = gp.Z + dMinZ;
            }
        }

        /// <summary>
        /// Returns true on every path, including when an exception is caught. With fewer than three
        /// points nothing is normalized and nothing is added to Tabelle.
        /// </summary>
        public bool Convert(bool bHoehenAngleichen)
        {
            try
            {
                if (GerinnePunkte.Count < 3)
                {
                    return true;
                }
                
                Normalize();
                if (bHoehenAngleichen)
                {
                    // Left bank higher than right: find the first of points 0 to 5 lying below the
                    // right bank's height.
                    if (GerinnePunkte[0].Z > GerinnePunkte[GerinnePunkte.Count - 1].Z)
                    {
                        int iRwEnd = -1;
                        double dZ = GerinnePunkte[GerinnePunkte.Count - 1].Z;
                        GerinnePunkt gpNewRM;
                        for (int i = 0; i < GerinnePunkte.Count; i++)
                        {
                            if (GerinnePunkte[i].Z < dZ && iRwEnd < 0)
                            {
                                iRwEnd = i;
                            }

                            // Setting i to Count ends the loop after index 5.
                            if (i == 5)
                            {
                                i = GerinnePunkte.Count;
                            }
                        }

                        // Removing iRwEnd - 1 leading points leaves the last higher point at index
                        // 0 and the first lower one at index 1; e.g. iRwEnd 3 drops two points.
                        if (iRwEnd > 1)
                        {
                            for (int j = 0; j < iRwEnd - 1; j++)
                            {
                                GerinnePunkte.RemoveAt(0);
                            }
                        }

                        // The crossing of segment 0 to 1 with the right bank height becomes the
                        // new first point, and Normalize shifts Y so it starts at 0 again; on null
                        // the point stays as it was.
                        gpNewRM = IntersectionGP(GerinnePunkte[0], GerinnePunkte[1], GerinnePunkte[GerinnePunkte.Count - 1].Z);
                        if (gpNewRM != null)
                        {
                            GerinnePunkte[0] = gpNewRM;
                            Normalize();
                        }                        
                    }
                    else if (GerinnePunkte[0].Z < GerinnePunkte[GerinnePunkte.Count - 1].Z)
                    {
                        int iLwEnd = -1;
                        double dZ = GerinnePunkte[0].Z;
                        GerinnePunkt gpNewRM;
                        // Mirrors the left-bank case, searching only the last six points for the
                        // last one lying below the left bank.
                        for (int i = GerinnePunkte.Count - 1; i > 0; i--)
                        {
                            if (GerinnePunkte[i].Z < dZ && iLwEnd < 0)
                            {
                                iLwEnd = i;
                            }

                            // Ends the loop once the last six indices have been checked.
                            if (GerinnePunkte.Count - i > 5)
                            {
                                i = 0;
                            }
                        }

                        if (iLwEnd > 0)
                        {
                            // Keeps the point just right of iLwEnd as the last one and drops those
                            // after it.
                            for (int j = GerinnePunkte.Count - 1; j >= iLwEnd + 2; j--)
                            {
                                GerinnePunkte.Remove(GerinnePunkte[j]);
                            }
                        }

                        // Cuts the segment from the last point back toward the one before it at
                        // the left bank height. Unlike the left-bank case, Normalize is not called
                        // again.
                        gpNewRM = IntersectionGP(GerinnePunkte[GerinnePunkte.Count - 1], GerinnePunkte[GerinnePunkte.Count - 2], GerinnePunkte[0].Z);
                        if (gpNewRM != null)
                        {
                            GerinnePunkte[GerinnePunkte.Count - 1] = gpNewRM;
                        }
                    }                
                }
                

                // Each remaining point, trimmed or not, becomes one (Y, Z) entry.
                foreach (GerinnePunkt gp in GerinnePunkte)
                {
                    Tabelle.Add(new EvdaniaKeyValuePair<double, double>(gp.Y, gp.Z));
                }
            }
            catch (Exception)
            {
                
            }

            return true;
        }

        /// <summary>
        /// Crosses the ray from gpA1 through gpA2 with the line Z = h between Y 0 and 999. It
        /// returns a new point there carrying gpA1's KZ, or null if they are parallel or don't meet
        /// in that range.
        /// </summary>
        private static GerinnePunkt IntersectionGP(GerinnePunkt gpA1, GerinnePunkt gpA2, double h)
        {
            GerinnePunkt gp = null;
            PointF a1 = new PointF((float)gpA1.Y, (float)gpA1.Z);
            PointF a2 = new PointF((float)gpA2.Y, (float)gpA2.Z);
            PointF b1 = new PointF(0, (float)h);
            PointF b2 = new PointF(999, (float)h);

            PointF? pIntersection = Intersect(a1, a2, b1, b2);
            if (pIntersection != null)
            {
                gp = new GerinnePunkt();
                gp.Z = pIntersection.Value.Y;
                gp.Y = pIntersection.Value.X;
                gp.KZ = gpA1.KZ;
            }

            return gp;
        }

        /// <summary>
        /// Solves a1 + x·vectorA = b1 + t·vectorB, where x ≥ 0 keeps the hit on the ray from a1 and
        /// 0 ≤ t ≤ 1 keeps it on segment b. For a horizontal b, x is (h − a1.Y)/(a2.Y − a1.Y); a1
        /// (0, 5), a2 (2, 1), h 3 give x 0.5 and the point (1, 3).
        /// </summary>
        private static PointF? Intersect(PointF a1, PointF a2, PointF b1, PointF b2)
        {
            PointF vectorA = new PointF(a2.X - a1.X, a2.Y - a1.Y);
            PointF vectorB = new PointF(b2.X - b1.X, b2.Y - b1.Y);

            float s = vectorB.X * vectorA.Y - vectorA.X * vectorB.Y;
            // s is the cross product of the two directions; a value near zero means parallel
            // lines, and null is returned.
            if (Math.Abs(s) >= 1e-10f)
            {
                float x = (-vectorB.Y * (b1.X - a1.X) + vectorB.X * (b1.Y - a1.Y)) / s;
                float t = (-vectorA.Y * (b1.X - a1.X) + vectorA.X * (b1.Y - a1.Y)) / s;

                if (x >= 0 && t >= 0 && t <= 1)
                {
                    return new PointF(a1.X + (x * vectorA.X), a1.Y + (x * vectorA.Y));
                }
            }

            return null;
        }
    }
}
