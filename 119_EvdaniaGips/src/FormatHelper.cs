/*
 * Turns AutoCAD values into short text: a point gives only its X and Y, each rounded to two
 * decimals, and a database object gives its object id, prefixed by its runtime type name when
 * asked, or "null".
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Evdania.Gips
{
    class FormatHelper
    {
        public static string ToString(Point3d point)
        {
            return ToString(point.X, point.Y);
        }

        public static string ToString(double xcoor, double ycoor)
        {
            // For example, 3.14159 shows as 3.14; the number text follows the current culture.
            return "X: " + Math.Round(xcoor, 2).ToString() + ", Y: " + Math.Round(ycoor, 2).ToString();
        }

        public static string ToString(DBObject dbo, bool addType)
        {
            string ret = null;
            if (dbo == null)
            {
                ret = "null";
            }
            else
            {
                if (addType)
                {
                    ret = dbo.GetType().Name;
                    ret += " ";
                    ret += dbo.ObjectId.ToString();
                }
                else
                {
                    ret = dbo.ObjectId.ToString();
                }
            }

            return ret;
        }
    }
}
