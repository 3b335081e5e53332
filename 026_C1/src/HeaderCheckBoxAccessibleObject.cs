/*
 * Exposes the check list's header check box to accessibility clients as a check button. Its visual
 * element is Children[0] of the checkList's Element, the slot that the item objects skip. Bounds,
 * the focused state and focus requests go through that element. The checked state and the toggle
 * go through the HeaderCheckBox property instead. Value and DefaultAction both return the first
 * column's header text.
 */
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.TreeView;

internal class HeaderCheckBoxAccessibleObject : AccessibleObject
{
	private C1CheckList.a checkList;

	public HeaderCheckBoxAccessibleObject(C1CheckList.a checkList)
	{
		this.checkList = checkList;
	}

	public override string Name
	{
		get
		{
			return "HeaderCheckBox";
		}
	}

	public override string Value
	{
		get
		{
			// The result is an empty string when checkList or Columns is null or there are no
			// columns, and null when the first column entry is null; the pattern `is var p` always
			// matches, so p != null does the real check.
			return this.checkList?.Columns is var p && p != null && p.Count > 0 ? p[0]?.HeaderText : string.Empty;
		}
	}

	public override AccessibleRole Role
	{
		get
		{
			return AccessibleRole.CheckButton;
		}
	}

	public override AccessibleStates State
	{
		get
		{
			AccessibleStates states = AccessibleStates.Default;
			// With no header check box, the Checked flag is simply left out.
			var checkBox = this.checkList?.HeaderCheckBox;
			if (checkBox != null && checkBox.Checked)
				states |= AccessibleStates.Checked;
			// GetHeaderElement can return null, in which case the focused state is not reported.
			if (this.GetHeaderElement()?.ContainsFocus == true)
				states |= AccessibleStates.Focused;
			return states;
		}
	}

	public override Rectangle Bounds
	{
		get
		{
			Element element;
			if (this.checkList != null && (element = this.GetHeaderElement()) != null)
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
			return this.checkList?.Columns is var p && p != null && p.Count > 0 ? p[0]?.HeaderText : string.Empty;
		}
	}

	public override void DoDefaultAction()
	{
		// This does nothing when checkList or its HeaderCheckBox is null.
		var checkBox = this.checkList?.HeaderCheckBox;
		if (checkBox != null)
			checkBox.Checked = !checkBox.Checked;
	}

	public override void Select(AccessibleSelection flags)
	{
		if ((flags & AccessibleSelection.TakeFocus) == AccessibleSelection.TakeFocus)
			this.GetHeaderElement()?.Focus();
		else
			base.Select(flags);
	}

	private Element GetHeaderElement()
	{
		// If Children is null, the lifted comparison with 0 is false, so null is returned.
		if (this.checkList?.Element is Element e)
			if (e.Children?.Count > 0)
				return e.Children[0];
		return null;
	}
}
