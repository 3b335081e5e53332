/*
 * Leaf of the beach-line tree, holding the site of one arc; edge nodes are inner nodes and an
 * in-order walk gives the arcs from left to right. LeftDataNode, RightDataNode and
 * EdgeToRightDataNode find neighbour arcs and breakpoints by climbing to the first ancestor where
 * the side changes. CreateCircleEventIfActual takes this arc and its current neighbours, rejects
 * missing, repeated or wrongly oriented triples, computes the circumcenter, checks it is
 * equidistant from the three sites and returns a FortuneCircleEvent when its Y is not behind the
 * sweep line.
 */
namespace Thiessen.Core.Classic.Fortune
{
    using System;
    using System.Diagnostics;

    [DebuggerDisplay("{Description}")]
    internal class FortuneFrontDataNode : FortuneFrontNode
    {
        public FortuneFrontDataNode(FortuneVector dataPoint)
        {
            this.DataPoint = dataPoint;
        }

        public FortuneVector DataPoint { get; set; }

        public string Description
        {
            get
            {
                return string.Format("data X = {0:F2} | Y = {1:F2}", Math.Round(this.DataPoint.X, 2), Math.Round(this.DataPoint.Y, 2));
            }
        }

        /// <summary>
        /// frontY is the Y of the event being processed; the result is null when no event should be
        /// queued.
        /// </summary>
        public FortuneCircleEvent CreateCircleEventIfActual(double frontY)
        {
            FortuneFrontDataNode self = this;

            // Neighbours are taken from the tree as it stands now.
            FortuneFrontDataNode leftDataNode = self.LeftDataNode();
            FortuneFrontDataNode rightDataNode = self.RightDataNode();

            double lookupY = frontY;
            //catch non existant and double points cases
            if (leftDataNode == null || rightDataNode == null || leftDataNode.DataPoint == rightDataNode.DataPoint
                || leftDataNode.DataPoint == self.DataPoint || self.DataPoint == rightDataNode.DataPoint)
            {
                // Leftmost or rightmost arc, or two of the three sites equal by ==: no circle can
                // be formed.
                return null;
            }
            //clockwise order is false
            if (!IsCcw(leftDataNode.DataPoint, self.DataPoint, rightDataNode.DataPoint))
            {
                // Only the orientation IsCcw accepts schedules an event; collinear triples are
                // always rejected there.
                return null;
            }

            //circle event center and frontier Y bound
            FortuneVector circleCenter = LocateCircleCenter(leftDataNode.DataPoint, self.DataPoint, rightDataNode.DataPoint);
            //You could check extreme bounds here
            if (Math.Abs(circleCenter.X) < 1e5 && Math.Abs(circleCenter.Y) < 1e5)
            {
                // Only for centers with both coordinates under 1e5 in size: the center must be
                // equally far from all three sites within PRECISION, or the run stops with an
                // exception; farther centers skip this check.
                if (Math.Abs(FortuneComputation.Dist(circleCenter, self.DataPoint) -
                             FortuneComputation.Dist(circleCenter, leftDataNode.DataPoint)) >
                    FortuneComputation.PRECISION
                    || Math.Abs(FortuneComputation.Dist(circleCenter, self.DataPoint) -
                                FortuneComputation.Dist(circleCenter, rightDataNode.DataPoint)) >
                    FortuneComputation.PRECISION
                    || Math.Abs(FortuneComputation.Dist(circleCenter, leftDataNode.DataPoint) -
                                FortuneComputation.Dist(circleCenter, rightDataNode.DataPoint)) >
                    FortuneComputation.PRECISION)
                {
                    throw new Exception("Circle center is calculated with failure");
                }
            }


            // The event keeps references to the three nodes, which Process later compares with the
            // live tree.
            FortuneCircleEvent circleEvent = new FortuneCircleEvent();
            circleEvent.CentralNode = self;
            circleEvent.LeftNode = leftDataNode;
            circleEvent.RightNode = rightDataNode;
            circleEvent.Center = circleCenter;
            circleEvent.IsValid = true; //firing on site point

            //only events after or on the line are processed
            if (circleEvent.Y >= lookupY)
            {
                // An event at or past the sweep position is still ahead of the sweep and is
                // returned.
                return circleEvent;
            }

            //check more carefully if the event lies on the line within precision
            if (Math.Abs(circleEvent.Y - lookupY) < FortuneComputation.PRECISION)
            {
                // An event slightly behind the sweep, within PRECISION, also counts as on the
                // line. Example: frontY 10 and event Y 9.999999999 differ by 1e-9 < 1e-8, so it is
                // kept.
                return circleEvent;
            }

            // Otherwise the circle has already been passed.
            return null;
        }

