/*
 * Builds the drop-down pane of a combo box element. The pane holds a vertically scrolling column
 * of items, an optional separator with a column of extra items, and a resize grip that sits above
 * or below them. The constructor wires the child elements together. ApplyStyle assigns styles from
 * a style set and hides parts that are empty or turned off. UpdateStyle supplies colors and glyphs
 * for the scroll bar and grip that change with hot, pressed and enabled state. Layout sizes the
 * arrow glyphs after the base layout and runs a pending text-to-item match on the owning combo
 * box.
 */
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using C1.Framework;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace C1.Win.Ribbon
{
	internal class ScrollableDropDownPane : XRibbonDropDownPane
	{
		/// <summary>
		/// The owning combo box; Layout calls back into it when NeedsRefresh is set.
		/// </summary>
		private ComboBoxElement m_comboBox;
		/// <summary>
		/// Glyph elements placed inside the vertical scroll bar's line-up and line-down buttons;
		/// UpdateStyle tells them apart by reference to choose the up or down arrow.
		/// </summary>
		private ValueElement m_upArrow;
		private ValueElement m_downArrow;
		private ScrollBarPanel m_scrollPanel;
		private ColumnPanel m_itemsColumn;
		private RowPanel m_separator;
		private ColumnPanel m_extraItemsColumn;
		/// <summary>
		/// Holds m_gripHandle as its only child; its position among the pane's children depends on
		/// m_gripOnTop.
		/// </summary>
		private GripPanel2 m_gripPanel;
		private RowPanel m_gripHandle;
		private long m_timestamp;
		private int m_ownerItem;
		private int m_currentStyle;
		/// <summary>
		/// Set from outside and consumed once by the next Layout call.
		/// </summary>
		private bool m_needsRefresh;
		/// <summary>
		/// Starts false, which matches the child order built by the constructor, where the grip
		/// comes last.
		/// </summary>
		private bool m_gripOnTop;

		/// <summary>
		/// Hides the base OwnerItem, an IRibbonItem, with a plain int; code here that needs the
		/// ribbon item for DPI scaling reads base.OwnerItem instead.
		/// </summary>
		internal new int OwnerItem
		{
			get
			{
				return this.m_ownerItem;
			}
			set
			{
				this.m_ownerItem = value;
			}
		}

		/// <summary>
		/// Likewise hides the base CurrentStyle, which returns a RibbonStyle, with an int.
		/// </summary>
		internal new int CurrentStyle
		{
			get
			{
				return this.m_currentStyle;
			}
			set
			{
				this.m_currentStyle = value;
			}
		}

		internal ElementList ItemElements
		{
			get
			{
				return this.m_itemsColumn.Children;
			}
		}

		internal ElementList ExtraItemElements
		{
			get
			{
				return this.m_extraItemsColumn.Children;
			}
		}

		internal ScrollBarPanel ScrollPanel
		{
			get
			{
				return this.m_scrollPanel;
			}
		}

		internal ScrollablePanel ScrollablePanel
		{
			get
			{
				return this.m_scrollPanel.ScrollablePanel;
			}
		}

		internal ColumnPanel ItemsColumn
		{
			get
			{
				return this.m_itemsColumn;
			}
		}

		internal RowPanel Separator
		{
			get
			{
				return this.m_separator;
			}
		}

		internal ColumnPanel ExtraItemsColumn
		{
			get
			{
				return this.m_extraItemsColumn;
			}
		}

		internal RowPanel GripPanel
		{
			get
			{
				return this.m_gripPanel;
			}
		}

		internal bool GripOnTop
		{
			get
			{
				return this.m_gripOnTop;
			}
			set
			{
				// The children are rebuilt only on a real change of value.
				if (this.m_gripOnTop != value)
				{
					// Children are cleared and re-added, so the whole stacking order is rewritten:
					// with the grip on top it becomes grip, scroll panel, separator, extra items;
					// otherwise the grip goes last.
					base.Children.Clear();
					this.m_gripOnTop = value;

					if (value)
					{
						base.Children.Add(this.m_gripPanel);
						base.Children.Add(this.m_scrollPanel);
						base.Children.Add(this.m_separator);
						base.Children.Add(this.m_extraItemsColumn);
					}
					else
					{
						base.Children.Add(this.m_scrollPanel);
						base.Children.Add(this.m_separator);
						base.Children.Add(this.m_extraItemsColumn);
						base.Children.Add(this.m_gripPanel);
					}

					// Styles are re-applied because ApplyStyle picks the top or bottom grip panel
					// style from m_gripOnTop.
					RefreshStyle();
				}
			}
		}

		internal long Timestamp
		{
			get
			{
				return this.m_timestamp;
			}
			set
			{
				this.m_timestamp = value;
			}
		}

		internal bool NeedsRefresh
		{
			get
			{
				return this.m_needsRefresh;
			}
			set
			{
				this.m_needsRefresh = value;
			}
		}

		internal ScrollableDropDownPane(ComboBoxElement ownerWindow)
			: base(ownerWindow)
		{
			this.m_comboBox = ownerWindow;
			this.m_scrollPanel = new ScrollBarPanel();
			this.m_upArrow = new ValueElement();
			this.m_downArrow = new ValueElement();
			this.m_itemsColumn = new ItemColumnPanel(ownerWindow);
			this.m_separator = new RowPanel();
			this.m_extraItemsColumn = new ColumnPanel();
			this.m_gripPanel = new GripPanel2(this);
			this.m_gripHandle = new RowPanel();
			// The items column is the scroll panel's content, so only the regular items scroll;
			// the extra items column sits outside the scroll panel and does not scroll.
			this.m_scrollPanel.ContentElement = this.m_itemsColumn;
			Children.Add(this.m_scrollPanel);
			Children.Add(this.m_separator);
			Children.Add(this.m_extraItemsColumn);
			Children.Add(this.m_gripPanel);
			this.m_gripPanel.Children.Add(this.m_gripHandle);
			ScrollBarElement scrollBarVertical = this.m_scrollPanel.ScrollBarVertical;
			// Layout later copies the sizes of these line buttons onto the arrow glyphs.
			scrollBarVertical.LineUpButton.Children.Add(this.m_upArrow);
			scrollBarVertical.LineDownButton.Children.Add(this.m_downArrow);

		}

		/// <summary>
		/// Unlike the base version, the first entry is the items column itself rather than its
		/// children, followed by each extra item element; with two extra items the list has three
		/// entries.
		/// </summary>
		internal override ArrayList CollectItems()
		{
			ArrayList list = new ArrayList() { this.m_itemsColumn };
			RibbonUtil.AddRange(list, GetItemList(ItemListType.ExtraItems));
			return list;
		}

		/// <summary>
		/// Returns null for any other list type, including RightPaneItems, which this pane does not
		/// have.
		/// </summary>
		internal override ElementList GetItemList(ItemListType listType)
		{
			switch (listType)
			{
				case ItemListType.Items:
					return this.ItemElements;
				case ItemListType.ExtraItems:
					return this.ExtraItemElements;
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns true for each style name handled here, even when a disabled element leaves the
		/// style untouched, and false for any other name.
		/// </summary>
		protected override bool UpdateStyle(DynamicStyle dStyle, Element element)
		{
			RibbonStyle ribbonStyle = ((XStyleSet)dStyle.Owner).RibbonStyle;
			string text = dStyle.Name;

			switch (text)
			{
				case "ScrollArrow":
					if (element.IsEnabled)
					{
						// Any element other than the up arrow gets the down-arrow glyph.
						StyleGlyph glyph = (element == this.m_upArrow) ? StyleGlyph.ScrollArrowHU : StyleGlyph.ScrollArrowHD;
						Color color = ribbonStyle.ColorSet[StyleColor.ScrollBarArrow];
						// The state of the enclosing button decides the color, and pressed wins
						// over hot; the arrow's own state is not checked.
						if (element.Parent.IsPressed)
						{
							color = ribbonStyle.ColorSet[StyleColor.ScrollBarArrowPressed];
						}
						else if (element.Parent.IsHot)
						{
							color = ribbonStyle.ColorSet[StyleColor.ScrollBarArrowHot];
						}

						dStyle.BackImage = ribbonStyle.GlyphSet.GetColored(glyph, color, dStyle.RightToLeft);
					}
					return true;
				case "ScrollBarButtonUp":
				case "ScrollBarButtonDown":
					if (element.IsEnabled)
					{
						// A one logical unit border is scaled to device units through the owner
						// ribbon item; the cast throws if that item does not implement
						// ISupportDpi.
						dStyle.Border = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(1);

						StyleColor borderColorProvider;
						if (element.IsPressed)
						{
							borderColorProvider = StyleColor.ScrollBarButtonPressedBorder;
							dStyle.BackBrushProvider = ribbonStyle.BrushSet.Resolve(StyleBrush.ScrollBarButtonPressed);
						}
						else
						{
							// When not pressed, hot selects the hot border and brush, otherwise
							// the normal ones are used.
							borderColorProvider = element.IsHot ? StyleColor.ScrollBarButtonHotBorder : StyleColor.ScrollBarButtonBorder;
							dStyle.BackBrushProvider = ribbonStyle.BrushSet.Resolve(element.IsHot ? StyleBrush.ScrollBarButtonHot : StyleBrush.ScrollBarButton);
						}

						dStyle.BorderBrush = ribbonStyle.ColorSet.GetBrush(borderColorProvider);
					}
					return true;
				case "ScrollBarThumb":
					if (element.IsEnabled)
					{
						dStyle.Border = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(1);

						StyleColor borderColorProvider;
						if (element.IsPressed)
						{
							borderColorProvider = StyleColor.ScrollBarThumbPressedBorder;
							dStyle.BackBrushProvider = ribbonStyle.BrushSet.Resolve(StyleBrush.ScrollBarThumbPressed);
						}
						else
						{
							borderColorProvider = element.IsHot ? StyleColor.ScrollBarThumbHotBorder : StyleColor.ScrollBarThumbBorder;
							dStyle.BackBrushProvider = ribbonStyle.BrushSet.Resolve(element.IsHot ? StyleBrush.ScrollBarThumbHot : StyleBrush.ScrollBarThumb);
						}

						dStyle.BorderBrush = ribbonStyle.ColorSet.GetBrush(borderColorProvider);
					}
					return true;
				case "ScrollBarPage":
					// The track brush is applied only while the vertical scroll bar's thumb is
					// enabled, whichever page button is being styled.
					if (this.m_scrollPanel.ScrollBarVertical.Thumb.IsEnabled)
					{
						dStyle.BackBrushProvider = ribbonStyle.BrushSet.Resolve(StyleBrush.ScrollBarTrack);
					}
					return true;
				case "ComboGripHandle":
					dStyle.BackImage = ribbonStyle.GlyphSet.GetColored(StyleGlyph.PopupResizeGripper, ribbonStyle.ColorSet[StyleColor.MenuResizeGripper], dStyle.RightToLeft);
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Replaces the base ApplyStyle entirely and styles only the regular items and, when
		/// present, the extra items.
		/// </summary>
		internal override void ApplyStyle(XStyleSet styleSet)
		{
			RibbonStyle rs = styleSet.RibbonStyle;

			this.Style = styleSet[XDropDownStyles.Panel];
			this.m_scrollPanel.Style = styleSet[XDropDownStyles.Panel];
			ScrollBarElement scrollBarVertical = this.m_scrollPanel.ScrollBarVertical;
			scrollBarVertical.ProportionalThumb = true;
			scrollBarVertical.Style = styleSet[XDropDownStyles.ScrollBar];
			this.m_upArrow.Style = styleSet[XDropDownStyles.ScrollArrow];
			this.m_downArrow.Style = styleSet[XDropDownStyles.ScrollArrow];
			scrollBarVertical.LineUpButton.Style = styleSet[XDropDownStyles.ScrollBarButtonUp];
			scrollBarVertical.LineDownButton.Style = styleSet[XDropDownStyles.ScrollBarButtonDown];
			scrollBarVertical.PageUpButton.Style = styleSet[XDropDownStyles.ScrollBarPage];
			scrollBarVertical.PageDownButton.Style = styleSet[XDropDownStyles.ScrollBarPage];
			scrollBarVertical.Thumb.Style = styleSet[XDropDownStyles.ScrollBarThumb];
			// Clears any image on the thumb, so its look comes only from the ScrollBarThumb style.
			scrollBarVertical.Thumb.Image = null;
			this.m_itemsColumn.Style = styleSet[XDropDownStyles.Panel];

			foreach (object item in this.ItemElements)
			{
				XRibbonElement itemElement = ((Element)item) as XRibbonElement;
				if (itemElement != null)
				{
					itemElement.ApplyStyle2(styleSet);
				}
			}

			// With no extra items, the extra column and the separator are both hidden, so no empty
			// strip appears below the list.
			if (!this.m_extraItemsColumn.HasChildren)
			{
				this.m_extraItemsColumn.Visible = false;
				this.m_separator.Visible = false;
			}
			else
			{
				this.m_extraItemsColumn.Style = styleSet[XDropDownStyles.Panel];
				this.m_extraItemsColumn.Visible = true;
				this.m_separator.Style = styleSet[XDropDownStyles.PanelSeparator];
				// The separator is 3 logical units tall, scaled to device units.
				this.m_separator.Height = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(3);
				this.m_separator.Visible = true;

				foreach (object extraItem in this.ExtraItemElements)
				{
					XRibbonElement extraItemElement = ((Element)extraItem) as XRibbonElement;
					if (extraItemElement != null)
					{
						extraItemElement.ApplyStyle2(styleSet);
					}
				}
			}

			// When resizing is disabled, the grip is hidden and returns early, so its styles and
			// sizes are not assigned.
			if (!this.OwnerDropDown.ResizingEnabled)
			{
				this.m_gripPanel.Visible = false;
				return;
			}

			this.m_gripPanel.Style = this.m_gripOnTop ? styleSet[XDropDownStyles.ComboGripTopPanel] : styleSet[XDropDownStyles.ComboGripPanel];
			// The grip height comes from the style's constant set and is scaled to device units.
			this.m_gripPanel.Height = ((ISupportDpi)base.OwnerItem).LogicalToDeviceUnits(rs.ConstSet[StyleConst.GripPanelHeight]);
			this.m_gripHandle.Style = styleSet[XDropDownStyles.ComboGripHandle];
			// The handle takes the size of the gripper glyph that UpdateStyle draws into it.
			this.m_gripHandle.Size = rs.GlyphSet.GetSize(StyleGlyph.PopupResizeGripper);
			this.m_gripPanel.Visible = true;
		}

		/// <summary>
		/// Maps to <see cref="M:C1.Win.Ribbon.XRibbonDropDownPane.Layout(System.Drawing.Graphics)" />.
		/// </summary>
		/// <param name="g">The Graphics object that contains the graphic context.</param>
		public override void Layout(Graphics g)
		{
			// The base layout runs first so the scroll bar buttons have their final sizes before
			// the arrows copy them.
			base.Layout(g);

			if (this.m_needsRefresh)
			{
				// The flag is cleared before the call, so each request triggers one match.
				this.m_needsRefresh = false;
				this.m_comboBox.MatchTextToItem(false);
			}

			ScrollBarElement scrollBarVertical = this.m_scrollPanel.ScrollBarVertical;
			this.m_upArrow.Size = scrollBarVertical.LineUpButton.Size;
			this.m_downArrow.Size = scrollBarVertical.LineDownButton.Size;
		}

		/// <summary>
		/// An items column that keeps a reference to the owning combo box.
		/// </summary>
		private class ItemColumnPanel : ColumnPanel
		{
			private ComboBoxElement m_owner;

			internal ItemColumnPanel(ComboBoxElement owner)
			{
				m_owner = owner;
			}
		}
	}
}
