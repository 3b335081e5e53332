using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Laengsschnitt.Visuals
{
    //this class is a basic wrapper for a draw call.
    internal abstract class DrawCall
    {

        //the geometry defining the draw call. A line would have start and end, the text would be positioned by its insertion point.
        public List<Vector3D> DefiningGeometry;

        public Color Color { get; set; } = Colors.Black;
        public GipsSchachtDO? Entity { get; set; }

        public EZIndex ZIndex { get; set; }

        //applies a transform to all its defining geometry
        virtual public void Transform(Transform transform)
        {

            // Replaces the list with a transformed result rather than changing it in place. Code
            // holding the old list keeps the untransformed points.
            var geo = DefiningGeometry;
            DefiningGeometry = transform.TransformVector3D(geo);
        }

    }
    
}
