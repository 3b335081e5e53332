/*
 * Decides whether a point hits an annotation by choosing a geometric test from the annotation's
 * interface type. IEllipse uses the ellipse equation, ICircle a radius check, IPolygon and IText
 * polygon containment plus edge proximity, ILine a band around the line, and any other type an
 * enlarged rectangle. The caller fills Annotation, Bounds and Points before calling HitTest. The
 * integer tolerance widens each shape by that many units so near misses still count.
 */
using System;
using System.Linq;
using C1.Chart;
using C1.Chart.Annotation;

internal class AnnotationHitTester
{
	/// <summary>
	/// Its interface type, tested in a fixed order, picks the hit-test branch.
	/// </summary>
	public IAnnotationBase Annotation;

	/// <summary>
	/// Its center is the ellipse and circle center, and it is the fallback hit region.
	/// </summary>
	public _Rect Bounds;

	/// <summary>
	/// For polygons and text these are vertices; for ILine exactly three entries are expected: two
	/// end points, then a third whose X is the line width and Y an offset.
	/// </summary>
	public _Point[] Points;

	public bool HitTest(_Point point, int tolerance)
	{
		if (this.Annotation is IEllipse)
		{
			// Ellipse inequality (dx/a)^2 + (dy/b)^2 <= 1 with both semi-axes grown by tolerance;
			// with Width 20 and tolerance 2, a = 12, so a point 12 units right of center is still
			// a hit.
			return Math.Pow(point.X - this.Bounds.Left - this.Bounds.Width / 2.0, 2.0) / Math.Pow((this.Annotation as IEllipse).Width / 2.0 + (double)tolerance, 2.0) + Math.Pow(point.Y - this.Bounds.Top - this.Bounds.Height / 2.0, 2.0) / Math.Pow((this.Annotation as IEllipse).Height / 2.0 + (double)tolerance, 2.0) <= 1.0;
		}
		if (this.Annotation is ICircle)
		{
			// Squared distance is compared with the squared radius plus tolerance, which avoids a
			// square root.
			return Math.Pow(point.X - this.Bounds.Left - this.Bounds.Width / 2.0, 2.0) + Math.Pow(point.Y - this.Bounds.Top - this.Bounds.Width / 2.0, 2.0) <= Math.Pow((this.Annotation as ICircle).Radius + (double)tolerance, 2.0);
		}
		if (this.Annotation is IPolygon || this.Annotation is IText)
		{
			// With fewer than three vertices there is no polygon, so the bounds rectangle is
			// tested instead.
			if (this.Points != null && this.Points.Count() > 2)
			{
				// Interior points hit without tolerance; the edge loop below then catches points
				// just outside.
				if (IsInsidePolygon(this.Points, point, tolerance))
				{
					return true;
				}
				int count = this.Points.Length;
				for (int i = 0; i <= count - 1; i++)
				{
					_Point start = this.Points[i];
					// The last vertex pairs with the first so the closing edge is tested too.
					_Point end = ((i < count - 1) ? this.Points[i + 1] : this.Points[0]);
					if (IsNearSegment(start, end, point, tolerance))
					{
						return true;
					}
				}
				return false;
			}
			return IsInsideBounds(point, tolerance);
		}
		if (this.Annotation is ILine)
		{
			// Any other Points layout skips the checks and ends at return false.
			if (this.Points != null && this.Points.Length == 3)
			{
				double width = this.Points[2].X;
				double offset = this.Points[2].Y;
				// Horizontal line: the bounds with their height reduced by the offset.
				if (this.Points[0].Y == this.Points[1].Y)
				{
					_Rect rect = new _Rect(this.Bounds.Left, this.Bounds.Top, this.Bounds.Width, this.Bounds.Height)
					{
						Height = this.Bounds.Height - offset
					};
					return rect.Contains(point.X, point.Y);
				}
				// Vertical line: the bounds' left edge moves right by the offset and the width
				// shrinks by the same amount.
				if (this.Points[0].X == this.Points[1].X)
				{
					_Rect rect2 = new _Rect(this.Bounds.Left, this.Bounds.Top, this.Bounds.Width, this.Bounds.Height);
					rect2.Left += offset;
					rect2.Width -= offset;
					return rect2.Contains(point.X, point.Y);
				}
				// Two-point form: numerator / denominator is the line's Y at point.X.
				double numerator = (0.0 - point.X) * (this.Points[0].Y - this.Points[1].Y) - (this.Points[0].X * this.Points[1].Y - this.Points[1].X * this.Points[0].Y);
				double denominator = this.Points[1].X - this.Points[0].X;
				// The band extends tolerance plus half the width on each side, and the lower limit
				// is lowered by the offset as well.
				if (numerator / denominator - ((double)tolerance + width / 2.0 + offset) < point.Y && point.Y < numerator / denominator + ((double)tolerance + width / 2.0))
				{
					return true;
				}
			}
		}
		else
		{
			return IsInsideBounds(point, tolerance);
		}
		return false;
	}

	/// <summary>
	/// Slope-intercept test; a vertical segment is tested separately by its X distance and Y
	/// range.
	/// </summary>
	private bool IsNearSegment(_Point start, _Point end, _Point point, int tolerance)
	{
		// Swapped so that start.X <= end.X for the X-range check below.
		if (start.X > end.X)
		{
			_Point temp = end;
			end = start;
			start = temp;
		}
		if (start.X == end.X)
		{
			return Math.Abs(point.X - start.X) < (double)tolerance && point.Y >= Math.Min(start.Y, end.Y) && point.Y <= Math.Max(start.Y, end.Y);
		}
		double slope = (start.Y - end.Y) / (start.X - end.X);
		double intercept = start.Y - slope * start.X;
		// The band is measured vertically, not perpendicular to the segment, and only covers X
		// between the end points.
		return (slope * point.X + intercept - (double)tolerance < point.Y && point.Y < slope * point.X + intercept + (double)tolerance) & (point.X >= start.X && point.X <= end.X);
	}

	public bool IsInsideBounds(_Point point, int tolerance)
	{
		// The bounds grow by tolerance on every side, and the edges count as inside.
		return this.Bounds.Left - (double)tolerance <= point.X && this.Bounds.Left + this.Bounds.Width + (double)tolerance >= point.X && this.Bounds.Top - (double)tolerance <= point.Y && this.Bounds.Top + this.Bounds.Height + (double)tolerance >= point.Y;
	}

	/// <summary>
	/// Even-odd ray casting: each edge crossing the point's Y level to the left of the point flips
	/// the result, and the half-open Y test counts a shared vertex once.
	/// </summary>
	private static bool IsInsidePolygon(_Point[] polygon, _Point point, int tolerance = 0)
	{
		bool result = false;
		int count = polygon.Length;
		// Starting previous at the last vertex makes the first edge the closing edge.
		int previous = count - 1;
		for (int i = 0; i < count; i++)
		{
			if (((polygon[i].Y < point.Y && polygon[previous].Y >= point.Y) || (polygon[previous].Y < point.Y && polygon[i].Y >= point.Y)) && polygon[i].X + (point.Y - polygon[i].Y) / (polygon[previous].Y - polygon[i].Y) * (polygon[previous].X - polygon[i].X) < point.X)
			{
				result = !result;
			}
			previous = i;
		}
		return result;
	}
}
