/*
 * Stacks combo box item elements top to bottom in the drop-down and sizes itself to them.
 * ApplyStyle copies the drop-down style onto the panel, scales it for DPI and creates the five
 * named item styles that GetActualStyle looks up. For a child whose dynamic style is named "Item",
 * GetActualStyle picks one of those styles by the child's enabled, pressed and hot state, and
 * UpdateStyle copies background, border and fore color from it. The ItemsLayoutHost members map
 * right-to-left, appearance and dirty marking onto the panel's own members.
 */
using System;
using C1.Framework;
using C1.Win.Input.Base.Views;
using C1.Win.Input.Styles;
using C1.Win.Themes;
using C1.Win.Util;
using System.Drawing;

internal class ComboBoxItemsView : InputPanel, ItemsLayoutHost, IDisposable
{
	public ComboBoxItemsView() { }

	protected override void Dispose(bool disposing)
	{
		if (IsDisposed)
			return;

		if (disposing)
		{
			// Each child's style is disposed before the list is cleared, and base.Dispose runs
			// afterwards.
			if (HasChildren)
			{
				foreach (Element child in Children)
				{
					child.Style?.Dispose();
				}
				Children.Clear();
			}
		}

		base.Dispose(disposing);
	}

	public ElementList Items
	{
		get
		{
			return (this.Children);
		}
	}

	public Element GetElement()
	{
		return this;
	}
	public void SetItemHeight(int height)
	{
		// Non-negative heights are DPI-scaled and applied to every child. -1 passes through
		// unscaled and reaches only children without AutoHeight. Any other negative value, such as
		// -5, changes nothing.
		height = height > -1 ? ScaleToDeviceDPI(height) : height;
		foreach (Element el in Children)
		{
			if (height > -1 || height == -1 && !el.AutoHeight)
				el.Height = height;
		}
	}

	public Brush GetPressedBrush(Element element)
	{
		return GetStyle(element.IsHot ? "ItemHotPressed" : "ItemPressed").BorderBrush;
	}

	public int GetItemHeight()
	{
		// Reports the first child's height as the item height, or 0 when there are no children.
		if (Children.Count <= 0)
			return 0;
		return Children[0].Height;
	}
	protected override C1.Framework.Style GetActualStyle(string styleName, C1.Framework.Element e)
	{
		// Precedence: disabled, then pressed (the hot variant if also hot), then hot, then
		// default. Style names other than "Item" get null.
		if (styleName == "Item")
		{
			Style cis = GetStyle("ItemDefault");
			if (!(e.IsEnabled))
				cis = GetStyle("ItemDisabled");
			else if (e.IsPressed)
				cis = GetStyle(e.IsHot ? "ItemHotPressed" : "ItemPressed");
			else if (e.IsHot)
				cis = GetStyle("ItemHot");
			return cis;
		}
		return null;
	}

	public void ApplyStyle(BaseStyle baseStyle, int deviceDpi)
	{
		// The styles are expected to be ComboBoxStyles. Border, font and corners are overridden
		// after the drop-down style is applied and before DPI scaling; the five item styles are
		// created without scaling here.
		ComboBoxStyles styles = baseStyle as ComboBoxStyles;

		if (Style == null)
			Style = new C1.Framework.Style();

		styles.DropDown.ApplyToStyle(Style);
		Style.Border = C1.Framework.Thickness.Empty;
		Style.Font = styles.Font;
		Style.Corners = Corners.None;

		DpiHelper.ScaleToDPI(Style, deviceDpi);

		styles.Item.Default.ApplyToStyle(CreateStyle("ItemDefault"));
		styles.Item.Hot.ApplyToStyle(CreateStyle("ItemHot"));
		styles.Item.Pressed.ApplyToStyle(CreateStyle("ItemPressed"));
		styles.Item.HotPressed.ApplyToStyle(CreateStyle("ItemHotPressed"));
		styles.Item.Disabled.ApplyToStyle(CreateStyle("ItemDisabled"));
	}

	protected override bool UpdateStyle(C1.Framework.DynamicStyle dynamicStyle, C1.Framework.Element element)
	{
		if (dynamicStyle.Name == "Item")
		{
			Style parentStyle = GetActualStyle(dynamicStyle.Name, element);
			dynamicStyle.BackBrushProvider = parentStyle.BackBrushProvider;
			dynamicStyle.Border = parentStyle.Border;
			dynamicStyle.BorderBrush = parentStyle.BorderBrush;
			dynamicStyle.ForeColor = parentStyle.ForeColor;
			return true;
		}
		return base.UpdateStyle(dynamicStyle, element);
	}

	/// <summary>
	/// Performs customized layout.
	/// </summary>
	/// <param name="g">A System.Drawing.Graphics object to use for layout operations.</param>
	public override void Layout(Graphics g)
	{
		// Runs only when dirty. The first pass gives every child the deflated panel width, or -1
		// under AutoWidth. It lays out dirty visible children and stacks them: heights 20, 20 and
		// 24 place them at offsets 0, 20 and 40, for a total of 64. Hidden children take no space.
		if (IsDirty)
		{
			Rectangle rc = ContentBounds;
			Point position = rc.Location;

			int width = -1;
			if (!AutoWidth)
				width = Style.DeflateWidth(Width);

			foreach (Element child in Children)
			{
				child.Width = width;
			}

			// measure children
			int totHeight = 0;
			// Stays -1 when no child is visible.
			int maxWidth = -1;
			foreach (Element child in Children)
			{
				if (child.Visible)
				{
					if (child.IsDirty)
						child.Layout(g);

					maxWidth = Math.Max(maxWidth, child.Width);
					int childHeight = child.Height;

					totHeight += childHeight;

					child.Location = position;
					position.Y += childHeight;
				}
			}

			// The second pass gives every visible child the widest measured width and right-aligns
			// it in right-to-left mode. The panel's width becomes that width plus the style's
			// inflation.
			if (AutoWidth)
			{
				// layout children
				if (RightToLeft)
				{
					position.X += rc.Width;
				}
				foreach (Element child in Children)
				{
					if (child.Visible)
					{
						child.Width = maxWidth;
						if (RightToLeft)
						{
							child.Location = new Point(position.X - maxWidth, child.Location.Y);
						}
						child.Layout(g);
					}
				}
				
				SetWidth(Style.InflateWidth(maxWidth));
			}

			SetHeight(totHeight);
			SetDirty(false);
			return;
		}
	}

	bool ItemsLayoutHost.IsRightToLeft
	{
		get { return RightToLeft; }
		set { RightToLeft = value; }
	}

	Style ItemsLayoutHost.Appearance
	{
		get { return Style; }
	}

	void ItemsLayoutHost.MarkDirty(bool dirty)
	{
		SetDirty(dirty);
	}
}
