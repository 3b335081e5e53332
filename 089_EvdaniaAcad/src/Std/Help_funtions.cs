using System;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace Evdania.Acad.Std
{
    /// <summary>
    /// Small helpers of the CAD code (the older in-house AutoCAD library, not in the tree; written from the callers
    /// in 119): the host's system variables read and set without throwing, and numbers compared within a tolerance.
    /// </summary>
    public static class Help_funtions
    {
        /// <summary>Two numbers closer than this count as equal (far below a drawing's precision).</summary>
        private const double Tolerance = 1e-9;

        /// <summary>Whether two numbers are equal within the tolerance, so that values computed in different ways
        /// still compare as equal.</summary>
        public static bool AreEqual(double a, double b)
        {
            return Math.Abs(a - b) <= Tolerance;
        }

        /// <summary>Reads an integer system variable; false when the host does not know it or it is no integer.</summary>
        public static bool GetSystemVariable(string name, out int value)
        {
            value = 0;
            try
            {
                object o = Application.GetSystemVariable(name);
                if (o == null)
                    return false;
                value = Convert.ToInt32(o);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Sets a system variable; false when the host refuses it.</summary>
        public static bool SetSystemVariable(string name, object value)
        {
            try
            {
                Application.SetSystemVariable(name, value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
