/*
 * Lays out a scrollable stack panel for drop-down content and adjusts scrolling after each layout.
 * Layout reads the drop-down's view from the owner and records the scroll buttons' state before
 * calling base.Layout. A pending element set through SetPendingElement shifts the scroll position
 * once both buttons first appear. If a button was hot, the buttons under the mouse are pressed
 * again.
 */
using System;
using C1.Framework;

namespace C1.Win.Input
{
	internal class DropDownStackPanel : ScrollableStackPanel
	{
		private IDropDownOwner owner;
		private Element element;

		internal DropDownStackPanel(IDropDownOwner owner)
		{
			this.owner = owner;
		}

		internal void SetPendingElement(Element element)
		{
			this.element = element;
		}

		public override void Layout(System.Drawing.Graphics g)
		{
			XView view = null;
			if (this.owner.DropDownForm is DropDownContent)
			{
				view = ((DropDownContent)this.owner.DropDownForm).pvd;
			}

			// Captured before base.Layout, so the shift below runs only when this layout newly
			// shows both buttons.
			bool b1 = ButtonPrevious.Visible;

			bool b2 = ((ButtonPrevious.IsHot) || (ButtonNext.IsHot));

			base.Layout(g);

			if (element != null && view != null)
			{
				// scrollable stackpanel should scroll to the last position after dropdown gets visible
				if (!b1 && ButtonPrevious.Visible && ButtonNext.Visible)
				{
					int dxElemHeight = element.Height;
					// Space between the two buttons; for example, Height 200 and ButtonSize 16
					// give 168.
					int dxInnerHeight = Height - ButtonSize * 2;
					if (dxElemHeight <= dxInnerHeight)
					{
						System.Drawing.Point pt = ScrollablePanel.ScrollPosition;
						pt.Y -= ButtonSize;
						ScrollablePanel.ScrollPosition = pt;
					}
				}
				
				// Cleared so the pending element is used once, but only when a view exists.
				element = null;
			}

			if (b2)
			{
				if (view != null)
				{
					// Converts screen coordinates to view coordinates so they can be compared with
					// GetBounds.
					System.Drawing.Point pt = view.PointToClient(System.Windows.Forms.Control.MousePosition);
					PressIfUnderMouse(view, ButtonPrevious, pt);
					PressIfUnderMouse(view, ButtonNext, pt);
				}
			}
		}

		private static void PressIfUnderMouse(XView view, RepeatButtonElement btn, System .Drawing.Point pt)
		{
			if (btn.Visible)
			{
				if (view.GetBounds(btn).Contains(pt))
				{
					btn.IsHot = true;
					btn.IsPressed = true;
				}
			}
		}
	}
}
