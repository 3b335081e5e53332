/*
 * Presents one column cell of a tree row as an accessible cell, identified by the row and the
 * column index o_i. Value reads and writes go through the row's node (ExpandButton) at that index.
 * Bounds and the click action use the row's child element at the same index.
 */
using System.Windows.Forms;
using System.Drawing;
using C1.Framework;
using C1.Win.TreeView;

internal class TreeNodeCellAccessibleObject : AccessibleObject
{
	private NodeRow o_aRow;
	private int o_i;

	public TreeNodeCellAccessibleObject(NodeRow aRow, int i)
	{
		o_aRow = aRow;
		o_i = i;
	}

	public override AccessibleObject Parent
	{
		get
		{
			// The parent is the row's AccessibilityInfo, not a newly created row object.
			return o_aRow.AccessibilityInfo;
		}
	}
	public override string Name
	{
		get
		{
			return ("TreeNode cell " + o_i);
		}
	}

	public override string Value
	{
		get
		{
			return o_aRow.ExpandButton?.GetValue(o_i)?.ToString();
		}
		set
		{
			o_aRow.ExpandButton?.SetValue(value, o_i);
		}
	}

	public override AccessibleRole Role
	{
		get
		{
			return AccessibleRole.Cell;
		}
	}
	public override string DefaultAction
	{
		get
		{
			return "Edit";
		}
	}
	public override Rectangle Bounds
	{
		get
		{
			if ((o_aRow.IsVisible))
			{
				C1TreeView treeView = o_aRow.HostControl as C1TreeView;
				return treeView.RectangleToScreen(treeView.GetBounds(o_aRow.Children[o_i]));
			}
			else
				return Rectangle.Empty;
		}
	}
	public override AccessibleStates State
	{
		get
		{
			// Focused takes precedence: the cell reports Focused whenever the focused element lies
			// inside this row, and Selected only otherwise, never both.
			Element focused = ((XView)o_aRow.HostControl).FocusedElement;
			if ((focused != null) && o_aRow == focused.GetParentOfType(typeof(NodeRow)))
				return AccessibleStates.Focused;
			else
				if (o_aRow.ExpandButton.Selected)
				return AccessibleStates.Selected;
			else
				return AccessibleStates.None;
		}
	}

	/// <summary>
	/// Carries out the "Edit" action by casting the row child at index o_i to EditCellRow and
	/// calling its HandleClick.
	/// </summary>
	public override void DoDefaultAction()
	{
		((EditCellRow)(o_aRow.Children[o_i])).HandleClick();
	}
}
