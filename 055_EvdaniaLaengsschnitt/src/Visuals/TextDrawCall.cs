/*
 * Holds one text entry: its string, an insertion point kept as the only entry of the base geometry
 * list, an optional center point and an angle. Font name and height factor are static, so they are
 * shared by every text call.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Laengsschnitt.Visuals
{
    //A drawCall which draws a Textstring using the Font used in the Schriftband. 
    //Is used to draw content of Zwangspunkte or Stationen.
    internal class TextDrawCall : DrawCall
    {
        /// <summary>
        /// The dispatcher reads FontName and TexthoehenFaktor once per Draw and hands them to each
        /// adapter.
        /// </summary>
        public static string FontName { get; set; }
        public static double TextWidthFactor { get; set; }
        public static double TexthoehenFaktor { get; set; }
        public string TextContent { get; set; }

        public Vector3D InsertionPoint
        {
            get => DefiningGeometry[0];
            set => DefiningGeometry[0] = value;
        }

        public Vector3D? CenterPoint { get; set; }

        public int TextAngle { get; set; }

        public TextDrawCall(string text, Vector3D insertionPoint, Vector3D? centerPoint,int textAngle=0)
        {
            // The single slot must exist first, because the InsertionPoint setter writes index 0.
            DefiningGeometry = new List<Vector3D>(1)
            {
                new Vector3D(),
            };


            // Null or empty text throws, so no call is built for an empty entry.
            if (string.IsNullOrEmpty(text))
            {
                throw (new Exception("Für leere Schriftbandeinträge darf kein DrawCall erstellt werden!"));
            }
            InsertionPoint = insertionPoint;
            CenterPoint = centerPoint;
            TextContent = text;
            TextAngle = textAngle;
        }

        public override void Transform(Transform transform)
        {
            base.Transform(transform);

            if (!CenterPoint.HasValue)
            {
                return;
            }

            // CenterPoint is not in the geometry list, so the base transform skips it; only X and
            // Y pass through here, and Z becomes 0.
            Point p = transform.Transform(new Point(CenterPoint.Value.X, CenterPoint.Value.Y));
            CenterPoint = new Vector3D(p.X, p.Y, 0);
        }
    }

}
