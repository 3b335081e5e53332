/*
 * Lays out a split container's panels as a chain of docked strips. UpdateChildren rebuilds the
 * child list as panel, separator, panel, separator and so on, and ends with the last visible
 * panel, which fills whatever space remains. On each dirty layout, LayoutChildren first runs
 * CalculatePanelSizes to give every panel before the fill panel a size in p_n. It then walks the
 * children and cuts each one's rectangle from the side its panel is docked to. When a panel would
 * fall below its minimum, ShrinkHeights and ShrinkWidths take space back from earlier panels that
 * are above their minimums, spreading the cut through TakeFromReserves over lists kept sorted by
 * InsertByReserve.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections;
using C1.Framework;
using System.Collections.Generic;
using C1.Win.SplitContainer;

internal class SplitContainerLayout : C1.Framework.BasePanel
{
	#region 字段

	/// <summary>
	/// Owner whose Panels, sizes and colours drive every layout pass; it is set once in the
	/// constructor.
	/// </summary>
	private C1.Win.SplitContainer.C1SplitContainer splitContainer;

	/// <summary>
	/// Panels that consume height and are taller than MinHeight, kept sorted by InsertByReserve
	/// from largest to smallest spare amount in p_k; cleared at the start of each
	/// CalculatePanelSizes run.
	/// </summary>
	private List<C1.Win.SplitContainer.C1SplitterPanel> heightReserves = new List<C1.Win.SplitContainer.C1SplitterPanel>();

	/// <summary>
	/// Same as heightReserves, for panels that consume width.
	/// </summary>
	private List<C1.Win.SplitContainer.C1SplitterPanel> widthReserves = new List<C1.Win.SplitContainer.C1SplitterPanel>();

	/// <summary>
	/// Space still unclaimed along each axis while CalculatePanelSizes walks the panels;
	/// ShrinkHeights and ShrinkWidths recompute it after taking space back.
	/// </summary>
	private int availableWidth;

	private int availableHeight;

	/// <summary>
	/// Owner size minus the border on both sides, set at the start of LayoutChildren; the available
	/// sizes restart from these values.
	/// </summary>
	private int clientWidth;

	private int clientHeight;

	/// <summary>
	/// Owner's collapsed strip size, splitter width and fixed line width, copied once per layout
	/// pass so the sizing helpers all see the same values.
	/// </summary>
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

	/// <summary>
	/// The child list is rebuilt before the base layout only when the layout is dirty and the
	/// owner's p_l flag is clear; otherwise the call does nothing.
	/// </summary>
	public override void Layout(Graphics A_0)
	{
		if (!this.splitContainer.p_l && base.IsDirty) {
			this.UpdateChildren();
			base.Layout(A_0);
		}
	}

	internal void UpdateChildren()
	{
		((ArrayList)this.Children).Clear();
		C1.Win.SplitContainer.PanelCollection panels = this.splitContainer.Panels;
		int lastVisible;

		// Walks back from the end to find the last visible panel; it becomes the fill panel, and
		// lastVisible is -1 when no panel is visible.
		for (lastVisible = panels.Count - 1; lastVisible >= 0 && !panels[lastVisible].Visible; lastVisible--) {
		}
		// Every panel before the fill panel is followed by a separator element; a hidden panel
		// stays in the chain only if Collapsible, and then gets a FixedLineElement, never a
		// splitter handle.
		for (int i = 0; i < lastVisible; i++) {
			C1.Win.SplitContainer.C1SplitterPanel panel = panels[i];
			bool collapsed = false;
			if (!panel.Visible) {
				if (!panel.Collapsible) {
					continue;
				}
				collapsed = true;
			}
			((ArrayList)this.Children).Add(panel.p_e);
			C1.Framework.Element element = null;
			// Top and Bottom docks get a horizontal handle, Left and Right a vertical one; a
			// non-resizable panel gets a fixed line instead, whose bool argument is true for Left
			// and Right.
			switch (panel.Dock) {
				case C1.Win.SplitContainer.PanelDockStyle.Top:
				case C1.Win.SplitContainer.PanelDockStyle.Bottom:
					if (!collapsed && panel.Resizable) {
						element = new HorizontalSplitterHandle(panel);
						break;
					}
					element = new FixedLineElement(panel, false);
					break;
				case C1.Win.SplitContainer.PanelDockStyle.Left:
				case C1.Win.SplitContainer.PanelDockStyle.Right:
					if (!collapsed && panel.Resizable) {
						element = new VerticalSplitterHandle(panel);
						break;
					}
					element = new FixedLineElement(panel, true);
					break;
			}
			((ArrayList)this.Children).Add(element);
		}
		// The fill panel is added last with no separator after it; with no visible panel the loop
		// above never runs and the list stays empty.
		if (lastVisible >= 0) {
			((ArrayList)this.Children).Add(panels[lastVisible].p_e);
		}
		this.splitContainer.m_f();
	}

	/// <summary>
	/// Copies the owner's appearance onto this element, then re-styles each child through its own
	/// style method; children whose panel belongs to another container are skipped.
	/// </summary>
	internal void ApplyStyle()
	{
		StyleSet styleSet = StyleSet.a;
		C1.Win.SplitContainer.C1SplitContainer c1SplitContainer = this.splitContainer;
		base.RightToLeft = c1SplitContainer.p_o;
		C1.Framework.Style style = styleSet[C1.Win.SplitContainer.ScStyles.ViewPanel].Clone();
		style.Font = c1SplitContainer.Font;
		Color borderColor = c1SplitContainer.BorderColor;
		// An empty BorderColor falls back to FixedLineColor.
		if (borderColor.IsEmpty) {
			borderColor = c1SplitContainer.FixedLineColor;
		}
		// With Corners above zero the background takes the border colour instead of BackColor.
		style.BackColor = ((c1SplitContainer.Corners > 0) ? borderColor : c1SplitContainer.BackColor);
		style.BorderColor = borderColor;
		style.Border = new C1.Framework.Thickness(c1SplitContainer.BorderWidth);
		style.Corners = (C1.Framework.Corners)c1SplitContainer.Corners;
		base.Style = style;
		foreach (C1.Framework.Element current in (ArrayList)this.Children) {
			PanelElement panelElement = current as PanelElement;
			if (panelElement != null && panelElement.p_a.SplitContainer == c1SplitContainer) {
				panelElement.m_a(styleSet);
			} else {
				SplitterHandleBase handle = current as SplitterHandleBase;
				if (handle != null && handle.OwnerPanel.SplitContainer == c1SplitContainer) {
					handle.ApplyStyle(styleSet);
				} else {
					FixedLineElement fixedLine = current as FixedLineElement;
					if (fixedLine != null && fixedLine.p_a.SplitContainer == c1SplitContainer) {
						fixedLine.m_a(styleSet);
					}
				}
			}
		}
	}

	/// <summary>
	/// Children are placed in order, each shrinking the remaining rectangle (left, top, remainingWidth, remainingHeight)
	/// from the side its panel is docked to; a separator takes the width its preceding panel set in
	/// separatorWidth.
	/// </summary>
	protected override void LayoutChildren(Graphics A_0)
	{
		C1SplitContainer owner = this.splitContainer;
		this.splitterWidth = owner.SplitterWidth;
		this.fixedLineWidth = owner.FixedLineWidth;
		this.collapsedSize = this.splitContainer.p_a;
		int headerHeight = owner.HeaderHeight;
		int borderWidth = owner.BorderWidth;
		// Client area excludes the owner border on both sides; e.g. a 400×300 container with
		// BorderWidth 1 gives 398×298, starting at (1, 1).
		this.clientWidth = this.splitContainer.Width - borderWidth * 2;
		this.clientHeight = this.splitContainer.Height - borderWidth * 2;

		// Sizes must be computed before placement, because the loop below reads each panel's p_n.
		this.CalculatePanelSizes();
		int left = borderWidth;
		int top = borderWidth;
		int remainingWidth = this.clientWidth;
		int remainingHeight = this.clientHeight;
		C1.Framework.ElementList children = this.Children;
		int lastIndex = children.Count - 1;
		C1.Win.SplitContainer.C1SplitterPanel panel = null;
		// separatorWidth and panel carry over from a panel element to the separator element that
		// follows it.
		int separatorWidth = 0;
		for (int j = 0; j <= lastIndex; j++) {
			C1.Framework.Element element = children[j];
			Rectangle rectangle = new Rectangle(left, top, 0, 0);
			if (element is PanelElement) {
				panel = ((PanelElement)element).p_a;
				// A collapsed panel gets a strip of collapsedSize, clamped to the space left, and
				// p_m 0; its separator uses the fixed line width, matching the FixedLineElement
				// UpdateChildren gave it.
				if (!panel.Visible) {
					panel.p_m = 0;
					separatorWidth = this.fixedLineWidth;
					switch (panel.p_j) {
						case C1.Win.SplitContainer.PanelDockStyle.Top:
							rectangle.Height = Math.Min(this.collapsedSize, remainingHeight);
							rectangle.Width = remainingWidth;
							remainingHeight -= rectangle.Height;
							top += rectangle.Height;
							break;
						case C1.Win.SplitContainer.PanelDockStyle.Bottom:
							rectangle.Height = Math.Min(this.collapsedSize, remainingHeight);
							// Bottom and Right strips sit against the far edge of the remaining
							// area, so only the remaining size shrinks while top or left stays
							// put.
							rectangle.Y = top + remainingHeight - rectangle.Height;
							rectangle.Width = remainingWidth;
							remainingHeight -= rectangle.Height;
							break;
						case C1.Win.SplitContainer.PanelDockStyle.Left:
							rectangle.Width = Math.Min(this.collapsedSize, remainingWidth);
							rectangle.Height = remainingHeight;
							remainingWidth -= rectangle.Width;
							left += rectangle.Width;
							break;
						case C1.Win.SplitContainer.PanelDockStyle.Right:
							rectangle.Width = Math.Min(this.collapsedSize, remainingWidth);
							rectangle.X = left + remainingWidth - rectangle.Width;
							rectangle.Height = remainingHeight;
							remainingWidth -= rectangle.Width;
							break;
					}
				} else {
					int maxSize = 0;
					int insetLeft = 0;
					int insetRight = 0;
					int insetTop = 0;
					int insetBottom = 0;
					// The last child is the fill panel and takes the whole remaining rectangle;
					// maxSize stays 0 for it.
					if (j == lastIndex) {
						rectangle.Width = remainingWidth;
						rectangle.Height = remainingHeight;
					} else {
						separatorWidth = (panel.Resizable ? this.splitterWidth : this.fixedLineWidth);
						switch (panel.p_j) {
							case C1.Win.SplitContainer.PanelDockStyle.Top:
								// maxSize, stored in p_m, is the room this panel could grow into
								// while still leaving space for its separator, floored at 0.
								maxSize = Math.Max(remainingHeight - separatorWidth, 0);
								rectangle.Height = panel.p_n;

								rectangle.Width = remainingWidth;
								remainingHeight -= rectangle.Height;
								top += rectangle.Height;
								// A collapsible panel keeps a collapsedSize inset on the edge
								// facing the next panel, so its content bounds stop short of that
								// edge.
								insetBottom = (panel.Collapsible ? this.collapsedSize : 0);
								break;
							case C1.Win.SplitContainer.PanelDockStyle.Bottom:
								maxSize = Math.Max(remainingHeight - separatorWidth, 0);
								rectangle.Height = panel.p_n;
								rectangle.Y = top + remainingHeight - rectangle.Height;
								rectangle.Width = remainingWidth;
								remainingHeight -= rectangle.Height;
								insetTop = (panel.Collapsible ? this.collapsedSize : 0);
								break;
							case C1.Win.SplitContainer.PanelDockStyle.Left:
								maxSize = Math.Max(remainingWidth - separatorWidth, 0);
								rectangle.Width = panel.p_n;
								rectangle.Height = remainingHeight;
								remainingWidth -= rectangle.Width;
								left += rectangle.Width;
								insetRight = (panel.Collapsible ? this.collapsedSize : 0);
								break;
							case C1.Win.SplitContainer.PanelDockStyle.Right:
								maxSize = Math.Max(remainingWidth - separatorWidth, 0);
								rectangle.Width = panel.p_n;
								rectangle.X = left + remainingWidth - rectangle.Width;
								rectangle.Height = remainingHeight;
								remainingWidth -= rectangle.Width;
								insetLeft = (panel.Collapsible ? this.collapsedSize : 0);
								break;
						}
					}
					// The element gets the full rectangle, while panel.Bounds gets the inner area
					// left after insets, border and header.
					panel.p_m = maxSize;
					Rectangle bounds = rectangle;
					bounds.X += insetLeft;
					bounds.Width -= insetLeft + insetRight;
					bounds.Y += insetTop;
					bounds.Height -= insetTop + insetBottom;

					// Each border is clamped to half the size so bounds never go negative; e.g.
					// width 5 with BorderWidth 4 gives borderX 2 and width 1.
					if (panel.BorderWidth > 0) {
						int borderX = Math.Min(panel.BorderWidth, bounds.Width >> 1);
						bounds.X += borderX;
						bounds.Width -= borderX + borderX;
						int borderY = Math.Min(panel.BorderWidth, bounds.Height >> 1);
						bounds.Y += borderY;
						bounds.Height -= borderY + borderY;
					}
					// When p_f is set, the header height is cut from the top, clamped to what
					// remains.
					if (panel.p_f) {
						int header = Math.Min(headerHeight, bounds.Height);
						bounds.Y += header;
						bounds.Height -= header;
					}
					panel.Bounds = bounds;
				}
			} else if (panel != null) {
				switch (panel.p_j) {
					case C1.Win.SplitContainer.PanelDockStyle.Top:
						rectangle.Height = Math.Min(separatorWidth, remainingHeight);
						rectangle.Width = remainingWidth;
						remainingHeight -= rectangle.Height;
						top += rectangle.Height;
						break;
					case C1.Win.SplitContainer.PanelDockStyle.Bottom:
						rectangle.Height = Math.Min(separatorWidth, remainingHeight);
						rectangle.Y = top + remainingHeight - rectangle.Height;
						rectangle.Width = remainingWidth;
						remainingHeight -= rectangle.Height;
						break;
					case C1.Win.SplitContainer.PanelDockStyle.Left:
						rectangle.Width = Math.Min(separatorWidth, remainingWidth);
						rectangle.Height = remainingHeight;
						remainingWidth -= rectangle.Width;
						left += rectangle.Width;
						break;
					case C1.Win.SplitContainer.PanelDockStyle.Right:
						rectangle.Width = Math.Min(separatorWidth, remainingWidth);
						rectangle.X = left + remainingWidth - rectangle.Width;
						rectangle.Height = remainingHeight;
						remainingWidth -= rectangle.Width;
						break;
				}
			}
			element.SetBounds(A_0, rectangle);
		}
	}

	/// <summary>
	/// Fills p_n with the length of each panel before the fill panel along the axis it consumes:
	/// panels with p_i set take height, others take width. Each size comes from the ratio or the
	/// stored size, then is trimmed or raised by taking space from earlier panels' reserves so that
	/// minimums can be met.
	/// </summary>
	private void CalculatePanelSizes()
	{
		C1.Win.SplitContainer.PanelCollection panels = this.splitContainer.Panels;
		int lastVisible;
		// Trailing hidden panels and the fill panel get p_n 0; the fill panel's size is whatever
		// LayoutChildren has left over.
		for (lastVisible = panels.Count - 1; lastVisible >= 0; lastVisible--) {
			C1.Win.SplitContainer.C1SplitterPanel panel = panels[lastVisible];
			panel.p_n = 0;
			if (panel.Visible) {
				break;
			}
		}
		this.availableWidth = this.clientWidth;
		this.availableHeight = this.clientHeight;
		this.widthReserves.Clear();
		this.heightReserves.Clear();
		for (int i = 0; i < lastVisible; i++) {
			C1.Win.SplitContainer.C1SplitterPanel panel = panels[i];
			// A hidden panel gets no size, but if collapsible it still consumes collapsedSize plus
			// a fixed line along its axis, after checking that the cross axis can hold its
			// minimum.
			if (!panel.Visible) {
				panel.p_n = 0;
				if (panel.Collapsible) {
					if (panel.p_i) {
						if (this.availableWidth < panel.MinWidth) {
							this.ShrinkWidths(i, this.availableWidth - panel.MinWidth);
						}
						this.availableHeight -= this.collapsedSize + this.fixedLineWidth;
					} else {
						if (this.availableHeight < panel.MinHeight) {
							this.ShrinkHeights(i, this.availableHeight - panel.MinHeight);
						}
						this.availableWidth -= this.collapsedSize + this.fixedLineWidth;
					}
				}
			} else {
				// p_l is cleared before this panel can enter a reserve list.
				panel.p_l = 0;
				int separatorWidth = (panel.Resizable ? this.splitterWidth : this.fixedLineWidth);
				if (panel.p_i) {
					if (this.availableWidth < panel.MinWidth) {
						this.ShrinkWidths(i, this.availableWidth - panel.MinWidth);
					}
					int size = this.availableHeight - separatorWidth;
					int delta = 0;
					if (size > 0) {
						// KeepRelativeSize takes SizeRatio as a percent of the space left after
						// the separator: ratio 25, 404 available and a 4 splitter give 100.
						// Otherwise the stored p_a is used, or, when it does not fit, the panel
						// keeps all the space and asks earlier panels for half the deficit: 296
						// against 400 gives delta -52.
						if (panel.KeepRelativeSize) {
							size = (int)Math.Round(panel.SizeRatio * 0.01 * (double)size);
						} else if (size < panel.p_a) {
							delta = (size - panel.p_a) / 2;
						} else {
							size = panel.p_a;
						}
					}
					if (delta < 0) {
						// ShrinkHeights returns the amount it took and raised availableHeight by
						// that much, so adding it keeps size equal to the new available space
						// minus the separator.
						size += this.ShrinkHeights(i, delta);
					}
					// Spare space above MinHeight becomes this panel's reserve for later panels; a
					// size below MinHeight takes the gap from earlier reserves and is floored at 0
					// if they cannot cover it.
					delta = size - panel.MinHeight;
					if (delta > 0) {
						panel.p_k = delta;
						SplitContainerLayout.InsertByReserve(this.heightReserves, panel);
					} else if (delta < 0) {
						delta = this.ShrinkHeights(i, delta);
						size = Math.Max(size + delta, 0);
					}
					panel.p_n = size;
					// Later panels see only what this panel and its separator leave.
					this.availableHeight -= size + separatorWidth;
				} else {
					// Mirror of the height branch for panels that consume width, with p_b as the
					// stored size.
					if (this.availableHeight < panel.MinHeight) {
						this.ShrinkHeights(i, this.availableHeight - panel.MinHeight);
					}
					int size = this.availableWidth - separatorWidth;
					int delta = 0;
					if (size > 0) {
						if (panel.KeepRelativeSize) {
							size = (int)Math.Round(panel.SizeRatio * 0.01 * (double)size);
						} else if (size < panel.p_b) {
							delta = (size - panel.p_b) / 2;
						} else {
							size = panel.p_b;
						}
					}
					if (delta < 0) {
						size += this.ShrinkWidths(i, delta);
					}
					delta = size - panel.MinWidth;
					if (delta > 0) {
						panel.p_k = delta;
						SplitContainerLayout.InsertByReserve(this.widthReserves, panel);
					} else if (delta < 0) {
						delta = this.ShrinkWidths(i, delta);
						size = Math.Max(size + delta, 0);
					}
					panel.p_n = size;
					this.availableWidth -= size + separatorWidth;
				}
			}
		}
		// The fill panel's minimums are enforced last, on both axes, by taking space from earlier
		// panels.
		if (lastVisible >= 0) {
			C1.Win.SplitContainer.C1SplitterPanel fillPanel = panels[lastVisible];
			if (this.availableHeight < fillPanel.MinHeight) {
				this.ShrinkHeights(lastVisible, this.availableHeight - fillPanel.MinHeight);
			}
			if (this.availableWidth < fillPanel.MinWidth) {
				this.ShrinkWidths(lastVisible, this.availableWidth - fillPanel.MinWidth);
			}
		}
	}

	/// <summary>
	/// Binary search that keeps reserves sorted by p_k from largest to smallest; a panel equal to
	/// existing entries goes after them, e.g. inserting 20 into [30, 20, 5] lands at index 2.
	/// </summary>
	private static void InsertByReserve(List<C1SplitterPanel> reserves, C1.Win.SplitContainer.C1SplitterPanel panel)
	{
		int low = 0;
		int high = reserves.Count;
		int reserve = panel.p_k;
		while (low < high) {
			int mid = low + high >> 1;
			if (reserves[mid].p_k >= reserve) {
				low = mid + 1;
			} else {
				high = mid;
			}
		}
		reserves.Insert(low, panel);
	}

	/// <summary>
	/// Takes up to amount from the reserves, starting at the end where they are smallest, records
	/// each panel's cut in p_l and lowers its p_k; returns the total, which is less than amount
	/// only when every reserve is used up.
	/// </summary>
	private static int TakeFromReserves(List<C1SplitterPanel> reserves, int amount)
	{
		int taken = 0;
		int i = reserves.Count;
		while (i > 0 && amount > 0) {
			C1.Win.SplitContainer.C1SplitterPanel panel = reserves[i - 1];
			int reserve = panel.p_k;
			// A panel whose reserve is no larger than an even share gives all of it and leaves the
			// list, and the share is recomputed over fewer panels.
			int share = amount / i;
			if (reserve <= share) {
				i--;
				panel.p_l = reserve;
				panel.p_k = 0;
				taken += reserve;
				amount -= reserve;
				reserves.RemoveAt(i);
			} else {
				taken += amount;
				if (share > 0) {
					for (int j = 0; j < i; j++) {
						panel = reserves[j];
						panel.p_l = share;
						panel.p_k -= share;
					}
					amount -= share * i;
				}
				for (int k = 1; k <= amount; k++) {
					panel = reserves[i - k];
					panel.p_l++;
					// A panel whose reserve reaches zero is removed; the next index i - k is below
					// the removed one, so it is unaffected by the shift.
					if ((panel.p_k = panel.p_k - 1) == 0) {
						reserves.RemoveAt(i - k);
					}
				}
				break;
			}
		}
		return taken;
	}

	/// <summary>
	/// The shortfall is negative. After taking space from the reserves, availableHeight is worked
	/// out again from the panels before index, applying each p_l cut to p_n.
	/// </summary>
	private int ShrinkHeights(int index, int shortfall)
	{
		int taken = TakeFromReserves(this.heightReserves, -shortfall);
		// With nothing taken, the available height is left as it was.
		if (taken > 0) {
			this.availableHeight = this.clientHeight;
			C1.Win.SplitContainer.PanelCollection panels = this.splitContainer.Panels;
			for (int i = 0; i < index; i++) {
				C1.Win.SplitContainer.C1SplitterPanel panel = panels[i];
				// Panels with p_h set are skipped; a hidden collapsible panel counts its collapsed
				// strip plus a fixed line.
				if (!panel.p_h) {
					if (!panel.Visible) {
						if (panel.Collapsible) {
							this.availableHeight -= this.collapsedSize + this.fixedLineWidth;
						}
					} else {
						int size = panel.p_n;
						// The cut recorded in p_l is applied to p_n once and then cleared, so a
						// later shrink does not subtract it again.
						if (panel.p_l > 0) {
							size -= panel.p_l;
							panel.p_l = 0;
							panel.p_n = size;
						}
						this.availableHeight -= size + (panel.Resizable ? this.splitterWidth : this.fixedLineWidth);
					}
				}
			}
		}
		return taken;
	}

	/// <summary>
	/// Width counterpart of ShrinkHeights; it skips panels with p_i set, which CalculatePanelSizes
	/// sizes by height.
	/// </summary>
	private int ShrinkWidths(int index, int shortfall)
	{
		int taken = TakeFromReserves(this.widthReserves, -shortfall);
		if (taken > 0) {
			this.availableWidth = this.clientWidth;
			C1.Win.SplitContainer.PanelCollection panels = this.splitContainer.Panels;
			for (int i = 0; i < index; i++) {
				C1.Win.SplitContainer.C1SplitterPanel panel = panels[i];
				if (!panel.p_i) {
					if (!panel.Visible) {
						if (panel.Collapsible) {
							this.availableWidth -= this.collapsedSize + this.fixedLineWidth;
						}
					} else {
						int size = panel.p_n;
						if (panel.p_l > 0) {
							size -= panel.p_l;
							panel.p_l = 0;
							panel.p_n = size;
						}
						this.availableWidth -= size + (panel.Resizable ? this.splitterWidth : this.fixedLineWidth);
					}
				}
			}
		}
		return taken;
	}
	#endregion
}
