/*
 * Collects points that lie on the four edges of a rectangular extent into four lists, each kept
 * sorted along its edge. It then walks those lists to find the next boundary vertex from a given
 * boundary point, turning at corners when a list runs out. Add files a point into the list of
 * every edge it lies on, so a corner point lands in two lists. GetBoundaryEdgeVertices only reads
 * those lists, so points must be added before it is called, and BuildEdges turns the resulting
 * vertex sequence into chained edges. A Y equal to YMin counts as the top edge and a Y equal to
 * YMax as the bottom edge.
 */
namespace Thiessen.Core.Classic.Diagrams
{
    using System;
    using System.Collections.Generic;
    using Thiessen.Core.Classic.Fortune;

    internal class BoundaryPoints
    {
        /// <summary>
        /// The extent given here decides, for every later call, which edge a point lies on; the
        /// four lists start empty.
        /// </summary>
        public BoundaryPoints(Extent extent)
        {
            this.m_extent = extent;
            this.TopBoundaryPoints = new List<FortuneVector>();
            this.BottomBoundaryPoints = new List<FortuneVector>();
            this.RightBoundaryPoints = new List<FortuneVector>();
            this.LeftBoundaryPoints = new List<FortuneVector>();
        }

        /// <summary>
        /// Points with Y equal to YMin, sorted by ascending X, no two sharing an X.
        /// </summary>
        public List<FortuneVector> TopBoundaryPoints { get; private set; }

        /// <summary>
        /// Points with Y equal to YMax, sorted by ascending X, no two sharing an X.
        /// </summary>
        public List<FortuneVector> BottomBoundaryPoints { get; private set; }

        /// <summary>
        /// Points with X equal to XMax, sorted by ascending Y, no two sharing a Y.
        /// </summary>
        public List<FortuneVector> RightBoundaryPoints { get; private set; }

        /// <summary>
        /// Points with X equal to XMin, sorted by ascending Y, no two sharing a Y.
        /// </summary>
        public List<FortuneVector> LeftBoundaryPoints { get; private set; }

        public void Add(FortuneVector point)
        {
            // Null points, and points that the extent's CrossesPoint rejects, are ignored without
            // error.
            if (point == null)
            {
                return;
            }

            if (!this.m_extent.CrossesPoint(point))
            {
                return;
            }

            // Edge tests use exact floating-point equality, so a point only slightly off an edge
            // value goes into no list. Left and right exclude each other, as do top and bottom,
            // but a point can match one of each pair: (XMin, YMin) goes into both the left and the
            // top list.
            if (point.X == this.m_extent.XMin)
            {
                // An empty list is filled here because InsertPoint only acts inside its loop and
                // would add nothing to an empty list.
                if (this.LeftBoundaryPoints.Count == 0)
                {
                    this.LeftBoundaryPoints.Add(point);
                }
                else
                {
                    this.InsertPoint(this.LeftBoundaryPoints, point, false);
                }
            }
            else if (point.X == this.m_extent.XMax)
            {
                if (this.RightBoundaryPoints.Count == 0)
                {
                    this.RightBoundaryPoints.Add(point);
                }
                else
                {
                    this.InsertPoint(this.RightBoundaryPoints, point, false);
                }
            }

            if (point.Y == this.m_extent.YMin)
            {
                if (this.TopBoundaryPoints.Count == 0)
                {
                    this.TopBoundaryPoints.Add(point);
                }
                else
                {
                    this.InsertPoint(this.TopBoundaryPoints, point, true);
                }
            }
            else if (point.Y == this.m_extent.YMax)
            {
                if (this.BottomBoundaryPoints.Count == 0)
                {
                    this.BottomBoundaryPoints.Add(point);
                }
                else
                {
                    this.InsertPoint(this.BottomBoundaryPoints, point, true);
                }
            }
        }

        public void Clear()
        {
            this.TopBoundaryPoints.Clear();
            this.BottomBoundaryPoints.Clear();
            this.RightBoundaryPoints.Clear();
            this.LeftBoundaryPoints.Clear();
        }

