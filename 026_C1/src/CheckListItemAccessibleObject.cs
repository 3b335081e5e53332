/*
 * Exposes one node of a check list to accessibility clients as a list item or a check button,
 * reporting its checked, selected and focused states and its screen bounds. The node's visual
 * element is found from the node's position in the checkList's Nodes, shifted by one into the
 * children of the checkList's Element. Bounds, the focused state and focus requests all depend on
 * that lookup. A node that is missing from Nodes, or that has no matching child, gets empty
 * bounds, is never reported as focused and ignores focus requests.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.TreeView;

internal class CheckListItemAccessibleObject : AccessibleObject
{
	private C1CheckList.a checkList;
	private C1TreeNode node;

	public CheckListItemAccessibleObject(C1CheckList.a checkList, C1TreeNode node)
	{
		this.checkList = checkList;
		this.node = node;
	}

	public override string Name
	{
		get
		{
			return "CheckListItem";
		}
	}

	public override string Value
	{
		get
		{
			return this.node?.GetValue()?.ToString();
		}
	}

	public override AccessibleRole Role
	{
		get
		{
			// The role is read on every call, so changing CheckBoxes changes the reported role
			// without recreating this object.
			if (!this.checkList.CheckBoxes)
				return AccessibleRole.ListItem;
			else
				return AccessibleRole.CheckButton;
		}
	}

	public override AccessibleStates State
	{
		get
		{
			// The result starts from the Default flag and ORs in each state that applies, so a
			// checked and selected node reports Default, Checked and Selected.
			AccessibleStates states = AccessibleStates.Default;
			if (this.node.Checked)
				states |= AccessibleStates.Checked;
			if (this.node.Selected)
				states |= AccessibleStates.Selected;
			// GetItemElement can return null, in which case the item is not reported
			// as focused.
			if (this.GetItemElement()?.ContainsFocus == true)
				states |= AccessibleStates.Focused;
			return states;
		}
	}

	public override Rectangle Bounds
	{
		get
		{
			Element element;
			// element is assigned only after both fields pass their null checks.
			if (this.checkList != null && this.node != null && (element = this.GetItemElement()) != null)
				return this.checkList.RectangleToScreen(this.checkList.GetBounds(element));
			return Rectangle.Empty;
		}
	}

	public override AccessibleObject Parent
	{
		get
		{
			return this.checkList.AccessibilityObject;
		}
	}

	public override string DefaultAction
	{
		get
		{
			if (this.node != null)
			{
				// The name given here matches the toggle that DoDefaultAction performs.
				if (!this.node.Selected)
					return "Select";
				else
					return "Unselect";
			}
			else
				return string.Empty;
		}
	}

	public override void DoDefaultAction()
	{
		if (this.node != null)
			this.node.Selected = !this.node.Selected;
	}

	public override void Select(AccessibleSelection flags)
	{
		// Only TakeFocus is handled here, and only when an element is found; all other flags go to
		// the base implementation.
		if ((flags & AccessibleSelection.TakeFocus) == AccessibleSelection.TakeFocus)
			this.GetItemElement()?.Focus();
		else
			base.Select(flags);
	}

	private Element GetItemElement()
	{
		if (this.checkList?.Nodes is C1TreeNodeCollection nodes && this.node != null)
		{
			int index = nodes.IndexOf(this.node);
			if (index > -1)
			{
				Element view = this.checkList.Element;
				// Children[0] of the same Element is the slot that HeaderCheckBoxAccessibleObject
				// reads, so the node at index 2 maps to Children[3].
				int cellIndex = index + 1;
				// If there are fewer children than nodes, the method returns null instead of
				// indexing out of range.
				if (view != null)
					if (view.Children?.Count > cellIndex)
						return view.Children[cellIndex];
			}
		}
		return null;
	}
}
