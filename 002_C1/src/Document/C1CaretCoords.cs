/*
 * Represents a caret as two end points that may come in either order. Left, Top, Right and Bottom
 * sort them with Min and Max, so bounds never have a negative size. Offset moves both points
 * together.
 */
using System;
using C1.Interop;

namespace C1.Document
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public struct C1CaretCoords
	{
		public static readonly C1CaretCoords Zero;

		public Point Min;
		public Point Max;

		public C1CaretCoords(Point min, Point max)
		{
			Min = min;
			Max = max;
		}

		public void Offset(double dx, double dy)
		{
			Min.X += dx;
			Min.Y += dy;
			Max.X += dx;
			Max.Y += dy;
		}

		public Rect GetBounds() => new Rect
		{
			X = Left,
			Y = Top,
			Width = Right - Left,
			Height = Bottom - Top
		};

		public double Left => Math.Min(Min.X, Max.X);
		public double Top => Math.Min(Min.Y, Max.Y);
		public double Right => Math.Max(Min.X, Max.X);
		public double Bottom => Math.Max(Min.Y, Max.Y);

		/// <summary>
		/// Unions the sorted bounds of both carets. For example, x spans of 2..5 and 4..9 give X 2
		/// and Width 7.
		/// </summary>
		public static Rect GetBounds(C1CaretCoords c1, C1CaretCoords c2)
		{
			double left = Math.Min(c1.Left, c2.Left);
			double top = Math.Min(c1.Top, c2.Top);
			double right = Math.Max(c1.Right, c2.Right);
			double bottom = Math.Max(c1.Bottom, c2.Bottom);
			return new Rect(left, top, right - left, bottom - top);
		}
	}
}
