/*
 * Provides three ribbon drop-down panes that each put their item container inside a
 * DropDownScrollPanel and replace that panel's previous/next button contents with a single arrow
 * panel. ResizableDropDownPane stacks a vertical scroll area with a ComboGripPanel2 grip strip
 * that the user drags to change the popup height. ScrollableDropDownPane2 is the same vertical
 * scroller without the grip. QatShevronPane scrolls a horizontal row of items and keeps a
 * right-hand pane beside the scroller. ApplyStyle assigns static styles and sizes, UpdateStyle
 * fills dynamic styles by name, and every scroll-position change asks the ribbon host's page
 * drop-down to refresh its scroll state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;

/// <summary>
/// Child order decides where the grip sits: the constructor adds the scroll panel first and the
/// grip second, which matches gripOnTop starting as false, and GripOnTop rebuilds that order when
/// changed.
/// </summary>
internal class ResizableDropDownPane : XRibbonDropDownPane
{
	internal ResizableDropDownPane(XRibbonDropDownBase ownerDropdown)
		: base(ownerDropdown)
	{
		// Scroll timing and step settings are identical in ScrollableDropDownPane2; QatShevronPane
		// differs only in using a step of 25.
		this.scrollPanel = new DropDownScrollPanel(ownerDropdown);
		this.scrollPanel.ForceScrollButtons = false;
		this.scrollPanel.ScrollStep = 5;
		this.scrollPanel.ScrollDelay = 200;
		this.scrollPanel.ScrollInterval = 50;
		this.scrollPanel.ScrollDelayHover = 200;
		// Subscribing here makes every scroll of the content surface reach
		// OnScrollPositionChanged, which forwards it to the ribbon host.
		this.scrollPanel.ScrollablePanel.ScrollPositionChanged += this.OnScrollPositionChanged;

		this.contentColumn = new ColumnPanel();
		this.gripPanel = new ComboGripPanel2(this);
		this.gripHandle = new RowPanel();
		this.arrowPrevious = new RowPanel();
		// The two arrow panels become the only children of the scroll buttons below; their glyphs
		// come from the StackScrollArrowVPrev/VNext styles set in ApplyStyle and filled in
		// UpdateStyle.
		this.arrowNext = new RowPanel();

		((ArrayList)((Element)this.scrollPanel.ButtonPrevious).Children).Clear();
		((ArrayList)((Element)this.scrollPanel.ButtonPrevious).Children).Add(this.arrowPrevious);
		((ArrayList)((Element)this.scrollPanel.ButtonNext).Children).Clear();
		((ArrayList)((Element)this.scrollPanel.ButtonNext).Children).Add(this.arrowNext);

		((ArrayList)this.Children).Add(this.scrollPanel);
		// contentColumn is the scrolled content and holds the items exposed through OwnerItem and
		// GetItemList.
		this.scrollPanel.ContentElement = this.contentColumn;
		((ArrayList)this.Children).Add(this.gripPanel);
		((ArrayList)this.gripPanel.Children).Add(this.gripHandle);
	}

	#region Internal surface

	/// <summary>
	/// Hides the base OwnerItem with the content column's child list; code that writes
	/// base.OwnerItem, such as the DPI conversions in ApplyStyle, still reaches the base member.
	/// </summary>
	internal new ElementList OwnerItem => this.contentColumn.Children;
	/// <summary>
	/// Plain storage here; ComboGripPanel2 reads it as the smallest view height a grip drag may
	/// produce.
	/// </summary>
	internal new int CurrentStyle
	{
		get => this.currentStyle;
		set => this.currentStyle = value;
	}
	/// <summary>
	/// Plain storage; this class only holds the value and never reads it.
	/// </summary>
	internal int ContentHeight
	{
		get => this.contentHeight;
		set => this.contentHeight = value;
	}
	internal DropDownScrollPanel ScrollPanel => this.scrollPanel;
	internal ScrollablePanel ScrollSurface => this.scrollPanel.ScrollablePanel;
	internal ColumnPanel ContentColumn => this.contentColumn;
	internal ComboGripPanel2 GripPanel => this.gripPanel;
	internal bool GripOnTop
	{
		get => this.gripOnTop;
		set
		{
			// The equality check skips clearing the children and restyling when the position is
			// unchanged.
			if (this.gripOnTop != value)
			{
				((ArrayList)this.Children).Clear();
				this.gripOnTop = value;
				if (value)
				{
					((ArrayList)this.Children).Add(this.gripPanel);
					((ArrayList)this.Children).Add(this.scrollPanel);
				}
				else
				{
					((ArrayList)this.Children).Add(this.scrollPanel);
					((ArrayList)this.Children).Add(this.gripPanel);
				}
				// Restyling follows the reorder because ApplyStyle picks ComboGripTopPanel or
				// ComboGripPanel from gripOnTop.
				this.RefreshStyle();
			}
		}
	}
	/// <summary>
	/// Plain storage; this class itself never reads or tests these bits.
	/// </summary>
	internal long StateBits
	{
		get => this.stateBits;
		set => this.stateBits = value;
	}
	/// <summary>
	/// Only ItemListType.Items maps to a list here; every other list type yields null.
	/// </summary>
	internal override ElementList GetItemList(ItemListType listType)
	{
		switch (listType)
		{
			case ItemListType.Items:
				return this.OwnerItem;
			default:
				return null;
		}
	}

	#endregion

	#region Protected surface

	/// <summary>
	/// Fills a dynamic style by its name and returns true when the name was handled, false so other
	/// handling can apply to unknown names.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle style, Element host)
	{
		RibbonStyle stylers6 = ((XStyleSet)style.Owner).StyleSet;
		StyleColorSet stylecolorset = stylers6.ColorSet;
		switch (style.Name)
		{
			case "StackScrollButton":
				{
					// The one-unit border is converted to device units, so at 200% scaling it
					// becomes 2 pixels; ScrollableDropDownPane2 and QatShevronPane use a fixed
					// Thickness(1) instead.
					style.Border = (Thickness)((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(1);
					if (host.IsHot)
					{
						style.BorderBrush = stylecolorset.GetBrush(StyleColor.ButtonBoxHotBorder);
						style.BackBrushProvider = stylers6.BrushSet.GetDrawer(StyleBrush.Hot);
					}
					else
					{
						// When not hot only the border brush is set; the back brush is left as the
						// style already had it.
						style.BorderBrush = stylecolorset.GetBrush(StyleColor.ButtonBoxBorder);
					}
					break;
				}
			case "StackScrollArrowVPrev":
				{
					// The arrow color follows the hot state of the enclosing scroll button rather
					// than of host, so hovering anywhere on the button recolors the arrow.
					style.BackImage = stylers6.GlyphSet.GetColored(StyleGlyph.SmallArrowUp, stylecolorset[(((Element)this.ScrollPanel.ButtonPrevious).IsHot ? StyleColor.UpDownPanelForeSelected : StyleColor.UpDownPanelFore)], false);
					break;
				}
			case "StackScrollArrowVNext":
				{
					style.BackImage = stylers6.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, stylecolorset[(((Element)this.ScrollPanel.ButtonNext).IsHot ? StyleColor.UpDownPanelForeSelected : StyleColor.UpDownPanelFore)], false);
					break;
				}
			case "ComboGripHandle":
				{
					// Passing style.RightToLeft mirrors the gripper glyph for right-to-left
					// layouts, unlike the arrows, which pass false.
					style.BackImage = stylers6.GlyphSet.GetColored(StyleGlyph.PopupResizeGripper, stylers6.ColorSet[StyleColor.MenuResizeGripper], style.RightToLeft);
					break;
				}
			default:
				return false;
		}
		return true;
	}
	/// <summary>
	/// Sets static styles for the pane, scroller, content and every ribbon element inside it, then
	/// sizes the scroll buttons and arrows and decides whether the grip is shown.
	/// </summary>
	internal override void ApplyStyle(XStyleSet styleSet)
	{
		RibbonStyle stylers6 = styleSet.StyleSet;
		base.Style = styleSet[XDropDownStyles.Panel];
		((Element)this.scrollPanel).Style = styleSet[XMenuStyles.ScrollableStack];
		((Element)this.contentColumn).Style = styleSet[XDropDownStyles.Panel];
		// Only children that are XRibbonElement are restyled; any other element keeps its current
		// style.
		foreach (Element element in this.contentColumn.Children)
		{
			XRibbonElement cell = element as XRibbonElement;
			if (cell != null)
			{
				cell.ApplyStyle2(styleSet);
			}
		}
		Style stylee6 = styleSet[XMenuStyles.StackScrollButton];
		((Element)this.scrollPanel.ButtonPrevious).Style = stylee6;
		((Element)this.scrollPanel.ButtonNext).Style = stylee6;
		// Button size comes from the StackScrollButtonHeight constant in logical units, converted
		// to device pixels.
		this.scrollPanel.ButtonSize = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(stylers6.ConstSet[StyleConst.StackScrollButtonHeight]);
		((Element)this.arrowPrevious).Style = styleSet[XMenuStyles.StackScrollArrowVPrev];
		((Element)this.arrowPrevious).Size = ((Element)this.arrowPrevious).Style.Inflate(stylers6.GlyphSet.GetSize(StyleGlyph.SmallArrowUp));
		((Element)this.arrowNext).Style = styleSet[XMenuStyles.StackScrollArrowVNext];
		((Element)this.arrowNext).Size = ((Element)this.arrowNext).Style.Inflate(stylers6.GlyphSet.GetSize(StyleGlyph.SmallArrowDown));
		// The grip is styled and shown only for a resizable drop-down that is not the main button;
		// in every other case it stays in the child list but is hidden.
		if (this.OwnerDropDown.DropDownResizable && !((XRibbonElement)this.OwnerDropDown).MainButton)
		{
			((Element)this.gripPanel).Style = (this.gripOnTop ? styleSet[XDropDownStyles.ComboGripTopPanel] : styleSet[XDropDownStyles.ComboGripPanel]);
			((Element)this.gripPanel).Height = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(stylers6.ConstSet[StyleConst.GripPanelHeight]);
			((Element)this.gripHandle).Style = styleSet[XDropDownStyles.ComboGripHandle];
			((Element)this.gripHandle).Size = stylers6.GlyphSet.GetSize(StyleGlyph.PopupResizeGripper);
			((Element)this.gripPanel).Visible = true;
			// Returning here skips the hide statement that ends the method.
			return;
		}
		((Element)this.gripPanel).Visible = false;
	}

	#endregion

	#region Private

	/// <summary>
	/// Shared scroll handler; when the ribbon control is not an IRibbonFormHost the change is not
	/// forwarded.
	/// </summary>
	private void OnScrollPositionChanged(object sender, EventArgs args)
	{
		IRibbonFormHost ribbon1 = this.OwnerDropDown.RibbonItem.RibbonControl as IRibbonFormHost;
		if (ribbon1 != null)
		{
			ribbon1.PageDropDown.UpdateScrollState(true, false);
		}
	}

	#endregion

	#region Fields
	private readonly DropDownScrollPanel scrollPanel;
	private RowPanel arrowPrevious;
	private RowPanel arrowNext;
	private readonly ColumnPanel contentColumn;
	private RowPanel gripHandle;
	private readonly ComboGripPanel2 gripPanel;
	/// <summary>
	/// Defaults to false, matching the constructor adding the grip after the scroll panel.
	/// </summary>
	private bool gripOnTop;
	private int currentStyle;
	private int contentHeight;
	private long stateBits;
	#endregion
}

/// <summary>
/// Grip strip that resizes its owner's popup by dragging; mouse-down captures start values,
/// mouse-move applies offsets from them, and mouse-up ends the resize.
/// </summary>
internal class ComboGripPanel2 : RowPanel
{
	internal ComboGripPanel2(ResizableDropDownPane dropDown)
	{
		this.owner = dropDown;
		// Hit testing lets the panel receive the mouse events handled below.
		base.HitTestable = true;
	}
	/// <summary>
	/// Left button only; the drag starts only when both the popup control and the hosting XView
	/// exist, and resizing stays false otherwise, so moves are ignored.
	/// </summary>
	public override void OnMouseDown(MouseEventArgs args)
	{
		base.OnMouseDown(args);
		if (args.Button == MouseButtons.Left)
		{
			DropDownPopupBase ctl = this.owner.OwnerDropDown.DropDownControl;
			XView xv = ((Element)this.owner).HostControl as XView;
			if (ctl != null && xv != null)
			{
				((Control)ctl).Region = null;
				// The start point is taken in screen coordinates because with the grip on top the
				// popup itself moves during the drag, which would shift any client-relative
				// reference.
				this.startPoint = xv.PointToScreen(args.Location);
				this.startTop = ((Control)ctl).Top;
				this.startHeight = ((Control)ctl).Height;
				this.startViewHeight = xv.Height;
				this.startPanelHeight = ((Element)this.owner.ScrollPanel).Height;
				ctl.IsResizing = true;
				this.resizing = true;
			}
		}
	}
	/// <summary>
	/// Clears resizing even when no popup control exists, so a drag cannot stay active after a
	/// left-button release.
	/// </summary>
	public override void OnMouseUp(MouseEventArgs args)
	{
		base.OnMouseUp(args);
		if (args.Button == MouseButtons.Left)
		{
			DropDownPopupBase ctl = this.owner.OwnerDropDown.DropDownControl;
			if (ctl != null)
			{
				ctl.IsResizing = false;
				ctl.EndResize();
			}
			this.resizing = false;
		}
	}

	/// <summary>
	/// Loss of capture goes through OnMouseUp, which ends the drag only when args reports the left
	/// button.
	/// </summary>
	public override void OnMouseLostCapture(MouseEventArgs args)
	{
		this.OnMouseUp(args);
	}

	/// <summary>
	/// Offsets are measured from the mouse-down snapshot each time, not from the previous move, so
	/// repeated moves do not accumulate error.
	/// </summary>
	public override void OnMouseMove(MouseEventArgs args)
	{
		base.OnMouseMove(args);
		if (this.resizing)
		{
			DropDownPopupBase ctl = this.owner.OwnerDropDown.DropDownControl;
			XView xv = ((Element)this.owner).HostControl as XView;
			if (ctl != null && xv != null)
			{
				Point position = xv.PointToScreen(args.Location);
				int num = position.Y - this.startPoint.Y;
				// With the grip on top, dragging up (negative num) grows the popup upward: its top
				// moves by num and every height shrinks by num.
				if (this.owner.GripOnTop)
				{
					// Clamp so the view never gets shorter than CurrentStyle: with startViewHeight
					// 300, CurrentStyle 100 and a 250-pixel drag down, 50 < 100, so num becomes
					// 200 and the view ends at 100.
					if (this.startViewHeight - num < this.owner.CurrentStyle)
					{
						num = this.startViewHeight - this.owner.CurrentStyle;
					}
					((Control)ctl).SetBounds(0, this.startTop + num, 0, this.startHeight - num, BoundsSpecified.Y | BoundsSpecified.Height);
					xv.Height = this.startViewHeight - num;
					((Element)this.owner.ScrollPanel).Height = this.startPanelHeight - num;
				}
				else
				{
					// With the grip at the bottom, dragging down grows the popup; with
					// startViewHeight 300, CurrentStyle 100 and a 250-pixel drag up, num becomes
					// -200, leaving the view at 100.
					if (this.startViewHeight + num < this.owner.CurrentStyle)
					{
						num = this.owner.CurrentStyle - this.startViewHeight;
					}
					((Control)ctl).Height = this.startHeight + num;
					xv.Height = this.startViewHeight + num;
					((Element)this.owner.ScrollPanel).Height = this.startPanelHeight + num;
				}
			}
		}
	}

	/// <summary>
	/// Start values are valid only between a left-button mouse-down with a popup and view present
	/// and the following release.
	/// </summary>
	private ResizableDropDownPane owner;
	private Point startPoint;
	private int startTop;
	private int startHeight;
	private int startViewHeight;
	private int startPanelHeight;
	private bool resizing;
}

/// <summary>
/// Same vertical scrolling pane as ResizableDropDownPane but with no grip, so its child list holds
/// only the scroll panel.
/// </summary>
internal class ScrollableDropDownPane2 : XRibbonDropDownPane
{
	internal ScrollableDropDownPane2(XRibbonDropDownBase ownerHost)
		: base(ownerHost)
	{
		this.scrollPanel = new DropDownScrollPanel(ownerHost);
		this.scrollPanel.ForceScrollButtons = false;
		this.scrollPanel.ScrollStep = 5;
		this.scrollPanel.ScrollDelay = 200;
		this.scrollPanel.ScrollInterval = 50;
		this.scrollPanel.ScrollDelayHover = 200;
		this.scrollPanel.ScrollablePanel.ScrollPositionChanged += this.OnScrollPositionChanged;

		this.contentColumn = new ColumnPanel();
		this.arrowPrevious = new RowPanel();
		this.arrowNext = new RowPanel();

		((ArrayList)((Element)this.scrollPanel.ButtonPrevious).Children).Clear();
		((ArrayList)((Element)this.scrollPanel.ButtonPrevious).Children).Add(this.arrowPrevious);
		((ArrayList)((Element)this.scrollPanel.ButtonNext).Children).Clear();
		((ArrayList)((Element)this.scrollPanel.ButtonNext).Children).Add(this.arrowNext);

		((ArrayList)this.Children).Add(this.scrollPanel);
		this.scrollPanel.ContentElement = this.contentColumn;
	}

	#region Internal surface

	/// <summary>
	/// Hides the base OwnerItem with the content column's children; base.OwnerItem in ApplyStyle
	/// still reaches the base member.
	/// </summary>
	internal new ElementList OwnerItem => this.contentColumn.Children;
	internal new int CurrentStyle
	{
		get => this.currentStyle;
		set => this.currentStyle = value;
	}
	internal int ContentHeight
	{
		get => this.contentHeight;
		set => this.contentHeight = value;
	}
	internal DropDownScrollPanel ScrollPanel => this.scrollPanel;
	internal ScrollablePanel ScrollSurface => this.scrollPanel.ScrollablePanel;

	internal ColumnPanel ContentColumn => this.contentColumn;

	/// <summary>
	/// Plain storage; this class only holds the value.
	/// </summary>
	internal long StateBits
	{
		get => this.stateBits;
		set => this.stateBits = value;
	}
	/// <summary>
	/// Only ItemListType.Items is served; other list types return null.
	/// </summary>
	internal override ElementList GetItemList(ItemListType listType)
	{
		switch (listType)
		{
			case ItemListType.Items:
				return this.OwnerItem;
			default:
				return null;
		}
	}

	#endregion

	#region Protected surface

	/// <summary>
	/// Returns true only for the three names handled; unknown names return false.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle style, Element host)
	{
		RibbonStyle stylers2 = ((XStyleSet)style.Owner).StyleSet;
		StyleColorSet stylecolorset = stylers2.ColorSet;
		switch (style.Name)
		{
			case "StackScrollButton":
				{
					// A fixed one-pixel border, not converted for DPI.
					style.Border = new Thickness(1);
					if (host.IsHot)
					{
						style.BorderBrush = stylecolorset.GetBrush(StyleColor.ButtonBoxHotBorder);
						style.BackBrushProvider = stylers2.BrushSet.GetDrawer(StyleBrush.Hot);
					}
					else
					{
						style.BorderBrush = stylecolorset.GetBrush(StyleColor.ButtonBoxBorder);
					}
					break;
				}
			case "StackScrollArrowVPrev":
				{
					style.BackImage = stylers2.GlyphSet.GetColored(StyleGlyph.SmallArrowUp, stylecolorset[(((Element)this.ScrollPanel.ButtonPrevious).IsHot ? StyleColor.UpDownPanelForeSelected : StyleColor.UpDownPanelFore)], false);
					break;
				}
			case "StackScrollArrowVNext":
				{
					style.BackImage = stylers2.GlyphSet.GetColored(StyleGlyph.SmallArrowDown, stylecolorset[(((Element)this.ScrollPanel.ButtonNext).IsHot ? StyleColor.UpDownPanelForeSelected : StyleColor.UpDownPanelFore)], false);
					break;
				}
			default:
				return false;
		}
		return true;
	}
	/// <summary>
	/// Same sequence as ResizableDropDownPane.ApplyStyle without the grip step.
	/// </summary>
	internal override void ApplyStyle(XStyleSet styleSet)
	{
		RibbonStyle stylers2 = styleSet.StyleSet;
		base.Style = styleSet[XDropDownStyles.Panel];
		((Element)this.scrollPanel).Style = styleSet[XMenuStyles.ScrollableStack];
		((Element)this.contentColumn).Style = styleSet[XDropDownStyles.Panel];
		foreach (Element element in this.contentColumn.Children)
		{
			XRibbonElement xElemCell = element as XRibbonElement;
			if (xElemCell != null)
			{
				xElemCell.ApplyStyle2(styleSet);
			}
		}
		Style stylex = styleSet[XMenuStyles.StackScrollButton];
		((Element)this.scrollPanel.ButtonPrevious).Style = stylex;
		((Element)this.scrollPanel.ButtonNext).Style = stylex;
		this.scrollPanel.ButtonSize = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(stylers2.ConstSet[StyleConst.StackScrollButtonHeight]);
		((Element)this.arrowPrevious).Style = styleSet[XMenuStyles.StackScrollArrowVPrev];
		((Element)this.arrowPrevious).Size = ((Element)this.arrowPrevious).Style.Inflate(stylers2.GlyphSet.GetSize(StyleGlyph.SmallArrowUp));
		((Element)this.arrowNext).Style = styleSet[XMenuStyles.StackScrollArrowVNext];
		((Element)this.arrowNext).Size = ((Element)this.arrowNext).Style.Inflate(stylers2.GlyphSet.GetSize(StyleGlyph.SmallArrowDown));
	}
	#endregion
	#region Private

	/// <summary>
	/// The ribbon is updated only when the control is an IRibbonFormHost.
	/// </summary>
	private void OnScrollPositionChanged(object sender, EventArgs args)
	{
		IRibbonFormHost ribbon = this.OwnerDropDown.RibbonItem.RibbonControl as IRibbonFormHost;
		if (ribbon != null)
		{
			ribbon.PageDropDown.UpdateScrollState(true, false);
		}
	}

	#endregion

	#region Fields
	private readonly DropDownScrollPanel scrollPanel;
	private RowPanel arrowPrevious;
	private RowPanel arrowNext;
	private readonly ColumnPanel contentColumn;
	private int currentStyle;
	private int contentHeight;
	private long stateBits;
	#endregion
}

/// <summary>
/// Horizontal variant: items scroll sideways inside DropDownScrollPanel2 while a right pane outside
/// the scroller stays fixed beside them.
/// </summary>
internal class QatShevronPane : XRibbonDropDownPane
{
	public QatShevronPane(XRibbonDropDownBase ownerDropDown)
		: base(ownerDropDown)
	{
		// Horizontal orientation lays the scroll panel and the right pane side by side.
		this.Orientation = Orientation.Horizontal;

		this.scrollPanel = new DropDownScrollPanel2(ownerDropDown);
		this.scrollPanel.ForceScrollButtons = false;
		// A step of 25 against 5 in the vertical panes makes each horizontal scroll move further.
		this.scrollPanel.ScrollStep = 25;
		this.scrollPanel.ScrollDelay = 200;
		this.scrollPanel.ScrollInterval = 50;
		this.scrollPanel.ScrollDelayHover = 200;
		this.scrollPanel.ScrollablePanel.ScrollPositionChanged += this.OnScrollPositionChanged;

		this.itemsRow = new RowPanel();
		this.rightPane = new RowPanel();

		this.arrowPrevious = new RowPanel();
		this.arrowNext = new RowPanel();

		((ArrayList)((Element)this.scrollPanel.ButtonPrevious).Children).Clear();
		((ArrayList)((Element)this.scrollPanel.ButtonPrevious).Children).Add(this.arrowPrevious);
		((ArrayList)((Element)this.scrollPanel.ButtonNext).Children).Clear();
		((ArrayList)((Element)this.scrollPanel.ButtonNext).Children).Add(this.arrowNext);

		((ArrayList)this.Children).Add(this.scrollPanel);
		// Only itemsRow scrolls; rightPane is added after the scroll panel as a sibling, so it
		// never scrolls away.
		this.scrollPanel.ContentElement = this.itemsRow;
		((ArrayList)this.Children).Add(this.rightPane);
	}

	/// <summary>
	/// Gathers all items from the row recursively, then at most one right-pane entry: the first
	/// child, and only if it is a visible DropDownMenuBase.
	/// </summary>
	internal override ArrayList CollectItems()
	{
		ArrayList list = new ArrayList();
		RibbonUtil.AddFromElementListRecursive(list, this.Items);
		if (this.rightPane.HasChildren)
		{
			DropDownMenuBase item = this.rightPane.Children[0] as DropDownMenuBase;
			if (item != null)
			{
				if (item.Visible)
				{
					list.Add(item);
				}
			}
		}
		return list;
	}

	#region Internal surface

	/// <summary>
	/// These hide the base members with the scroll panel and its scrollable surface; base.OwnerItem
	/// in ApplyStyle still reaches the base member.
	/// </summary>
	internal new DropDownScrollPanel2 OwnerItem => this.scrollPanel;
	internal new ScrollablePanel CurrentStyle => this.scrollPanel.ScrollablePanel;
	internal ElementList Items => this.itemsRow.Children;
	internal RowPanel RightPane => this.rightPane;
	/// <summary>
	/// Serves the item row and the right pane's children; any other list type returns null.
	/// </summary>
	internal override ElementList GetItemList(ItemListType listType)
	{
		switch (listType)
		{
			case ItemListType.Items:
				return this.Items;
			case ItemListType.RightPaneItems:
				return this.rightPane.Children;
			default:
				return null;
		}
	}

	#endregion

	#region Protected surface

	/// <summary>
	/// Same rules as the vertical panes, but with horizontal arrow style names and left/right
	/// glyphs.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle style, Element host)
	{
		RibbonStyle stylers1 = ((XStyleSet)style.Owner).StyleSet;
		StyleColorSet stylecolorset = stylers1.ColorSet;
		switch (style.Name)
		{
			case "StackScrollButton":
				{
					style.Border = new Thickness(1);
					if (host.IsHot)
					{
						style.BorderBrush = stylecolorset.GetBrush(StyleColor.ButtonBoxHotBorder);
						style.BackBrushProvider = stylers1.BrushSet.GetDrawer(StyleBrush.Hot);
					}
					else
					{
						style.BorderBrush = stylecolorset.GetBrush(StyleColor.ButtonBoxBorder);
					}
					break;
				}
			case "StackScrollArrowHPrev":
				{
					style.BackImage = stylers1.GlyphSet.GetColored(StyleGlyph.SmallArrowLeft, stylecolorset[(((Element)this.scrollPanel.ButtonPrevious).IsHot ? StyleColor.UpDownPanelForeSelected : StyleColor.UpDownPanelFore)], false);
					break;
				}
			case "StackScrollArrowHNext":
				{
					style.BackImage = stylers1.GlyphSet.GetColored(StyleGlyph.SmallArrowRight, stylecolorset[(((Element)this.scrollPanel.ButtonNext).IsHot ? StyleColor.UpDownPanelForeSelected : StyleColor.UpDownPanelFore)], false);
					break;
				}
			default:
				return false;
		}
		return true;
	}

	/// <summary>
	/// Sizes the row, the scroll panel and its surface to one DPI-scaled QAT item height so the row
	/// fills the scroller exactly, then styles the items and scroll buttons.
	/// </summary>
	internal override void ApplyStyle(XStyleSet styleSet)
	{
		RibbonStyle stylers1 = styleSet.StyleSet;
		base.Style = styleSet[XQatStyles.ShevronPane];
		((Element)this.scrollPanel).Style = styleSet[XQatStyles.ShevronScrollableStack];
		// Scale by DPI
		int logicalHeight = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(stylers1.ConstSet[StyleConst.QatItemHeight]);
		((Element)this.itemsRow).Height = logicalHeight;
		((Element)this.scrollPanel).Height = logicalHeight;
		((Element)this.scrollPanel.ScrollablePanel).Height = logicalHeight;

		((Element)this.itemsRow).Style = styleSet[XQatStyles.QatOuter];

		((Element)this.rightPane).Style = styleSet[XCommonStyles.SpreadContents];

		// Only the first right-pane child is restyled, matching what CollectItems reports.
		if (this.rightPane.HasChildren)
		{
			DropDownMenuBase som0 = this.rightPane.Children[0] as DropDownMenuBase;
			if (som0 != null)
			{
				som0.ApplyStyle2(styleSet);
			}
		}

		ElementList items = this.Items;
		// Non-ribbon elements in the row are skipped and keep their style.
		for (int i = 0; i < items.Count; i++)
		{
			XRibbonElement item = items[i] as XRibbonElement;
			if (item != null)
			{
				item.ApplyStyle2(styleSet);
			}
		}
		Style stylee2 = styleSet[XMenuStyles.StackScrollButton];
		((Element)this.scrollPanel.ButtonPrevious).Style = stylee2;
		((Element)this.scrollPanel.ButtonNext).Style = stylee2;
		this.scrollPanel.ButtonSize = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(stylers1.ConstSet[StyleConst.StackScrollButtonHeight]);
		((Element)this.arrowPrevious).Style = styleSet[XMenuStyles.StackScrollArrowHPrev];
		((Element)this.arrowPrevious).Size = ((Element)this.arrowPrevious).Style.Inflate(stylers1.GlyphSet.GetSize(StyleGlyph.SmallArrowLeft));
		((Element)this.arrowNext).Style = styleSet[XMenuStyles.StackScrollArrowHNext];
		((Element)this.arrowNext).Size = ((Element)this.arrowNext).Style.Inflate(stylers1.GlyphSet.GetSize(StyleGlyph.SmallArrowRight));
	}
	#endregion

	#region Private
	/// <summary>
	/// Forwards scroll changes to the ribbon host's page drop-down when the control is an
	/// IRibbonFormHost.
	/// </summary>
	private void OnScrollPositionChanged(object sender, EventArgs args)
	{
		IRibbonFormHost xRibbon = (this.OwnerDropDown.RibbonItem.RibbonControl as IRibbonFormHost);
		if (xRibbon != null)
		{
			xRibbon.PageDropDown.UpdateScrollState(true, false);
		}
	}
	#endregion


	#region Fields
	/// <summary>
	/// All parts are created once in the constructor and never replaced.
	/// </summary>
	private readonly DropDownScrollPanel2 scrollPanel;
	private readonly RowPanel arrowPrevious;
	private readonly RowPanel arrowNext;
	private readonly RowPanel itemsRow;
	private readonly RowPanel rightPane;
	#endregion
}