        /// <summary>
        /// Cramer's rule in action
        /// </summary>
        /// <returns></returns>
        private static bool IsCcw(FortuneVector point0, FortuneVector point1, FortuneVector point2)
        {
            double x0 = point0.X;
            double y0 = point0.Y;
            double x1 = point1.X;
            double y1 = point1.Y;
            double x2 = point2.X;
            double y2 = point2.Y;

            bool anyData = false;

            // m1, m2 is point1 - point0 and m3, m4 is point2 - point0; comparing m1*m4 with m2*m3
            // gives the sign of their 2D cross product, positive for a counterclockwise turn with
            // Y up. Example: (0, 0), (1, 0), (0, 1) gives 1 > 0, so true.
            double m1 = x1 - x0;
            double m2 = y1 - y0;
            double m3 = x2 - x0;
            double m4 = y2 - y0;

            if (m1 * m4 > m2 * m3)
            {
                return true;
            }

            if (m1 * m4 < m2 * m3)
            {
                return false;
            }

            // Equal products mean collinear points, and every path from here returns false.
            if (m1 * m3 < 0 || m2 * m4 < 0)
            {
                return false;
            }

            if (m1 * m1 + m2 * m2 < m3 * m3 + m4 * m4 & anyData)
            {
                return true;
            }

            return false;
        }

        private static FortuneVector LocateCircleCenter(FortuneVector a, FortuneVector b, FortuneVector c)
        {
            LocateCircleCenterNew(a, b, c);

            return LocateCircleCenterOld(a, b, c);
        }

        /// <summary>
        /// Intersects the perpendicular bisectors of AC and BC, each written as midpoint plus t
        /// times a direction: (s1, m1) is perpendicular to AC and (s2, m2) to BC, with (-1, 0) used
        /// when the segment is vertical. Needs three distinct points; collinear points make the
        /// denominator zero, which the only caller avoids by calling IsCcw first.
        /// </summary>
        private static FortuneVector LocateCircleCenterOld(FortuneVector a, FortuneVector b, FortuneVector c)
        {
            if (a == b || b == c || a == c)
            {
                throw new Exception("Need three different points!");
            }

            var midAcX = (a.X + c.X) / 2;
            var midAcY = (a.Y + c.Y) / 2;

            var midBcX = (b.X + c.X) / 2;
            var midBcY = (b.Y + c.Y) / 2;

            double s1, m1;
            if (a.X == c.X)
            {
                s1 = -1;
                m1 = 0;
            }
            else
            {
                s1 = (c.Y - a.Y) / (a.X - c.X);
                m1 = 1;
            }

            double s2, m2;
            if (b.X == c.X)
            {
                s2 = -1;
                m2 = 0;
            }
            else
            {
                s2 = (b.Y - c.Y) / (b.X - c.X);
                m2 = -1;
            }

            // Cramer's rule for t in midAC + t(s1, m1) = midBC + u(s2, m2). Example: a (0, 0), b
            // (2, 2), c (2, 0) give midAC (1, 0), midBC (2, 1), s1 = 0, m1 = 1, s2 = -1, m2 = 0,
            // so t = 1 and the center is (1, 1), √2 from each point.
            double x1 = (m2 * (midBcX - midAcX) - s2 * (midBcY - midAcY)) / (s1 * m2 - s2 * m1);
            return new FortuneVector(midAcX + x1 * s1, midAcY + x1 * m1); //center
        }

