/*
 * Hosts a ribbon tab's row of groups in a horizontal scrolling stack panel whose previous and next
 * buttons have their text cleared so only arrow images show. ApplyStyles sets the button and arrow
 * styles and sizes from a style set. UpdateStyle then fills in borders, backgrounds and arrow
 * colours by style name and hover state. ContentEnabled detaches or reattaches the group row.
 */
using C1.Framework;
using C1.Win.Ribbon;
using Drawing = System.Drawing;

internal class TabContentHost : ScrollableStackPanel
{
	ImageElement _imgNext;
	ImageElement _imgPrev;
	RowPanel _groupsPanel;
	IRibbonItem _itemOwner;

	private bool _canCollapseContent = true;

	internal TabContentHost(XRibbonTab owner)
	{
		this.OwnerTab = owner;
		_itemOwner = owner.RibbonItem;

		Orientation = System.Windows.Forms.Orientation.Horizontal;
		ForceScrollButtons = false;

		_groupsPanel = new TabRowPanel(owner);

		ContentElement = _groupsPanel;

		ButtonNext.Text = string.Empty;
		ButtonPrevious.Text = string.Empty;

		// The arrow image elements are kept so ApplyStyles can restyle and resize them later.
		_imgNext = ButtonNext.GetImageElement(true);
		_imgPrev = ButtonPrevious.GetImageElement(true);
	}

	/// <summary>
	/// Gets the content element that holds the items.
	/// </summary>
	public Element ContentRow
	{
		get { return _groupsPanel; }
	}

	internal XRibbonTab OwnerTab { get; private set; }

	/// <summary>
	/// Updates the style for this instance.
	/// </summary>
	/// <param name="styleSet">The <see cref="XStyleSet"/> to use for new style values.</param>
	internal void ApplyStyles(XStyleSet styleSet)
	{
		RibbonStyle style = styleSet.RibbonStyle;
		Style sk;

		sk = styleSet[XMenuStyles.StackScrollButton];
		ButtonPrevious.Style = sk;
		ButtonNext.Style = sk;

		// The logical button height constant is scaled to device pixels through the owning item's
		// DPI support.
		ButtonSize = ((ISupportDpi)_itemOwner).LogicalToDeviceUnits(style.ConstSet[StyleConst.StackScrollButtonHeight]);

		// Both buttons take the host's height as it is when this runs.
		ButtonPrevious.Height = ButtonNext.Height = Height;

		_imgPrev.Style = styleSet[XMenuStyles.StackScrollArrowHPrev];
		_imgNext.Style = styleSet[XMenuStyles.StackScrollArrowHNext];

		// Each arrow's size is its glyph size grown by the arrow style's own insets.
		_imgPrev.Size = _imgPrev.Style.Inflate(style.GlyphSet.GetSize(StyleGlyph.SmallArrowLeft));
		_imgNext.Size = _imgNext.Style.Inflate(style.GlyphSet.GetSize(StyleGlyph.SmallArrowRight));
	}

	/// <summary>
	/// Gets or sets a boolean value that determines if the panel shows its content element.
	/// </summary>
	public bool ContentEnabled
	{
		get { return _canCollapseContent; }
		set
		{
			if (_canCollapseContent != value)
			{
				_canCollapseContent = value;
				// False sets the content to null, and _groupsPanel is kept so true can restore the
				// same row.
				ContentElement = value ? _groupsPanel : null;
			}
		}
	}

	internal void SetVisible(bool visible)
	{
		Visible = visible;
		ContentRow.Visible = visible;
	}

	/// <summary>
	/// Style names are matched as strings, and true means the style was handled here.
	/// </summary>
	protected override bool UpdateStyle(DynamicStyle style, Element element)
	{
		RibbonStyle ribbonStyle = ((XStyleSet)style.Owner).RibbonStyle;
		StyleColorSet colorSet = ribbonStyle.ColorSet;
		switch (style.Name)
		{
			case "StackScrollButton":
				// One logical pixel is scaled to device units.
				style.Border = ((ISupportDpi)_itemOwner).LogicalToDeviceUnits(1);
				if (element.IsHot)
				{
					style.BorderBrush = colorSet.GetBrush(StyleColor.ButtonBoxHotBorder);
					// The back brush is set only in the hot state, and the other branch leaves it
					// unchanged.
					style.BackBrushProvider = ribbonStyle.BrushSet.GetBrushProvider(StyleBrush.Hot);
				}
				else
				{
					style.BorderBrush = colorSet.GetBrush(StyleColor.ButtonBoxBorder);
				}
				return true;
			case "StackScrollArrowHPrev":
				// The arrow is recoloured with the hot text colour while its own button is
				// hovered.
				style.BackImage = ribbonStyle.GlyphSet.GetColored(StyleGlyph.SmallArrowLeft,
					colorSet[ButtonPrevious.IsHot ? StyleColor.ButtonTextHot : StyleColor.ButtonText], false);
				return true;
			case "StackScrollArrowHNext":
				style.BackImage = ribbonStyle.GlyphSet.GetColored(StyleGlyph.SmallArrowRight,
					colorSet[ButtonNext.IsHot ? StyleColor.ButtonTextHot : StyleColor.ButtonText], false);
				return true;
		}
		return false;
	}

	private class TabRowPanel : RowPanel
	{
		XRibbonTab _owner;

		public TabRowPanel(XRibbonTab owner)
		{
			_owner = owner;
		}
	}
}
