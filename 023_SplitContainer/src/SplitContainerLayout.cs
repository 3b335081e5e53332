using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections;
using C1.Framework;
using System.Collections.Generic;
using C1.Win.SplitContainer;

/// <summary>
/// Lays out the owner's panels in collection order, each docked one taking a strip off the
/// remaining client area, with a splitter or fixed line after every panel except the last visible
/// one.
/// </summary>
internal class SplitContainerLayout : C1.Framework.BasePanel
{
	#region 字段

	private C1.Win.SplitContainer.C1SplitContainer splitContainer;

	private List<C1.Win.SplitContainer.C1SplitterPanel> heightReserves = new List<C1.Win.SplitContainer.C1SplitterPanel>();

	private List<C1.Win.SplitContainer.C1SplitterPanel> widthReserves = new List<C1.Win.SplitContainer.C1SplitterPanel>();

	private int availableWidth;

	private int availableHeight;

	private int clientWidth;

	private int clientHeight;

	private int collapsedSize;

	private int splitterWidth;

	private int fixedLineWidth;

	#endregion

	#region 构造拆构

	internal SplitContainerLayout(C1.Win.SplitContainer.C1SplitContainer owner)
	{
		this.splitContainer = owner;
	}

	#endregion

	#region 属性

	internal C1SplitContainer OwnerSplitContainer
	{
		get
		{
			return this.splitContainer;
		}
	}

	#endregion

	#region 方法

	public override void Layout(Graphics A_0)
	{
		// Skips the rebuild while the owner's p_l flag is set, and also when nothing is marked
		// dirty.
		if (!this.splitContainer.p_l && base.IsDirty) {
			this.UpdateChildren();
			base.Layout(A_0);
		}
	}

	internal void UpdateChildren()
	{
		((ArrayList)this.Children).Clear();
		C1.Win.SplitContainer.PanelCollection panels = this.splitContainer.Panels;
		int count;

		// Walks back from the end to find the last visible panel; it becomes the fill panel, and
		// count is -1 when no panel is visible.
		for (count = panels.Count - 1; count >= 0 && !panels[count].Visible; count--) {
		}
		for (int i = 0; i < count; i++) {
			C1.Win.SplitContainer.C1SplitterPanel c1SplitterPanel = panels[i];
			bool flag = false;
			// A hidden panel is kept only when it is collapsible, so it can show as a collapsed
			// strip; a hidden non-collapsible panel takes no element at all.
			if (!c1SplitterPanel.Visible) {
				if (!c1SplitterPanel.Collapsible) {
					continue;
				}
				flag = true;
			}
			((ArrayList)this.Children).Add(c1SplitterPanel.p_e);
			C1.Framework.Element element = null;
			switch (c1SplitterPanel.Dock) {
				case C1.Win.SplitContainer.PanelDockStyle.Top:
				case C1.Win.SplitContainer.PanelDockStyle.Bottom:
					// Collapsed or non-resizable panels get a fixed line, not a draggable
					// splitter.
					if (!flag && c1SplitterPanel.Resizable) {
						element = new HorizontalSplitterHandle(c1SplitterPanel);
						break;
					}
					element = new FixedLineElement(c1SplitterPanel, false);
					break;
				case C1.Win.SplitContainer.PanelDockStyle.Left:
				case C1.Win.SplitContainer.PanelDockStyle.Right:
					if (!flag && c1SplitterPanel.Resizable) {
						element = new VerticalSplitterHandle(c1SplitterPanel);
						break;
					}
					element = new FixedLineElement(c1SplitterPanel, true);
					break;
			}
			((ArrayList)this.Children).Add(element);
		}
		// The fill panel is added last with no separator after it, and LayoutChildren relies on
		// that.
		if (count >= 0) {
			((ArrayList)this.Children).Add(panels[count].p_e);
		}
		this.splitContainer.m_f();
	}

