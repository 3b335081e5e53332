/*
 * Adapts an IRendering object to the chart's IRenderEngine and IRenderEngine2 interfaces by
 * forwarding each explicitly implemented call to the wrapped engine. Most calls pass straight
 * through; the rest reshape arguments, such as duplicating radii, unpacking points and rectangles
 * into coordinates, or turning measured tuples into sizes. Clipping and rotated text rely on the
 * wrapped engine's push and pop stack, so pushes and pops must stay balanced.
 */
using System;
using C1.Chart;
using C1.Util;

internal class RenderEngineAdapter : IRenderEngine2, IRenderEngine
{
	IRendering m_renderingEngine;

	public RenderEngineAdapter(IRendering renderingEngine)
	{
		if (renderingEngine == null)
		{
			throw new ArgumentNullException("engine");
		}
		m_renderingEngine = renderingEngine;
	}

	void IRenderEngine2.DrawDonutSegment(double x, double y, double innerRadius, double outerRadius, double startAngle, double endAngle)
	{
		// Each radius is passed twice, filling both paired radius arguments of the wrapped call
		// with the same value; the pie segment below does the same with its single radius.
		m_renderingEngine.DrawDonutSegment(x, y, innerRadius, innerRadius, outerRadius, outerRadius, startAngle, endAngle);
	}

	void IRenderEngine.DrawEllipse(double x, double y, double width, double height)
	{
		m_renderingEngine.DrawEllipse(x, y, width, height);
	}

	void IRenderEngine.DrawImage(object image, double x, double y, double width, double height)
	{
		m_renderingEngine.DrawImage(image, x, y, width, height);
	}

	void IRenderEngine.DrawLine(double x1, double y1, double x2, double y2)
	{
		m_renderingEngine.DrawLine(x1, y1, x2, y2);
	}

	void IRenderEngine.DrawLines(double[] x, double[] y)
	{
		m_renderingEngine.DrawLines(x, y);
	}

	void IRenderEngine2.DrawPieSegment(double x, double y, double radius, double startAngle, double endAngle)
	{
		m_renderingEngine.DrawPieSegment(x, y, radius, radius, startAngle, endAngle);
	}

	void IRenderEngine.DrawPolygon(double[] x, double[] y)
	{
		m_renderingEngine.DrawPolygon(x, y);
	}

	void IRenderEngine.DrawRect(double x, double y, double width, double height)
	{
		m_renderingEngine.DrawRect(x, y, width, height);
	}

	void IRenderEngine.DrawString(string text, _Point position)
	{
		m_renderingEngine.DrawString(text, position.X, position.Y);
	}

	void IRenderEngine.DrawString(string text, _Rect layoutRect, TextWrapping wrapping)
	{
		const byte vtrans = 0,
				htrans = 0;

		m_renderingEngine.DrawString(text, layoutRect.Left, layoutRect.Top, layoutRect.Width, layoutRect.Height, vtrans, htrans);
	}

	void IRenderEngine.DrawStringRotated(string text, _Point position, _Point rotationCenter, double angle)
	{
		// Measures at width 0, then pushes a rotation by the negated angle about rotationCenter,
		// draws one text height above position.Y and pops, so the transform applies only to this
		// string.
		double height = m_renderingEngine.MeasureString(text, 0).Item2;
		var T = MathUtils.CreateRotationMatrix(-angle, rotationCenter);
		m_renderingEngine.PushTransformMatrix(T.Item1, T.Item2, T.Item3, T.Item4, T.Item5, T.Item6);
		m_renderingEngine.DrawString(text, position.X, position.Y - height);
		m_renderingEngine.PopTransform();
	}

	_Size IRenderEngine.MeasureString(string text)
	{
		var chs = m_renderingEngine.MeasureString(text, 0);
		return new _Size(chs.Item1, chs.Item2);
	}

	_Size IRenderEngine.MeasureString(string text, _Size availableSize)
	{
		var chs = m_renderingEngine.MeasureString(text, availableSize.Width);
		return new _Size(chs.Item1, chs.Item2);
	}

	void IRenderEngine.SetClipRect(_Rect? rect)
	{
		// A rectangle pushes a new clip and null pops the most recent one, so callers must pair
		// each set with a later null to keep the clip stack balanced.
		if (rect.HasValue)
		{
			m_renderingEngine.PushClipRect(rect.Value.Left, rect.Value.Top, rect.Value.Width, rect.Value.Height);
		}
		else
		{
			m_renderingEngine.PopClip();
		}
	}

	void IRenderEngine.SetFill(object fillObj)
	{
		m_renderingEngine.SetFill(fillObj);
	}

	void IRenderEngine.SetFont(object obj)
	{
		// An IFont is unpacked into its name and size; any other object, including null, goes to
		// the wrapped engine unchanged.
		var font = obj as IFont;
		if (font != null)
		{
			m_renderingEngine.SetFont(font.FontName, font.FontSize, 0);
		}
		else
		{
			m_renderingEngine.SetFont(obj);
		}
	}

	object IRenderEngine.SetOpacity(object obj, double opacity)
	{
		return obj;
	}

	void IRenderEngine.SetStroke(object strokeObj)
	{
		m_renderingEngine.SetStroke(strokeObj);
	}

	void IRenderEngine.SetStrokePattern(double[] strokePattern)
	{
		m_renderingEngine.SetStrokePattern(strokePattern);
	}

	void IRenderEngine.SetStrokeThickness(double thickness)
	{
		m_renderingEngine.SetStrokeThickness(thickness);
	}
}
