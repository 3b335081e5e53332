/*
 * Describes a text draw call tied to one property of an entity, placed at an insertion point with
 * an optional centre point and an angle. The insertion point lives in DefiningGeometry[0], so the
 * base Transform moves it, while the override transforms the centre point separately.
 */
using System.Reflection;
using System.Windows;
using Evdania.Extran.Data.DataObjects;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Evdania.Laengsschnitt.Visuals
{
    internal class BoundTextDrawCall : DrawCall
    {
        /// <summary>
        /// Static, so the font name and both factors are shared by every instance.
        /// </summary>
        public static string FontName { get; set; }

        public static double TextWidthFactor { get; set; }
        public static double TexthoehenFaktor { get; set; }

        public Vector3D InsertionPoint
        {
            get { return DefiningGeometry[0]; }
            set { DefiningGeometry[0] = value; }
        }

        public Vector3D? CenterPoint { get; set; }

        public int TextAngle { get; set; }
        public EvdaniaObjektDO Entity { get; set; }
        public PropertyInfo PropertyInfo { get; set; }

        public override void Transform(Transform transform)
        {
            base.Transform(transform);
            // A null centre point stays null; otherwise only X and Y pass through the transform
            // and Z becomes 0.
            if (CenterPoint == null) return;
            var cPoint = transform.Transform(new Point(CenterPoint.Value.X, CenterPoint.Value.Y));
            this.CenterPoint = new Vector3D(cPoint.X, cPoint.Y, 0);
        }

        public BoundTextDrawCall(EvdaniaObjektDO entity, PropertyInfo info, Vector3D insertionPoint, Vector3D? centerPoint, int textAngle = 0)
        {
            // The one-element list must exist before InsertionPoint is set, because its setter
            // writes to index 0.
            this.DefiningGeometry = new System.Collections.Generic.List<Vector3D>(1){new Vector3D()};
            Entity = entity;
            PropertyInfo = info;
            InsertionPoint = insertionPoint;
            this.CenterPoint = centerPoint;
            TextAngle = textAngle;
            ZIndex = EZIndex.ForceForeground;
        }
    }
}
