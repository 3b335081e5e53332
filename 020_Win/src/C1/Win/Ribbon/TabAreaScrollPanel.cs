/*
 * Wraps the ribbon's tab area in a horizontal scrollable stack, with previous and next scroll
 * buttons that are not forced to show. The constructor strips the button text and keeps each
 * button's image element so the arrows can be styled. UpdateStyle draws each button's border and
 * the arrow glyphs, coloring them by hot state, and ApplyStyle assigns the styles along with
 * DPI-scaled sizes. Scrolling a tab into view is deferred: MarkScrollPending records a request,
 * and ScrollIfPending carries it out once for the given element and then clears it.
 */
using System.Windows.Forms;
using C1.Framework;


namespace C1.Win.Ribbon
{
	/// <summary>
	/// <para>Represents a stacked container that can be scrolled with scroll buttons.</para>
	/// </summary>
	internal class TabAreaScrollPanel : ScrollableStackPanel
	{
		private ImageElement nextArrow;

		private ImageElement previousArrow;

		private bool scrollPending;

		/// <summary>
		/// Used only for logical-to-device unit conversion.
		/// </summary>
		private IRibbonControl ribbonControl;

		public TabAreaScrollPanel(RibbonHostAdapter element, IRibbonControl rc)
		{
			this.ribbonControl = rc;
			base.Orientation = Orientation.Horizontal;
			base.ForceScrollButtons = false;
			base.ContentElement = element;
			// Blank text leaves just the arrow images on the buttons.
			base.ButtonNext.Text = string.Empty;
			base.ButtonPrevious.Text = string.Empty;
			this.nextArrow = base.ButtonNext.GetImageElement(true);
			this.previousArrow = base.ButtonPrevious.GetImageElement(true);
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
			// Handles the shared button style and the two arrow styles; any other name returns
			// false.
			if (!(name == "StackScrollButton"))
			{
				if (!(name == "StackScrollArrowHPrev"))
				{
					if (!(name == "StackScrollArrowHNext"))
					{
						return false;
					}
					// The arrow color follows the owning button's hot state, not the image's own.
					// Passing false turns off right-to-left mirroring.
					ds.BackImage = ribbonStyle.GlyphSet.GetColored(StyleGlyph.SmallArrowRight, colorSet[base.ButtonNext.IsHot ? StyleColor.MenuIconHot : StyleColor.MenuIcon], false);
				}
				else
				{
					ds.BackImage = ribbonStyle.GlyphSet.GetColored(StyleGlyph.SmallArrowLeft, colorSet[base.ButtonPrevious.IsHot ? StyleColor.MenuIconHot : StyleColor.MenuIcon], false);
				}
			}
			else
			{
				// The border is one logical unit, scaled to device units.
				ds.Border = (C1.Framework.Thickness)((ISupportDpi)this.ribbonControl).LogicalToDeviceUnits(1);
				// A hot button gets the hot border and the Hot background brush. A button that is
				// not hot only has its border brush reset, and its back brush is left as it was.
				if (el.IsHot)
				{
					ds.BorderBrush = colorSet.GetBrush(StyleColor.ButtonBoxHotBorder);
					ds.BackBrushProvider = ribbonStyle.BrushSet.m_b(StyleBrush.Hot);
				}
				else
				{
					ds.BorderBrush = colorSet.GetBrush(StyleColor.ButtonBoxBorder);
				}
			}
			return true;
		}

		internal void ApplyStyle(XStyleSet styleSet)
		{
			RibbonStyle ribbonStyle = styleSet.p_b;
			Style style = styleSet[XMenuStyles.StackScrollButton];
			base.ButtonPrevious.Style = style;
			base.ButtonNext.Style = style;
			// ButtonSize uses StackScrollButtonHeight, while both buttons' Height uses
			// TabAreaHeight, so the buttons span the full tab area height.
			base.ButtonSize = ((ISupportDpi)this.ribbonControl).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.StackScrollButtonHeight]);
			base.ButtonPrevious.Height = base.ButtonNext.Height = ((ISupportDpi)this.ribbonControl).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.TabAreaHeight]);
			this.previousArrow.Style = styleSet[XMenuStyles.StackScrollArrowHPrev];
			// Each arrow's size is its glyph size inflated by the arrow style.
			this.previousArrow.Size = this.previousArrow.Style.Inflate(ribbonStyle.GlyphSet.GetSize(StyleGlyph.SmallArrowLeft));
			this.nextArrow.Style = styleSet[XMenuStyles.StackScrollArrowHNext];
			this.nextArrow.Size = this.nextArrow.Style.Inflate(ribbonStyle.GlyphSet.GetSize(StyleGlyph.SmallArrowRight));
		}

		internal void MarkScrollPending()
		{
			this.scrollPending = true;
		}

		internal void ScrollIfPending(Element element)
		{
			if (this.scrollPending)
			{
				// The flag is cleared before scrolling, so each mark causes at most one
				// ScrollIntoView call.
				this.scrollPending = false;
				base.ScrollablePanel.ScrollIntoView(element);
			}
		}
	}
}