	internal void ApplyStyle()
	{
		StyleSet sc_g = StyleSet.a;
		C1.Win.SplitContainer.C1SplitContainer c1SplitContainer = this.splitContainer;
		base.RightToLeft = c1SplitContainer.p_o;
		C1.Framework.Style style = sc_g[C1.Win.SplitContainer.ScStyles.ViewPanel].Clone();
		style.Font = c1SplitContainer.Font;
		Color borderColor = c1SplitContainer.BorderColor;
		if (borderColor.IsEmpty) {
			borderColor = c1SplitContainer.FixedLineColor;
		}
		// With rounded corners the background takes the border color.
		style.BackColor = ((c1SplitContainer.Corners > 0) ? borderColor : c1SplitContainer.BackColor);
		style.BorderColor = borderColor;
		style.Border = new C1.Framework.Thickness(c1SplitContainer.BorderWidth);
		style.Corners = (C1.Framework.Corners)c1SplitContainer.Corners;
		base.Style = style;
		foreach (C1.Framework.Element current in (ArrayList)this.Children) {
			PanelElement panelElement = current as PanelElement;
			// Each child is styled only when it belongs to this container.
			if (panelElement != null && panelElement.p_a.SplitContainer == c1SplitContainer) {
				panelElement.m_a(sc_g);
			} else {
				SplitterHandleBase handle = current as SplitterHandleBase;
				if (handle != null && handle.OwnerPanel.SplitContainer == c1SplitContainer) {
					handle.ApplyStyle(sc_g);
				} else {
					FixedLineElement fixedLine = current as FixedLineElement;
					if (fixedLine != null && fixedLine.p_a.SplitContainer == c1SplitContainer) {
						fixedLine.m_a(sc_g);
					}
				}
			}
		}
	}