        /// <summary>
        /// Walks the extent boundary from boundaryPoint to the next stored point. With isRight true
        /// the walk runs along the top toward XMax, the right toward YMax, the bottom toward XMin
        /// and the left toward YMin; false runs the other way. If the walk leaves an edge before
        /// meeting a point, the corner is included and the walk continues recursively from it. The
        /// result is therefore every corner passed followed by the point found. Returns null for a
        /// point outside the extent.
        /// </summary>
        public FortuneVector[] GetBoundaryEdgeVertices(FortuneVector boundaryPoint, bool isRight)
        {
            if (boundaryPoint == null)
            {
                throw new ArgumentNullException("boundaryPoint");
            }

            if (!this.m_extent.CrossesPoint(boundaryPoint))
            {
                return null;
            }

            List<FortuneVector> boundaryVertices = new List<FortuneVector>(); // To return

            bool isTopBoundaryPoint = boundaryPoint.Y == this.m_extent.YMin;
            bool isLeftBoundaryPoint = boundaryPoint.X == this.m_extent.XMin;
            bool isBottomBoundaryPoint = boundaryPoint.Y == this.m_extent.YMax;
            bool isRightBoundaryPoint = boundaryPoint.X == this.m_extent.XMax;

            // Chooses the edge list to search: 1 top, 2 left, 3 bottom, 4 right. At a corner the
            // chosen edge is the one the walk leaves along; top-left with isRight true walks along
            // the top.
            int extentBoundaryId = 0;
            if (isTopBoundaryPoint & isLeftBoundaryPoint)
            {
                extentBoundaryId = isRight ? 1 : 2;
            }
            else if (isLeftBoundaryPoint & isBottomBoundaryPoint)
            {
                extentBoundaryId = isRight ? 2 : 3;
            }
            else if (isBottomBoundaryPoint & isRightBoundaryPoint)
            {
                extentBoundaryId = isRight ? 3 : 4;
            }
            else if (isRightBoundaryPoint & isTopBoundaryPoint)
            {
                extentBoundaryId = isRight ? 4 : 1;
            }
            else if (boundaryPoint.Y == this.m_extent.YMin)
            {
                extentBoundaryId = 1;
            }
            else if (boundaryPoint.X == this.m_extent.XMin)
            {
                extentBoundaryId = 2;
            }
            else if (boundaryPoint.Y == this.m_extent.YMax)
            {
                extentBoundaryId = 3;
            }
            else if (boundaryPoint.X == this.m_extent.XMax)
            {
                extentBoundaryId = 4;
            }

            List<FortuneVector> boundaryPointList = new List<FortuneVector>();
            if (extentBoundaryId == 1)
            {
                boundaryPointList = this.TopBoundaryPoints;
            }
            else if (extentBoundaryId == 2)
            {
                boundaryPointList = this.LeftBoundaryPoints;
            }
            else if (extentBoundaryId == 3)
            {
                boundaryPointList = this.BottomBoundaryPoints;
            }
            else if (extentBoundaryId == 4)
            {
                boundaryPointList = this.RightBoundaryPoints;
            }

            // IndexOf relies on FortuneVector equality. A point found in the list steps one place
            // in the walk direction. A point not in the list, such as a corner built by the
            // recursive call, starts at the first or last entry in that direction.
            int id = boundaryPointList.IndexOf(boundaryPoint);
            if (id >= 0)
            {
                if (extentBoundaryId == 1)
                {
                    id += isRight ? 1 : -1;
                }
                else if (extentBoundaryId == 2)
                {
                    id += isRight ? -1 : 1;
                }
                else if (extentBoundaryId == 3)
                {
                    id += isRight ? -1 : 1;
                }
                else if (extentBoundaryId == 4)
                {
                    id += isRight ? 1 : -1;
                }
            }
            else if (extentBoundaryId == 1)
            {
                id = isRight ? 0 : boundaryPointList.Count - 1;
            }
            else if (extentBoundaryId == 2)
            {
                id = isRight ? boundaryPointList.Count - 1 : 0;
            }
            else if (extentBoundaryId == 3)
            {
                id = isRight ? boundaryPointList.Count - 1 : 0;
            }
            else if (extentBoundaryId == 4)
            {
                id = isRight ? 0 : boundaryPointList.Count - 1;
            }

            // An index of -1 means the walk ran past the low end of the list, so the corner at
            // that end is added and the walk continues from it. Example: the top list holds points
            // at X 3 and 7, boundaryPoint is the one at X 3 and isRight is false. The id becomes
            // -1, corner (XMin, YMin) is added, and the recursive call continues along the left
            // edge from its smallest Y.
            if (id == -1)
            {
                FortuneVector cornerPoint = null;
                if (extentBoundaryId == 1)
                {
                    cornerPoint = new FortuneVector(this.m_extent.XMin, this.m_extent.YMin);
                }
                else if (extentBoundaryId == 2)
                {
                    cornerPoint = new FortuneVector(this.m_extent.XMin, this.m_extent.YMin);
                }
                else if (extentBoundaryId == 3)
                {
                    cornerPoint = new FortuneVector(this.m_extent.XMin, this.m_extent.YMax);
                }
                else if (extentBoundaryId == 4)
                {
                    cornerPoint = new FortuneVector(this.m_extent.XMax, this.m_extent.YMin);
                }

                boundaryVertices.Add(cornerPoint);
                boundaryVertices.AddRange(this.GetBoundaryEdgeVertices(cornerPoint, isRight));
            }
            else if (id == boundaryPointList.Count || (id == 0 && boundaryPointList.Count == 0))
            {
                FortuneVector cornerPoint = null;
                if (extentBoundaryId == 1)
                {
                    cornerPoint = new FortuneVector(this.m_extent.XMax, this.m_extent.YMin);
                }
                else if (extentBoundaryId == 2)
                {
                    cornerPoint = new FortuneVector(this.m_extent.XMin, this.m_extent.YMax);
                }
                else if (extentBoundaryId == 3)
                {
                    cornerPoint = new FortuneVector(this.m_extent.XMax, this.m_extent.YMax);
                }
                else if (extentBoundaryId == 4)
                {
                    cornerPoint = new FortuneVector(this.m_extent.XMax, this.m_extent.YMax);
                }

                boundaryVertices.Add(cornerPoint);
                boundaryVertices.AddRange(this.GetBoundaryEdgeVertices(cornerPoint, isRight));
            }
            else
            {
                // A neighbour on the same edge ends the walk, and only that point is added.
                boundaryVertices.Add(boundaryPointList[id]);
            }

            return boundaryVertices.ToArray();
        }

