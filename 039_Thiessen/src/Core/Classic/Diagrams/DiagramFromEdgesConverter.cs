/*
 * Turns, for each owner point, an unordered set of edges into a polygon area whose vertices follow
 * the edge chain, and collects all areas into one VoronoiDiagramAreas. The public entry queues one
 * thread-pool work item per owner, waits for all of them on a shared countdown, and rethrows the
 * first recorded failure. Each owner's conversion first chains edges by matching shared endpoints.
 * If that chaining gets stuck, the area is emptied, rebuilt by sorting the distinct endpoints by
 * angle around the owner, and flagged as built with error. Owners with fewer than three edges
 * yield no area.
 */
namespace Thiessen.Core.Classic.Diagrams
{
    using Thiessen.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Thiessen.Core.Classic.Fortune;

    internal class DiagramFromEdgesConverter
    {
        /// <summary>
        /// Uses the thread-pool path; the sequential path below builds the same areas one after
        /// another on the calling thread.
        /// </summary>
        public VoronoiDiagramAreas ConvertToDiagrams(IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges)
        {
            return this.ConvertToDiagramsViaAsync(roundedEdges);
        }

        internal VoronoiDiagramAreas ConvertToDiagramsViaSync(IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges)
        {
            VoronoiDiagramAreas diagrams = new VoronoiDiagramAreas();

            foreach (KeyValuePair<FortuneVector, IList<FortuneVoronoiEdge>> ownedEdges in roundedEdges)
            {
                FortuneVector diagramOwner = ownedEdges.Key;
                // The edge list is copied, so nothing done during conversion touches the caller's
                // dictionary.
                IList<FortuneVoronoiEdge> edges = new List<FortuneVoronoiEdge>(ownedEdges.Value);

                VoronoiDiagramArea diagram = ConvertToDiagram(diagramOwner, edges);
                if (diagram != null)
                {
                    diagrams.AddDiagram(diagram);
                }
            }

            return diagrams;
        }

        private static VoronoiDiagramArea ConvertToDiagram(FortuneVector owner, IList<FortuneVoronoiEdge> edges)
        {
            // Fewer than three edges cannot close an area, so null is returned and the caller
            // skips the owner.
            if (edges.Count < 3)
            {
                return null;
            }

            DiagramAreaConstructor diagramConstructor = new DiagramAreaConstructor(owner);
            VoronoiDiagramArea diagram = diagramConstructor.DiagramArea;

            // The equality assigner gets its own copy because it removes edges as it places them,
            // while the angular fallback below still needs the full list.
            EqualityBasedPointAssigner equalityAssigner = new EqualityBasedPointAssigner()
            {
                DiagramConstructor = diagramConstructor,
                Edges = new List<FortuneVoronoiEdge>(edges),
            };

            equalityAssigner.Assign();

            if (equalityAssigner.LocationMode != NextNodeLocationMode.Puzzled)
            {
                return diagram;
            }

            // Points placed by the failed chaining are dropped, from both the area and the
            // duplicate set, before the fallback rebuilds the area from scratch.
            diagramConstructor.ClearDiagram();

            EdgePointAssignerAccordingToAngle angularAssigner = new EdgePointAssignerAccordingToAngle()
            {
                Edges = edges,
                DiagramConstructor = diagramConstructor,
            };

            angularAssigner.AssignAllPoints();
            // Marks that the vertex order came from angles rather than from a connected edge
            // chain.
            diagram.Errors.IsConstructedWithError = true;
            return diagram;
        }

        internal VoronoiDiagramAreas ConvertToDiagramsViaAsync(IDictionary<FortuneVector, IList<FortuneVoronoiEdge>> roundedEdges)
        {
            VoronoiDiagramAreas diagrams = new VoronoiDiagramAreas();

            // With no owners no work item is queued, so nothing would ever decrement the
            // countdown; returning here avoids waiting on it.
            if (roundedEdges.Count == 0)
            {
                return diagrams;
            }

            // One count per owner; each callback decrements once in its finally block.
            var threadCompletion = new CountdownResetEvent(roundedEdges.Count);
            // The tasks are kept so their Error fields can be read after the wait.
            var tasks = new List<DiagramConversionTask>();

            foreach (KeyValuePair<FortuneVector, IList<FortuneVoronoiEdge>> ownedEdges in roundedEdges)
            {
                var task = new DiagramConversionTask()
                {
                    DiagramOwner = ownedEdges.Key,
                    Edges = new List<FortuneVoronoiEdge>(ownedEdges.Value),
                    Diagrams = diagrams,
                    Completed = threadCompletion,
                };

                tasks.Add(task);
                ThreadPool.QueueUserWorkItem(this.ConvertToDiagramCallback, task);
            }

            // Blocks the calling thread until the countdown's event is set, after which every
            // owner's result has been added to diagrams.
            threadCompletion.ResetEvent.WaitOne();

            // Only the first failure in queue order is rethrown, and the areas built by successful
            // owners are discarded with it.
            DiagramConversionTask failedTask = tasks.FirstOrDefault(t => t.Error != null);
            if (failedTask != null)
            {
                throw failedTask.Error;
            }

            return diagrams;
        }