	/// <summary>
	/// Children are placed in order, each shrinking the remaining rectangle (num, num2, num3, num4)
	/// from the side its panel is docked to; a separator takes the width its preceding panel set in
	/// num5.
	/// </summary>
	protected override void LayoutChildren(Graphics A_0)
	{
		C1SplitContainer sc_n = this.splitContainer;
		this.splitterWidth = sc_n.SplitterWidth;
		this.fixedLineWidth = sc_n.FixedLineWidth;
		this.collapsedSize = this.splitContainer.p_a;
		int headerHeight = sc_n.HeaderHeight;
		int borderWidth = sc_n.BorderWidth;
		this.clientWidth = this.splitContainer.Width - borderWidth * 2;
		this.clientHeight = this.splitContainer.Height - borderWidth * 2;

		this.CalculatePanelSizes();
		int num = borderWidth;
		int num2 = borderWidth;
		int num3 = this.clientWidth;
		int num4 = this.clientHeight;
		C1.Framework.ElementList children = this.Children;
		int i = children.Count - 1;
		C1.Win.SplitContainer.C1SplitterPanel c1SplitterPanel2 = null;
		int num5 = 0;
		for (int j = 0; j <= i; j++) {
			C1.Framework.Element element = children[j];
			Rectangle rectangle = new Rectangle(num, num2, 0, 0);
			if (element is PanelElement) {
				c1SplitterPanel2 = ((PanelElement)element).p_a;
				if (!c1SplitterPanel2.Visible) {
					// A collapsed panel takes collapsedSize, capped by the space left, and the
					// separator after it is always a fixed line.
					c1SplitterPanel2.p_m = 0;
					num5 = this.fixedLineWidth;
					switch (c1SplitterPanel2.p_j) {
						case C1.Win.SplitContainer.PanelDockStyle.Top:
							rectangle.Height = Math.Min(this.collapsedSize, num4);
							rectangle.Width = num3;
							num4 -= rectangle.Height;
							num2 += rectangle.Height;
							break;
						case C1.Win.SplitContainer.PanelDockStyle.Bottom:
							rectangle.Height = Math.Min(this.collapsedSize, num4);
							rectangle.Y = num2 + num4 - rectangle.Height;
							rectangle.Width = num3;
							num4 -= rectangle.Height;
							break;
						case C1.Win.SplitContainer.PanelDockStyle.Left:
							rectangle.Width = Math.Min(this.collapsedSize, num3);
							rectangle.Height = num4;
							num3 -= rectangle.Width;
							num += rectangle.Width;
							break;
						case C1.Win.SplitContainer.PanelDockStyle.Right:
							rectangle.Width = Math.Min(this.collapsedSize, num3);
							rectangle.X = num + num3 - rectangle.Width;
							rectangle.Height = num4;
							num3 -= rectangle.Width;
							break;
					}
				} else {
					int num6 = 0;
					int num7 = 0;
					int num8 = 0;
					int num9 = 0;
					int num10 = 0;
					// The last child is the fill panel and takes whatever rectangle is left.
					if (j == i) {
						rectangle.Width = num3;
						rectangle.Height = num4;
					} else {
						num5 = (c1SplitterPanel2.Resizable ? this.splitterWidth : this.fixedLineWidth);
						switch (c1SplitterPanel2.p_j) {
							case C1.Win.SplitContainer.PanelDockStyle.Top:
								// p_m receives the largest size the panel could grow to: the
								// remaining extent minus its own separator, never negative.
								num6 = Math.Max(num4 - num5, 0);
								rectangle.Height = c1SplitterPanel2.p_n;

								rectangle.Width = num3;
								num4 -= rectangle.Height;
								num2 += rectangle.Height;
								// For a collapsible panel, collapsedSize is kept free on the side
								// facing the separator, so the content bounds are smaller than the
								// strip.
								num10 = (c1SplitterPanel2.Collapsible ? this.collapsedSize : 0);
								break;
							case C1.Win.SplitContainer.PanelDockStyle.Bottom:
								num6 = Math.Max(num4 - num5, 0);
								rectangle.Height = c1SplitterPanel2.p_n;
								rectangle.Y = num2 + num4 - rectangle.Height;
								rectangle.Width = num3;
								num4 -= rectangle.Height;
								num9 = (c1SplitterPanel2.Collapsible ? this.collapsedSize : 0);
								break;
							case C1.Win.SplitContainer.PanelDockStyle.Left:
								num6 = Math.Max(num3 - num5, 0);
								rectangle.Width = c1SplitterPanel2.p_n;
								rectangle.Height = num4;
								num3 -= rectangle.Width;
								num += rectangle.Width;
								num8 = (c1SplitterPanel2.Collapsible ? this.collapsedSize : 0);
								break;
							case C1.Win.SplitContainer.PanelDockStyle.Right:
								num6 = Math.Max(num3 - num5, 0);
								rectangle.Width = c1SplitterPanel2.p_n;
								rectangle.X = num + num3 - rectangle.Width;
								rectangle.Height = num4;
								num3 -= rectangle.Width;
								num7 = (c1SplitterPanel2.Collapsible ? this.collapsedSize : 0);
								break;
						}
					}
					c1SplitterPanel2.p_m = num6;
					Rectangle bounds = rectangle;
					bounds.X += num7;
					bounds.Width -= num7 + num8;
					bounds.Y += num9;
					bounds.Height -= num9 + num10;

					if (c1SplitterPanel2.BorderWidth > 0) {
						// The border is capped at half the extent so the bounds never go negative,
						// for example a 3 border in a 4 wide area leaves an inset of 2.
						int num11 = Math.Min(c1SplitterPanel2.BorderWidth, bounds.Width >> 1);
						bounds.X += num11;
						bounds.Width -= num11 + num11;
						int num12 = Math.Min(c1SplitterPanel2.BorderWidth, bounds.Height >> 1);
						bounds.Y += num12;
						bounds.Height -= num12 + num12;
					}
					if (c1SplitterPanel2.p_f) {
						// The header is capped at the height left, so a short panel ends with zero
						// height, never a negative one.
						int num13 = Math.Min(headerHeight, bounds.Height);
						bounds.Y += num13;
						bounds.Height -= num13;
					}
					c1SplitterPanel2.Bounds = bounds;
				}
			} else if (c1SplitterPanel2 != null) {
				switch (c1SplitterPanel2.p_j) {
					case C1.Win.SplitContainer.PanelDockStyle.Top:
						rectangle.Height = Math.Min(num5, num4);
						rectangle.Width = num3;
						num4 -= rectangle.Height;
						num2 += rectangle.Height;
						break;
					case C1.Win.SplitContainer.PanelDockStyle.Bottom:
						rectangle.Height = Math.Min(num5, num4);
						rectangle.Y = num2 + num4 - rectangle.Height;
						rectangle.Width = num3;
						num4 -= rectangle.Height;
						break;
					case C1.Win.SplitContainer.PanelDockStyle.Left:
						rectangle.Width = Math.Min(num5, num3);
						rectangle.Height = num4;
						num3 -= rectangle.Width;
						num += rectangle.Width;
						break;
					case C1.Win.SplitContainer.PanelDockStyle.Right:
						rectangle.Width = Math.Min(num5, num3);
						rectangle.X = num + num3 - rectangle.Width;
						rectangle.Height = num4;
						num3 -= rectangle.Width;
						break;
				}
			}
			element.SetBounds(A_0, rectangle);
		}
	}

