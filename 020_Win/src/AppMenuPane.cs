/*
 * Builds the full-window application menu (backstage view) shown from a ribbon's application
 * button. The pane has a title strip on top: a left spacer, the caption text and the window
 * buttons. Below it is a scrolling body that holds a left command column plus either a default
 * right pane or the content of the selected menu item. Layout runs top-down: the title strip is
 * measured, then the body is sized from the left column's content height and laid out twice so the
 * scroll host sees the final extent. The nested ScrollHostPanel and ScrollContentPanel keep the
 * scroll bar values and the content offset in sync as negated copies of each other.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Ribbon;

internal class AppMenuPane : XRibbonDropDownPane
{
	private AppButtonDropDown _owner;
	private DockPanel _topPane;
	private RowPanel _leftTopPane;
	private CaptionTextPanel _captionPanel;
	private WindowButtonsElement2 _windowButtons;
	private LeftPaneLayout _leftPane;
	private StackPanel _rightPane;
	private ScrollHostPanel _bodyPane;
	private DockPanel _contentPanel;
	private BackstageMenuItem _selectedItem;
	private int _leftPaneWidth;

	internal AppMenuPane(AppButtonDropDown owner)
		: base(owner)
	{
		// Kept so the app-button click can close the drop-down and reach the owning ribbon and its
		// host form when styles are applied.
		_owner = owner;

		_topPane = new DockPanel();
		_leftTopPane = new RowPanel();
		_captionPanel = new CaptionTextPanel(owner);
		_windowButtons = new WindowButtonsElement2(owner.RibbonItem);
		_topPane.AddChild(_leftTopPane, DockStyle.Left);
		_topPane.AddChild(_captionPanel, DockStyle.Fill);
		_topPane.AddChild(_windowButtons, DockStyle.Right);

		// 16 is the logical height of the spacer row in the left column, not its width; the column
		// width comes from CurrentStyle below.
		_leftPane = new LeftPaneLayout(16);
		_leftPane.AppButton.Click += new EventHandler(OnAppButtonClick);
		_rightPane = new ColumnPanel();
		_contentPanel = new DockPanel() { HitTestable = true };
		_contentPanel.AddChild(_leftPane, DockStyle.Left);
		_contentPanel.AddChild(_rightPane, DockStyle.Fill);

		// The content panel is the scroll target, so scrolling moves the left column and right
		// pane together while the title strip stays fixed.
		_bodyPane = new ScrollHostPanel() { ContentElement = _contentPanel };

		Children.Add(_topPane);
		Children.Add(_bodyPane);

		// Sets the left column to 150 logical units; the setter converts this to device pixels
		// through UpdateLeftPaneWidth.
		CurrentStyle = 150;
	}

	/// <summary>
	/// Despite its name and type, this property only reads or writes the Enabled state of the app
	/// button in the left column.
	/// </summary>
	internal new bool OwnerItem
	{
		get { return _leftPane.AppButton.Enabled; }
		set { _leftPane.AppButton.Enabled = value; }
	}

	/// <summary>
	/// Holds the left column width in logical units; a change is applied immediately, and the same
	/// value is rescaled when DPI changes.
	/// </summary>
	internal new int CurrentStyle
	{
		get { return _leftPaneWidth; }
		set
		{
			if (_leftPaneWidth != value)
			{
				_leftPaneWidth = value;
				UpdateLeftPaneWidth();
			}
		}
	}

	internal BackstageMenuItem SelectedItem
	{
		get
		{
			// An item whose TextImageRelation2 is true is dropped from the selection here, so
			// callers see null and the right pane is restored on the next SelectItem.
			if (_selectedItem != null && _selectedItem.TextImageRelation2)
			{
				_selectedItem = null;
			}
			return _selectedItem;
		}
	}

	internal ButtonElement AppButton
	{
		get { return _leftPane.AppButton; }
	}

	internal WindowButtonsElement2 WindowButtons
	{
		get { return _windowButtons; }
	}

	internal StackPanel LeftItems
	{
		get { return _leftPane.LeftPane; }
	}

	internal StackPanel LeftBottomItems
	{
		get { return _leftPane.LeftBottomPane; }
	}

	internal RowPanel CaptionPanel
	{
		get { return _captionPanel; }
	}

	/// <summary>
	/// Returns true only when the vertical offset changed; a purely horizontal scroll still returns
	/// false.
	/// </summary>
	internal bool ScrollIntoView(Element element)
	{
		ScrollContentPanel content = _bodyPane.ScrollContent;
		int i = content.ScrollOffset.Y;
		content.ScrollIntoView(element);
		if (i != content.ScrollOffset.Y)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// The content panel keeps the left column at index 0, and index 1 holds whichever fill element
	/// is current: the right pane or the selected item's ItemKey.
	/// </summary>
	internal void SelectItem(BackstageMenuItem item)
	{
		_selectedItem = item;

		// Clears the selection flag on every other menu item in both left lists before the content
		// is swapped.
		DeselectOthers(item);
		if (SelectedItem != null)
		{
			_rightPane.Visible = false;
			_contentPanel.Children.Remove(_rightPane);
			if (_contentPanel.Children.Count > 1)
			{
				// Removes a previously shown item's content so that only one fill element is
				// docked beside the left column.
				_contentPanel.Children.RemoveAt(1);
			}
			_contentPanel.AddChild(item.ItemKey, DockStyle.Fill);
		}
		else
		{
			if (_contentPanel.Children.Count > 1)
			{
				// Also removes the right pane itself if it was still docked; it is then re-added,
				// so the right pane never appears twice.
				_contentPanel.Children.RemoveAt(1);
			}
			_contentPanel.AddChild(_rightPane, DockStyle.Fill);
			_rightPane.Visible = true;
		}
	}

	/// <summary>
	/// Type test only: any CaptionTextPanel instance counts, not just the one owned by this pane.
	/// </summary>
	internal bool IsCaptionElement(Element element)
	{
		return element is CaptionTextPanel;
	}

	internal void OnWindowStateChanged(System.Windows.Forms.FormWindowState state)
	{
		_windowButtons.UpdateWindowState(state);
	}

	public override void Layout(Graphics graphics)
	{
		// All of the work is skipped while the pane is not dirty, so callers must SetDirty before
		// a relayout takes effect.
		if (IsDirty)
		{
			_leftTopPane.Width = _leftPane.Width + _bodyPane.ScrollContent.ScrollOffset.X;
			// Reapplies the DPI-scaled width from CurrentStyle to both the left column and the
			// spacer over it, keeping the two aligned.
			UpdateLeftPaneWidth();
			SizeToParent();
			LayoutChildren(graphics);
			SetDirty(false);
		}
	}

	protected override void LayoutChildren(Graphics graphicsForAppearance)
	{
		Size sizeOfContent = Size.Empty;
		if (_topPane.Visible)
		{
			_topPane.Layout(graphicsForAppearance);
			sizeOfContent.Height += _topPane.Height;
			sizeOfContent.Width = Math.Max(sizeOfContent.Width, _topPane.Width);
		}
		if (_bodyPane.Visible)
		{
			// The body is laid out once before its content size is known, so the left column has
			// real heights for GetContentHeight.
			_bodyPane.SetDirty();
			_bodyPane.Layout(graphicsForAppearance);
			int height = _leftPane.GetContentHeight();
			// When the selected item has a CloseButton, its minimum size widens the extent past
			// the left column and sets a minimum height, so the body can scroll over the item's
			// content.
			if (SelectedItem != null && SelectedItem.CloseButton != null)
			{
				_bodyPane.ContentSize = new Size(_leftPane.Width + _selectedItem.CloseButton.MinimumSize.Width, Math.Max(_selectedItem.CloseButton.MinimumSize.Height, height));
			}
			else
			{
				_bodyPane.ContentSize = new Size(_leftPane.Width, height);
			}

			// The body and its scroll content are marked dirty again because their Layout methods
			// do nothing unless dirty; the second pass applies the new ContentSize.
			_bodyPane.SetDirty();
			_bodyPane.ScrollContent.SetDirty();
			_bodyPane.Layout(graphicsForAppearance);
			sizeOfContent.Width = Math.Max(sizeOfContent.Width, _bodyPane.Width);
			sizeOfContent.Height = Math.Max(sizeOfContent.Height, _bodyPane.Height);
		}

		SizeToContent(graphicsForAppearance, false, sizeOfContent);
		Rectangle bounds = ContentBounds;
		if (_topPane.Visible)
		{
			Rectangle rectTop = bounds;
			// The top strip is clamped to the available height and the body takes the rest; for
			// example, bounds of 600 high and a 40-high title give the body 560 starting at y+40.
			int topHeight = Math.Min(_topPane.Height, bounds.Height);
			rectTop.Height = topHeight;
			bounds.Y += topHeight;
			bounds.Height -= topHeight;
			_topPane.SetBounds(graphicsForAppearance, rectTop);
		}
		if (_bodyPane.Visible)
		{
			_bodyPane.SetBounds(graphicsForAppearance, bounds);
		}
	}

	internal override ArrayList CollectItems()
	{
		// Three entries: the app button and the two left-column lists.
		return new ArrayList { _leftPane.AppButton, _leftPane.LeftPane, _leftPane.LeftBottomPane };
	}

	internal override ElementList GetItemList(ItemListType type)
	{
		// Any list type other than Items or ExtraItems yields null.
		switch (type)
		{
			case ItemListType.Items:
				return _leftPane.LeftPane.Children;
			case ItemListType.ExtraItems:
				return _leftPane.LeftBottomPane.Children;
			default:
				return null;
		}
	}

	/// <summary>
	/// Returns true when the style name is handled here; false leaves the style to the caller.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle style, Element elem)
	{
		RibbonStyle rs = ((XStyleSet)style.Owner).p_b;
		switch (style.Name)
		{
			case "TopArea":
				style.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.FormBackstageTitle);
				return true;
			case "LeftTopPane":
				style.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.BackstageTopPanelBackground);
				return true;
			case "LeftPane":
				style.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.AppMenuBackground);
				return true;
			case "RightPane":
				style.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.TabBackground2);
				return true;
			case "AppPaneButton":
				// Hot state wins over pressed, and pressed wins over the plain menu background.
				if (elem.IsHot)
				{
					style.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.AppMenuHotItem);
				}
				else if (((DropDownItem)elem).IsPressed)
				{
					style.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.AppMenuPressedItem);
				}
				else
				{
					style.BackBrushProvider = rs.BrushSet.m_b(StyleBrush.AppMenuBackground);
				}
				return true;
			case "AppButtonText":
				style.ForeColor = rs.ColorSet[StyleColor.AppMenuItemText];
				return true;
		}
		return false;
	}

	internal override void ApplyStyle(XStyleSet styles)
	{
		RibbonStyle rs = styles.p_b;
		// Both left lists share the LeftPane style with the left column, and each ribbon element
		// child also restyles itself.
		Style = styles[XBackStageViewStyles.BackstageView];
		_leftPane.Style = styles[XBackStageViewStyles.LeftPane];
		_leftPane.LeftPane.Style = styles[XBackStageViewStyles.LeftPane];
		foreach (Element child in _leftPane.LeftPane.Children)
		{
			XRibbonElement item = child as XRibbonElement;
			if (item != null)
			{
				item.ApplyStyle2(styles);
			}
		}

		_leftPane.LeftBottomPane.Style = styles[XBackStageViewStyles.LeftPane];
		foreach (Element child in _leftPane.LeftBottomPane.Children)
		{
			XRibbonElement item = child as XRibbonElement;
			if (item != null)
			{
				item.ApplyStyle2(styles);
			}
		}

		_topPane.Style = styles[XBackStageViewStyles.TopArea];
		// Width or height set to -1 appears to let the element recompute its size under the new
		// style; the same pattern is used for the app button below.
		_topPane.Height = -1;
		_rightPane.Style = styles[XBackStageViewStyles.RightPane];
		_leftTopPane.Style = styles[XBackStageViewStyles.LeftTopPane];
		AppMenuButton button = _leftPane.AppButton;
		button.Style = styles[XBackStageViewStyles.AppPaneButton];
		button.Width = -1;
		button.Height = -1;
		C1Ribbon ra = _owner.OwnerRibbon.RibbonRoot;
		// The previous arrow bitmap is disposed before being replaced so repeated style changes do
		// not accumulate images.
		_leftPane.AppButtonImage.Image?.Dispose();
		Image img;
		// The arrow variant is picked from the menu text colour; the shared image is cloned so
		// flipping and scaling never alter the library's copy.
		if (RibbonTextHelper.m_am(rs.ColorSet[StyleColor.AppMenuItemText]))
		{
			img = (Image)ImageUtil.appMenuBackArrow.Clone();
		}
		else
		{
			img = (Image)ImageUtil.appMenuBackArrowDark.Clone();
		}
		// In right-to-left layout the arrow is mirrored horizontally so it points the other way.
		if (RightToLeft)
			img.RotateFlip(RotateFlipType.RotateNoneFlipX);
		Bitmap bm = (Bitmap)img;
		ra?.ScaleBitmapLogicalToDevice(ref bm);
		_leftPane.AppButtonImage.Image = bm;

		// Without a C1RibbonForm host there is no caption or window buttons to show, so both are
		// hidden.
		C1RibbonForm frm = (C1RibbonForm)ra.HostForm;
		if (frm != null)
		{
			_captionPanel.Visible = true;
			_windowButtons.Visible = true;
			_windowButtons.SetButtonStates(frm.HelpButton, frm.p_t.p_a, frm.p_t.p_b, frm.p_u.p_a, frm.p_u.p_b, frm.p_v.p_a, frm.p_v.p_b);
			_windowButtons.ApplyStyle2(styles);
		}
		else
		{
			_captionPanel.Visible = false;
			_windowButtons.Visible = false;
		}
	}

	protected override void RescaleConstantsForDpi(int dpiOld, int dpiNew)
	{
		base.RescaleConstantsForDpi(dpiOld, dpiNew);
		// Pixel widths are derived from the logical CurrentStyle, so they must be recomputed for
		// the new DPI.
		UpdateLeftPaneWidth();
	}

	private void UpdateLeftPaneWidth()
	{
		// Converts through the owner item's DPI scaling, so 150 logical units become 300 pixels at
		// twice the base DPI.
		_leftTopPane.Width = _leftPane.Width = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(CurrentStyle);
	}

	private void DeselectOthers(BackstageMenuItem selected)
	{
		foreach (object item in _leftPane.LeftPane.Children)
		{
			BackstageMenuItem menuItem = item as BackstageMenuItem;
			// The selected item itself is skipped, so its ShortcutKeys.Selected value is left as
			// it was.
			if (menuItem != null && menuItem != selected)
				menuItem.ShortcutKeys.Selected = false;
		}
		foreach (object item in _leftPane.LeftBottomPane.Children)
		{
			BackstageMenuItem menuItem = item as BackstageMenuItem;
			if (menuItem != null && menuItem != selected)
				menuItem.ShortcutKeys.Selected = false;
		}
	}

	private void OnAppButtonClick(object sender, EventArgs e)
	{
		// The drop-down is closed first, then the owner's HandleDoubleClick runs the application
		// button action.
		_owner.IsDroppedDown = false;
		_owner.HandleDoubleClick(); // invoke Application Button action
	}

	/// <summary>
	/// Hosts one scroll content panel and two scroll bars in fixed child slots: 0 content, 1
	/// vertical bar, 2 horizontal bar. The index-based accessors below depend on this order.
	/// </summary>
	private class ScrollHostPanel : BasePanel
	{
		/// <summary>
		/// Backs ForceScrollBars: when true, each bar allowed by ScrollBarsMode is shown even if
		/// the content fits.
		/// </summary>
		bool _autoScroll;
		ScrollBars _scrollBars = ScrollBars.Both;
		/// <summary>
		/// Backs ScrollButtonSize, which Layout copies to both scroll bars' ButtonSize.
		/// </summary>
		int _scrollIncrement = -1;
		Size _measureContainerSize = new Size(200, 200);

		public ScrollHostPanel(Style style)
			: base(style)
		{
			Children.Add(new ScrollContentPanel());
			Children.Add(new ScrollBarElement(false));
			Children.Add(new ScrollBarElement(true));

			// Two-way sync: a content offset change sets the bar values, and a bar change sets the
			// offset. The loop ends because ScrollOffset only raises its event when the clamped
			// value actually changes.
			ScrollContent.PositionChanged += new EventHandler(OnContentPositionChanged);
			VerticalScrollBar.ValueChanged += new EventHandler(OnScrollBarValueChanged);
			HorizontalScrollBar.ValueChanged += new EventHandler(OnScrollBarValueChanged);
		}

		public ScrollHostPanel()
			: this(null)
		{
		}

		public Size ContentSize
		{
			get
			{
				return ScrollContent.ContentExtent;
			}

			set
			{
				ScrollContent.ContentExtent = value;
			}
		}

		public ScrollBars ScrollBarsMode
		{
			get { return _scrollBars; }
			set
			{
				if (_scrollBars != value)
				{
					_scrollBars = value;
					SetDirty();
					Invalidate();
				}
			}
		}

		public bool ForceScrollBars
		{
			get { return _autoScroll; }
			set
			{
				if (_autoScroll != value)
				{
					_autoScroll = value;
					SetDirty();
					Invalidate();
				}
			}
		}

		public int ScrollButtonSize
		{
			get { return _scrollIncrement; }
			set
			{
				if (_scrollIncrement != value)
				{
					_scrollIncrement = value;
					SetDirty();
				}
			}
		}

		public ScrollContentPanel ScrollContent
		{
			get
			{
				return Children[0] as ScrollContentPanel;
			}
		}

		public Element ContentElement
		{
			get
			{
				return ScrollContent.ScrollTarget;
			}

			set
			{
				ScrollContent.ScrollTarget = value;
			}
		}

		public ScrollBarElement VerticalScrollBar
		{
			get
			{
				return Children[1] as ScrollBarElement;
			}
		}

		public ScrollBarElement HorizontalScrollBar
		{
			get
			{
				return Children[2] as ScrollBarElement;
			}
		}

		public override void Layout(Graphics graphicsForAppearance)
		{
			if (IsDirty)
			{
				Element viewport = ScrollContent;
				ScrollBarElement horz = HorizontalScrollBar;
				ScrollBarElement vert = VerticalScrollBar;
				// Layout only runs when dirty, and the bar button size is refreshed on every pass.
				horz.ButtonSize = vert.ButtonSize = ScrollButtonSize;
				bool isRTL = RightToLeft;
				SetSize(200, 200);
				viewport.Layout(graphicsForAppearance);
				Size reqSize = Size.Empty;
				if (ContentElement != null)
				{
					reqSize = ContentElement.Size;
					// The content size, capped to the parent, is used to size this panel only when
					// AutoSize is on.
					Size sz = new Size(Math.Min(reqSize.Width, Parent.Width), Math.Min(reqSize.Height, Parent.Height - Children[0].Height));
					if (AutoSize)
					{
						Rectangle rect = new Rectangle(Point.Empty, sz);
						rect = RenderStyle.Inflate(rect);
						SetSizeToContent(rect.Width, rect.Height, false);
					}
				}

				// Bar thickness is the system metric for the device DPI times the bar's zoom,
				// rounded to the nearest pixel by adding 0.5 before truncating.
				vert.SetWidth((int)(C1.Win.Util.DpiHelper.GetVerticalScrollBarWidth(GetDeviceDPI()) * vert.ZoomFactor + 0.5f));
				horz.SetHeight((int)(C1.Win.Util.DpiHelper.GetHorizontalScrollBarHeight(GetDeviceDPI()) * horz.ZoomFactor + 0.5f));

				Rectangle bounds = ContentBounds;
				bool bVertOn = false;
				if (_scrollBars == ScrollBars.Both || _scrollBars == ScrollBars.Vertical)
					bVertOn = (reqSize.Height > bounds.Height) || _autoScroll;
				if (bVertOn)
				{
					if (isRTL)
						bounds.X += vert.Width;
					bounds.Width -= vert.Width;
				}
				vert.Visible = bVertOn;
				// A visible bar is disabled when the content fits, which happens when it is only
				// forced on.
				vert.Enabled = reqSize.Height > bounds.Height;

				bool bHorzOn = false;
				if (_scrollBars == ScrollBars.Both || _scrollBars == ScrollBars.Horizontal)
					bHorzOn = (reqSize.Width > bounds.Width) || _autoScroll;
				if (bHorzOn)
				{
					bounds.Height -= horz.Height;
					// Adding the horizontal bar can make the content overflow vertically. For
					// example, in a 300x200 viewport with 350x190 content and 17-pixel bars, the
					// height drops to 183, so the vertical bar is added and the width becomes 283.
					if (!bVertOn && reqSize.Height > bounds.Height && _scrollBars == ScrollBars.Both)
					{
						if (isRTL)
							bounds.X += vert.Width;
						bounds.Width -= vert.Width;
						vert.Visible = true;
						vert.Enabled = true;
					}
				}
				horz.Visible = bHorzOn;
				horz.Enabled = reqSize.Width > bounds.Width;

				viewport.Location = bounds.Location;
				viewport.Size = bounds.Size;
				vert.Height = bounds.Height;

				if (!isRTL)
					vert.Location = new Point(bounds.Right, bounds.Y);
				else
					vert.Location = new Point(bounds.X - vert.Width, bounds.Y);

				horz.Width = bounds.Width;
				horz.Location = new Point(bounds.X, bounds.Bottom);
				// Bar maxima equal the overflow, clamped at zero; in the example above the
				// horizontal maximum is 350 - 283 = 67.
				vert.Maximum = Math.Max(0, reqSize.Height - bounds.Height);
				horz.Maximum = Math.Max(0, reqSize.Width - bounds.Width);
				foreach (Element item in Children)
					item.Layout(graphicsForAppearance);
				SetDirty(false);
			}
		}

		void OnContentPositionChanged(object sender, EventArgs e)
		{
			Point pt = ScrollContent.ScrollOffset;
			// Content offsets are zero or negative while bar values are zero or positive, hence
			// the sign flip.
			HorizontalScrollBar.Value = -pt.X;
			VerticalScrollBar.Value = -pt.Y;
		}

		void OnScrollBarValueChanged(object sender, EventArgs e)
		{
			ScrollContent.ScrollOffset = new Point(-HorizontalScrollBar.Value, -VerticalScrollBar.Value);
		}
	}

	/// <summary>
	/// Viewport that positions its single child at the negated scroll offset and clamps that offset
	/// to the child's overflow.
	/// </summary>
	private class ScrollContentPanel : BasePanel
	{
		Point _offset;
		/// <summary>
		/// Holds the most negative offset allowed on each axis, computed in Layout; both components
		/// stay at or below zero.
		/// </summary>
		Point _maxContentOffset;
		/// <summary>
		/// Guards the re-entrant Layout call so a clamped offset triggers at most one extra pass.
		/// </summary>
		bool _scrollingApplied;
		Size _requestSize;

		public ScrollContentPanel(Style s) : base(s)
		{
		}

		public ScrollContentPanel()
			: this(null)
		{
		}

		public override void Layout(Graphics graphics)
		{
			if (IsDirty)
			{
				SizeToParent();
				Size contentSize = Size;
				ScrollHostPanel host = Parent as ScrollHostPanel;
				// The target is made at least the extent plus the thickness of the opposite scroll
				// bar, and never smaller than the viewport.
				contentSize.Width = Math.Max(ContentExtent.Width + host.VerticalScrollBar.Width, contentSize.Width);
				contentSize.Height = Math.Max(ContentExtent.Height + host.HorizontalScrollBar.Height, contentSize.Height);
				ScrollTarget.Size = contentSize;
				LayoutChildren(graphics);
				Point requestSize = Point.Empty;
				bool isRTL = RightToLeft;
				Rectangle contentBounds = ContentBounds;
				Point offset = contentBounds.Location;
				// In right-to-left layout, children are anchored at the right edge, and the offset
				// moves them from there.
				offset.X += isRTL ? contentBounds.Width - ScrollOffset.X : ScrollOffset.X;
				offset.Y += ScrollOffset.Y;
				foreach (Element child in Children)
				{
					child.Location = isRTL ? new Point(offset.X - child.Width, offset.Y) : offset;
					// The minimum offset is the viewport size minus the child size, capped at
					// zero. For example, a 700-high child in a 400-high viewport allows Y from
					// -300 to 0.
					requestSize.X = Math.Min(requestSize.X, contentBounds.Width - child.Width);
					requestSize.Y = Math.Min(requestSize.Y, contentBounds.Height - child.Height);
				}
				_maxContentOffset = requestSize;

				Point validOffset = ScrollOffset;
				// Reassigning the current offset clamps it to the new range, for instance after
				// the content shrinks.
				ScrollOffset = validOffset;
				if (!_scrollingApplied && ScrollOffset != validOffset)
				{
					_scrollingApplied = true;
					// If clamping moved the offset, children are repositioned once more; the inner
					// pass clears the dirty flag, so this pass returns early.
					Layout(graphics);
					_scrollingApplied = false;
					return;
				}
				SetDirty(false);
			}
		}

		public override bool OnMouseWheel(MouseEventArgs e)
		{
			// One notch (Delta 120 over a 120 scroll delta) with 3 scroll lines gives 3, times 10
			// pixels, for a 30-pixel step; Shift multiplies by a further 10, and Ctrl scrolls
			// horizontally.
			int delta = e.Delta / SystemInformation.MouseWheelScrollDelta;
			delta *= SystemInformation.MouseWheelScrollLines;
			if ((Control.ModifierKeys & Keys.Shift) != 0)
				delta *= 10;

			Point offset = ScrollOffset;
			if ((Control.ModifierKeys & Keys.Control) != 0)
			{
				offset.X += delta * 10;
			}
			else
			{
				offset.Y += delta * 10;
			}

			if (offset != ScrollOffset)
			{
				ScrollOffset = offset;
				// True only if the requested offset was accepted unclamped; a partial move at the
				// edge still returns false.
				if (offset == ScrollOffset)
					return true;
			}

			return false;
		}

		public override void Render(Graphics graphicsForClipping, Rectangle area)
		{
			// When the target reports a scroll origin, it is drawn in up to four clipped passes.
			// The corner does not scroll, the top strip scrolls only horizontally, the left strip
			// scrolls only vertically, and the rest scrolls on both axes.
			if (ScrollTarget != null && ScrollOffset != Point.Empty)
			{
				Point so;
				if ((so = ScrollTarget.GetScrollOrigin()) != Point.Empty)
				{
					Point so2 = ScrollOffset;
					if (RightToLeft)
					{
						// In right-to-left layout, the horizontal shift is measured from the far
						// end of the scroll range.
						so2.X = _maxContentOffset.X - ScrollOffset.X;
					}

					Rectangle b = ScrollTarget.Bounds;
					b.Location = area.Location;
					Region active = graphicsForClipping.Clip;
					Rectangle rect, rect2;
					Point pStart = new Point();
					pStart.Offset(so);
					pStart.Offset(area.Location);

					// A target narrower than the area is pushed right by the gap in right-to-left
					// layout.
					if (RightToLeft && b.Width < area.Width)
					{
						so2.X += (area.Width - b.Width);
						pStart.X += so2.X;
					}

					if (so.X > 0 && so.Y > 0)
					{
						rect = rect2 = b;
						rect.Size = new Size(pStart.X, pStart.Y);
						graphicsForClipping.IntersectClip(rect);
						ScrollTarget.Render(graphicsForClipping, rect2);
						graphicsForClipping.Clip = active;
					}

					if (so.Y > 0)
					{
						rect = rect2 = b;
						rect.X = pStart.X;
						rect.Height = pStart.Y;
						graphicsForClipping.IntersectClip(rect);
						rect2.Offset(so2.X, 0);
						ScrollTarget.Render(graphicsForClipping, rect2);
						graphicsForClipping.Clip = active;
					}

					if (so.X > 0)
					{
						rect = rect2 = b;
						rect.Y = pStart.Y;
						rect.Width = pStart.X;
						graphicsForClipping.IntersectClip(rect);
						rect2.Offset(0, so2.Y);
						ScrollTarget.Render(graphicsForClipping, rect2);
						graphicsForClipping.Clip = active;
					}

					rect2 = b;
					// The main region starts past the origin and fills the remainder of the area,
					// drawn with the full offset.
					rect = new Rectangle(pStart.X, pStart.Y, area.Width - so.X, area.Height - so.Y);
					graphicsForClipping.IntersectClip(rect);
					rect2.Offset(so2);
					ScrollTarget.Render(graphicsForClipping, rect2);
					graphicsForClipping.Clip = active;

					return;
				}
			}

			base.Render(graphicsForClipping, area);
		}

		public Size ContentExtent
		{
			get { return _requestSize; }
			set { _requestSize = value; }
		}

		public Point ScrollOffset
		{
			get { return _offset; }
			set
			{
				// Each axis is clamped into the range from _maxContentOffset to 0; the event and
				// the dirty flag follow only on a real change.
				value.X = Math.Min(0, Math.Max(value.X, _maxContentOffset.X));
				value.Y = Math.Min(0, Math.Max(value.Y, _maxContentOffset.Y));

				if (value != _offset)
				{
					_offset = value;
					OnScrollPositionChanged(EventArgs.Empty);
					SetDirty(true, true);
				}
			}
		}

		public Element ScrollTarget
		{
			get
			{
				if (Children.Count > 0)
					return Children[0];
				return null;
			}
			// Replacing the target removes every existing child, so the panel never holds more
			// than one.
			set
			{
				Children.Clear();
				if (value != null)
					Children.Add(value);
			}
		}

		public void ScrollIntoView(Element element)
		{
			if (element != null)
			{
				Rectangle r = element.GetBounds(this);
				ScrollRectIntoView(r);
			}
		}

		public void ScrollRectIntoView(Rectangle aa)
		{
			Element vp = ScrollTarget;
			// A non-empty scroll origin shrinks the usable viewport, so the part under the fixed
			// header or column does not count as visible.
			Point content = vp != null ? vp.GetScrollOrigin() : Point.Empty;
			Rectangle viewPortBounds = ContentBounds;

			// limit the viewport to within the scroll origin
			if (content != Point.Empty)
				viewPortBounds = new Rectangle(content.X, content.Y, viewPortBounds.Width - content.X, viewPortBounds.Height - content.Y);

			Point offset = Point.Empty;
			// Bottom overflow is corrected first and top overflow overrides it. For example, a
			// 400-high viewport and a rectangle spanning 450 to 500 give a shift of -100.
			if (aa.Bottom > viewPortBounds.Bottom)
			{
				offset.Y = viewPortBounds.Bottom - aa.Bottom;
			}
			if (aa.Top + offset.Y < viewPortBounds.Top)
			{
				offset.Y = viewPortBounds.Top - aa.Top;
			}
			if (!RightToLeft)
			{
				if (aa.Right > viewPortBounds.Right)
				{
					offset.X = viewPortBounds.Right - aa.Right;
				}
				if (aa.Left + offset.X < viewPortBounds.Left)
				{
					offset.X = viewPortBounds.Left - aa.Left;
				}
			}
			else
			{
				// In right-to-left layout the horizontal shift is mirrored, because offsets move
				// content from the right edge.
				if (aa.Left < viewPortBounds.Left)
				{
					offset.X = aa.Left - viewPortBounds.Left;
				}
				if (aa.Right - offset.X > viewPortBounds.Right)
				{
					offset.X = aa.Right - viewPortBounds.Right;
				}
			}

			if (offset != Point.Empty)
			{
				// The shift is relative, so it is added to the current offset, and the setter then
				// clamps the result.
				offset.Offset(ScrollOffset);
				ScrollOffset = offset;
			}
		}

		public bool SmoothScrolling
		{
			get
			{
				// Reads from the nearest ScrollBarPanel ancestor and returns false when there is
				// none; the setter applies the value to both of that panel's bars.
				ScrollBarPanel aa = (ScrollBarPanel)GetParentOfType(typeof(ScrollBarPanel));
				if (aa == null)
					return false;
				return aa.ScrollBarVertical.SmoothScrolling;
			}

			set
			{
				ScrollBarPanel aa = (ScrollBarPanel)GetParentOfType(typeof(ScrollBarPanel));
				if (aa != null)
				{
					aa.ScrollBarVertical.SmoothScrolling = aa.ScrollBarHorizontal.SmoothScrolling = value;
				}
			}
		}

		public event EventHandler PositionChanged;

		protected void OnScrollPositionChanged(EventArgs e)
		{
			if (PositionChanged != null)
				PositionChanged.Invoke(this, e);
		}
	}

	private class CaptionTextPanel : RowPanel
	{
		AppButtonDropDown _owner;
		public CaptionTextPanel(AppButtonDropDown owner)
		{
			this.HitTestable = true;
			_owner = owner;
		}

		C1Ribbon HostRibbon
		{
			get { return _owner.OwnerRibbon.RibbonRoot; }
		}

		C1RibbonForm HostForm
		{
			get { return (C1RibbonForm)HostRibbon.HostForm; }
		}

		public override void RenderContent(Graphics graphics, Rectangle area)
		{
			base.RenderContent(graphics, area);

			// Nothing is drawn without a host form, when the caption text is empty, or when the
			// ribbon does not manage the host layout.
			if (HostForm == null) return;
			C1Ribbon rb = HostRibbon;
			string txt = HostForm.p_z.p_c;
			// Don't draw caption in the title bar if it's turned off in options
			if (txt.Length == 0 || !rb.HostManagesLayout) return;
			C1RibbonForm frm = HostForm;

			// alignment
			HorizontalAlignment alignment = rb.CaptionAlignment;
			// Right-to-left swaps left and right alignment; centre stays as it is.
			bool placed = rb.IsRightToLeft;
			if (placed)
			{
				if (alignment == HorizontalAlignment.Left)
					alignment = HorizontalAlignment.Right;
				else if (alignment == HorizontalAlignment.Right)
					alignment = HorizontalAlignment.Left;
			}

			// Adjust title rect by the XFormTextOffset
			RibbonStyle rs = rb.RibbonStyle;
			int xOffset = rb.LogicalToDeviceUnits((int)rs.ConstSet[StyleConst.FormTextOffsetX]);
			// Half the offset is rounded up. For an offset of 7 this gives 4, so left alignment
			// moves X by 7 and narrows the area by 11.
			int xOffs2 = (xOffset + 1) / 2;
			switch (alignment)
			{
				case HorizontalAlignment.Center:
					area.X += xOffs2;
					area.Width -= xOffs2 + xOffs2;
					break;

				case HorizontalAlignment.Left:
					area.X += xOffset;
					area.Width -= xOffset + xOffs2;
					break;

				case HorizontalAlignment.Right:
					area.X += xOffs2;
					area.Width -= xOffset + xOffs2;
					break;
			}

			// Captions narrower than 20 logical units are not drawn at all.
			if (area.Width < rb.LogicalToDeviceUnits(20)) return;

			// Render caption in the title bar
			Font font = frm.p_k;
			// The form's p_ac flag chooses between the active and inactive caption colours.
			Color clr = rs.ColorSet[frm.p_ac ? StyleColor.FormActiveCaptionText : StyleColor.FormInactiveCaptionText];
			TextFormatFlags fFlags = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;

			int yOffset = rb.LogicalToDeviceUnits((int)rs.ConstSet[StyleConst.FormTextOffsetY]);
			area.Height -= yOffset;
			area.Y += yOffset;

			if (alignment == HorizontalAlignment.Center)
				fFlags |= TextFormatFlags.HorizontalCenter;
			else if (alignment == HorizontalAlignment.Right)
				fFlags |= TextFormatFlags.Right;

			if (placed)
				fFlags |= TextFormatFlags.RightToLeft;

			TextRenderer.DrawText(graphics, txt, font, area, clr, fFlags);
		}
	}

	/// <summary>
	/// Docks the app button at the top, the main command list in the fill, and the bottom list with
	/// a fixed spacer row along the bottom.
	/// </summary>
	private class LeftPaneLayout : DockPanel
	{
		public LeftPaneLayout(int width)
		{
			_width = width;
			_p1 = new PaneAccessibilityHost("Left Pane", true);
			_p2 = new PaneAccessibilityHost("Left Bottom Pane", false);
			_user = new AppMenuButton();

			_user.Children.Add(_icon = new ImageElement());

			_appSpace = new RowPanel();
			_appSpace.Height = _width;

			AddChild(_user, DockStyle.Top);
			AddChild(_p1, DockStyle.Fill);
			AddChild(_appSpace, DockStyle.Bottom);
			AddChild(_p2, DockStyle.Bottom);
		}

		/// <summary>
		/// The spacer height in logical units, rescaled to device pixels when DPI changes.
		/// </summary>
		int _width = -1;
		readonly RowPanel _appSpace;

		ColumnPanel _p1;
		public ColumnPanel LeftPane
		{
			get { return _p1; }
			private set { _p1 = value; }
		}

		ColumnPanel _p2;
		public ColumnPanel LeftBottomPane
		{
			get { return _p2; }
			private set { _p2 = value; }
		}

		AppMenuButton _user;
		public AppMenuButton AppButton
		{
			get { return _user; }
			private set { _user = value; }
		}

		ImageElement _icon;
		public ImageElement AppButtonImage
		{
			get { return _icon; }
			private set { _icon = value; }
		}

		public int GetContentHeight()
		{
			// Sums the bottom list, the app button and each top-list child; the spacer row is not
			// counted.
			int h = _p2.Height + _user.Height;
			foreach (Element item in _p1.Children)
			{
				h += item.Height;
			}
			return h;
		}

		protected override void RescaleConstantsForDpi(int dpiOld, int dpiNew)
		{
			base.RescaleConstantsForDpi(dpiOld, dpiNew);
			_appSpace.Height = ScaleToDeviceDPI(_width);
		}
	}

	private class AppMenuButton : ButtonElement, DropDownItem
	{
		public override string UiaName
		{
			get
			{
				// Uses a tooltip form of the button text, and a fixed accessible name when the
				// text is empty.
				return (Text != null && Text.Length > 0) ? RibbonTextHelper.CreateTooltip(Text) : "Application Button";
			}
		}

		bool _pressed;
		bool DropDownItem.IsPressed
		{
			get { return _pressed; }
			// The event is raised and a repaint requested only when the pressed state actually
			// changes; UpdateStyle reads this state for the pressed brush.
			set
			{
				if (_pressed != value)
				{
					_pressed = value;
					OnItemSelected();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The button is never checkable or selectable, and resetting its state does nothing.
		/// </summary>
		bool DropDownItem.IsCheckable { get { return false; } }
		bool DropDownItem.IsSelectable { get { return false; } }

		void DropDownItem.ResetState()
		{
		}

		public event EventHandler ItemSelected;
		void OnItemSelected()
		{
			ItemSelected?.Invoke(this, EventArgs.Empty);
		}
	}
}
