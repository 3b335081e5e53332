/*
 * Pens that draw on a device context by selecting their native handle, issuing the drawing call
 * and putting the previously selected object back. The abstract Pen supplies these steps as
 * virtual methods that Graphics calls. SolidPen creates a geometric solid pen handle from colour,
 * width, cap and join, and builds a new one whenever any of these changes.
 */
using System;
using System.Drawing;
using C1.Framework.Drawing.Gdi.DeviceContexts;

namespace C1.Framework.Drawing.Gdi
{
	public abstract class Pen : GdiObject
	{
		internal virtual void PaintLine(DeviceContext deviceContext, global::System.Drawing.Point startPoint, global::System.Drawing.Point endPoint)
		{
			IntPtr previousWin32Object = deviceContext.SelectObject(this.Handle);
			deviceContext.DrawLine(startPoint, endPoint);
			deviceContext.SelectObject(previousWin32Object);
		}

		/// <summary>
		/// Forwards to the poly-Bézier path with exactly four points: start, two control points,
		/// end.
		/// </summary>
		internal virtual void PaintBezier(DeviceContext deviceContext, global::System.Drawing.Point startPoint, global::System.Drawing.Point controlPoint1, global::System.Drawing.Point controlPoint2, global::System.Drawing.Point endPoint)
		{
			PaintPolyBezier(deviceContext, new global::System.Drawing.Point[] { startPoint, controlPoint1, controlPoint2, endPoint });
		}

		/// <summary>
		/// A hollow brush is selected with the pen so only the outline is drawn; it is deselected
		/// before being disposed, since a GDI object should not be deleted while still selected
		/// into a context.
		/// </summary>
		internal virtual void PaintRectangle(DeviceContext deviceContext, global::System.Drawing.Rectangle rectangle)
		{
			IntPtr previousWin32Object = deviceContext.SelectObject(this.Handle);
			using(Brush hollowBrush = new HollowBrush())
			{
				IntPtr win32Object = deviceContext.SelectObject(hollowBrush.Handle);
				deviceContext.PaintRectangle(rectangle);
				deviceContext.SelectObject(win32Object);
			}
			deviceContext.SelectObject(previousWin32Object);
		}

		internal virtual void PaintEllipse(DeviceContext deviceContext, global::System.Drawing.Rectangle rectangle)
		{
			IntPtr previousWin32Object = deviceContext.SelectObject(this.Handle);
			using(Brush hollowBrush = new HollowBrush())
			{
				IntPtr win32Object = deviceContext.SelectObject(hollowBrush.Handle);
				deviceContext.PaintEllipse(rectangle);
				deviceContext.SelectObject(win32Object);
			}
			deviceContext.SelectObject(previousWin32Object);
		}

		internal virtual void PaintArc(DeviceContext deviceContext, global::System.Drawing.Rectangle rectangle, float startAngle, float sweepAngle)
		{
			IntPtr previousWin32Object = deviceContext.SelectObject(this.Handle);
			// The centre is taken with integer halves, and the radius passed is half the larger of the
			// width and height.
			global::System.Drawing.Point arcOrigin = new global::System.Drawing.Point(rectangle.Left + rectangle.Width / 2, rectangle.Top + rectangle.Height / 2);
			// A 100x60 rectangle at (0,0) gives centre (50,30) and radius 50, so the arc extends
			// past the shorter sides.
			uint xAxisRadius = (uint)((rectangle.Width > rectangle.Height ? rectangle.Width : rectangle.Height) / 2);
			deviceContext.DrawArc(arcOrigin, xAxisRadius, startAngle, sweepAngle);
			deviceContext.SelectObject(previousWin32Object);
		}

		internal virtual void PaintPolyLine(DeviceContext deviceContext, global::System.Drawing.Point[] points)
		{
			IntPtr previousWin32Object = deviceContext.SelectObject(this.Handle);
			deviceContext.DrawPolyLine(points);
			deviceContext.SelectObject(previousWin32Object);
		}

		internal virtual void PaintPolyBezier(DeviceContext deviceContext, global::System.Drawing.Point[] points)
		{
			IntPtr previousWin32Object = deviceContext.SelectObject(this.Handle);
			deviceContext.DrawPolyBezier(points);
			deviceContext.SelectObject(previousWin32Object);
		}
	}


