/*
 * An edge shared by two rings, with endpoints copied from the base edge and its position recorded
 * in each ring; ThiessenRing.Intersection fills both indices.
 */
namespace Thiessen.Construction.Components
{
    internal class IntersectionPolygonEdge : ThiessenPolygonEdge, IIntersectionPolygonEdge
    {
        public IntersectionPolygonEdge(IThiessenPolygonEdge baseEdge)
        {
            Start = baseEdge.Start;
            End = baseEdge.End;
        }

        #region IIntersectionPolygonEdge implementation

        public int FirstPolygonIndex
        {
            get; set;
        }


        public int SecondPolygonIndex
        {
            get; set;
        }

        #endregion
    }
}