        /// <summary>
        /// Chains the points into edges: firstPoint to additionalPoints[0], then each additional
        /// point to the next. Example: P with [A, B] gives P→A and A→B. An empty array gives null,
        /// not an empty array.
        /// </summary>
        public FortuneVoronoiEdge[] BuildEdges(FortuneVector firstPoint, FortuneVector[] additionalPoints)
        {
            if (firstPoint == null)
            {
                throw new ArgumentNullException("firstPoint");
            }

            if (additionalPoints == null)
            {
                throw new ArgumentNullException("additionalPoints");
            }

            if (additionalPoints.Length == 0)
            {
                return null;
            }

            List<FortuneVoronoiEdge> boundaryEdges = new List<FortuneVoronoiEdge>();
            for (int i = 0; i < additionalPoints.Length; i++)
            {
                FortuneVoronoiEdge boundaryEdge = new FortuneVoronoiEdge();
                boundaryEdge.FromVertex = (i == 0) ? firstPoint : additionalPoints[i - 1];
                boundaryEdge.ToVertex = additionalPoints[i];
                boundaryEdges.Add(boundaryEdge);
            }

            return boundaryEdges.ToArray();
        }

        /// <summary>
        /// Inserts candidatePoint before the first entry with a larger coordinate, keeping the list
        /// ascending. compareByX picks X for the top and bottom lists and Y for the left and right
        /// lists. An exact match of that coordinate drops the candidate, so each position along an
        /// edge is stored once. Nothing happens on an empty list, which callers handle first.
        /// </summary>
        protected void InsertPoint(List<FortuneVector> existentPoints, FortuneVector candidatePoint, bool compareByX)
        {
            int pointCount = existentPoints.Count;
            for (int i = 0; i < pointCount; i++)
            {
                if (compareByX)
                {
                    double existentX = existentPoints[i].X;
                    if (candidatePoint.X == existentX)
                    {
                        return;
                    }

                    if (candidatePoint.X < existentX)
                    {
                        existentPoints.Insert(i, candidatePoint);
                        return;
                    }

                    // Reached only at the last entry when every entry was smaller, so the
                    // candidate goes at the end.
                    if (i + 1 == pointCount)
                    {
                        existentPoints.Add(candidatePoint);
                        return;
                    }
                }
                else
                {
                    double existentY = existentPoints[i].Y;
                    if (candidatePoint.Y == existentY)
                    {
                        return;
                    }

                    if (candidatePoint.Y < existentY)
                    {
                        existentPoints.Insert(i, candidatePoint);
                        return;
                    }

                    if (i + 1 == pointCount)
                    {
                        existentPoints.Add(candidatePoint);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Set once by the constructor; every edge test and every corner built reads its bounds.
        /// </summary>
        protected Extent m_extent;
    }
}
