/*
 * Shows one combo box drop-down item as a button element with an optional icon panel followed by a
 * single-line text element. When the item is hot and is either the owning ComboBoxControl's
 * selected item or pressed, it paints a highlight over itself. The icon comes from the item's own
 * Icon or, when that is null, from its ImageList by ImageIndex and then ImageKey; Refresh rebuilds
 * the icon and re-reads the text after the item changes. Hot transitions raise HotChanged2, and
 * the Clicked event forwards to the base Click. The UI Automation selection members read and write
 * the editor's SelectedItem, so automation and mouse share one selection.
 */
using System;
using C1.Framework;
using System.Drawing;
using C1.Win.Input.Base.Views;
using System.Windows.Forms;
using C1.Win.Input.Styles;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Input;
using C1.Win.Accessibility.Items.BaseInterfaces;
using System.Windows.Automation.Provider;

internal class ComboBoxItemElement2 : ButtonElement3, DropDownListItem, IDisposable, IUiaSelectionItemProvider, IUiaScrollItemProvider
{
	#region Fields
	private TextElement _textElement;
	private StackPanel _iconPanel;
	/// <summary>
	/// The data item shown here; selection is decided by comparing it by reference with
	/// _editorElement.SelectedItem.
	/// </summary>
	private C1.Win.Input.ComboBoxItem _item;
	private ComboBoxControl _editorElement;
	private SelectionView _selectionView;
	/// <summary>
	/// The icon currently shown. When it is a C1BitmapIcon tied to an ImageList, its Source is
	/// disposed on Refresh and on Dispose.
	/// </summary>
	private C1Icon _icon;
	private bool _isDisposed;
	#endregion
	#region Ctor
	public ComboBoxItemElement2(ComboBoxItem item, ComboBoxControl editorElement, ComboBoxItemStyle style)
	{
		_item = item;
		_editorElement = editorElement;
		_selectionView = style.SelectionView;
		// The name "Item" lets the parent ComboBoxItemsView supply state-dependent colors through
		// GetActualStyle and UpdateStyle. Padding and ChildSpacing are unscaled here, and
		// RescaleConstantsForDpi reapplies them scaled.
		base.Style = new Style(this)
		{
			Name = "Item",
			Padding = LayoutDefaults.DefaultMargin,
			ChildSpacing = new Size(2, 0),
			Margins = style.Margins,
			Corners = style.Corners
		};
		// Removes anything the base constructor may have added, so the children are exactly the
		// icon panel followed by the text element, as LayoutChildren expects.
		Children.Clear();
		_iconPanel = new StackPanel()
		{
			Style = new Style()
			{
				HorizontalAlignment = Alignment.Near,
				VerticalAlignment = Alignment.Near
			}
		};

		Children.Add(_iconPanel);
		FillIconPanel();
		_textElement = new TextElement()
		{
			Text = item.DisplayText,
			Style = new Style()
			{
				WordWrap = false,
				FontPadding = true,
				VerticalAlignment = Alignment.Near,
			},
		};
		Children.Add(_textElement);
	}
	#endregion

