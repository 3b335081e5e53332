/*
 * Exposes one drop-down editor entry to UI Automation as a list item, or as a separator when the
 * entry is a spacer. Scrolling and invoking go through the entry's DropDownButton content element.
 * Selection is kept in the drop-down form's IsContentReady value. Expand and collapse drive the
 * entry's DroppedDown flag.
 */
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Accessibility;

internal class DropDownItemAutomation : UiaItem, IScrollItemProvider, ISelectionItemProvider, IInvokeProvider, IExpandCollapseProvider
{
	private UiaItem parent;
	private DropDownEditor item;
	private SplitDropDownForm dropDownForm;
	private DropDownButton itemBox;

	public DropDownItemAutomation(UiaItem parent, DropDownEditor item, SplitDropDownForm dropDownForm)
		: base((ISupportUia)((IDropDownOwnerExtended)item).ContentElement, parent, null, (ISupportUiaContainer)((IDropDownOwner)item).DropDownForm, null, null, item)
	{
		this.parent = parent;
		this.item = item;
		this.dropDownForm = dropDownForm;
		// The as cast leaves itemBox null when the content element is of another type.
		this.itemBox = ((IDropDownOwnerExtended)item).ContentElement as DropDownButton;
	}

	protected override int UiaControlType
	{
		get
		{
			// Spacers report the separator type and, by GetPatternProvider, expose no patterns at
			// all.
			if (item.IsSpacer)
			{
				return ControlType.Separator.Id;
			}

			return ControlType.ListItem.Id;
		}
	}

	public override object GetPatternProvider(int patternId)
	{
		// Expand/collapse is offered only to non-spacer entries with child items, while invoke,
		// scroll-item and selection-item go to every non-spacer entry; other pattern ids get null.
		if (!item.IsSpacer && item.Items.Count > 0 && patternId == ExpandCollapsePatternIdentifiers.Pattern.Id)
		{
			return this;
		}

		if (!item.IsSpacer && patternId == InvokePatternIdentifiers.Pattern.Id)
		{
			return this;
		}

		if (!item.IsSpacer && patternId == ScrollItemPatternIdentifiers.Pattern.Id)
		{
			return this;
		}

		if (!item.IsSpacer && patternId == SelectionItemPatternIdentifiers.Pattern.Id)
		{
			return this;
		}

		return null;
	}

	#region Implementation of IScrollItemProvider

	public void ScrollIntoView()
	{
		this.dropDownForm.View.ScrollIntoView(this.itemBox);
	}

	#endregion Implementation of IScrollItemProvider

	#region Implementation of IInvokeProvider

	public void Invoke()
	{
		this.itemBox.PerformClick();
	}

	#endregion Implementation of IInvokeProvider

	#region Implementation of ISelectionItemProvider

	public bool IsSelected
	{
		// An entry counts as selected only when IsContentReady refers to this same editor, so one
		// entry at most matches.
		get { return this.dropDownForm.IsContentReady == this.item; }
	}

	public IRawElementProviderSimple SelectionContainer
	{
		get { return this.dropDownForm.View.GetUiaItem(false, null); }
	}

	public void AddToSelection()
	{
		this.dropDownForm.IsContentReady = this.item;
	}

	public void RemoveFromSelection()
	{
		// Setting null deselects whichever entry is current, not only this one.
		this.dropDownForm.IsContentReady = null;
	}

	public void Select()
	{
		this.dropDownForm.IsContentReady = this.item;
	}
	#endregion Implementation of ISelectionItemProvider

	#region Implementation of IExpandCollapseProvider

	public void Expand()
	{
		this.item.DroppedDown = true;
	}
	
	public void Collapse()
	{
		this.item.DroppedDown = false;
	}

	public ExpandCollapseState ExpandCollapseState
	{
		get { return this.item.DroppedDown ? ExpandCollapseState.Expanded : ExpandCollapseState.Collapsed; }
	}

	#endregion
}
