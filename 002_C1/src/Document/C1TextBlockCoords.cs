/*
 * Holds a text block as four separate corners, so the block need not be axis-aligned. Its bounds
 * are the minimum and maximum over all four corners. The static GetBounds unions two blocks by
 * combining their two bounding rectangles.
 */
using System;
using System.ComponentModel;
using System.Linq;
using C1.Interop;

namespace C1.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public struct C1TextBlockCoords
	{
		public Point TL;
		public Point TR;
		public Point BR;
		public Point BL;

		public void Offset(double x, double y)
		{
			TL.X += x;
			TL.Y += y;
			TR.X += x;
			TR.Y += y;
			BR.X += x;
			BR.Y += y;
			BL.X += x;
			BL.Y += y;
		}

		public Rect GetBounds() => new Rect
		{
			X = Math.Min(Math.Min(Math.Min(TL.X, TR.X), BR.X), BL.X),
			Y = Math.Min(Math.Min(Math.Min(TL.Y, TR.Y), BR.Y), BL.Y),
			Width = Math.Max(Math.Max(Math.Max(TL.X, TR.X), BR.X), BL.X) - (Math.Min(Math.Min(Math.Min(TL.X, TR.X), BR.X), BL.X)),
			Height = Math.Max(Math.Max(Math.Max(TL.Y, TR.Y), BR.Y), BL.Y) - (Math.Min(Math.Min(Math.Min(TL.Y, TR.Y), BR.Y), BL.Y))
		};

		/// <summary>
		/// The caret before the block runs down its left edge, from TL to BL. The caret after it
		/// runs down its right edge, from TR to BR.
		/// </summary>
		public C1CaretCoords GetCaretBefore() => new C1CaretCoords(TL, BL);
		public C1CaretCoords GetCaretAfter() => new C1CaretCoords(TR, BR);

		public static Rect GetBounds(ref C1TextBlockCoords v1, ref C1TextBlockCoords v2)
		{
			Rect r1 = v1.GetBounds();
			Rect r2 = v2.GetBounds();
			return new Rect()
			{
				X = Math.Min(r1.X, r2.X),
				Y = Math.Min(r1.Y, r2.Y),
				Width = Math.Max(r1.Right, r2.Right) - Math.Min(r1.X, r2.X),
				Height = Math.Max(r1.Bottom, r2.Bottom) - Math.Min(r1.Y, r2.Y)
			};
		}
	}
}
