/*
 * Models the moment in Fortune's sweep when an arc of the beach line shrinks to nothing: three
 * neighbouring arcs (LeftNode, CentralNode, RightNode) whose sites lie on a circle around Center,
 * fired at the circle's extreme point in the direction of increasing Y. Process first checks that
 * the central arc still has the same neighbours, and if not it leaves the tree untouched.
 * Otherwise it adds Center as a graph vertex, splices the central leaf and one breakpoint out of
 * the front tree, ends the two edges that bordered the arc at that vertex, and puts a new edge
 * between the two neighbours in place of the other breakpoint. It returns the possibly new root
 * and the two neighbour arcs, whose circle events the caller must recompute; IsValid is a cancel
 * flag set by the caller and is not read here.
 */
namespace Thiessen.Core.Classic.Fortune
{
    using System;
    using System.Diagnostics;

    [DebuggerDisplay("{Description}")]
    internal class FortuneCircleEvent : FortuneEvent
    {
        /// <summary>
        /// Cached sweep position for Y; NaN means not yet computed, so Center and all three nodes
        /// must be set before Y is first read, and later changes to them are not reflected.
        /// </summary>
        private double m_y = double.NaN;

        /// <inheritdoc />
        public FortuneCircleEvent()
        {
            // Events start live; the event loop clears IsValid to cancel one that is still in the
            // queue.
            this.IsValid = true;
        }

        /// <summary>
        /// Arc that disappears when this event fires.
        /// </summary>
        public FortuneFrontDataNode CentralNode { get; set; }

        /// <summary>
        /// Neighbours of CentralNode when the event was created; Process compares them with the
        /// current neighbours to detect a stale event.
        /// </summary>
        public FortuneFrontDataNode LeftNode { get; set; }

        public FortuneFrontDataNode RightNode { get; set; }

        /// <summary>
        /// Circumcenter of the three sites; it gives X and becomes the new Voronoi vertex.
        /// </summary>
        public FortuneVector Center { get; set; }

        public bool IsValid { get; set; }

        /// <inheritdoc />
        public override double X
        {
            get { return this.Center.X; }
        }

        /// <inheritdoc />
        public override double Y
        {
            get
            {
                // In exact arithmetic the three distances are the same radius r, so Y = Center.Y +
                // r; averaging them spreads rounding error. Example: Center (0, 0) with all sites
                // 5 away gives Y = 5.
                if (double.IsNaN(this.m_y))
                {
                    this.m_y = this.Center.Y + (FortuneComputation.Dist(this.CentralNode.DataPoint, this.Center) +
                                                FortuneComputation.Dist(this.LeftNode.DataPoint, this.Center) +
                                                FortuneComputation.Dist(this.RightNode.DataPoint, this.Center)) / 3;
                }

                return this.m_y;
            }
        }

        public string Description
        {
            get
            {
                // Reads all three nodes, so it needs them set.
                return string.Format("circle X = {0:F2} | Y = {1:F2} || L : {2} | C: {3} | R: {4}", Math.Round(this.X, 2), Math.Round(this.Y, 2), this.LeftNode.Description, this.CentralNode.Description, this.RightNode.Description);
            }
        }

