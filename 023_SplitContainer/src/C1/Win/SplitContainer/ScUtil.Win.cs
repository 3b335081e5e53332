/*
 * Static helpers for a split-container control. The type initializer measures the display DPI once
 * and stores both a numeric scale factor and a coarse DpiMode bucket, which other code uses to
 * scale pixel sizes and to pick image resources. Other helpers check whether a component has any
 * property worth serializing, test whether the mouse is over a control's window or over one
 * rendered element, build a unique site name within a container, and cut or recolor images stored
 * as strips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using C1.Framework;
using C1.Util.Win;

namespace C1.Win.SplitContainer
{
	internal static class ScUtil
	{
		//--------------------------------------------------------------------------- 
		#region static DPI helpers

		internal static readonly float ScaleFactor;
		internal static readonly DpiMode DpiMode;
		static Version _version = Assembly.GetExecutingAssembly().GetName().Version;

		/// <summary>
		/// Averages the horizontal and vertical display DPI relative to 96. Each threshold sits
		/// halfway between two buckets. For example, 120 by 120 DPI gives 240 / 192 = 1.25, which
		/// is at least 1.125 and below 1.375, so the mode is Dpi120.
		/// </summary>
		static ScUtil()
		{
			const int LOGPIXELSX = 88;
			const int LOGPIXELSY = 90;

			var hdc = Win32.CreateIC("DISPLAY", IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
			int dpix = Win32.GetDeviceCaps(hdc, LOGPIXELSX);
			int dpiy = Win32.GetDeviceCaps(hdc, LOGPIXELSY);
			// The information context is only needed for the two GetDeviceCaps reads, so it is
			// released right after them.
			Win32.DeleteDC(hdc);
			var sf = (dpix + dpiy) / (96F + 96F);

			if (sf < 1.125f)
			{
				DpiMode = DpiMode.Default;
			}
			else if (sf < 1.375f)
			{
				DpiMode = DpiMode.Dpi120;
			}
			else if (sf < 1.75f)
			{
				DpiMode = DpiMode.Dpi144;
			}
			else if (sf < 2.25f)
			{
				DpiMode = DpiMode.Dpi192;
			}
			else if (sf < 2.75f)
			{
				DpiMode = DpiMode.Dpi240;
			}
			else
			{
				DpiMode = DpiMode.HighDpi;
			}

			ScaleFactor = sf;
		}

		/// <summary>
		/// Scales by the display factor measured in the type initializer.
		/// </summary>
		internal static int Scale(int n)
		{
			return Scale(n, ScaleFactor);
		}

		/// <summary>
		/// The cast truncates toward zero, so the offset is added or subtracted by sign to round
		/// the magnitude. With k = 1.25, n = 3 gives 4.249, so 4, and n = -3 gives -4. An exact
		/// half rounds down in magnitude: n = 2 gives 2.999, so 2.
		/// </summary>
		internal static int Scale(int n, float k)
		{
			if (n >= 0)
				n = (int)(k * n + 0.499f);
			else
				n = (int)(k * n - 0.499f);
			return n;
		}
		#endregion static DPI helpers

		//--------------------------------------------------------------------------- 
		#region static serialization helpers

		internal static bool ShouldSerializeObject(object obj)
		{
			// Returns true at the first visible property that reports a non-default value. If
			// there are no properties, or all are hidden or at their defaults, it returns false.
			PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(obj);
			foreach (PropertyDescriptor pd in coll)
			{
				if (pd.SerializationVisibility == DesignerSerializationVisibility.Hidden)
					continue;

				if (pd.ShouldSerializeValue(obj))
					return true;
			}

			return false;
		} 
		#endregion static serialization helpers

		//--------------------------------------------------------------------------------
		#region static focus/hover helpers

		internal static bool IsMouseInWindow(IntPtr controlHandle)
		{
			// get the window under the mouse position
			IntPtr hwnd = Win32.WindowFromPoint(new Win32.POINT(Control.MousePosition));

			// now find out if the window under the mouse is our window or a descendant of our window
			while (hwnd != IntPtr.Zero && hwnd != controlHandle)
				hwnd = Win32.GetParent(hwnd);

			// The loop climbs parents until it reaches the control or runs out of windows. A
			// non-zero result therefore means the hovered window is the control itself or one of
			// its descendants.
			return (hwnd != IntPtr.Zero);
		}

		/// <summary>
		/// An element counts as hot only when its host is a live XView, the element is visible and
		/// enabled, the mouse is over the view's window, and the owning form is visible or absent.
		/// Then the cursor must lie inside the element's bounds shrunk by its margins.
		/// </summary>
		internal static bool IsElementHot(Element e)
		{
			bool hot = false;
			XView view = e.HostControl as XView;
			if (view != null && !view.IsDisposed
				&& e.IsVisible && e.IsEnabled
				&& IsMouseInWindow(view.Handle))
			{
				Form f = view.FindForm();
				if (f == null || f.Visible)
				{
					Point p = Cursor.Position;
					p = view.PointToClient(p);

					Rectangle r = view.GetBounds(e);
					r = e.RenderStyle.MarginsRtl.Deflate(r);
					hot = r.Contains(p);
				}
			}

			return hot;
		}
		#endregion static focus/hover helpers

		//--------------------------------------------------------------------------------
		#region component utilities

		internal static string CreateUniqueName(IContainer container, string proposedName)
		{
			// Builds a clean identifier first. Whitespace is dropped, the first kept character
			// must be a letter or underscore, and later ones may be letters, digits or
			// underscores. Any other character ends the scan. For example, "My Panel!" becomes
			// "MyPanel", and "2ab" yields null.
			if (string.IsNullOrEmpty(proposedName))
				return null;

			var typeName = new System.Text.StringBuilder(proposedName.Length);
			for (var pos = 0; pos < proposedName.Length; pos++)
			{
				char c = proposedName[pos];
				if (typeName.Length > 0)
				{
					if (char.IsLetterOrDigit(c) || c == '_')
					{
						typeName.Append(c);
					}
					else if (!char.IsWhiteSpace(c))
					{
						break;
					}
				}
				else if (char.IsLetter(c) || c == '_')
				{
					typeName.Append(c);
				}
				else if (!char.IsWhiteSpace(c))
				{
					break;
				}
			}

			if (typeName.Length == 0)
				return null;
			proposedName = typeName.ToString();

			// Each collision appends the next counter value to the cleaned name and restarts the
			// scan. Site names are compared without regard to case. If "panel" and "Panel1" exist,
			// the result is "panel2".
			string str = proposedName;
			int num = 0;
			bool flag2;
			do
			{
				flag2 = false;
				foreach (IComponent component in container.Components)
				{
					if (string.Compare(component.Site.Name, str, StringComparison.OrdinalIgnoreCase) == 0)
					{
						num++;
						str = proposedName + num.ToString();
						flag2 = true;
						break;
					}
				}
			} while (flag2);

			return str;
		}

		#endregion component utilities

		//--------------------------------------------------------------------------------
		#region image helpers

		internal static Image ExtractImageV(Image batchImage, int index, int count)
		{
			// Splits a vertically stacked strip into count equal rows, returning null when there
			// is no image or index is not below count. Height 48 with count 3 gives 16-pixel rows,
			// and index 2 copies rows 32 to 47. Integer division drops any leftover rows.
			Bitmap bitmap = null;
			if (batchImage != null  && index < count)
			{
				int h = batchImage.Height / count, w = batchImage.Width;
				bitmap = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
				System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);
				g.DrawImage(batchImage, new Rectangle(0, 0, w, h), 0, index * h, w, h, GraphicsUnit.Pixel, null, null, IntPtr.Zero);
				g.Dispose();
			}
			return bitmap;
		}

		/// <summary>
		/// Same as ExtractImageV, but the frames lie side by side, so the width is divided and the
		/// source x offset is index * w.
		/// </summary>
		internal static Image ExtractImageH(Image batchImage, int index, int count)
		{
			Bitmap bitmap = null;
			if (batchImage != null && index < count)
			{
				int h = batchImage.Height, w = batchImage.Width / count;
				bitmap = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
				System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);
				g.DrawImage(batchImage, new Rectangle(0, 0, w, h), index * w, 0, w, h, GraphicsUnit.Pixel, null, null, IntPtr.Zero);
				g.Dispose();
			}
			return bitmap;
		}

		/// <summary>
		/// Works on a new bitmap copied from the source, treating each pixel as one 32-bit ARGB
		/// int. Only exactly opaque pure red and pure blue pixels are swapped, so anti-aliased
		/// edges keep their colors.
		/// </summary>
		internal static Image Replace2Colors(Image sourceImage, Color colorRed, Color colorBlue)
		{
			int red = System.Drawing.Color.Red.ToArgb(), blue = System.Drawing.Color.Blue.ToArgb();
			int newRed = colorRed.ToArgb(), newBlue = colorBlue.ToArgb();
			System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(sourceImage);
			int w = bmp.Width, h = bmp.Height;
			System.Drawing.Imaging.BitmapData bmpData = bmp.LockBits(new System.Drawing.Rectangle(0, 0, w, h), System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
			// gets the location of the source data in memory
			IntPtr srcPt = bmpData.Scan0;
			int len = w * h;
			int[] pixels = new int[len];
			// copies from the source data in memory to the pixel array
			System.Runtime.InteropServices.Marshal.Copy(srcPt, pixels, 0, len);
			// replaces solid red and solid blue pixels with the given colors
			for (int i = 0; i < len; i++)
			{
				int color = pixels[i];
				if (color == red)
				{
					pixels[i] = newRed;
				}
				else if (color == blue)
				{
					pixels[i] = newBlue;
				}
			}
			// copies the pixel array to the source data in memory
			System.Runtime.InteropServices.Marshal.Copy(pixels, 0, srcPt, len);
			// Unlocking writes the modified buffer back into the bitmap before it is returned.
			bmp.UnlockBits(bmpData);
			return bmp;
		}
		#endregion image helpers
	}
}
