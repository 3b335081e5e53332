/*
 * Provides a row panel subclass with no added behavior and a ribbon tab drop-down that cannot be
 * dragged or floated and never reports itself empty. The drop-down builds its items container in
 * its constructor, clears hot state on groups, keeps the tab's checked state in step with the
 * ribbon host, and exposes expand/collapse and child panes to UI Automation.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;

#pragma warning disable 0108

#region ContentRowPanel

internal class ContentRowPanel :  C1.Framework.RowPanel
{
	internal ContentRowPanel() : base() {}
		
}
#endregion ContentRowPanel

#region RibbonTabDropDown

internal class RibbonTabDropDown : XRibbonDropDownBase, C1.Win.Accessibility.ISupportUiaContainer, C1.Win.Accessibility.Items.BaseInterfaces.IUiaExpandCollapseProvider
{
	
	internal RibbonTabDropDown(C1.Win.Ribbon.IRibbonItem item) : base(item)
	{
		p_g = CreateItemsContainer();
	}
	protected override void Initialize()
	{
		base.Initialize();
		this.p_f.Orientation = Orientation.Horizontal;
		this.Children.Add(this.p_e);
	}
	
	public override bool IsDraggable
	{
		get
		{
			return false;
		}
	}
	
	internal override bool IsFloating
	{
		get
		{
			return false;
		}
	}
	
	public override bool DropDownIsEmpty
	{
		get
		{
			return false;
		}
	}
	
	internal override XRibbonDropDownPane CreateDropDownPane()
	{
		return new RibbonPaneContainer(this);
	}
	
	internal override DropDownPopupBase CreateItemsContainer()
	{
		return new TabDropDownItems(this);
	}
	
	/// <summary>
	/// After the base reset, only children that are XRibbonGroup have IsHot cleared; other elements
	/// keep their state.
	/// </summary>
	internal override void ResetGroupHotState()
	{
		base.ResetGroupHotState();
		ElementList children = this.p_f.Children;
		for(int i = 0; i < children.Count; i++)
		{
			Element element = children[i];
			if(element is XRibbonGroup)
			{
				element.IsHot = false;
			}
			
		}
	}
	
	/// <summary>
	/// Nothing happens while the tab is initializing; otherwise the host is given the tab's
	/// XRibbonTab, which is set checked only if the host is not hidden.
	/// </summary>
	internal override void SyncTabChecked()
	{
		base.SyncTabChecked();
		RibbonTab xRibbonTab = (RibbonTab)RibbonItem;
		if(!xRibbonTab.IsInitializing)
		{
			RibbonHost host = xRibbonTab.Ribbon.p_b;
			host.m_k(xRibbonTab.XRibbonTab);
			if(!host.IsHidden)
			{
				xRibbonTab.XRibbonTab.Checked = true;
			}
			
		}
		
	}
	
	/// <summary>
	/// Returns an empty list when closed, else one pane built from the host view; HostView must be
	/// a CalendarView or the cast throws.
	/// </summary>
	IEnumerable<C1.Win.Accessibility.UiaItem> C1.Win.Accessibility.ISupportUiaContainer.GetInnerItems(C1.Win.Accessibility.UiaItem parent)
	{
		List<C1.Win.Accessibility.UiaItem> innerItems = new List<C1.Win.Accessibility.UiaItem>();
		if(IsDroppedDown)
		{
			DropDownPopupBase.CalendarView view = (DropDownPopupBase.CalendarView)this.p_f.HostView;
			innerItems.Add(new C1.Win.Accessibility.Items.UiaPane(view.p_a, view, parent, view.p_a, null, null, null, null, view, view));
		}
		
		return innerItems;
	}
	
	System.Windows.Automation.ExpandCollapseState C1.Win.Accessibility.Items.BaseInterfaces.IUiaExpandCollapseProvider.ExpandCollapseState
	{
		get
		{
			// The reported state follows IsDroppedDown alone.
			if(IsDroppedDown)
			return System.Windows.Automation.ExpandCollapseState.Expanded;
			return System.Windows.Automation.ExpandCollapseState.Collapsed;
		}
	}
	
	/// <summary>
	/// Expand and Collapse both call the same member, pikh.
	/// </summary>
	void C1.Win.Accessibility.Items.BaseInterfaces.IUiaExpandCollapseProvider.Expand()
	{
		this.pikh();
	}
	
	void C1.Win.Accessibility.Items.BaseInterfaces.IUiaExpandCollapseProvider.Collapse()
	{
		this.pikh();
	}
}
#endregion RibbonTabDropDown
