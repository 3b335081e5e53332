/*
 * Searches the tree for one node whose cell text in the given column matches, then collapses the
 * tree, expands only that node's ancestors and selects it. The bool ComparisonType chooses the
 * walk: depth-first pre-order when true, level by level when false. Matches in the base class
 * still reads the inherited enum ComparisonType, so this bool never changes the text test.
 */
using System.Collections.Generic;
using C1.Win.TreeView;

/// <summary>
/// Represents a TreeView node search selecter.
/// </summary>
class FindFirstNodeSearch : NodeSearchBase
{
    private C1TreeNode match;

    public FindFirstNodeSearch(TreeViewAdapter model) : base(model)
    {
    }

    /// <summary>
    /// Gets or sets a value indicating whether the nodes are searched depth-first (true) or level by level (false).
    /// </summary>
    public new bool ComparisonType { get; set; } = true;

    /// <summary>
    /// The match is reset on every call. When nothing matches, the tree is still collapsed and
    /// nothing new is selected.
    /// </summary>
    public override bool Find(string searchValue, int columnIndex = 0)
    {
        match = null;

        if (ComparisonType)
        {
            FindExactNodeInSortOrder(TreeModel.Nodes, searchValue, columnIndex);
        }
        else
        {
            FindCloseNodeInSortOrder(TreeModel.Nodes, searchValue, columnIndex);
        }

        TreeModel.CollapseAll();
        RevealAndSelect(match);

        return match != null;
    }

    private void FindExactNodeInSortOrder(C1TreeNodeCollection nodes, string searchValue, int columnIndex)
    {
        foreach (C1TreeNode node in nodes)
        {
            if (match != null)
            {
                return;
            }

            if (Matches(node.GetValue(columnIndex)?.ToString(), searchValue))
            {
                match = node;
                return;
            }

            // If the subtree sets match, the check at the top of the next iteration stops the
            // loop, so the first match in pre-order wins.
            FindExactNodeInSortOrder(node.Nodes, searchValue, columnIndex);
        }
    }

    /// <summary>
    /// For example, take a root A with a matching child A1 and a matching root B: the depth-first
    /// walk returns A1, this one returns B.
    /// </summary>
    private void FindCloseNodeInSortOrder(C1TreeNodeCollection collection, string searchValue, int columnIndex)
    {
        var queue = new Queue<C1TreeNode>(collection);
        while (queue.Count > 0)
        {
            var node = queue.Dequeue();
            if (Matches(node.GetValue(columnIndex)?.ToString(), searchValue))
            {
                match = node;
                return;
            }

            foreach (C1TreeNode child in node.Nodes)
            {
                queue.Enqueue(child);
            }
        }
    }
}
