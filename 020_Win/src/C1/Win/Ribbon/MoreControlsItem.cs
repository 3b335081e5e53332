/*
 * Provides the quick access toolbar's "more controls" drop-down, whose main button holds a chevron
 * arrow image and opens a QuickAccessPanel popup backed by a QatShevronPane. UpdateStyle colors
 * the chevron and the button background from the toolbar position (below the ribbon or not) and
 * from the dropped-down, hot and enabled states. ApplyStyle2 binds those styles and sizes the
 * button and arrow. AddHostedItems needs CreateDropDownPane to have run first, because shevronPane
 * is assigned only there. For UI Automation the item acts as a toggle whose state follows
 * IsDroppedDown, and it exposes the open popup as a child group.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using C1.Framework;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Ribbon.Localization;


namespace C1.Win.Ribbon
{
	internal class MoreControlsItem : XRibbonDropDownBase, IUiaToggleButton, IUiaToggleProvider, ISupportUiaContainer
	{
		/// <summary>
		/// Chevron glyph inside the main button; ApplyStyle2 sets its style and size, and
		/// ProcessPressedChanged copies the button's pressed state to it.
		/// </summary>
		private ImageElement arrowImage;
		/// <summary>
		/// Null until CreateDropDownPane creates the pane.
		/// </summary>
		private QatShevronPane shevronPane;

		internal MoreControlsItem(IRibbonItem item)
			: base(item)
		{
			this.arrowImage = new ImageElement();
			// The arrow is a child of the main button rather than of this item, so the button's
			// layout and hit testing cover it.
			this.MainButton.Children.Add(this.arrowImage);
			this.Children.Add(this.MainButton);
			this.ToolTip = Strings.RibbonCustomization.MoreControls;
		}

		internal override string GetToolTipText()
		{
			string result = string.Empty;
			// A hidden item reports empty tooltip text; a visible one reports a fixed string.
			if (this.IsVisible)
			{
				result = "00";
			}
			return result;
		}

		internal override void AddHostedItems(List<RibbonItemInfo> items)
		{
			// Hands the pane's items to RibbonUtil.m_k together with the target list; this throws
			// if shevronPane is still null.
			RibbonUtil.m_k(items, this.shevronPane.Items);
		}

		/// <summary>
		/// The item cannot itself be put on the toolbar or dragged.
		/// </summary>
		public override bool CanBeAddedToQat
		{
			get
			{
				return false;
			}
		}

		public override bool IsDraggable
		{
			get
			{
				return false;
			}
		}

		public override bool SupportsImageProperty()
		{
			return false;
		}

		internal override bool IsCustomDrawn()
		{
			return false;
		}

		internal override bool IsPartOfHitChain()
		{
			return false;
		}

		/// <summary>
		/// The main button, not the outer item, serves as the visual element.
		/// </summary>
		internal override Element VisualElement
		{
			get
			{
				return this.MainButton;
			}
		}

		internal override XRibbonDropDownPane CreateDropDownPane()
		{
			this.shevronPane = new QatShevronPane(this);
			return this.shevronPane;
		}

		internal override DropDownPopupBase CreatePopup()
		{
			return new QuickAccessPanel(this);
		}

		/// <summary>
		/// <para>Notifies that the <see cref="C1.Framework.DynamicStyle"/> object is being updated.</para>
		/// </summary>
		/// <param name="ds">
		/// <para>Style</para>
		/// </param>
		/// <param name="el">
		/// <para>Appliance Element</para>
		/// </param>
		/// <returns>
		/// <para>True if the state was processed, false otherwise</para>
		/// </returns>
		protected override bool UpdateStyle(DynamicStyle ds, Element el)
		{
			RibbonStyle ribbonStyle = ((XStyleSet)ds.Owner).p_b;
			StyleColorSet colorSet = ribbonStyle.ColorSet;
			string name = ds.Name;
			if (name != null)
			{
				// "QatShevron" sets the button background and "QatDropDownArrow" sets the chevron
				// image. Any other name, including null, returns false.
				if (!(name == "QatShevron"))
				{
					if (name != "QatDropDownArrow")
					{
						return false;
					}
					// Above the ribbon, the arrow color depends only on IsEnabled. Below it, the
					// checks run pressed, then hot, then enabled, so an item that is both dropped
					// down and hot gets DropDownArrowPressed.
					if (!((C1Ribbon)this.RibbonItem.RibbonControl).Qat.BelowRibbon)
					{
						ds.BackImage = ribbonStyle.GlyphSet.GetColored(StyleGlyph.QatChevron, colorSet[this.IsEnabled ? StyleColor.DropDownArrow : StyleColor.DropDownArrowDisabled], ds.RightToLeft);
					}
					else
					{
						StyleColor styleColor;
						if (this.IsDroppedDown)
						{
							styleColor = StyleColor.DropDownArrowPressed;
						}
						else if (base.IsHot)
						{
							styleColor = StyleColor.DropDownArrowHot;
						}
						else if (this.IsEnabled)
						{
							styleColor = StyleColor.DropDownArrow;
						}
						else
						{
							styleColor = StyleColor.DropDownArrowDisabled;
						}
						ds.BackImage = ribbonStyle.GlyphSet.GetColored(StyleGlyph.QatChevron, colorSet[styleColor], ds.RightToLeft);
					}
				}
				else if (((C1Ribbon)this.RibbonItem.RibbonControl).Qat.BelowRibbon)
				{
					if (this.IsDroppedDown)
					{
						ds.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.Pressed);
					}
					else if (base.IsHot)
					{
						ds.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.Hot);
					}
				}
				else if (this.IsDroppedDown)
				{
					ds.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.FormPressedButton);
				}
				else if (base.IsHot)
				{
					// Above the ribbon, a hot item uses SelectedQatItemBG when IsAllowedInForm is
					// true and HotQatItemBG otherwise.
					ds.BackBrushProvider = ribbonStyle.BrushSet.m_b((this.IsAllowedInForm) ? StyleBrush.SelectedQatItemBG : StyleBrush.HotQatItemBG);
				}
				return true;
			}
			return false;
		}

		internal override void ApplyStyle2(XStyleSet styleSet)
		{
			// Makes the main button hit-testable so it receives mouse input, even though
			// IsPartOfHitChain returns false.
			this.MainButton.SetFlags(Element.ElementFlags.HitTestable, true);
			RibbonStyle b = styleSet.p_b;
			base.Style = styleSet[XQatStyles.QatDropDownOuter];
			this.MainButton.Style = styleSet[XQatStyles.QatShevron];
			// The height comes from the QatItemHeight constant, converted from logical to device
			// units through the ribbon item's DPI support.
			this.MainButton.Height = ((ISupportDpi)this.RibbonItem).LogicalToDeviceUnits(b.ConstSet[StyleConst.QatItemHeight]);
			this.arrowImage.Style = styleSet[XQatStyles.QatDropDownArrow];
			this.arrowImage.Size = b.GlyphSet.GetSize(StyleGlyph.QatChevron);
		}

		protected override void ProcessPressedChanged()
		{
			// Copies the button's pressed state so the arrow's dynamic style sees the same state
			// as the button.
			this.arrowImage.IsPressed = this.MainButton.IsPressed;
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string UiaName
		{
			get
			{
				return "More Controls";
			}
		}

		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
		{
			List<UiaItem> list = new List<UiaItem>();
			if (this.IsDroppedDown)
			{
				// While the popup is open, its view is exposed as a single UiaGroup child; when
				// closed the list is empty.
				DropDownPopupBase.CalendarView popupView = (DropDownPopupBase.CalendarView)(object)this.ImageCell.HostView;
				list.Add(new UiaGroup(popupView.p_a, (ISupportUiaContainer)(object)popupView, parent, popupView.p_a, null, popupView, popupView));
			}
			return list;
		}

		ToggleState IUiaToggleProvider.ToggleState
		{
			get
			{
				// The toggle state follows IsDroppedDown: On while open, Off otherwise.
				if (!this.IsDroppedDown)
				{
					return ToggleState.Off;
				}
				return ToggleState.On;
			}
		}

		void IUiaToggleProvider.Toggle()
		{
			// Toggling opens or closes the drop-down through ToggleDropDown.
			this.ToggleDropDown();
		}

		string IUiaToggleButton.AcceleratorKey
		{
			get
			{
				return null;
			}
		}
	}
}