	/// <summary>
	/// Sets p_n for every non-fill panel in one pass. Panels that still have room above their
	/// minimum are listed in the reserves, and later panels that run short take space back from
	/// them.
	/// </summary>
	private void CalculatePanelSizes()
	{
		C1.Win.SplitContainer.PanelCollection panels = this.splitContainer.Panels;
		int count;
		// p_n is cleared for the trailing hidden panels and for the fill panel, because
		// LayoutChildren sizes those without it.
		for (count = panels.Count - 1; count >= 0; count--) {
			C1.Win.SplitContainer.C1SplitterPanel c1SplitterPanel = panels[count];
			((C1.Win.SplitContainer.C1SplitterPanel)c1SplitterPanel).p_n = 0;
			if (((C1.Win.SplitContainer.C1SplitterPanel)c1SplitterPanel).Visible) {
				break;
			}
		}
		this.availableWidth = this.clientWidth;
		this.availableHeight = this.clientHeight;
		this.widthReserves.Clear();
		this.heightReserves.Clear();
		for (int i = 0; i < count; i++) {
			C1.Win.SplitContainer.C1SplitterPanel c1SplitterPanel2 = panels[i];
			if (!((C1.Win.SplitContainer.C1SplitterPanel)c1SplitterPanel2).Visible) {
				((C1.Win.SplitContainer.C1SplitterPanel)c1SplitterPanel2).p_n = 0;
				if (((C1.Win.SplitContainer.C1SplitterPanel)c1SplitterPanel2).Collapsible) {
					if (c1SplitterPanel2.p_i) {
						if (this.availableWidth < c1SplitterPanel2.MinWidth) {
							this.ShrinkWidths(i, this.availableWidth - c1SplitterPanel2.MinWidth);
						}
						// A collapsed panel docked on the other axis still costs collapsedSize
						// plus a fixed line; it only has to fit its minimum across.
						this.availableHeight -= this.collapsedSize + this.fixedLineWidth;
					} else {
						if (this.availableHeight < c1SplitterPanel2.MinHeight) {
							this.ShrinkHeights(i, this.availableHeight - c1SplitterPanel2.MinHeight);
						}
						this.availableWidth -= this.collapsedSize + this.fixedLineWidth;
					}
				}
			} else {
				((C1.Win.SplitContainer.C1SplitterPanel)c1SplitterPanel2).p_l = 0;
				int num = (c1SplitterPanel2.Resizable ? this.splitterWidth : this.fixedLineWidth);
				if (c1SplitterPanel2.p_i) {
					if (this.availableWidth < c1SplitterPanel2.MinWidth) {
						this.ShrinkWidths(i, this.availableWidth - c1SplitterPanel2.MinWidth);
					}
					int num2 = this.availableHeight - num;
					int num3 = 0;
					if (num2 > 0) {
						if (c1SplitterPanel2.KeepRelativeSize) {
							// SizeRatio is a percentage of what is left after the separator, for
							// example 25 of 400 gives 100.
							num2 = (int)Math.Round(c1SplitterPanel2.SizeRatio * 0.01 * (double)num2);
						} else if (num2 < c1SplitterPanel2.p_a) {
							// The ideal size does not fit. Half of the shortfall is asked from
							// earlier panels and the rest is absorbed here, for example ideal 300
							// with 200 free asks for -50.
							num3 = (num2 - c1SplitterPanel2.p_a) / 2;
						} else {
							num2 = c1SplitterPanel2.p_a;
						}
					}
					if (num3 < 0) {
						num2 += this.ShrinkHeights(i, num3);
					}
					// Space above MinHeight goes into the reserve, and space below it is borrowed
					// from the reserves.
					num3 = num2 - c1SplitterPanel2.MinHeight;
					if (num3 > 0) {
						c1SplitterPanel2.p_k = num3;
						SplitContainerLayout.InsertByReserve(this.heightReserves, c1SplitterPanel2);
					} else if (num3 < 0) {
						num3 = this.ShrinkHeights(i, num3);
						num2 = Math.Max(num2 + num3, 0);
					}
					c1SplitterPanel2.p_n = num2;
					this.availableHeight -= num2 + num;
				} else {
					if (this.availableHeight < c1SplitterPanel2.MinHeight) {
						this.ShrinkHeights(i, this.availableHeight - c1SplitterPanel2.MinHeight);
					}
					int num4 = this.availableWidth - num;
					int num5 = 0;
					if (num4 > 0) {
						if (c1SplitterPanel2.KeepRelativeSize) {
							num4 = (int)Math.Round(c1SplitterPanel2.SizeRatio * 0.01 * (double)num4);
						} else if (num4 < c1SplitterPanel2.p_b) {
							num5 = (num4 - c1SplitterPanel2.p_b) / 2;
						} else {
							num4 = c1SplitterPanel2.p_b;
						}
					}
					if (num5 < 0) {
						num4 += this.ShrinkWidths(i, num5);
					}
					num5 = num4 - c1SplitterPanel2.MinWidth;
					if (num5 > 0) {
						c1SplitterPanel2.p_k = num5;
						SplitContainerLayout.InsertByReserve(this.widthReserves, c1SplitterPanel2);
					} else if (num5 < 0) {
						num5 = this.ShrinkWidths(i, num5);
						num4 = Math.Max(num4 + num5, 0);
					}
					c1SplitterPanel2.p_n = num4;
					this.availableWidth -= num4 + num;
				}
			}
		}
		// After shrinking, the fill panel still has to have room for its own minimums on both
		// axes.
		if (count >= 0) {
			C1.Win.SplitContainer.C1SplitterPanel c1SplitterPanel3 = panels[count];
			if (this.availableHeight < c1SplitterPanel3.MinHeight) {
				this.ShrinkHeights(count, this.availableHeight - c1SplitterPanel3.MinHeight);
			}
			if (this.availableWidth < c1SplitterPanel3.MinWidth) {
				this.ShrinkWidths(count, this.availableWidth - c1SplitterPanel3.MinWidth);
			}
		}
	}

