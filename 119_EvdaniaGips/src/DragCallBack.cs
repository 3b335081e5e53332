using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Evdania.Gips
{
    /// <summary>
    /// The drag of a label group without a rubber band (GipsMap.DragSelectedObjectOhneGummiband): the host asks the
    /// callback for each cursor point and shows the selection moved from the picked point to it. Written from its
    /// caller (the older in-house AutoCAD library that held it is not in the tree).
    /// </summary>
    public class DragCallBack
    {
        /// <summary>The point the selection is dragged from; the caller measures the move from it.</summary>
        public Point3d pointLoc;

        public DragCallBack(Point3d pointLoc)
        {
            this.pointLoc = pointLoc;
        }

        /// <summary>The selection is shown moved by the vector from the picked point to the cursor.</summary>
        public SamplerStatus Callback(Point3d current, ref Matrix3d transformation)
        {
            transformation = Matrix3d.Displacement(pointLoc.GetVectorTo(current));
            return SamplerStatus.OK;
        }
    }
}