        private static FortuneVector LocateCircleCenterNew(FortuneVector a, FortuneVector b, FortuneVector c)
        {
            if (a == b || b == c || a == c)
            {
                throw new Exception("Need three different points!");
            }

            var midAcX = (a.X + c.X) / 2;
            var midAcY = (a.Y + c.Y) / 2;

            var midBcX = (b.X + c.X) / 2;
            var midBcY = (b.Y + c.Y) / 2;

            double s1, m1;
            if (a.X == c.X)
            {
                s1 = -1;
                m1 = 0;
            }
            else
            {
                s1 = -(a.Y - c.Y) / (a.X - c.X);
                m1 = 1;
            }

            double s2, m2;
            if (b.X == c.X)
            {
                s2 = -1;
                m2 = 0;
            }
            else
            {
                s2 = -(b.Y - c.Y) / (b.X - c.X);
                m2 = 1;
            }

            if (a.X == c.X)
            {
                return new FortuneVector(s2 / m2 * (midAcY - midBcY) + midBcX, midAcY);
            }

            if (b.X == c.X)
            {
                return new FortuneVector(s1 / m1 * (midBcY - midAcY) + midAcX, midBcY);
            }

            double v1 = 2 * ((a.Y - c.Y) * (b.X - c.X) - (a.X - c.X) * (b.Y - c.Y));
            double v2 = b.X * b.X - c.X * c.X + b.Y * b.Y - c.Y * c.Y;
            double v3 = a.X * a.X - c.X * c.X + a.Y * a.Y - c.Y * c.Y;
            double x1 = (midAcX - midBcX + s2 * midBcY - s1 * midAcY) / (s2 - s1);
            double x2 = ((b.X - c.X) * v3 - (a.X - c.X) * v2) / v1;
            return new FortuneVector(midAcX + s1 * (x2 - midAcY), x2);
        }

        /// <summary>
        /// In-order predecessor leaf: climbs while the current subtree is a left child, returning
        /// null at the root since the arc is then leftmost, then takes the rightmost leaf of that
        /// parent's left subtree. The descent relies on every inner node having a Right child.
        /// </summary>
        public FortuneFrontDataNode LeftDataNode()
        {
            FortuneFrontNode previous = this;
            while (true)
            {
                if (previous.Parent == null)
                {
                    return null;
                }

                if (previous.Parent.Left != previous)
                {
                    break;
                }

                previous = previous.Parent; // first go up until while left
            }

            previous = previous.Parent; // go to parent already left
            previous = previous.Left;

            // go while right greater
            while (previous.Right != null)
            {
                previous = previous.Right;
            }

            return (FortuneFrontDataNode) previous;
        }

        /// <summary>
        /// Mirror of LeftDataNode: the leftmost leaf of the right subtree at the first ancestor
        /// reached from its left side, or null for the rightmost arc.
        /// </summary>
        public FortuneFrontDataNode RightDataNode()
        {
            FortuneFrontNode temp = this;
            while (true)
            {
                if (temp.Parent == null)
                {
                    return null;
                }

                if (temp.Parent.Right != temp)
                {
                    break;
                }

                temp = temp.Parent; // first go up until while right
            }

            temp = temp.Parent; // go to parent already right
            temp = temp.Right;

            // go while left greater
            while (temp.Left != null)
            {
                temp = temp.Left;
            }

            return (FortuneFrontDataNode) temp;
        }

        /// <summary>
        /// Returns the breakpoint between this arc and its right neighbour, the first ancestor
        /// whose left subtree contains this leaf; throws when there is none, that is for the
        /// rightmost arc.
        /// </summary>
        public FortuneFrontEdgeNode EdgeToRightDataNode()
        {
            FortuneFrontNode current = this;
            while (true)
            {
                if (current.Parent == null)
                {
                    throw new Exception("No Left Leaf found!");
                }

                if (current.Parent.Right != current)
                {
                    break;
                }

                current = current.Parent; // first go up until while left
            }

            current = current.Parent; // go to parent already left
            return (FortuneFrontEdgeNode) current;
        }
    }
}