	/// <summary>
	/// Keeps the list sorted by p_k in descending order through a binary search; an equal p_k goes
	/// after the existing ones.
	/// </summary>
	private static void InsertByReserve(List<C1SplitterPanel> objectList, C1.Win.SplitContainer.C1SplitterPanel panel)
	{
		int num = 0;
		int i = objectList.Count;
		int num2 = panel.p_k;
		while (num < i) {
			int num3 = num + i >> 1;
			if (objectList[num3].p_k >= num2) {
				num = num3 + 1;
			} else {
				i = num3;
			}
		}
		objectList.Insert(num, panel);
	}

	/// <summary>
	/// Takes up to amount from the panels, spreading it evenly and using up the smallest reserves
	/// first. The taken part goes into p_l and the total is returned, which can be less than
	/// amount.
	/// </summary>
	private static int TakeFromReserves(List<C1SplitterPanel> objectList, int amount)
	{
		int num = 0;
		int i = objectList.Count;
		while (i > 0 && amount > 0) {
			C1.Win.SplitContainer.C1SplitterPanel c1SplitterPanel = objectList[i - 1];
			int p_k = c1SplitterPanel.p_k;
			// Example: amount 10 over reserves 8, 5 and 2. The 2 is taken whole, leaving 8 over
			// two panels: 4 from each, and the 5 keeps 1.
			int num2 = amount / i;
			if (p_k <= num2) {
				i--;
				c1SplitterPanel.p_l = p_k;
				c1SplitterPanel.p_k = 0;
				num += p_k;
				amount -= p_k;
				objectList.RemoveAt(i);
			} else {
				num += amount;
				if (num2 > 0) {
					for (int j = 0; j < i; j++) {
						c1SplitterPanel = objectList[j];
						c1SplitterPanel.p_l = num2;
						c1SplitterPanel.p_k -= num2;
					}
					amount -= num2 * i;
				}
				// The remainder of the division is taken one unit at a time from the smallest
				// reserves at the end.
				for (int k = 1; k <= amount; k++) {
					c1SplitterPanel = objectList[i - k];
					c1SplitterPanel.p_l++;
					if ((c1SplitterPanel.p_k = c1SplitterPanel.p_k - 1) == 0) {
						objectList.RemoveAt(i - k);
					}
				}
				break;
			}
		}
		return num;
	}

