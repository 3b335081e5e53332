/*
 * Turns line, rectangle, ellipse and polygon requests into RenderPlans built by PathBuilder, then
 * replays their path operations as line and Bézier calls on the render engine. A current point
 * kept in _x and _y carries over between operations, so a figure must start with a Start operation
 * before lines or curves use that point. Reset clears PathBuilder's cache.
 */
using System.Collections.Generic;
using System.ComponentModel;
using C1.Chart;

namespace Rough.Net
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class SketchHelper
	{
		IRenderEngine3 _engine = null;
		PathBuilder _rc = new PathBuilder(null);
		public SketchHelper(IRenderEngine3 engine)
		{
			this._engine = engine;
		}

		public void Reset()
		{
			this._rc.ClearCache();
		}

		double _x;
		double _y;
		public void DrawLine(double x1, double y1, double x2, double y2)
		{
			RenderPlan draw2 = this._rc.Line(x1, y1, x2, y2);
			Draw(draw2);
		}

		public void DrawLines(double[] xs, double[] ys)
		{
			// xs and ys are paired by index, so ys must be at least as long as xs.
			List<_Point> points = new List<_Point>();
			for (int c = 0; c < xs.Length; c++)
			{
				points.Add(new _Point(xs[c], ys[c]));
			}
			RenderPlan draw2 = this._rc.LineArray(points.ToArray());
			Draw(draw2);
		}

		public void DrawRect(double x, double y, double w, double h)
		{
			RenderPlan draw2 = this._rc.Rectangle(x, y, w, h);
			Draw(draw2);
		}

		public void DrawEllipse(double x, double y, double w, double h)
		{
			// Width and height are passed doubled; w = 5 reaches Ellipse as 10.
			RenderPlan draw2 = this._rc.Ellipse(x, y, 2 * w, 2 * h);
			Draw(draw2);
		}

		public void DrawPolygon(double[] xs, double[] ys)
		{
			List<_Point> points = new List<_Point>();
			for (int c = 0; c < xs.Length; c++)
			{
				points.Add(new _Point(xs[c], ys[c]));
			}
			RenderPlan draw2 = this._rc.Polygon(points.ToArray());
			Draw(draw2);
		}


		void Draw(RenderPlan drawable)
		{
			List<PathFigure> opsets = drawable.Sets;
			Dictionary<string, string> options = drawable.Options;
			foreach (var opset in opsets)
			{
				// Only figures of type Up are drawn; Down and Both are passed over.
				switch (opset.OpsetType)
				{
					case ScrollDirection.Up:
						DrawPath(opset);
						break;
					case ScrollDirection.Down:
						break;
					case ScrollDirection.Both:
						break;
				}
			}
		}

		void DrawPath(PathFigure set)
		{
			foreach (var op in set.Ops)
			{
				double[] data = op.Data;
				switch (op.OpType)
				{
					// Sets the current point without drawing.
					case PlacementMode.Start:
						this._x = data[0]; this._y = data[1];
						break;
					case PlacementMode.Center:
						// Draws a Bézier from the current point through the two control points in
						// data[0..3] to the end point in data[4..5], which becomes the new current
						// point.
						this._engine.DrawBezier(this._x, this._y,
							data[0], data[1], data[2], data[3], data[4], data[5]);
						this._x = data[4];
						this._y = data[5];
						break;
					case PlacementMode.End:
						// Draws a straight segment to data[0..1] and advances the current point
						// there.
						this._engine.DrawLine(this._x, this._y, data[0], data[1]);
						this._x = data[0]; this._y = data[1];
						break;
				}
			}
		}
	}
}
