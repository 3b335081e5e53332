/*
 * Presents one tree view row as an outline item whose children are per-column cell objects. The
 * node comes from the row's ExpandButton and the owning tree view from the row's HostControl.
 * State, the default action and its toggle are read from the node, while bounds and focus use the
 * row. Child objects are created anew on each GetChild or Navigate call, one per column in the
 * owning C1TreeView's Columns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.TreeView;

internal class TreeNodeAccessibleObject : AccessibleObject
{
	private NodeRow o_aRow;

	public TreeNodeAccessibleObject(NodeRow aRow)
	{
		o_aRow = aRow;
	}

	protected C1TreeView OwnerTreeView
	{
		get
		{
			return o_aRow.HostControl as C1TreeView;
		}
	}

	protected C1TreeNode Node
	{
		get
		{
			return o_aRow.ExpandButton;
		}
	}

	public override string Name
	{
		get
		{
			// For example, a node at level 1 that is third in its parent collection yields
			// "TreeNode level 1 index 2".
			return (("TreeNode level " + Node.Level) + " index ") + Node.ParentCollection.IndexOf(Node);
		}
	}

	public override AccessibleRole Role
	{
		get
		{
			return AccessibleRole.OutlineItem;
		}
	}

	public override AccessibleStates State
	{
		get
		{
			// Exactly one of Expanded or Collapsed is always present; Checked and Selected are
			// added on top.
			AccessibleStates states = (Node.Expanded) ? AccessibleStates.Expanded : AccessibleStates.Collapsed;
			if (Node.Checked)
				states |= AccessibleStates.Checked;
			if (Node.Selected)
				states |= AccessibleStates.Selected;
			return states;
		}
	}

	public override Rectangle Bounds
	{
		get
		{
			// The bounds are empty when the row is not visible or when HostControl is not a
			// C1TreeView, because the `as` cast then gives null.
			if ((OwnerTreeView) != null && o_aRow.IsVisible)
				return OwnerTreeView.RectangleToScreen(OwnerTreeView.GetBounds(o_aRow));
			else
				return Rectangle.Empty;
		}
	}

	public override AccessibleObject Parent
	{
		get
		{
			return this.OwnerTreeView?.AccessibilityObject;
		}
	}

	public override string DefaultAction
	{
		get
		{
			if (Node.Expanded)
				return "Collapse";
			else
				return "Expand";
		}
	}

	public override void DoDefaultAction()
	{
		C1TreeNode node = Node;
		if (node.Expanded)
			node.Collapse(false);
		else
			node.Expand(false);
	}

	public override AccessibleObject GetChild(int anIndex)
	{
		// Indices at or above the column count return null; with 3 columns, GetChild(3) is null.
		if (anIndex < GetChildCount())
			return new TreeNodeCellAccessibleObject(o_aRow, anIndex);
		return null;
	}

	public override int GetChildCount()
	{
		return OwnerTreeView.Columns.Count;
	}

	public override AccessibleObject Navigate(AccessibleNavigation aNavDir)
	{
		AccessibleObject n = null;
		// Only FirstChild and LastChild are answered, and every other direction returns null; with
		// 4 columns, LastChild returns cell 3.
		if (((aNavDir == AccessibleNavigation.FirstChild) || (aNavDir == AccessibleNavigation.LastChild)))
		{
			if ((aNavDir == AccessibleNavigation.FirstChild))
				n = new TreeNodeCellAccessibleObject(o_aRow, 0);
			else
				n = new TreeNodeCellAccessibleObject(o_aRow, (GetChildCount() - 1));
		}
		return n;
	}

	public override void Select(AccessibleSelection flags)
	{
		// TakeFocus focuses the row itself, not one of its cells.
		if ((flags & AccessibleSelection.TakeFocus) == AccessibleSelection.TakeFocus)
			o_aRow.Focus();
		else
			base.Select(flags);
	}
}