	/// <summary>
	/// P_1 is a negative shortfall. After taking space from the reserves, availableHeight is worked
	/// out again from the panels before A_0, applying each p_l cut to p_n.
	/// </summary>
	private int ShrinkHeights(int A_0, int P_1)
	{
		int num = TakeFromReserves(this.heightReserves, -P_1);
		if (num > 0) {
			this.availableHeight = this.clientHeight;
			C1.Win.SplitContainer.PanelCollection panels = this.splitContainer.Panels;
			for (int i = 0; i < A_0; i++) {
				C1.Win.SplitContainer.C1SplitterPanel c1SplitterPanel = panels[i];
				if (!c1SplitterPanel.p_h) {
					if (!c1SplitterPanel.Visible) {
						if (c1SplitterPanel.Collapsible) {
							this.availableHeight -= this.collapsedSize + this.fixedLineWidth;
						}
					} else {
						int num2 = c1SplitterPanel.p_n;
						if (c1SplitterPanel.p_l > 0) {
							num2 -= c1SplitterPanel.p_l;
							c1SplitterPanel.p_l = 0;
							c1SplitterPanel.p_n = num2;
						}
						this.availableHeight -= num2 + (c1SplitterPanel.Resizable ? this.splitterWidth : this.fixedLineWidth);
					}
				}
			}
		}
		return num;
	}

	/// <summary>
	/// Mirror of ShrinkHeights for the width axis.
	/// </summary>
	private int ShrinkWidths(int A_0, int P_1)
	{
		int num = TakeFromReserves(this.widthReserves, -P_1);
		if (num > 0) {
			this.availableWidth = this.clientWidth;
			C1.Win.SplitContainer.PanelCollection panels = this.splitContainer.Panels;
			for (int i = 0; i < A_0; i++) {
				C1.Win.SplitContainer.C1SplitterPanel c1SplitterPanel = panels[i];
				if (!c1SplitterPanel.p_i) {
					if (!c1SplitterPanel.Visible) {
						if (c1SplitterPanel.Collapsible) {
							this.availableWidth -= this.collapsedSize + this.fixedLineWidth;
						}
					} else {
						int num2 = c1SplitterPanel.p_n;
						if (c1SplitterPanel.p_l > 0) {
							num2 -= c1SplitterPanel.p_l;
							c1SplitterPanel.p_l = 0;
							c1SplitterPanel.p_n = num2;
						}
						this.availableWidth -= num2 + (c1SplitterPanel.Resizable ? this.splitterWidth : this.fixedLineWidth);
					}
				}
			}
		}
		return num;
	}
	#endregion
}
