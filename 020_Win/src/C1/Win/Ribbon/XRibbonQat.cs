/*
 * Drives the quick access toolbar element in the ribbon's element tree: it starts hidden, cannot
 * be dragged or accept drops, and keeps its tab order in step with the host's QatButtons. Moving
 * it between its two placements goes through SetCollapsed, which pulls the toolbar back from any
 * popup, stores the flag, reapplies placement and raises the owner's change notification.
 * ApplyStyle2 reads the same flag to choose between the outer style with leading and trailing
 * spacers and the bottom style.
 */
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.Ribbon;
using C1.Framework;

namespace C1.Win.Ribbon
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XRibbonQat : XRibbonElement
	{
		internal XRibbonQat(IRibbonItem ribbon) : base(ribbon)
		{
			Visible = false;
		}

		public override bool IsDraggable
		{
			get { return false; }
		}

		/// <summary>
		/// Backing field for ContentElement; ApplyStyle2 and SetCollapsed test it to pick the
		/// placement.
		/// </summary>
		bool collapsed = false;

		internal bool ContentElement
		{
			get { return collapsed; }
			set { collapsed = value; }
		}

		internal void SetCollapsed(bool collapsed)
		{
			if (ContentElement != collapsed)
			{
				// While the ribbon is still initializing, only the flag is stored so the host's
				// popup and placement are not touched.
				if (this.RibbonItem.Initializing)
				{
					ContentElement = collapsed;
					return;
				}

				RibbonHost host = OwnerRibbon;
				// Restore before the flag changes, so the host still sees the old placement.
				host.RestoreQatFromPopup();

				ContentElement = collapsed;
				if (host.IsQatVisible)
				{
					host.ApplyQatPlacement(false, false);
				}

				NotifyQatChanged();
			}
		}

		internal void RefreshChildren()
		{
			if (Visible)
			{
				// Each XRibbonElement child recomputes its size; nothing happens while the toolbar
				// is hidden.
				foreach (object o in (System.Collections.ArrayList)this.Children)
				{
					XRibbonElement e = o as XRibbonElement;
					if (e != null)
					{
						e.OnSizingChanged();
					}
				}
			}
		}

		public override int TabIndex
		{
			get
			{
				return base.TabIndex;
			}
			set
			{
				base.TabIndex = value;
				if (OwnerRibbon != null)
				{
					((C1.Framework.Element)OwnerRibbon.QatButtons).TabIndex = value;
				}
			}
		}

		internal override bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
				if (OwnerRibbon != null)
				{
					OwnerRibbon.QatButtons.TabStop = value;
				}
			}
		}

		// drag/drop not allowed
		public override bool CanAcceptDrop(XRibbonElement xElement)
		{
			return false;
		}

		public override C1.Framework.Element HitTest(Point pt)
		{
			// Design mode only: the toolbar itself is never returned, so only its items can be
			// picked.
			if (!IsInDesignMode())
			{
				return base.HitTest(pt);
			}

			if (!Visible)
			{
				return null;
			}
			
			// Children are tested in local coordinates, from last to first, so later children win
			// where they overlap.
			pt.Offset(-Bounds.X, -Bounds.Y);
			for (int i = Children.Count - 1; i >= 0; --i)
			{
				C1.Framework.Element elt = Children[i];
				if (elt is XRibbonElement)
				{
					C1.Framework.Element result = elt.HitTest(pt);
					if (result != null)
					{
						return result;
					}
				}
			}

			return null;
		}

		internal override void ApplyStyle2(XStyleSet styleSet)
		{
			RibbonStyle ribbonStyle = styleSet.RibbonStyle;

			RibbonHost host = OwnerRibbon;

			Height = ((Control)host.OwnerRibbon).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.QatItemHeight]);
			if (!ContentElement)
			{
				Style = styleSet[XQatStyles.QatOuter];

				Style st = styleSet[XQatStyles.QatLeftRightCell];
				// A height of -1 leaves the spacer height unset; only the width comes from
				// QatIndent.
				Size size = new Size(((ISupportDpi)RibbonItem).LogicalToDeviceUnits(ribbonStyle.ConstSet[StyleConst.QatIndent]), -1);
				RowPanel panel;

				panel = host.QatTrailingSpacer;
				panel.Size = size;
				panel.Style = st;

				panel = host.QatLeadingSpacer;
				if (host.IsAppMenuSimplified)
				{
					// With a simplified application menu the leading spacer gets half the indent,
					// e.g. 8 device pixels become 4.
					size.Width /= 2;
				}
				// Without a simplified menu and without a visible form icon there is nothing to
				// separate, so the leading spacer is hidden.
				if (!host.IsAppMenuSimplified && !((C1.Framework.Element)host.FormIconArea).Visible)
				{
					panel.Visible = false;
				}
				else
				{
					panel.Size = size;
					panel.Visible = true;
					panel.Style = st;
				}
			}
			else
			{
				Style = styleSet[XQatStyles.BottomQat];
			}

			base.ApplyStyle2(styleSet);
		}

		protected override void OnStateChanged(C1.Framework.Element.ElementFlags oldFlags)
		{
			base.OnStateChanged(oldFlags);
			// Runs only when the hover flag actually flipped.
			if (IsHot != ((oldFlags & C1.Framework.Element.ElementFlags.Hover) != 0))
			{
				UpdateHotState();
			}
		}

		internal void NotifyQatChanged()
		{
			// Nothing is raised when the item is not a RibbonQat.
			RibbonQat qat = this.RibbonItem as RibbonQat;
			if (qat != null)
			{
				qat.OnQatStateChanged();
			}
		}
	}
}