	#region IDisposable
	public virtual void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing)
	{
		// Repeated Dispose calls return here and do nothing.
		if (_isDisposed)
			return;
		if (disposing)
		{
			// Only a bitmap icon backed by an ImageList has its Source disposed; FillIconPanel
			// assigned that Source from the image list.
			if (_icon is C1BitmapIcon bmp && bmp.ImageList is ImageList)
			{
				bmp.Source.Dispose();
			}
			_iconPanel?.Style.Dispose();
			_iconPanel?.Children.Clear();
			ElementRegistry.Release(this);
			Style?.Dispose();
		}
		_isDisposed = true;
	}
	#endregion
	#region methods

	public void Refresh()
	{
		// The text is re-read first, then the old image-list bitmap is disposed before
		// FillIconPanel assigns a new icon.
		_textElement.Text = _item.DisplayText;
		if (_icon is C1BitmapIcon bmp && bmp.ImageList is ImageList)
		{
			bmp.Source.Dispose();
		}
		FillIconPanel();
	}
	#endregion
	#region DropDownListItem members

	public Element AsElement()
	{
		return this;
	}

	public ComboBoxItem GetItem()
	{
		return _item;
	}

	public event EventHandler HotChanged2;

	private void OnHotChanged()
	{
		if (HotChanged2 != null)
			HotChanged2(this, EventArgs.Empty);
	}

	bool DropDownListItem.HotState
	{
		get { return base.IsHot; }
		set { base.IsHot = value; }
	}

	bool DropDownListItem.DirtyState
	{
		get { return base.IsDirty; }
	}

	bool DropDownListItem.Visible
	{
		get { return base.Visible; }
		set { base.Visible = value; }
	}

	string DropDownListItem.Text
	{
		get { return base.Text; }
	}

	event EventHandler DropDownListItem.Clicked
	{
		add { base.Click += value; }
		remove { base.Click -= value; }
	}

	#endregion
	#region methods
	/// <summary>
	/// Only direct children are cleaned, so elements nested inside the icon panel keep their dirty
	/// flags; this element is cleaned last.
	/// </summary>
	public void ClearDirty()
	{
		foreach (Element child in Children)
		{
			child.SetDirty(false);
		}
		base.SetDirty(false);
	}
	#endregion
	#region UIA

	public UiaListItem CreateAccessibleItem(UiaItem owner)
	{
		// This element fills four of the argument slots and the data item the last one; the other
		// slots are null.
		return new UiaListItem(
			this,
			this,
			owner,
			null,
			null,
			this,
			this,
			null,
			null,
			_item);
	}
	#endregion
	#region overrides
	public override string ToolTipText
	{
		get
		{
			// The tooltip always mirrors the displayed text, and the setter ignores assigned
			// values.
			return _textElement.Text;
		}
		set
		{
			//disable change tooltip
		}
	}

	/// <summary>
	/// The empty bodies replace the base mouse enter and leave handling for items.
	/// </summary>
	public override void OnMouseEnter(EventArgs e)
	{
	}

	public override void OnMouseLeave(EventArgs e)
	{
	}

	protected override void OnStateChanged(ElementFlags oldState)
	{
		base.OnStateChanged(oldState);
		// notify on hot changed
		if ((this.IsHot && (oldState & ElementFlags.Hot) == 0) || (!this.IsHot && (oldState & ElementFlags.Hot) == ElementFlags.Hot))
		{
			this.OnHotChanged();
		}
	}

	protected override void RescaleConstantsForDpi(int oldDpi, int newDpi)
	{
		base.RescaleConstantsForDpi(oldDpi, newDpi);

		Style.Padding = ScaleToDeviceDPI(LayoutDefaults.DefaultMargin);
		Style.ChildSpacing = ScaleToDeviceDPI(new Size(2, 0));
	}

	protected override void LayoutChildren(Graphics g)
	{
		// With AutoSize off, the icon sits at the leading edge and the text fills the rest.
		// Example: content x=10, width 200, icon width 16, spacing 2. Left to right, the icon is
		// at 10 and the text starts at 28 with width 182. Right to left, position.X becomes 210,
		// the icon goes to 194, position.X drops to 192, width = 192-10 = 182, and position.X
		// returns to 10, so the text spans 10..192.
		if (!AutoSize)
		{
			Rectangle rc = ContentBounds;
			Point position = rc.Location;
			int offset = RenderStyle.ChildSpacing.Width;
			if (_iconPanel.Visible)
			{
				_iconPanel.Layout(g);
			}

			int width;
			if (RightToLeft)
			{
				position.X += rc.Width;
				int delta = position.X - _iconPanel.Width;

				_iconPanel.Location = new Point(delta, position.Y);

				// An empty icon panel (width 0) takes no spacing, so the text starts at the
				// content edge.
				if (_iconPanel.Width > 0)
					position.X -= _iconPanel.Width + offset;

				width = position.X - rc.Left;
				position.X -= width;
			}
			else
			{
				_iconPanel.Location = position;

				if (_iconPanel.Width > 0)
				{
					position.X += _iconPanel.Width + offset;
				}

				width = rc.Right - position.X;

			}

			if (_textElement.Visible)
			{
				// The text rectangle uses the whole element Height, not the content height, and is
				// then inflated by the text element's render style.
				Rectangle textRect = new Rectangle(position, new Size(width, this.Height));
				textRect = _textElement.RenderStyle.Inflate(textRect);
				_textElement.SetSize(textRect.Size);
				_textElement.Location = textRect.Location;
				// Marks the text element as laid out, so it is not treated as needing layout
				// again.
				_textElement.SetDirty(false);
			}
		}
		else
		{
			base.LayoutChildren(g);
		}
	}

	public override void Render(Graphics g, Rectangle rect)
	{
		base.Render(g, rect);
		// Drawn after the base render so the highlight lies on top of the icon and text.
		DrawSelection(g, rect);
	}

	#endregion
	#region helpers
	private void FillIconPanel()
	{
		// Precedence: the item's own Icon wins. A bitmap icon backed by an ImageList gets its
		// Source refreshed by index, or else by key. Without an Icon, a new bitmap icon is built
		// from the item's ImageList, preferring a valid ImageIndex (greater than -1 and within
		// Images.Count) over a non-empty ImageKey that the list contains. Its size is taken from
		// ImageList.ImageSize.
		ElementRegistry.Release(_iconPanel);
		_icon = _item.Icon;
		if (_icon != null)
		{
			C1BitmapIcon cbi = _icon as C1BitmapIcon;
			if (cbi != null)
			{
				ImageList imgList = cbi.ImageList as ImageList;
				if (imgList != null)
				{
					if (_item.ImageIndex > -1 && _item.ImageList.Images.Count > (int)_item.ImageIndex)
						cbi.Source = imgList.Images[(int)cbi.ImageIndex];
					else if (!string.IsNullOrEmpty(_item.ImageKey) && _item.ImageList.Images.ContainsKey(_item.ImageKey))
						cbi.Source = imgList.Images[cbi.ImageKey];

				}
			}
		}
		else if (_item.ImageList != null)
		{
			if (_item.ImageIndex > -1 && _item.ImageList.Images.Count > (int)_item.ImageIndex)
			{
				_icon = new C1BitmapIcon()
				{
					ImageIndex = (int)_item.ImageIndex,
					ImageList = _item.ImageList,
					Source = _item.ImageList.Images[(int)_item.ImageIndex],
					Size = _item.ImageList.ImageSize
				};

			}
			else if (!string.IsNullOrEmpty(_item.ImageKey) && _item.ImageList.Images.ContainsKey(_item.ImageKey))
			{
				_icon = new C1BitmapIcon()
				{
					ImageKey = _item.ImageKey,
					ImageList = _item.ImageList,
					Source = _item.ImageList.Images[_item.ImageKey],
					Size = _item.ImageList.ImageSize
				};
			}
		}
		if (_icon != null)
		{
			// CreateElement may return null, and then the panel gets no icon child.
			IconElement el = IconElement.CreateElement(_icon);
			if (el != null)
			{
				_iconPanel.Children.Add(el);
			}
		}
	}

	private void DrawSelection(Graphics g, Rectangle rect)
	{
		// Nothing is drawn for SelectionView.None. Otherwise only an enabled, hot item that is
		// selected or pressed is highlighted, inside its margins. Because IsHot is required here,
		// GetPressedBrush always yields the "ItemHotPressed" border brush.
		if (_selectionView == SelectionView.None)
			return;

		bool bEnabled = this.IsEnabled;
		if (bEnabled && IsHot)
		{
			if (_editorElement.SelectedItem == _item || IsPressed)
			{
				ComboBoxItemsView itemsView = GetParent<ComboBoxItemsView>();
				rect = this.Style.Margins.Deflate(rect);
				DrawUtil.DrawHighlightSelector(rect, g, itemsView.GetPressedBrush(this), this.RightToLeft, this.IsPressed);
			}
		}
	}
	#endregion

	#region IUiaSelectionItemProvider members
	bool IUiaSelectionItemProvider.IsSelected
	{
		get
		{
			// Compares by reference against the editor's current selection.
			return _editorElement.SelectedItem == this._item;
		}
	}

	IRawElementProviderSimple IUiaSelectionItemProvider.SelectionContainer
	{
		get
		{
			return ((XView)HostControl).GetUiaItem(false, null);
		}
	}

	void IUiaSelectionItemProvider.AddToSelection()
	{
		_editorElement.SelectedItem = this._item;
	}

	void IUiaSelectionItemProvider.RemoveFromSelection()
	{
		// Clears the editor's selection whatever item it held, not just this one.
		_editorElement.SelectedItem = null;
	}

	void IUiaSelectionItemProvider.Select()
	{
		_editorElement.SelectedItem = this._item;
	}
	#endregion

	#region IUiaScrollItemProvider members

	void IUiaScrollItemProvider.ScrollIntoView()
	{
		// Does nothing when the host control is not an XView.
		XView view = HostControl as XView;
		if (view != null)
		{
			view.ScrollIntoView(this);
		}
	}
	#endregion
}
