/*
 * Collects, in pre-order, every node whose cell text in the given column matches. If any match, it
 * collapses the tree, clears the current selection and selects either all matches (Multi selection
 * mode) or only the first. It expands the ancestors of each selected node.
 */
using System.Collections.Generic;
using System.Linq;
using C1.Win.TreeView;

class SelectAllNodesSearch : NodeSearchBase
{
    private List<C1TreeNode> _matches;

    public SelectAllNodesSearch(TreeViewAdapter model) : base(model)
    {
    }

    public override bool Find(string searchValue, int columnIndex = 0)
    {
        _matches = new List<C1TreeNode>();
        foreach (C1TreeNode node in TreeModel.Nodes)
        {
            CollectMatchingNodes(node, searchValue, columnIndex);
        }

        // With no match it returns false and leaves expansion and selection as they were.
        if (_matches.Count > 0)
        {
            TreeModel.SuspendUpdates();
            TreeModel.CollapseAll();

            foreach (C1TreeNode node in TreeModel.SelectedNodes)
            {
                node.Selected = false;
            }

            if (TreeModel.SelectionMode == C1TreeViewSelectionMode.Multi)
            {
                foreach (C1TreeNode node in _matches)
                {
                    node.Selected = true;
                    RevealAndSelect(node);
                }
            }
            else
            {
                // First is the earliest match in pre-order, so a parent that matches wins over its
                // matching descendants.
                _matches.First().Selected = true;
                RevealAndSelect(_matches.First());
            }
            TreeModel.ResumeUpdates();
            return true;
        }

        return false;
    }

    private void CollectMatchingNodes(C1TreeNode node, string searchValue, int columnIndex)
    {
        if (Matches(node.GetValue(columnIndex)?.ToString(), searchValue))
        {
            _matches.Add(node);
        }

        foreach (C1TreeNode childNode in node.Nodes)
        {
            CollectMatchingNodes(childNode, searchValue, columnIndex);
        }
    }
}
