namespace Thiessen.Core.Classic.Fortune
{
    /// <summary>
    /// Node of the beach-line tree of the Fortune sweep: data nodes (arcs) are the leaves, edge
    /// nodes (breakpoints) the inner nodes. Setting a child also sets the child's parent.
    /// </summary>
    internal abstract class FortuneFrontNode
    {
        private FortuneFrontNode m_left;
        private FortuneFrontNode m_right;

        public FortuneFrontNode Parent { get; private set; }

        public FortuneFrontNode Left
        {
            get { return m_left; }
            set
            {
                m_left = value;
                if (value != null)
                {
                    value.Parent = this;
                }
            }
        }

        public FortuneFrontNode Right
        {
            get { return m_right; }
            set
            {
                m_right = value;
                if (value != null)
                {
                    value.Parent = this;
                }
            }
        }

        /// <summary>
        /// Puts newChild in the place of oldChild, which must be a child of this node.
        /// </summary>
        public void Replace(FortuneFrontNode oldChild, FortuneFrontNode newChild)
        {
            if (m_left == oldChild)
            {
                Left = newChild;
            }
            else if (m_right == oldChild)
            {
                Right = newChild;
            }
            else
            {
                throw new System.Exception("Node to replace is not a child");
            }
        }

        /// <summary>
        /// Descends from this node to the arc that lies above the data point: left of a
        /// breakpoint's cut goes left, anything else right.
        /// </summary>
        public FortuneFrontDataNode FindDataNode(FortuneVector dataPoint)
        {
            FortuneFrontNode current = this;
            while (current is FortuneFrontEdgeNode edgeNode)
            {
                current = edgeNode.IsToTheLeftFromEdge(dataPoint) ? edgeNode.Left : edgeNode.Right;
            }
            return (FortuneFrontDataNode)current;
        }

        /// <summary>
        /// Ends the sweep: an edge whose remaining breakpoint is a flipped node gets its sites
        /// swapped, so that LeftData is the arc left of it and the open end points the right
        /// way; then every node of the tree is unlinked.
        /// </summary>
        public static void CleanUpTree(FortuneFrontNode root)
        {
            if (root == null)
            {
                return;
            }
            if (root is FortuneFrontEdgeNode edgeNode && edgeNode.Flipped)
            {
                edgeNode.FlipData();
            }
            CleanUpTree(root.m_left);
            CleanUpTree(root.m_right);
            root.m_left = null;
            root.m_right = null;
            root.Parent = null;
        }
    }
}
