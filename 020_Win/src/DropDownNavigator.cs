/*
 * Drives keyboard navigation and hot tracking inside the application-menu drop-down popup.
 * RebuildItems flattens the pane's regions p_d, p_e and p_f into one ordered list of primary
 * buttons, nested list containers and outside buttons, with a count for each region. GetItemKind
 * uses those counts to classify the current element, so the arrow keys can move within or between
 * regions. The current element is the hot element; both the CurrentElement setter and mouse hot
 * changes move the highlight through SetHotState, with p_l suppressing feedback during the switch.
 * A nested class exposes the pane and the current element to UI Automation.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;
using System.Collections.Generic;

    internal class DropDownNavigator : DropDownPopupBase
	{private AppMenuPane2 menuPane;int primaryCount;int nestedCount;int outsideCount;XRibbonDropDownBase openedDropDown;object hotElement;private C1.Win.Accessibility.UiaItem MenuUiaItem{get{return (RibbonRootItem.FindCachedItem(((XRibbonDropDownPane)menuPane).OwnerItem, ((XRibbonDropDownPane)menuPane).OwnerItem));}}
		#region --- private ---
			/// <summary>
			/// items keeps the primary, nested and outside regions in that sequence, which the
			/// index arithmetic depends on. nestedItems holds the MenuElement children of
			/// containers; those children are navigable but have no index in items.
			/// </summary>
			List<IRibbonElement> items=new List<IRibbonElement>();List<IRibbonElement> nestedItems=new List<IRibbonElement>();
		#endregion

        public DropDownNavigator(AppMenuButton button):base(button)
		{
			menuPane=(AppMenuPane2)button.p_f;
			this.p_i=true;this.p_g=true;this.p_s=true;this.p_q=true;
		}
        internal void SelectElement(XRibbonElement element)
		{
			this.hotElement=null;this.CurrentElement=element;
		}
        /// <summary>
        /// Width comes from the pane's p_b in logical units, and the popup is left-aligned, or
        /// right-aligned in right-to-left mode. It opens below the bounds, pulled up by the button
        /// height when menuPane.p_a is false: a bottom of 100 and a height of 30 give y = 70.
        /// </summary>
        protected override void PositionPopup(ref int x, ref int y, ref int width, ref int height, Rectangle bounds)
		{
			this.p_e.AutoSizeElement=AutoSizeElement.Width;
			Rectangle r=bounds;Rectangle sr=Screen.FromRectangle(r).WorkingArea;
			AppMenuButton dm=(AppMenuButton)p_d;
			width=LogicalToDeviceUnits(this.menuPane.p_b);
			
			bool r2l=dm.IsRightToLeft;
			int r2lOffset=0;int rb=0;
			if(!menuPane.p_a)
			{rb=dm.Height;}
			x=r2l?r.Right+r2lOffset-width:r.X-r2lOffset;
			y=r.Bottom-rb;
			// If the popup would pass the working area's bottom, it flips above the bounds with
			// p_c hidden, one device pixel lower and clamped to the screen top.
			if(y+height>sr.Bottom){this.menuPane.p_c.Visible=false;y=r.Top-height;y=y+LogicalToDeviceUnits(1);if(y<sr.Top){y=sr.Top;}}
            else{this.menuPane.p_c.Visible=true;}
			// With p_v set, the popup instead covers the parent form's whole client area.
			if(this.p_v){x=0;y=0;width=ParentForm.ClientRectangle.Width;height=ParentForm.ClientRectangle.Height-y;}
		}
		internal override XView CreateView(){ return new DropDownUiaProvider();}
		#region hm
        /// <summary>
        /// Only visible, enabled elements are kept, and a hot-change handler is attached to each.
        /// Each region count must match the insertion order, since GetItemKind, MoveInOutside and
        /// the Select methods compute positions from these counts.
        /// </summary>
        protected override void RebuildItems()
		{
			this.items.Clear();this.nestedItems.Clear();this.primaryCount=0;this.nestedCount=0;this.outsideCount=0;
			foreach(Element Element in this.menuPane.p_d.Children)
			{
				if(!Element.Visible||!Element.Enabled)continue;
				if(Element is XRibbonButton||Element is XRibbonDropDownBase)
				{XRibbonElement re=(XRibbonElement)Element;this.items.Add(re);this.primaryCount++;re.HotStateChanged+=new EventHandler(this.OnElementHotChanged);}
				else if(Element as ButtonGroupElement!=null)
				{
					ButtonGroupElement sa=Element as ButtonGroupElement;foreach(XRibbonToggleButton re in sa.Children)
					{
						this.items.Add(re);this.primaryCount++;re.HotStateChanged+=new EventHandler(this.OnElementHotChanged);
					}
				}	
			}
			// Each hit-testable container takes one nested slot, while its MenuElement children go
			// only to nestedItems.
			foreach(ListItemContainer sa in this.menuPane.p_e.Children)
			{
				if(!sa.Visible||!sa.Enabled||!sa.HitTestable)continue;
                sa.HotStateChanged += new EventHandler(this.OnElementHotChanged);
				this.items.Add(sa); this.nestedCount++;
				foreach(XRibbonElement re in sa.Children)
				{if(!re.GetFlags(Element.ElementFlags.MenuElement))continue;this.nestedItems.Add(re);re.HotStateChanged+=new EventHandler(this.OnElementHotChanged);}
			}
			foreach(XRibbonButton re in this.menuPane.p_f.Children)
			{
				if(!re.Visible||!re.Enabled)continue;
                re.HotStateChanged += new EventHandler(this.OnElementHotChanged);
				this.items.Add(re);this.outsideCount++;
			}
			this.ClearHot();
            base.RebuildItems();
            this.MenuUiaItem?.RefreshInnerItems();
		}
        protected override void ClearItems()
		{
			base.ClearItems();
			this.ClearHot();
			for(int i=0;i<items.Count;i++)
			{XRibbonElement re=items[i] as XRibbonElement;if(re!=null)re.HotStateChanged-=new EventHandler(this.OnElementHotChanged);}
		    this.MenuUiaItem?.RefreshInnerItems();
        }
        /// <summary>
        /// This runs only when the key is still unhandled after the base handling and base.p_a is
        /// false. Left and Right swap meaning in right-to-left mode. Up, Down, Home, End and Escape
        /// are always marked handled, while Space, Enter and the arrow keys are marked handled only
        /// when their helper returns true.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
		{
			bool r2l=this.p_d.IsRightToLeft;
			base.OnKeyDown(e);
			if(!e.Handled&&!base.p_a)
			{				
				switch(e.KeyCode)
				{
					case Keys.IMEConvert:case Keys.IMENonconvert:case Keys.IMEAccept:case Keys.IMEModeChange:case Keys.PageUp:case Keys.PageDown:
						break;
					case Keys.Space:if(this.HandleSpace())e.Handled=true;break;
					case Keys.Enter:if(this.HandleEnter())e.Handled=true;break;
					case Keys.Left:if(r2l){if(this.NavigateRight())e.Handled=true;}else{if(this.NavigateLeft())e.Handled=true;}break;
					case Keys.Escape:
						if(this.p_v)this.p_h=false;
                        this.m_j(false);
						e.Handled=true;
						break;
					case Keys.Right:if(r2l){if(this.NavigateLeft())e.Handled=true;}else{if(this.NavigateRight())e.Handled=true;}break;
					case Keys.Up:
						this.SelectPrevious();
						e.Handled=true;
						break;
					case Keys.Down:
						this.SelectNext();
						e.Handled=true;
						break;
					case Keys.Home:
						this.SelectFirst();
						e.Handled=true;
						break;
					case Keys.End:
						this.SelectLast();
						e.Handled=true;
						break;
					default:break;
				}
			}
		}
        protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// Only characters above space are matched against the pane's mnemonics. Hot state is
			// cleared before the element acts, and its result decides whether the key counts as
			// handled.
			if(!e.Handled&&!base.p_a&&e.KeyChar>' ')
			{
				IMnemonicElement me=Element.FindMnemonic(this.menuPane,e.KeyChar);
				if(me!=null)
				{
					this.ClearHot();
					e.Handled=me.HandleMnemonic();
				}
			}
		}
		#endregion
		#region p-h-v helpers
		/// <summary>
		/// An element turning hot becomes current, and the current element losing hot clears it.
		/// Calls made while p_l is set are ignored, so the swap done here or in CurrentElement does
		/// not feed back into this handler.
		/// </summary>
		private void OnElementHotChanged(object sender,EventArgs e)
		{
			if(this.p_l)return;
			Element Element=sender as Element;
			if(Element==this.hotElement&&!Element.IsHot)
			{
				this.p_l=true; this.SetHotState(false);  this.hotElement=null; this.p_l=false;return;
			}
			else if(Element!=this.hotElement&&Element.IsHot)
			{
				this.p_l=true;this.SetHotState(false);this.hotElement=Element;this.SetHotState(true);this.p_l=false;
				return;
			}
		}
		/// <summary>
		/// If the drop-down's view is visible and has hooked elements, the first one is activated
		/// so keyboard navigation continues inside it.
		/// </summary>
		private void OpenDropDown(Element element)
		{
			XRibbonDropDownBase rD=element as XRibbonDropDownBase;
			this.openedDropDown=rD;rD.pikh();RibbonDropDownView c=rD.p_g as RibbonDropDownView;
			if(c!=null&&c.Visible&&c.HookedElements.Count>0){c.ActiveElement=c.HookedElements[0];}
		}
		/// <summary>
		/// An index below primaryCount is Primary, and one below primaryCount+nestedCount is
		/// Nested. Container children in nestedItems are also Nested, and anything else is Outside.
		/// With 2 primary and 3 nested items, index 4 is Nested and index 5 is Outside.
		/// </summary>
		private ItemKind GetItemKind(Element element)
		{
			int idx=this.items.IndexOf(element as IRibbonElement);
			if(idx>=0)
			{
				if(idx<this.primaryCount)
					return ItemKind.Primary;
				else if(idx<this.primaryCount+this.nestedCount)
					return ItemKind.Nested;
			}
			else if(this.nestedItems.Contains(element as IRibbonElement))
				return ItemKind.Nested;
			return ItemKind.Outside;
		}
		/// <summary>
		/// Steps within the outside region and wraps around: with outsideCount 3, position 2+1
		/// gives 0, and position 0−1 is reset to 2. When outsideCount is zero, a negative result
		/// becomes −1 and the selection stays put.
		/// </summary>
		private void MoveInOutside(int step)
		{
			int nIndex=this.items.IndexOf(this.CurrentElement  as IRibbonElement) - (this.nestedCount+this.primaryCount)+step;
			if(nIndex<0){nIndex=this.outsideCount-1;}
			else{nIndex%=this.outsideCount;}
			if(nIndex>=0){this.CurrentElement=this.menuPane.p_f.Children[nIndex];}
		}
		/// <summary>
		/// When enterContainer is false, a split button or menu opens its drop-down instead of
		/// moving. Otherwise the method picks the first hit-testable container whose bottom lies
		/// below the element's top, and with enterContainer it steps into that container's first
		/// MenuElement child. If no container matches, the last nested item is taken, or the
		/// element itself when there are none.
		/// </summary>
		private void MoveToNested(Element element,bool enterContainer)
		{
			if(!enterContainer&&(element is XRibbonSplitButton||element is XRibbonMenu))
			{
				this.OpenDropDown(element);return;
			}
			Rectangle r=element.GetBounds(menuPane);
			int st=this.primaryCount;int en=this.primaryCount+this.nestedCount;
			Element o=element;
			for(int i=st;i<en;i++)
			{
				o=items[i] as Element;
				if(o.HitTestable && o.GetBounds(menuPane).Bottom>r.Top)
				{
					if(enterContainer && o is ListItemContainer)
					{
						foreach(XRibbonElement re in ((ListItemContainer)o).Children)
						{if(!re.GetFlags(Element.ElementFlags.MenuElement)){continue;}o=re;break;}
					}
					break;                    
				}
			}
			this.CurrentElement=o;
		}
		/// <summary>
		/// If no primary item starts lower than the element, the last primary item is taken, or the
		/// element itself when there are none.
		/// </summary>
		private void MoveToPrimary(Element element)
		{
			Rectangle r=element.GetBounds(this.menuPane);
			int st=0;int  en=this.primaryCount;
			Element o=element;
			for(int i=st;i<en;i++)
			{
				o=items[i] as Element;
				if(o.HitTestable && o.GetBounds(menuPane).Top>r.Top)
				{
					break;
				}
			}
			this.CurrentElement=o;
		}
		private bool HandleSpace()
		{
			return false;
		}
		/// <summary>
		/// Hot buttons, split buttons, combo boxes and containers are activated, but false is still
		/// returned, so OnKeyDown leaves the key unhandled.
		/// </summary>
		private bool HandleEnter()
		{
			XRibbonElement nre=this.CurrentElement as XRibbonElement;
			if(nre is XRibbonMenu&&this.GetItemKind(nre)==ItemKind.Primary){this.OpenDropDown(nre);return true;}
			if(this.hotElement is XRibbonButton||this.hotElement is XRibbonSplitButton||this.hotElement is ComboBoxElement||this.hotElement is ListItemContainer)
			{((XRibbonElement)this.hotElement).OnActivate();}
			return false;
		}
		/// <summary>
		/// Right from a primary item goes to the matching container or opens a menu. From a
		/// container it enters the first menu child, and from a container child it returns to the
		/// primary column. In the outside row it steps forward.
		/// </summary>
		private bool NavigateRight()
		{
			bool ret=false;
			Element re=this.CurrentElement as Element;
			if(re!=null)
			{
				switch(this.GetItemKind(re))
				{
					case ItemKind.Outside:this.MoveInOutside(1);ret=true;break;
					case ItemKind.Nested:
						if(re is ListItemContainer)
						{
							this.MoveToNested(re,true);
						}
						else
						{
							if(re.Parent is ListItemContainer)re=re.Parent;
							this.MoveToPrimary(re);
						}
						ret=true;break;
					case ItemKind.Primary:
						this.MoveToNested(re,false);
						ret=true;break;
				}
			}
			return ret;
		}
		/// <summary>
		/// Left from a primary item goes straight into a container's first menu child. From a
		/// container child it scans for the container level with its parent. From other nested
		/// items it returns to the primary column.
		/// </summary>
		private bool NavigateLeft()
		{
			bool ret=false;
			Element re=this.CurrentElement as Element;
			if(re!=null)
			{
				switch(this.GetItemKind(re))
				{
					case ItemKind.Outside:this.MoveInOutside(-1);ret=true;break;
					case ItemKind.Nested:
						if(re.Parent is ListItemContainer)
						{
							this.MoveToNested(re.Parent,false);
						}
						else
						{
							this.MoveToPrimary(re);
						}
						ret=true;break;
					case ItemKind.Primary:
						this.MoveToNested(re,true);
						ret=true;break;
				}
			}
			return ret;
		}
		/// <summary>
		/// Home and End act only when the current element is a direct child of p_d, so a toggle
		/// inside a button group does nothing. When the end child is itself a group, its first
		/// toggle is selected.
		/// </summary>
		private void SelectFirst()
		{
			if(this.CurrentElement==null)return;
			if(((ArrayList)this.menuPane.p_d.Children).Contains(this.CurrentElement))
			{
				Element re=this.menuPane.p_d.Children[0];
				if(re is XRibbonButton||re is XRibbonDropDownBase)
				{
					this.CurrentElement=re;
				}else if(re is ButtonGroupElement)
				{
					ButtonGroupElement sa=re as ButtonGroupElement;this.CurrentElement=sa.Children[0];
				}
			}
		}
		private void SelectLast()
		{
			if(this.CurrentElement==null)return;
			if(((ArrayList)this.menuPane.p_d.Children).Contains(this.CurrentElement))
			{
				int count=((ArrayList)this.menuPane.p_d.Children).Count;
				Element re=this.menuPane.p_d.Children[count-1];
				if(re is XRibbonButton||re is XRibbonDropDownBase)
				{
					this.CurrentElement=re;
				}else if(re is ButtonGroupElement)
				{
					ButtonGroupElement sa=re as ButtonGroupElement;this.CurrentElement=sa.Children[0];
				}
			}
		}
		/// <summary>
		/// From a container child, Down jumps to the first MenuElement child of the next container,
		/// unless the current container is the last nested one. Otherwise, or when the next
		/// container has no such child, it moves to the item after the container and wraps to 0.
		/// With 2 primary and 3 nested items, a child in index 4 moves to index 5.
		/// </summary>
		private void SelectNext()
		{
			if(items.Count==0)return;
			if(this.CurrentElement==null)
			{
				this.CurrentElement=items[0];
			}else
			{
				{
					Element t=this.CurrentElement as Element;
					if(t.Parent is ListItemContainer)
					{
						int nIndex=items.IndexOf(t.Parent as IRibbonElement);
						if(nIndex<(this.primaryCount+this.nestedCount-1))
						{
							foreach(XRibbonElement re in ((ListItemContainer)items[nIndex+1]).Children)
							{
								if(re.GetFlags(Element.ElementFlags.MenuElement))
								{
									this.CurrentElement=re;
                                    return;
								}
							}
						}
						t=t.Parent;
					}
					int idx=items.IndexOf(t as IRibbonElement)+1;
					if(idx>items.Count-1)
					{
						idx=0;
					}
					this.CurrentElement=items[idx];
				}
			}
		}
		/// <summary>
		/// A child of the first nested container, at index primaryCount, moves to the item before
		/// its container, which is the last primary item.
		/// </summary>
		private void SelectPrevious()
		{
			if(items.Count==0)return;
			if(this.CurrentElement==null)
			{
				this.CurrentElement=items[items.Count-1];
			}else
			{
				{
					Element t=this.CurrentElement as Element;
					if(t.Parent is ListItemContainer)
					{
						int nIndex=items.IndexOf(t.Parent as IRibbonElement);
						if(nIndex>this.primaryCount)
						{
							foreach(XRibbonElement re in ((ListItemContainer)items[nIndex-1]).Children)
							{
								if(re.GetFlags(Element.ElementFlags.MenuElement))
								{
									this.CurrentElement=re;
                                    return;
								}
							}
						}
						t=t.Parent;
					}
					int idx=items.IndexOf(t as IRibbonElement)-1;
					if(idx<0)
					{
						idx=items.Count-1;
					}
					this.CurrentElement=items[idx];
				}
			}
		}
		/// <summary>
		/// Hot state goes on the visible part (main button, split-button element, the drop-down's
		/// p_e, or the container itself) through SetHotWithoutEvents. A null hot element or any
		/// other kind is left unchanged.
		/// </summary>
		private void SetHotState(bool hot)
		{
			if(this.hotElement!=null)
			{
				if(this.hotElement is XRibbonButton)
				{
					XRibbonElement.SetHotWithoutEvents(((XRibbonButton)this.hotElement).MainButton,hot);
				
				}else if(this.hotElement is XRibbonSplitButton)
				{
					XRibbonElement.SetHotWithoutEvents(((XRibbonSplitButton)this.hotElement).SplitButtonElement,hot);
			
				}else if(this.hotElement is XRibbonDropDownBase)
				{
					XRibbonElement.SetHotWithoutEvents(((XRibbonDropDownBase)this.hotElement).p_e,hot);
			
				}else if(this.hotElement is ListItemContainer)
				{
					XRibbonElement.SetHotWithoutEvents((ListItemContainer)this.hotElement,hot);
				}
			}
		}
		/// <summary>
		/// Assigning the same element does nothing. Otherwise the old highlight is removed before
		/// the new one is set.
		/// </summary>
		internal object  CurrentElement{get{return this.hotElement;}set{if(value==this.hotElement)return;this.p_l=true;this.SetHotState(false);this.hotElement=value;this.SetHotState(true);this.p_l=false;}}
		private void ClearHot()
		{
			this.SetHotState(false);this.hotElement=null;
		}
		/// <summary>
		/// The inner UI Automation items are panes for p_d and p_e, followed by items built from
		/// p_f's children. The selection is the single cached item for the navigator's current
		/// element.
		/// </summary>
		private class DropDownUiaProvider:DropDownPopupBase.CalendarView,C1.Win.Accessibility.ISupportUiaContainer, C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionProvider

		{
            private AppMenuPane2 Pane
            {
                get
                { return (AppMenuPane2)base.Element; }
            }
            private RibbonApplicationMenu Menu
            {
                get
                { return (RibbonApplicationMenu)((XRibbonDropDownPane)this.Pane)?.OwnerItem; }
            }
            private DropDownNavigator Navigator
            {
                get
                { return (DropDownNavigator)base.p_a; }
            }
            public override C1.Win.Accessibility.UiaItem GetUiaItem(bool a = false, C1.Win.Accessibility.UiaItem b = null)
            {
                return RibbonRootItem.FindCachedItem(this.Menu, this);
            }
            IEnumerable<C1.Win.Accessibility.UiaItem> C1.Win.Accessibility.ISupportUiaContainer.GetInnerItems(C1.Win.Accessibility.UiaItem a)
            {
                List<C1.Win.Accessibility.UiaItem> ret = new List<C1.Win.Accessibility.UiaItem>();
                ret.Add(new C1.Win.Accessibility.Items.UiaPane(this.Pane.p_d, (PaneAccessibilityHost)this.Pane.p_d, a, null, null, null, null, null, null, this.Pane.p_d));
                ret.Add(new C1.Win.Accessibility.Items.UiaPane(this.Pane.p_e, (PaneAccessibilityHost)this.Pane.p_e, a, null, null, null, null, null, null, this.Pane.p_e));

                RibbonRootItem.CreateUiaItemsFromArrayList(a, this.Pane.p_f.Children, ret);

                return ret;
            }
            bool C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionProvider.CanSelectMultiple => false;

            bool C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionProvider.IsSelectionRequired => false;

            System.Windows.Automation.Provider.IRawElementProviderSimple[] C1.Win.Accessibility.Items.BaseInterfaces.IUiaSelectionProvider.GetSelection()
            {
                System.Windows.Automation.Provider.IRawElementProviderSimple[] ret = new C1.Win.Accessibility.UiaItem[] { RibbonRootItem.FindCachedItem(this.Menu,this.Navigator.CurrentElement) };
                return ret;
            }
        }
        private enum ItemKind
		{
			Primary,
			Nested,
			Outside,
			Unused
		}
    #endregion
}
