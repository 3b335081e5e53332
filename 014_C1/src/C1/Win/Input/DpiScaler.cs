/*
 * Scales pixel values between the 96-DPI baseline and the current DPI; SetDpi must be called
 * first, otherwise both scales stay 1.0.
 */
using C1.Framework;
using System.Drawing;

namespace C1.Win.Input
{
	internal class DpiScaler
	{
		private int deviceDpi = 96;

		private double deviceScale = 1.0;

		private double logicalScale = 1.0;
		private int logicalDpi = 96;
		
		/// <summary>
		/// Scale is DPI / 96, e.g. 144 gives 1.5.
		/// </summary>
		public void SetDpi(int logical, int device)
		{
			this.deviceDpi = device;
			this.deviceScale = (double)device / 96.0;
			logicalDpi = logical;
			logicalScale = (double)logical / 96.0;
		}
		
		public int ToLogicalPixels(int value)
		{
			// Divides by the logical scale, rounds, then applies the device scale: value 150 with
			// logical 144 and device 192 gives 100, then 200.
			int num = (int)(value / logicalScale + ((value > 0) ? 0.4995f : (-0.4995f)));
			return ToPhysicalPixels(num);
		}

		public Size ToLogicalSize(Size size)
		{
			return new Size(ToLogicalPixels(size.Width), ToLogicalPixels(size.Height));
		}

		public int ToPhysicalPixels(int value)
		{
			// Adding ±0.4995 before truncating rounds to nearest, but exact halves go toward zero:
			// 2.5 gives 2 and 2.6 gives 3.
			return (int)(deviceScale * value + ((value > 0) ? 0.4995f : (-0.4995f)));
		}

		public Thickness ScaleThickness(Thickness thickness)
		{
			return new Thickness(ToPhysicalPixels(thickness.Left), ToPhysicalPixels(thickness.Top), ToPhysicalPixels(thickness.Right), ToPhysicalPixels(thickness.Bottom));
		}

		public Size ToPhysicalSize(Size size)
		{
			return new Size(ToPhysicalPixels(size.Width), ToPhysicalPixels(size.Height));
		}
	}
}
