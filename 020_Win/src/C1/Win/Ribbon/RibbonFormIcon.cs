/*
 * Positions and draws the form's MDI child icon in a band just below the title bar of a
 * custom-framed ribbon form. UpdateIconLayout turns style constants into device pixels, then
 * stores the icon's drawing position, its bounds and whether it is shown. DrawIcon later paints at
 * that stored position, so layout must run first.
 */
using System.Drawing;
using System.Windows.Forms;
namespace C1.Win.Ribbon
{
	internal class RibbonFormIcon : RibbonFormIcon2
	{
		public RibbonFormIcon(C1RibbonForm form) : base(form)
		{
		}
		internal override bool UpdateIconLayout(Rectangle bounds)
		{
			bool wasShown = IsIconShown;
			// Start hidden so that failing any condition below leaves the icon hidden.
			IsIconShown = false;
			FormBorderStyle borderStyle = OwnerForm.FormBorderStyle;
			if (OwnerForm.UseCustomFrame && OwnerForm.ShowIcon && OwnerForm.ShowMdiChildIcon && borderStyle != FormBorderStyle.FixedDialog && borderStyle != FormBorderStyle.FixedToolWindow && borderStyle != FormBorderStyle.SizableToolWindow)
			{
				IsIconShown = true;
				int borderWidth = OwnerForm.GetBorderWidth();
				int iconX;
				int iconY;
				int bandHeight;
				StyleConstSet styleConsts = OwnerForm.RibbonStyle.ConstSet;
				iconX = OwnerForm.LogicalToDeviceUnits(styleConsts[StyleConst.FormIconOffsetX]) + borderWidth;
				// The icon sits below the title bar. For example, at 100% scale an X offset of 4
				// with an 8-pixel border gives iconX 12.
				iconY = OwnerForm.LogicalToDeviceUnits(styleConsts[StyleConst.FormIconOffsetY]) + borderWidth + OwnerForm.LogicalToDeviceUnits(styleConsts[StyleConst.FormTitleHeight]);
				bandHeight = OwnerForm.LogicalToDeviceUnits(styleConsts[StyleConst.MdiFormTitleHeight]);
				int iconSize = OwnerForm.LogicalToDeviceUnits(18);
				if (!OwnerForm.IsRightToLeftLayout)
				{
					// The bounds run from the inner border edge to the icon's right edge. With
					// iconX 12, border 8 and icon size 18, the width is 12 + 18 - 8 = 22.
					IconBounds = new Rectangle(bounds.X + borderWidth, bounds.Y + borderWidth + OwnerForm.LogicalToDeviceUnits(styleConsts[StyleConst.FormTitleHeight]), iconX + iconSize - borderWidth, bandHeight);
					IconX = iconX;
					IconY = iconY;
				}
				else
				{
					IconBounds = new Rectangle(bounds.X + bounds.Width - iconX - iconSize, bounds.Y + borderWidth + OwnerForm.LogicalToDeviceUnits(styleConsts[StyleConst.FormTitleHeight]), iconX + iconSize - borderWidth, bandHeight);
					// Right-to-left layout mirrors X from the right edge. IconX leaves out
					// bounds.X, while IconBounds includes it.
					IconX = bounds.Width - iconX - iconSize;
					IconY = iconY;
				}
			}
			// Returns true only when the shown state flips. A change in position alone returns
			// false.
			return IsIconShown != wasShown;
		}
		internal override void DrawIcon(Graphics g)
		{
			if (IsIconShown && OwnerForm.MdiChildIcon != null)
			{
				// Uses the same 18-unit size as the layout.
				int iconSize = OwnerForm.LogicalToDeviceUnits(18);
				g.DrawImage(OwnerForm.MdiChildIcon, IconX, IconY, iconSize, iconSize);
			}
		}
	}
}