        /// <summary>
        /// Runs on a pool thread for one owner. Exceptions are stored on the task rather than
        /// thrown, since an exception on a pool thread would not reach the waiting caller. The
        /// decrement in finally runs even on failure, so the wait ends.
        /// </summary>
        private void ConvertToDiagramCallback(object status)
        {
            var task = (DiagramConversionTask)status;
            try
            {
                VoronoiDiagramArea diagram = ConvertToDiagram(task.DiagramOwner, task.Edges);
                AddDiagramThreadSafe(diagram, task.Diagrams);
            }
            catch (Exception ex)
            {
                task.Error = ex;
            }
            finally
            {
                task.Completed.Decrement();
            }
        }

        private void AddDiagramThreadSafe(VoronoiDiagramArea diagram, VoronoiDiagramAreas diagrams)
        {
            // All work items share one VoronoiDiagramAreas, so additions are serialised by locking
            // that object. A null area from an owner with too few edges is skipped.
            lock (diagrams)
            {
                if (diagram == null)
                {
                    return;
                }

                diagrams.AddDiagram(diagram);
            }
        }

        /// <summary>
        /// Builds one area's vertex list while refusing any point already placed, judged by
        /// FortuneVector equality and hash code. The owner is copied into the new area.
        /// </summary>
        private class DiagramAreaConstructor
        {
            private readonly HashSet<FortuneVector> m_verticesHash = new HashSet<FortuneVector>();

            public DiagramAreaConstructor(FortuneVector owner)
            {
                this.DiagramArea = new VoronoiDiagramArea()
                {
                    Owner = new FortuneVector(owner),
                };
            }

            public VoronoiDiagramArea DiagramArea { get; private set; }

            public void TryAddEdge(FortuneVoronoiEdge edge)
            {
                this.TryAddNode(edge.FromVertex);
                this.TryAddNode(edge.ToVertex);
            }

            public void TryAddNode(FortuneVector point)
            {
                this.TryAddNode(point, true);
            }

            /// <summary>
            /// Returns false without change when the point is already in the area, which callers
            /// use to detect the chain returning to a placed vertex. addToEnd false prepends the
            /// point; this is used when the chain is extended backwards from its first vertex.
            /// </summary>
            public bool TryAddNode(FortuneVector point, bool addToEnd)
            {
                if (this.m_verticesHash.Contains(point))
                {
                    return false;
                }

                if (addToEnd)
                {
                    this.DiagramArea.AddPoint(point);
                }
                else
                {
                    this.DiagramArea.AddPointToStart(point);
                }

                this.m_verticesHash.Add(point);
                return true;
            }

            /// <summary>
            /// Clears the area's points and the duplicate set together so the two stay in step.
            /// </summary>
            public void ClearDiagram()
            {
                this.DiagramArea.DetachAllPoints();
                this.m_verticesHash.Clear();
            }
        }

        /// <summary>
        /// Direct appends points after the last placed one, Reverse prepends them before the first,
        /// and Puzzled means neither direction could continue while edges remained.
        /// </summary>
        private enum NextNodeLocationMode
        {
            Direct = 1,
            Reverse = 2,
            Puzzled = 3,
        }

        /// <summary>
        /// Finds the next point based on an equality comparer
        /// Good for most cases
        /// </summary>
        private class EqualityBasedPointAssigner
        {
            private FortuneVector m_lastPoint;

            public EqualityBasedPointAssigner()
            {
                this.LocationMode = NextNodeLocationMode.Direct;
            }

            public IList<FortuneVoronoiEdge> Edges { get; set; }

            public DiagramAreaConstructor DiagramConstructor { get; set; }

            public NextNodeLocationMode LocationMode { get; private set; }

            /// <summary>
            /// Places edges until none remain or no edge connects to the current end. Example:
            /// edges AB, BC, CD, DA place A and B, then C, then D. DA then leads back to A, which
            /// is already placed; being the last edge it is simply removed, and the mode stays
            /// Direct.
            /// </summary>
            public void Assign()
            {
                while (this.Edges.Count > 0)
                {
                    if (!this.TryAssignNext())
                    {
                        break;
                    }
                }
            }

