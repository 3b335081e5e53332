/*
 * Site event for one input point, whose sweep position is the point's own Y. Process finds the arc
 * above the new site, creates a Voronoi edge between that arc's site and the new one with both
 * ends unknown, and replaces the old leaf with a small subtree that splits the arc. It returns the
 * front root, which changes only for the first site or when the old leaf was the root, and outputs
 * the new leaves so the caller can schedule their circle events.
 */
namespace Thiessen.Core.Classic.Fortune
{
    using System;
    using System.Diagnostics;

    [DebuggerDisplay("{Description}")]
    internal class FortuneDataEvent : FortuneEvent
    {
        public FortuneDataEvent(FortuneVector dp)
        {
            this.DataPoint = dp;
        }

        public FortuneVector DataPoint { get; set; }

        public override double X
        {
            get { return this.DataPoint.X; }
        }

        public override double Y
        {
            get { return this.DataPoint.Y; }
        }

        public string Description
        {
            get { return string.Format("data X = {0:F2} | Y = {1:F2}", Math.Round(this.X, 2), Math.Round(this.Y, 2)); }
        }

        public override FortuneFrontNode Process(FortuneFrontNode frontRootNode, VoronoiGraph voronoiGraph,
            out FortuneFrontDataNode[] circleCheckList)
        {
            double lookUpPoint = this.Y;

            FortuneDataEvent currentEvent = this;

            //initiating Front
            if (frontRootNode == null)
            {
                // First site: the front is a single leaf; it is listed for checking, but with no
                // neighbours CreateCircleEventIfActual returns null for it.
                frontRootNode = new FortuneFrontDataNode(currentEvent.DataPoint);
                circleCheckList = new[] {(FortuneFrontDataNode) frontRootNode};
                return frontRootNode;
            }


            //find datanode staying above
            FortuneFrontDataNode dataNode = frontRootNode.FindDataNode(this.DataPoint);

            //creating tree mockup
            FortuneVoronoiEdge newVoronoiEdge = new FortuneVoronoiEdge();
            // LeftData is the existing arc's site and RightData the new one.
            newVoronoiEdge.LeftData = dataNode.DataPoint;
            newVoronoiEdge.RightData = currentEvent.DataPoint;
            newVoronoiEdge.FromVertex = FortuneComputation.UnknownVector;
            newVoronoiEdge.ToVertex = FortuneComputation.UnknownVector;

            voronoiGraph.AddEdge(newVoronoiEdge);
            FortuneFrontNode newEdgeNode = new FortuneFrontEdgeNode(newVoronoiEdge);
            // The left leaf is a fresh node for the old site, since the old leaf is replaced
            // rather than reused.
            newEdgeNode.Left = new FortuneFrontDataNode(newVoronoiEdge.LeftData);

            // Sites at the same Y within PRECISION sit side by side, so the arc is split once: old
            // | new. Example: old (0, 5) and new (3, 5) give leaves (0, 5) and (3, 5).
            if (Math.Abs(this.DataPoint.Y - dataNode.DataPoint.Y) < FortuneComputation.PRECISION)
            {
                newEdgeNode.Right = new FortuneFrontDataNode(newVoronoiEdge.RightData);
                circleCheckList = new[] { (FortuneFrontDataNode)newEdgeNode.Left, (FortuneFrontDataNode)newEdgeNode.Right };
            }
            else
            {
                // Otherwise the arc is split in three, old | new | old, with two breakpoints built
                // on the same edge; the second edge node gets the extra true argument.
                newEdgeNode.Right = new FortuneFrontEdgeNode(newVoronoiEdge, true);
                ((FortuneFrontEdgeNode) newEdgeNode.Right).Left = new FortuneFrontDataNode(newVoronoiEdge.RightData);
                ((FortuneFrontEdgeNode) newEdgeNode.Right).Right = new FortuneFrontDataNode(newVoronoiEdge.LeftData);

                // All three leaves have new neighbours, so each is checked.
                circleCheckList = new[]
                {
                    (FortuneFrontDataNode) newEdgeNode.Left, (FortuneFrontDataNode) newEdgeNode.Right.Left,
                    (FortuneFrontDataNode) newEdgeNode.Right.Right
                };
            }

            // A root leaf is replaced by the new subtree as root; otherwise the subtree takes its
            // place under the old parent.
            if (dataNode.Parent == null)
            {
                return newEdgeNode;
            }
            else
            {
                dataNode.Parent.Replace(dataNode, newEdgeNode);
                return frontRootNode;
            }
        }
    }
}
