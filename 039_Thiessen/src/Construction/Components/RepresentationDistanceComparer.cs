/*
 * Orders doubles but treats values closer together than 1.9 times the tolerance as equal.
 */
using System;
using System.Collections.Generic;

namespace Thiessen.Construction.Components {

   

    public class RepresentationDistanceComparer : IComparer<double>, System.Collections.IComparer {

        private readonly double m_tolerance;

        public RepresentationDistanceComparer(double tolerance) {
            m_tolerance = tolerance;
        }



        public int Compare(double x, double y) {

            // With tolerance 1, the values 3.0 and 4.5 differ by 1.5, which is below 1.9, so they
            // compare equal; 3.0 and 5.0 differ by 2 and give -1.
            if (Math.Abs(x - y) < m_tolerance * 1.9) {
                return 0;
            }
            else {
                return x.CompareTo(y);
            }
        }

        public int Compare(object x, object y) {
            if (x is double && y is double) {
                return Compare((double)x, (double)y);
            }
            else {
                // Arguments that are not both doubles compare as equal.
                return 0;
            }
        }
    }

}