	public sealed class SolidPen : Pen
	{
		/// <summary>
		/// Defaults are black, width 0, flat caps and bevel joins.
		/// </summary>
		public SolidPen()
			: this(global::System.Drawing.Color.Black, 0, DashCap.Flat, LineJoin.Bevel)
		{
		}

		public SolidPen(global::System.Drawing.Color color)
			: this(color, 0, DashCap.Flat, LineJoin.Bevel)
		{
		}

		public SolidPen(global::System.Drawing.Color color, int width)
			: this(color, width, DashCap.Flat, LineJoin.Bevel)
		{
		}

		public SolidPen(global::System.Drawing.Color color, int width, DashCap cap, LineJoin join)
		{
			_color = color;
			_width = width;
			_cap = cap;
			_join = join;
			// The constructor and every setter that changes a value build a fresh native handle
			// and assign it through Handle.
			Handle = CreatePenHandle();
		}


		public global::System.Drawing.Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				if(_color != value)
				{
					_color = value;
					Handle = CreatePenHandle();
				}
			}
		}

		public int Width
		{
			get
			{
				return _width;
			}
			set
			{
				if(_width != value)
				{
					_width = value;
					Handle = CreatePenHandle();
				}
			}
		}

		public DashCap Cap
		{
			get
			{
				return _cap;
			}
			set
			{
				// Cap must lie between Flat and Square, and Join between Bevel and Round, or
				// ArgumentException is thrown; assigning an unchanged value keeps the current
				// handle.
				if(!EnumHelper.IsValid((int)value, (int)DashCap.Flat, (int)DashCap.Square))
					throw new ArgumentException();
				if(_cap != value)
				{
					_cap = value;
					Handle = CreatePenHandle();
				}
			}
		}

		public LineJoin Join
		{
			get
			{
				return _join;
			}
			set
			{
				if(!EnumHelper.IsValid((int)value, (int)LineJoin.Bevel, (int)LineJoin.Round))
					throw new ArgumentException();
				if(_join != value)
				{
					_join = value;
					Handle = CreatePenHandle();
				}
			}
		}

		private IntPtr CreatePenHandle()
		{
			IntPtr penHandle;
			// Flat caps with bevel joins use one precombined style; any other pairing assembles
			// the style from separate cap and join bits, where Flat or Bevel keep the initial
			// values of penCap and penJoin.
			if(Cap == DashCap.Flat && Join == LineJoin.Bevel)
			{
				LogBrush logBrush = new LogBrush();
				logBrush.lbColor = global::System.Drawing.ColorTranslator.ToWin32(Color);
				penHandle = GdiNative.ExtCreatePen(0x00011200 /*PS_GEOMETRIC | PS_ENDCAP_FLAT | PS_JOIN_BEVEL*/, Width, ref logBrush, 0, null);
			}
			else
			{
				int penCap = 0x0200;
				switch(Cap)
				{
					case DashCap.Round:
						penCap = 0x0000;
						break;
					case DashCap.Square:
						penCap = 0x0100;
						break;
				}
				int penJoin = 0x1000;
				switch(Join)
				{
					case LineJoin.Miter:
						penJoin = 0x2000;
						break;
					case LineJoin.Round:
						penJoin = 0x0000;
						break;
				}
				LogBrush logBrush = new LogBrush();
				logBrush.lbColor = global::System.Drawing.ColorTranslator.ToWin32(Color);
				penHandle = GdiNative.ExtCreatePen(0x00010000 /*PS_GEOMETRIC*/ | penCap | penJoin | 0x00000000 /*PS_SOLID*/, Width,
					ref logBrush, 0, null);
			}
			// A zero handle from ExtCreatePen throws SystemErrorException instead of returning an
			// unusable pen.
			if(penHandle == IntPtr.Zero)
				throw new SystemErrorException();
			return penHandle;
		}

		/// <summary>
		/// The clone gets its own native handle rather than sharing this pen's.
		/// </summary>
		public override object Clone()
		{
			return new SolidPen(Color, Width, Cap, Join);
		}

		#region Private Members

		private global::System.Drawing.Color _color;
		private int _width;
		private DashCap _cap;
		private LineJoin _join;

		#endregion
	}
}