            /// <summary>
            /// When the forward end has no continuation, the walk restarts once from the area's
            /// first point in Reverse mode. This lets an edge list whose first edge sat mid-chain
            /// still be completed. A second dead end sets Puzzled and stops.
            /// </summary>
            private bool TryAssignNext()
            {
                if (this.TryLocateNextNotChangingMode())
                {
                    return true;
                }

                if (this.LocationMode == NextNodeLocationMode.Direct && this.DiagramConstructor.DiagramArea.PointCount > 0)
                {
                    this.m_lastPoint = this.DiagramConstructor.DiagramArea[0];
                    this.LocationMode = NextNodeLocationMode.Reverse;
                    return this.TryAssignNext();
                }

                this.LocationMode = NextNodeLocationMode.Puzzled;
                return false;
            }

            private bool TryLocateNextNotChangingMode()
            {
                // The first call takes the first edge as the chain start, places both its ends,
                // and continues from its ToVertex.
                if (this.m_lastPoint == null)
                {
                    this.DiagramConstructor.TryAddEdge(this.Edges[0]);
                    this.m_lastPoint = this.Edges[0].ToVertex;
                    this.Edges.RemoveAt(0);
                    return true;
                }

                for (int i = 0; i < this.Edges.Count; i++)
                {
                    FortuneVector nextPoint = null;

                    if (this.Edges[i].FromVertex.Equals(this.m_lastPoint))
                    {
                        nextPoint = this.Edges[i].ToVertex;
                    }
                    else if (this.Edges[i].ToVertex.Equals(this.m_lastPoint))
                    {
                        nextPoint = this.Edges[i].FromVertex;
                    }

                    // An edge whose far end is already placed is kept and the search goes on. The
                    // exception is when it is the only edge left: it is then the closing edge and
                    // is dropped.
                    if (nextPoint != null)
                    {
                        if (this.DiagramConstructor.TryAddNode(nextPoint, this.LocationMode == NextNodeLocationMode.Direct))
                        {
                            this.m_lastPoint = nextPoint;
                            this.Edges.RemoveAt(i);
                            return true;
                        }

                        if (this.Edges.Count == 1)
                        {
                            this.Edges.RemoveAt(i);
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Finds next point using angular positioning
        /// </summary>
        private class EdgePointAssignerAccordingToAngle
        {
            public IList<FortuneVoronoiEdge> Edges { get; set; }

            public DiagramAreaConstructor DiagramConstructor { get; set; }

            /// <summary>
            /// Sorts the distinct edge endpoints by their angular key around the owner and adds
            /// them in that order, skipping any already placed.
            /// </summary>
            public void AssignAllPoints()
            {
                var pointsAccordingAngle = this.CollectNodesFronEdges();
                var diagramOwner = this.DiagramConstructor.DiagramArea.Owner;
                foreach (var p in pointsAccordingAngle.OrderBy(p => GetPointAngularOrder(p, diagramOwner)))
                {
                    this.DiagramConstructor.TryAddNode(p);
                }
            }

            private IEnumerable<FortuneVector> CollectNodesFronEdges()
            {
                var allPoints = new HashSet<FortuneVector>();
                foreach (var edge in this.Edges)
                {
                    if (!allPoints.Contains(edge.FromVertex))
                    {
                        allPoints.Add(edge.FromVertex);
                    }

                    if (!allPoints.Contains(edge.ToVertex))
                    {
                        allPoints.Add(edge.ToVertex);
                    }
                }

                return allPoints;
            }

            /// <summary>
            /// Gives a key that grows with the direction from centerPoint. With sine s = xDiff /
            /// distance, points with yDiff &gt; 0 map to s + 1 in (0, 2) and the rest to -1 - s in
            /// [-2, 0]. Example around (0, 0): (1, 0) gives -2, (0, -1) gives -1, (-1, 0) gives 0,
            /// (0, 1) gives 1 and (1, 1) about 1.71. The sweep therefore starts along +X, passes
            /// -Y, -X and +Y, and returns toward +X. A point equal to the owner has no direction
            /// and throws.
            /// </summary>
            private static double GetPointAngularOrder(FortuneVector point, FortuneVector centerPoint)
            {
                double xDiff = point.X - centerPoint.X;
                double yDiff = point.Y - centerPoint.Y;
                double hypotenuse = Math.Sqrt(xDiff * xDiff + yDiff * yDiff);
                if (hypotenuse == 0)
                {
                    throw new Exception("Thiessen area point is the same as area owner");
                }

                var sinus = xDiff / hypotenuse;
                if (yDiff > 0)
                {
                    return sinus + 1;
                }

                return -1 - sinus;
            }
        }

        /// <summary>
        /// Carries one owner's input, the shared result collection and countdown, and any exception
        /// from the pool thread back to the waiting caller.
        /// </summary>
        private class DiagramConversionTask
        {
            public FortuneVector DiagramOwner { get; set; }

            public IList<FortuneVoronoiEdge> Edges { get; set; }

            public VoronoiDiagramAreas Diagrams { get; set; }

            public CountdownResetEvent Completed { get; set; }

            public Exception Error { get; set; }
        }
    }
}
