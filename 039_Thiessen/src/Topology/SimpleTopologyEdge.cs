/*
 * Represents one edge of the topology: a path between two vertices, the ids of the rings on its
 * left and right, and the path's points kept as topology coordinates for equality. Equality
 * ignores direction, so an edge and its reverse match, and GetHashCode XORs both vertex hashes so
 * it is symmetric as well. Ring code merges runs of edges into one replacement edge by cloning the
 * first edge and appending or prepending the geometry of the others. After the merge, each merged
 * edge's Replacement points to the result and IsRemoved becomes true.
 */
using System;
using System.Collections.Generic;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Topology
{
    public class SimpleTopologyEdge : ISimpleTopologyEdge
    {
        #region ctor

        private SimpleTopologyEdge(ISimpleTopologyVertex fromVertex, ISimpleTopologyVertex toVertex)
        {
            FromVertex = fromVertex;
            ToVertex = toVertex;
            // -1 marks a side with no ring yet. Ring binding and polygon neighbor logic treat any
            // negative value as unset.
            Left = -1;
            Right = -1;
            SegmentCoordinates = new List<ITopologyCoordinate>();
        }

        public SimpleTopologyEdge(ISimpleTopologyVertex fromVertex, ISimpleTopologyVertex toVertex, IList<IEngineSegment> connectingGeometries) 
            : this(fromVertex, toVertex)
        {
            // An empty list throws because the new path's type is taken from the first segment.
            if (connectingGeometries.Count == 0)
                throw new ArgumentException("Empty segment list", "connectingGeometries");

            var geometry = EngineGeometryFactory.Default.CreateCompatiblePath(connectingGeometries[0]);
            foreach (var item in connectingGeometries)
            {
                // Segments are cloned, so the edge's path does not share segment objects with the
                // caller's list.
                geometry.AddSegment(item.CreateClone<IEngineSegment>());
            }

            InitializeGeometry(geometry);
        }

        public SimpleTopologyEdge(ISimpleTopologyVertex fromVertex, ISimpleTopologyVertex toVertex, IEngineSegment connectingGeometry) 
            : this(fromVertex, toVertex)
        {
            var geometry = EngineGeometryFactory.Default.CreateCompatiblePath(connectingGeometry);
            geometry.AddSegment(connectingGeometry.CreateClone<IEngineSegment>());
            InitializeGeometry(geometry);
        }

        public SimpleTopologyEdge(ISimpleTopologyVertex fromVertex, ISimpleTopologyVertex toVertex, IEnginePath connectringGeometry) 
            : this(fromVertex, toVertex)
        {
            // The given path is stored as is, so later changes to that path object show up in this
            // edge.
            InitializeGeometry(connectringGeometry);
        }

        protected void InitializeCoordinates(IEnumerable<ITopologyCoordinate> coordinates)
        {
            foreach (var item in coordinates)
            {
                SegmentCoordinates.Add(item);
            }
        }

        #endregion

        #region Properties

        public IList<ITopologyCoordinate> SegmentCoordinates { get; set; }

        public int Left { get; set; }

        public int Right { get; set; }

        public ISimpleTopologyVertex FromVertex { get; set; }

        public ISimpleTopologyVertex ToVertex { get; set; }

        /// <summary>
        /// An edge counts as removed once a replacement edge has been assigned to it.
        /// </summary>
        public bool IsRemoved { get { return Replacement != null; } }

        public ISimpleTopologyEdge Replacement { get; set; } 

        public IEnginePath Geometry { get; set; }

        #endregion

        #region public domain

        public void AppendEdgeGeometry(ISimpleTopologyEdge otherEdge)
        {
            // The other edge's path is cloned before appending so that it stays unchanged, and
            // this edge now ends at the other's ToVertex. SegmentCoordinates are not rebuilt here;
            // UpdateSegmentCoordinatesByGeometry does that.
            var shapeToAppend = otherEdge.Geometry.CreateClone<IEnginePath>();
            Geometry.AppendPathToEnd(shapeToAppend);
            ToVertex = otherEdge.ToVertex;
        }

        public void AppendRevertedEdgeGeometry(ISimpleTopologyEdge otherEdge)
        {
            // Used when the other edge runs the opposite way. Its reversed copy is appended, so
            // this edge now ends at the other's FromVertex.
            var shapeCopy = GetRevertedShape(otherEdge);
            Geometry.AppendPathToEnd(shapeCopy);
            ToVertex = otherEdge.FromVertex;
        }

        public void InsertEdgeGeometryToBeginning(ISimpleTopologyEdge otherEdge)
        {
            var shapeToAppend = otherEdge.Geometry.CreateClone<IEnginePath>();
            Geometry.AppendPathToBeginning(shapeToAppend);
            FromVertex = otherEdge.FromVertex;
        }

        public void InsertRevertedEdgeGeometryToBeginning(ISimpleTopologyEdge otherEdge)
        {
            // The other edge is reversed and placed in front, so this edge now starts at the
            // other's ToVertex.
            var shapeCopy = GetRevertedShape(otherEdge);
            Geometry.AppendPathToBeginning(shapeCopy);
            FromVertex = otherEdge.ToVertex;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ISimpleTopologyEdge))
                return false;

            var another = (ISimpleTopologyEdge) obj;

            // End vertices must match in either orientation. Vertex equality here is by
            // coordinates, not by reference.
            if (!(
                    FromVertex.Equals(another.FromVertex) && ToVertex.Equals(another.ToVertex) 
                    ||
                    FromVertex.Equals(another.ToVertex) && ToVertex.Equals(another.FromVertex)
            ))
                return false;

            // A cheap rejection before the coordinates are compared: a different segment count, or
            // a length that differs after rounding to three decimals, means the edges are not the
            // same.
            if (CantBeSameEdge(another))
                return false;

            // When this edge's start equals the other's end, the other's coordinates are read from
            // the back.
            var isOppositelyOriented = FromVertex.Equals(another.ToVertex);
            return AreSegmentCoordinatesEqual(SegmentCoordinates, another.SegmentCoordinates, isOppositelyOriented);
        }

        private bool AreSegmentCoordinatesEqual(IList<ITopologyCoordinate> coordinates1, IList<ITopologyCoordinate> coordinates2, bool collectionsAreInverted)
        {
            // Walks consecutive coordinate pairs of the first list and indexes the second list
            // from the front or the back, depending on orientation.
            for (var i = 0; i < coordinates1.Count - 1; i++)
            {
                var f1C1 = coordinates1[i];
                var f1C2 = coordinates1[i + 1];
                var f2C1 = coordinates2[collectionsAreInverted ? coordinates1.Count - 1 - i : i];
                var f2C2 = coordinates2[collectionsAreInverted ? coordinates1.Count - 1 - i - 1 : i + 1];
                if(!(
                        f1C1.EqualWithTopologyPrecision(f2C1) && f1C2.EqualWithTopologyPrecision(f2C2)
                        ||
                        f1C1.EqualWithTopologyPrecision(f2C2) && !f1C2.EqualWithTopologyPrecision(f2C1)
                    ))
                    return false;
            }

            return true;
        }

        public ISimpleTopologyEdge CloneAsReplacementEdge()
        {
            // The clone gets cloned geometry and the same vertex objects. It takes this edge's
            // Left and Right so the merged edge keeps both ring bindings, and its own Replacement
            // stays unset.
            var result = InstantiateClone();
            AssignToReplacementEdge(result);
            return result;
        }

        #endregion

        #region protected domain

        private void AssignToReplacementEdge(ISimpleTopologyEdge edge)
        {
            edge.Left = Left;
            edge.Right = Right;
        }

        protected void InitializeGeometry(IEnginePath connectingGeometry)
        {
            Geometry = connectingGeometry;
            // Coordinates are cleared and rebuilt from every point of the path, which keeps them
            // in step with Geometry.
            SegmentCoordinates.Clear();
            foreach (var point in Geometry.ToPoints())
            {
                SegmentCoordinates.Add(new TopologyCoordinates(point));
            }
        }

        public void AddSegmentsToEdge(IList<IEngineSegment> additionalSegments, bool toBeginning)
        {
            if (toBeginning)
            {
                // Walking backwards while inserting at index 0 keeps the segments in order.
                // Segments A then B end up as A, B ahead of the old first segment, each
                // contributing its FromPoint to the coordinates.
                for (var i = additionalSegments.Count - 1; i >= 0; i--)
                {
                    SegmentCoordinates.Insert(0, new TopologyCoordinates(additionalSegments[i].FromPoint));
                    Geometry.InsertSegment(0, additionalSegments[i].CreateClone<IEngineSegment>());
                }
                return;
            }

            // At the end, each segment contributes only its ToPoint to the coordinates.
            foreach (var segment in additionalSegments)
            {
                SegmentCoordinates.Add(new TopologyCoordinates(segment.ToPoint));
                Geometry.AddSegment(segment.CreateClone<IEngineSegment>());
            }
        }

        private static IEnginePath GetRevertedShape(ISimpleTopologyEdge otherEdge)
        {
            var geometryCopy = otherEdge.Geometry.CreateClone<IEnginePath>();
            geometryCopy.ReverseOrientation();
            return geometryCopy;
        }

        public void UpdateSegmentCoordinatesByGeometry()
        {
            InitializeGeometry(Geometry);
        }

        private bool CantBeSameEdge(ISimpleTopologyEdge edge)
        {
            return Geometry.SegmentCount != edge.Geometry.SegmentCount || Math.Round(Geometry.Length, 3) != Math.Round(edge.Geometry.Length, 3);
        }

        public override int GetHashCode()
        {
            // The XOR of both vertex hashes does not depend on their order, so equal reversed
            // edges hash the same. The segment count and the length rounded to three decimals
            // match the checks in CantBeSameEdge.
            return FromVertex.GetHashCode() ^ ToVertex.GetHashCode() ^ Geometry.SegmentCount.GetHashCode() ^ Math.Round(Geometry.Length, 3).GetHashCode();
        }

        protected virtual ISimpleTopologyEdge InstantiateClone()
        {
            return new SimpleTopologyEdge(FromVertex, ToVertex, Geometry.CreateClone<IEnginePath>());
        }
        #endregion
    }
}