        /// <inheritdoc />
        public override FortuneFrontNode Process(FortuneFrontNode frontRootNode, VoronoiGraph voronoiGraph,
            out FortuneFrontDataNode[] circleCheckList)
        {
            FortuneCircleEvent self = this;

            /*
             Procedure
             (0) Replace middle arc with centralNode CHAINED with another centralNode
             (1) Cut off circleEventParasite Circuit (CentralNode sticking out)
             (2) Cut off any bindings to site event (remove parent from parent)
             (3) link in a new node inplace old binding
             */

            //*** (0) ***
            //at first we need to find nearest leaves from current node
            FortuneFrontDataNode centralNode = self.CentralNode;
            // Neighbours are read from the tree as it is now, not from LeftNode/RightNode, because
            // site events may have inserted arcs since this event was queued.
            FortuneFrontDataNode leftSiteEventNode = centralNode.LeftDataNode();
            FortuneFrontDataNode rightSiteEventNode = centralNode.RightDataNode();

            //Check out if circle event is correct
            if (leftSiteEventNode == null || centralNode.Parent == null || rightSiteEventNode == null
                || leftSiteEventNode.DataPoint.Equals(self.LeftNode.DataPoint) == false
                || rightSiteEventNode.DataPoint.Equals(self.RightNode.DataPoint) == false)
            {
                // Stale event or arc at the end of the front: nothing changes, and the empty list
                // means no new circle events are scheduled. Sites are matched with
                // FortuneVector.Equals, so within its tolerance.
                circleCheckList = new FortuneFrontDataNode[0];
                return frontRootNode;
            }
            // The cast assumes a data node's parent is an edge node; otherwise it throws
            // InvalidCastException.
            FortuneFrontEdgeNode parentNode = (FortuneFrontEdgeNode) centralNode.Parent;
            // Once the central arc is gone these two arcs become adjacent and may form new circle
            // events.
            circleCheckList = new[] {leftSiteEventNode, rightSiteEventNode};

            FortuneVector graphVertex = new FortuneVector(self.Center.X, self.Center.Y);
            voronoiGraph.AddVertex(graphVertex);

            FortuneFrontEdgeNode parentEdge;
            // parentNode is one of the two breakpoints around the central arc; the other is a
            // proper ancestor of it, so parentNode.Parent is never null here. If the central arc
            // is a left child, parentNode separates it from its right neighbour, the surviving
            // breakpoint is the one after the left neighbour, and parentNode is replaced by its
            // right subtree; the else branch is the mirror case.
            if (parentNode.Left == centralNode)
            {
                parentEdge = leftSiteEventNode.EdgeToRightDataNode();
                parentNode.Parent.Replace(parentNode, parentNode.Right);
            }
            else
            {
                parentEdge = centralNode.EdgeToRightDataNode();
                parentNode.Parent.Replace(parentNode, parentNode.Left);
            }

            //*** (1) ***
            //    (2) ***

            //visually parent leaves with circlecentralsite
            // shut off old edges that has no more sites around
            // fix their structure of vertexes
            parentNode.Edge.AddVertex(graphVertex);
            // Both breakpoints that met at the vanished arc, parentNode's edge above and this one,
            // end at the vertex; AddVertex fills From, then To, and throws on a third.
            parentEdge.Edge.AddVertex(graphVertex);

            //add new edge
            FortuneVoronoiEdge newEdge = new FortuneVoronoiEdge();
            // The edge between the left and right sites starts at the vertex; its other end comes
            // from a later circle event or is set to InfiniteVector at completion.
            newEdge.LeftData = leftSiteEventNode.DataPoint;
            newEdge.RightData = rightSiteEventNode.DataPoint;
            newEdge.AddVertex(graphVertex);
            voronoiGraph.AddEdge(newEdge);

            // *** (3) ***
            //build new tree (re-link), keeping all nodes from cur node copies
            //
            FortuneFrontEdgeNode newEdgeFrontTree = new FortuneFrontEdgeNode(newEdge);

            // The new breakpoint takes over the children of the surviving old breakpoint, so after
            // the splice its left subtree ends with the left neighbour and its right subtree
            // starts with the right neighbour.
            newEdgeFrontTree.Left = parentEdge.Left;
            newEdgeFrontTree.Right = parentEdge.Right;

            // Checks that splice: the outermost leaves under the new node must carry the
            // neighbours' sites, or an exception stops the run.
            FortuneFrontDataNode mostLeftDataNode = newEdgeFrontTree.GetMostLeftDataNode();
            FortuneFrontDataNode mostRightDataNode = newEdgeFrontTree.GetMostRightDataNode();

            if (mostLeftDataNode.DataPoint != leftSiteEventNode.DataPoint ||
                mostRightDataNode.DataPoint != rightSiteEventNode.DataPoint)
            {
                throw new Exception("Edge replacement resulted in incorrect boundary between left and right data");
            }

            // If the replaced breakpoint was the root, the new node becomes the root; otherwise it
            // takes its place and the root is unchanged.
            if (parentEdge.Parent == null)
            {
                return newEdgeFrontTree;
            }
            else
            {
                parentEdge.Parent.Replace(parentEdge, newEdgeFrontTree);
                return frontRootNode;
            }
        }
    }
}
