#region Imports

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using C1.Framework.Mathematics;
using C1.Framework.Drawing.Gdi.DeviceContexts;

#endregion Imports

namespace C1.Framework.Drawing.Gdi
{
	/// <summary>
	/// Encapsulates a GDI region.
	/// </summary>
	public sealed class Region : GdiObject
	{

		#region Fields

		/// <summary>
		/// GetRgnBox returns this value when the region has no area; GetBounds maps it to
		/// Rectangle.Empty.
		/// </summary>
		private const int NullRegion = 1;

		/// <summary>
		/// Modes passed to CombineRgn. CombineCopy copies the second source only; the combine
		/// helpers return early on it without calling CombineRgn.
		/// </summary>
		private const int CombineAnd = 1;
		private const int CombineOr = 2;
		private const int CombineXor = 3;
		private const int CombineDiff = 4;
		private const int CombineCopy = 5;

		/// <summary>
		/// Pending transform. When set and not the identity, the next read of Handle rebuilds the
		/// region through the inverse of this matrix. Any assignment to Handle clears it.
		/// </summary>
		private TransformMatrix transform;

		#endregion Fields

		#region Ctors
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public Region() : this(Rectangle.Empty)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="rectangle">The rectangle.</param>
		public Region(Rectangle rectangle)
		{
			// Rectangle.Empty gives a zero-area rectangle region, so the parameterless constructor
			// starts out empty.
			IntPtr hRegion = CreateRegionHandle(rectangle);

			if (hRegion == IntPtr.Zero)
				throw new SystemErrorException();

			Handle = hRegion;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="data">The <see cref="RegionData"/>.</param>
		public Region(RegionData data)
		{
			if (data == null)
				throw new ArgumentNullException();

			// The byte array is pinned so that its address stays valid while ExtCreateRegion reads
			// it. The pin is released right after the call, before the handle check, so a failure
			// does not leave it pinned.
			GCHandle pinnedObject = GCHandle.Alloc(data.Data, GCHandleType.Pinned);
			IntPtr pBuffer = pinnedObject.AddrOfPinnedObject();
			// A null transform pointer makes the region data be used as given, with no transform.
			IntPtr hRegion = GdiNative.ExtCreateRegion(IntPtr.Zero, data.Data.Length, pBuffer);

			pinnedObject.Free();

			if (hRegion == IntPtr.Zero)
				throw new SystemErrorException();

			Handle = hRegion;
		}

		/// <summary>
		/// Takes ownership of a handle that callers have already created; it is not checked for
		/// zero here.
		/// </summary>
		internal Region(IntPtr hRegion)
		{
			Handle = hRegion;
		}
	
		#endregion Ctors

		#region Private & Internal & Protected

		internal TransformMatrix Transform
		{
			get
			{
				return transform;
			}
			set
			{
				transform = value;
			}
		}

		/// <summary>
		/// Reads the stored handle directly and skips the pending transform that the overridden
		/// Handle getter would apply.
		/// </summary>
		internal IntPtr BaseHandle
		{
			get
			{
				return base.Handle;
			}
		}
	
		private IntPtr CreateRegionHandle(Rectangle rectangle)
		{
			IntPtr hRegion = GdiNative.CreateRectRgn(
				rectangle.Left, rectangle.Top, rectangle.Right, rectangle.Bottom);

			if(hRegion == IntPtr.Zero)
				throw new SystemErrorException();

			return hRegion;
		}

		/// <summary>
		/// The temporary rectangle region is deleted in the finally block even if the combine
		/// throws, so no GDI handle is left behind.
		/// </summary>
		private void CombineRectangle(Rectangle rectangle, int mode)
		{
			if (mode == CombineCopy)
				return;

			IntPtr hRegion = CreateRegionHandle(rectangle);
			try
			{
				CombineHandle(hRegion, mode);
			}
			finally
			{
				if (hRegion != IntPtr.Zero)
					GdiNative.DeleteObject(hRegion);
			}
		}

		/// <summary>
		/// Combines in place, with this region as both destination and first source. CombineRgn
		/// returns 0 on error, which becomes an exception.
		/// </summary>
		private void CombineHandle(IntPtr hRegion, int mode)
		{
			if (mode == CombineCopy)
				return;

			// This is the object-equality overload, not the region-shape overload, so it compares
			// this instance with a boxed IntPtr. Reading Handle here can also apply a pending
			// transform first.
			if (!Equals((object)hRegion) && GdiNative.CombineRgn(Handle, Handle, hRegion, mode) == 0)
				throw new SystemErrorException();
		}

		#endregion Private & Internal & Protected

		#region Public & Overriden

		/// <summary>
		/// Gets the data that describes this <see cref="Region"/>.
		/// </summary>
		/// <returns>The <see cref="RegionData"/>.</returns>
		public RegionData GetData()
		{
			// The first call with a null buffer returns the required size. The second call must
			// fill exactly that many bytes, and a mismatch is reported as out of memory.
			int size = GdiNative.GetRegionData(Handle, 0, null);
			byte[] buffer = new byte[size];

			if (size != GdiNative.GetRegionData(Handle, size, buffer))
				throw new OutOfMemoryException();

			return new RegionData(buffer);
		}

		/// <summary>
		/// Gets the bounding rectangle of this <see cref="Region"/>.
		/// </summary>
		/// <returns>The bounding <see cref="Rectangle"/>.</returns>
		public Rectangle GetBounds()
		{
			NativeRect rect = new NativeRect();

			// For an empty region, GetRgnBox reports NullRegion and the box coordinates are
			// ignored.
			if (NullRegion == GdiNative.GetRgnBox(Handle, ref rect))
				return Rectangle.Empty;

			return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
		}

		/// <summary>
		/// Complements this <see cref="Region"/> with the specified rectangle.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		public void Complement(Rectangle rectangle)
		{
			// The rectangle minus this region equals their exclusive OR intersected with the
			// rectangle.
			CombineRectangle(rectangle, CombineXor);
			CombineRectangle(rectangle, CombineAnd);
		}

		/// <summary>
		/// Complements this <see cref="Region"/> with the specified region.
		/// </summary>
		/// <param name="region">The <see cref="Region"/>.</param>
		public void Complement(Region region)
		{
			// The other region minus this one equals their exclusive OR intersected with the
			// other region.
			CombineHandle(region.Handle, CombineXor);
			CombineHandle(region.Handle, CombineAnd);
		}

		/// <summary>
		/// Updates this <see cref="Region"/> to the intersection of itself with the specified rectangle.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		public void Intersect(Rectangle rectangle)
		{
			CombineRectangle(rectangle, CombineAnd);
		}

		/// <summary>
		/// Updates this <see cref="Region"/> to the intersection of itself with the specified region.
		/// </summary>
		/// <param name="region">The <see cref="Region"/>.</param>
		public void Intersect(Region region)
		{
			CombineHandle(region.Handle, CombineAnd);
		}

		/// <summary>
		/// Excludes the specified rectangle from this <see cref="Region"/>.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		public void Exclude(Rectangle rectangle)
		{
			CombineRectangle(rectangle, CombineDiff);
		}

		/// <summary>
		/// Excludes the specified region from this <see cref="Region"/>.
		/// </summary>
		/// <param name="region">The <see cref="Region"/>.</param>
		public void Exclude(Region region)
		{
			CombineHandle(region.Handle, CombineDiff);
		}

		/// <summary>
		/// Updates this <see cref="Region"/> to the union of itself with the specified rectangle.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		public void Union(Rectangle rectangle)
		{
			CombineRectangle(rectangle, CombineOr);
		}

		/// <summary>
		/// Updates this <see cref="Region"/> to the union of itself with the specified region.
		/// </summary>
		/// <param name="region">The <see cref="Region"/>.</param>
		public void Union(Region region)
		{
			CombineHandle(region.Handle, CombineOr);
		}

		/// <summary>
		/// Updates this <see cref="Region"/> to the exclusive OR of itself with the specified rectangle.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		public void Xor(Rectangle rectangle)
		{
			CombineRectangle(rectangle, CombineXor);
		}

		/// <summary>
		/// Updates this <see cref="Region"/> to the exclusive OR of itself with the specified region.
		/// </summary>
		/// <param name="region">The <see cref="Region"/>.</param>
		public void Xor(Region region)
		{
			CombineHandle(region.Handle, CombineXor);
		}

		/// <summary>
		/// Tests whether the specified point is contained within this <see cref="Region"/>.
		/// </summary>
		/// <param name="point">The <see cref="Point"/>.</param>
		/// <returns>True if the point is contained in the region.</returns>
		public bool IsVisible(Point point)
		{
			return GdiNative.PtInRegion(Handle, point.X, point.Y);
		}

		/// <summary>
		/// Tests whether any portion of the specified rectangle is contained within this <see cref="Region"/>.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		/// <returns>True if any portion of the rectangle is contained in the region.</returns>
		public bool IsVisible(Rectangle rectangle)
		{
			NativeRect rect = new NativeRect(rectangle);
			return GdiNative.RectInRegion(Handle, ref rect);
		}

		/// <summary>
		/// Tests whether this <see cref="Region"/> is empty.
		/// </summary>
		/// <returns>True if the region is empty.</returns>
		public bool IsEmpty()
		{
			// Emptiness is judged by the bounding box, which GetBounds sets to Rectangle.Empty
			// only for a null region.
			return GetBounds() == Rectangle.Empty;
		}

		/// <summary>
		/// Makes this <see cref="Region"/> empty.
		/// </summary>
		public void MakeEmpty()
		{
			// The old handle is replaced through the Handle setter, which also clears any pending
			// transform.
			Handle = CreateRegionHandle(Rectangle.Empty);
		}

		/// <summary>
		/// Offsets this <see cref="Region"/> by the specified amounts.
		/// </summary>
		/// <param name="dx">The amount to offset horizontally.</param>
		/// <param name="dy">The amount to offset vertically.</param>
		public void Translate(int dx, int dy)
		{
			// OffsetRgn returns 0 on error.
			if (GdiNative.OffsetRgn(Handle, dx, dy) == 0)
				throw new SystemErrorException();
		}

		/// <summary>
		/// Tests whether the specified <see cref="Region"/> is identical to this <see cref="Region"/>.
		/// </summary>
		/// <param name="region">The <see cref="Region"/>.</param>
		/// <returns>True if both regions are identical.</returns>
		public bool Equals(Region region)
		{
			// A null argument raises NullReferenceException rather than ArgumentNullException.
			if (region == null)
				throw new NullReferenceException();

			return GdiNative.EqualRgn(region.Handle, Handle);
		}

		/// <summary>
		/// Creates an exact copy of this <see cref="Region"/>.
		/// </summary>
		/// <returns>A copy of the <see cref="Region"/>.</returns>
		public override object Clone()
		{
			// A 0,0,0,0 rectangle region is created only to serve as the destination that
			// CombineRgn copies into.
			IntPtr hRegion = GdiNative.CreateRectRgn(0, 0, 0, 0);
			GdiNative.CombineRgn(hRegion, Handle, IntPtr.Zero, CombineCopy);
			return new Region(hRegion);
		}

		/// <summary>
		/// Gets handle for the <see cref="Region"/>.
		/// </summary>
		public override IntPtr Handle
		{
			get
			{
				// The transform is applied lazily, on read. Each scanned rectangle is mapped
				// through the inverse transform as a four-point polygon, and the polygons are
				// unioned into a fresh empty region.
				if(transform != null)
				{
					// The comparison uses the != operator against a newly created identity matrix.
					// An identity transform is simply dropped.
					if(transform != TransformMatrix.Unit)
					{
						// The transform is kept in a local and cleared first, so the nested Handle
						// reads inside this block do not apply the transform again.
						TransformMatrix matrix = transform;
						transform = null;
						Rectangle[] rectangles = Scan(this);
						MakeEmpty();

						foreach(Rectangle rect in rectangles)
						{
							// The corners are listed in order top-left, bottom-left, bottom-right,
							// top-right. This keeps the polygon simple after an affine map.
							Point[] points = new Point[4];
							points[0] = rect.Location;
							points[1] = new Point(rect.Left, rect.Bottom);
							points[2] = new Point(rect.Right, rect.Bottom);
							points[3] = new Point(rect.Right, rect.Top);

							for(int i = 0; i < 4; i++)
							{
								Coordinate point = points[i];
								// Coordinate converts to Point by casting to int, which truncates
								// each corner toward zero. For example, 2.9 becomes 2.
								points[i] = matrix.InverseTransform(point);
							}

							using(Region region = CreatePolygonRegion(points))
								Union(region);
						}

						// The untransformed handle was already deleted by MakeEmpty through the
						// Handle setter, so the rebuilt region is kept as it is.
					}
					else
					{
						transform = null;
					}
				}
				return base.Handle;
			}

			// Any new handle invalidates the pending transform, so it is cleared before storing
			// the handle.
			protected set
			{
				transform = null;
				base.Handle = value;
			}
		}

		/// <summary>
		/// Scans the specified region. 
		/// </summary>
		/// <param name="region">The <see cref="Region"/>.</param>
		/// <returns>An array of <see cref="Rectangle"/> structures representing the region. </returns>
		public static Rectangle[] Scan(Region region)
		{
			if(region == null)
				throw new ArgumentNullException();

			// The buffer is the RGNDATA layout: a header whose Count gives the number of
			// rectangles, followed by that many RECTs packed in sequence.
			GCHandle pinnedObject = GCHandle.Alloc(region.GetData().Data, GCHandleType.Pinned);

			RegionHeader regionHeader;
			regionHeader = new RegionHeader();

			IntPtr buffer = pinnedObject.AddrOfPinnedObject();
			regionHeader = (RegionHeader)Marshal.PtrToStructure(buffer, typeof(RegionHeader));
			
			Rectangle[] rectangles = new Rectangle[(int)regionHeader.Count];

			// The rectangles start immediately after the header. Each one is read and the pointer
			// moves forward by the size of one RECT.
			IntPtr pRect = (IntPtr)((long)buffer + Marshal.SizeOf(typeof(RegionHeader)));
			for (int i = 0; i < (long)regionHeader.Count; i++)
			{
				NativeRect rectangle;
				rectangle = new NativeRect();
				rectangle = (NativeRect)Marshal.PtrToStructure(pRect, typeof(NativeRect));

				// RECT stores right and bottom edges; they are converted to width and height. For
				// example, 10,20,30,50 becomes a 20×30 rectangle at (10,20).
				rectangles[i] = new Rectangle(
					rectangle.Left, rectangle.Top,
					rectangle.Right - rectangle.Left, rectangle.Bottom - rectangle.Top);

				pRect = (IntPtr)((long)pRect + Marshal.SizeOf(typeof(NativeRect)));
			}

			pinnedObject.Free();
			return rectangles;
		}
	
		/// <summary>
		/// Creates a <see cref="Region"/> from a GDI+ <see cref="System.Drawing.Region"/>.
		/// </summary>
		/// <param name="gdiplusRegion">The GDI+ <see cref="System.Drawing.Region"/>.</param>
		/// <returns>The GDI <see cref="Region"/>.</returns> 
		public static Region FromGdiplusRegion(System.Drawing.Region gdiplusRegion)
		{
			if(gdiplusRegion == null)
				throw new ArgumentNullException();
			
			// GetHrgn needs a Graphics, so a throwaway 1×1 bitmap provides one. The HRGN it
			// returns stays valid after the Graphics is disposed and is owned by the new Region.
			using(System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(1, 1))
			{
				using(System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
					return new Region(gdiplusRegion.GetHrgn(g));
			}
		}

		/// <summary>
		/// Converts the specified GDI <see cref="Region"/> instance to a GDI+ <see cref="System.Drawing.Region"/>
		/// </summary>
		/// <param name="region">The GDI <see cref="Region"/>.</param>
		/// <returns>The GDI+ <see cref="System.Drawing.Region"/>.</returns>
		public static System.Drawing.Region ToGdiplusRegion(Region region)
		{
			if(region == null)
				throw new ArgumentNullException();

			// FromHrgn copies the region, so the GDI handle stays owned by this object. Reading
			// Handle first applies any pending transform.
			return System.Drawing.Region.FromHrgn(region.Handle);
		}

		/// <summary>
		/// Creates a rounded rectangle <see cref="Region"/> structure by using the specified <see cref="Rectangle"/>.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		/// <param name="ellipseWidth">The ellipse width.</param>
		/// <param name="ellipseHeight">The ellipse height.</param>
		/// <returns>A rounded rectangle <see cref="Region"/>.</returns>
		public static Region CreateRoundedRectangleRegion(Rectangle rectangle, int ellipseWidth, int ellipseHeight)
		{
			// Right and Bottom are passed as the exclusive lower-right corner. The ellipse width
			// and height set the size of the corner rounding.
			IntPtr hRegion = GdiNative.CreateRoundRectRgn(
				rectangle.X, rectangle.Y, rectangle.Right, rectangle.Bottom, ellipseWidth, ellipseHeight);

			if(hRegion == IntPtr.Zero)
				throw new SystemErrorException();

			return new Region(hRegion);
		}

		/// <summary>
		/// Creates an elliptical <see cref="Region"/> structure by using the specified <see cref="Rectangle"/>.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		/// <returns>An elliptical <see cref="Region"/>.</returns>
		public static Region CreateEllipseRegion(Rectangle rectangle)
		{
			NativeRect nativeRect = new NativeRect(rectangle);
			IntPtr hRegion = GdiNative.CreateEllipticRgnIndirect(ref nativeRect);

			if(hRegion == IntPtr.Zero)
				throw new SystemErrorException();

			return new Region(hRegion);
		}

		/// <summary>
		/// Creates a pie <see cref="Region"/> structure by using the specified <see cref="Rectangle"/>.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		/// <param name="startAngle">The angle measured in degrees clockwise from the x-axis to
		/// the starting point of the arc.</param>
		/// <param name="sweepAngle">The angle measured in degrees clockwise from the <paramref name="startAngle"/> 
		/// parameter to ending point of the arc.</param>
		/// <returns>A pie <see cref="Region"/>.</returns>
		public static Region CreatePieRegion(Rectangle rectangle, float startAngle, float sweepAngle)
		{
			return CreateArcRegion(rectangle, startAngle, sweepAngle, true);
		}

		/// <summary>
		/// Builds the arc region by intersecting the full ellipse with a polygon. The polygon runs
		/// from the center (pie only) to the bounding-box edge point at the start angle, then
		/// through the box corners passed on the way, then to the edge point at the end angle. For
		/// a chord the center is left out, so the polygon closes straight from the end point back
		/// to the start.
		/// </summary>
		private static Region CreateArcRegion(Rectangle rect, float start, float sweep, bool pie)
		{
			Region region = CreateEllipseRegion(rect);

			start = (float)(start * Math.PI / 180);
			sweep = (float)(sweep * Math.PI / 180);

			float Pi2 = (float)(2 * Math.PI);

			// A sweep of a full turn or more in either direction returns the whole ellipse.
			if (Math.Abs(sweep) >= Pi2)
				return region;

			// The start angle is normalised into [0, 2π). For example, -90° becomes 3π/2.
			start %= Pi2;

			if (start < 0)
				start += Pi2;
						
			// The end angle is normalised the same way. For example, start 300° with sweep 120°
			// gives an end of 60°.
			float oneAngle = (start + sweep) % Pi2;
			if (oneAngle < 0)
				oneAngle += Pi2;

			List<PointF> points = new List<PointF>();
			float w = rect.Width / 2f;
			float h = rect.Height / 2f;
			PointF center = new PointF(rect.X + w, rect.Y + h);

			if (pie)
				points.Add(center);

			// The odd slots hold the box corners in clockwise order from bottom-right, with y
			// growing down. Even slots are unused padding, so a slot number from GetArcPart can
			// index this array directly.
			PointF[] corner = new PointF[]
			{
				PointF.Empty,
				new PointF(center.X + w, center.Y + h),
				PointF.Empty,
				new PointF(center.X - w, center.Y + h),
				PointF.Empty,
				new PointF(center.X - w, center.Y - h),
				PointF.Empty,
				new PointF(center.X + w, center.Y - h),
			};

			int startArcNumber = GetArcPart(rect, start);
			int endArcNumber = GetArcPart(rect, oneAngle);

			// A negative sweep is drawn as the positive sweep from the end angle to the start
			// angle, so the two ends and their slot numbers are exchanged.
			if (sweep < 0)
			{
				int temp = startArcNumber;
				startArcNumber = endArcNumber;
				endArcNumber = temp;

				float d0 = start;
				start = oneAngle;
				oneAngle = d0;
			}

			// The start ray is intersected with the box side that its slot names: 0 right, 2
			// bottom, 4 left, 6 top. Angles that land exactly on a corner fall into an odd slot
			// and add no edge point here.
			switch (startArcNumber)
			{
				case 0:
					points.Add(new PointF(center.X + w, center.Y + (float)Math.Tan(start) * w));
					break;
				case 2:
					points.Add(new PointF(center.X + (float)(Math.Cos(start) / Math.Sin(start)) * h, center.Y + h));
					break;
				case 4:
					points.Add(new PointF(center.X - w, center.Y - (float)Math.Tan(start) * w));
					break;
				case 6:
					points.Add(new PointF(center.X - (float)(Math.Cos(start) / Math.Sin(start)) * h, center.Y - h));
					break;
			}

			// When both ends are on the same side, a sweep under π needs no corners. A longer
			// sweep wraps all the way round and picks up every corner.
			if (startArcNumber == endArcNumber)
			{
				if (Math.Abs(sweep) < (float)Math.PI)
				{
					if (startArcNumber % 2 != 0)
						points.Add(corner[startArcNumber]);
				}
				else
				{
					for (int i = startArcNumber; i < corner.Length; i++)
						if (i % 2 != 0)
							points.Add(corner[i]);
					for (int i = 0; i < endArcNumber; i++)
						if (i % 2 != 0)
							points.Add(corner[i]);
				}
			}
			else if (startArcNumber < endArcNumber)
			{
				for (int i = startArcNumber; i <= endArcNumber; i++)
					if (i % 2 != 0)
						points.Add(corner[i]);
			}
			else
			{
				for (int i = startArcNumber; i < corner.Length; i++)
					if (i % 2 != 0)
						points.Add(corner[i]);
				for (int i = 0; i <= endArcNumber; i++)
					if (i % 2 != 0)
						points.Add(corner[i]);
			}

			switch (endArcNumber)
			{
				case 0:
					points.Add(new PointF(center.X + w, center.Y + (float)Math.Tan(oneAngle) * w));
					break;
				case 2:
					points.Add(new PointF(center.X + (float)(Math.Cos(oneAngle) / Math.Sin(oneAngle)) * h, center.Y + h));
					break;
				case 4:
					points.Add(new PointF(center.X - w, center.Y - (float)Math.Tan(oneAngle) * w));
					break;
				case 6:
					points.Add(new PointF(center.X - (float)(Math.Cos(oneAngle) / Math.Sin(oneAngle)) * h, center.Y - h));
					break;
			}

			// Points are truncated to whole pixels. Alternate fill is used because the pie outline
			// can touch the center more than once.
			Point[] polygon = new Point[points.Count];
			for (int i = 0; i < points.Count; i++)
				polygon[i] = new Point((int)points[i].X, (int)points[i].Y);

			using (Region region2 = CreatePolygonRegion(polygon, PolyFillMode.Alternate))
				region.Intersect(region2);

			return region;
		}
		
		/// <summary>
		/// Classifies an angle by which box side its ray from the center hits. si is the angle of
		/// the bottom-right corner, atan(h/w). For a 200×100 box, si ≈ 0.4636; so 0.3 gives 0, π/2
		/// gives 2, and exactly si gives 1.
		/// </summary>
		private static int GetArcPart(Rectangle rect, float angle)
		{
			float Pi2 = (float)(2 * Math.PI);
			float Pi = (float)Math.PI;

			angle %= Pi2;

			if (angle < 0)
				angle += Pi2;

			float w = rect.Width / 2f;
			float h = rect.Height / 2f;
			// A zero width gives si = 0, which avoids dividing by zero in h/w.
			float si = w == 0 ? 0 : (float)Math.Atan(h / w);

			if (angle < si)
				return 0;
			if (angle == si)
				return 1;
			if (angle > si && angle < Pi - si)
				return 2;
			if (angle == Pi - si)
				return 3;
			if (angle > Pi - si && angle < Pi + si)
				return 4;
			if (angle == Pi + si)
				return 5;
			if(angle > (Pi + si) && angle < Pi2 - si)
				return 6;
			if (angle == Pi2 - si)
				return 7;

			// Angles at or beyond 2π − si are counted as the right side again.
			return 0;
		}

		/// <summary>
		/// Creates a chord <see cref="Region"/> structure by using the specified <see cref="Rectangle"/>.
		/// </summary>
		/// <param name="rectangle">The <see cref="Rectangle"/>.</param>
		/// <param name="startAngle">The angle measured in degrees clockwise from the x-axis to
		/// the starting point of the arc.</param>
		/// <param name="sweepAngle">The angle measured in degrees clockwise from the <paramref name="startAngle"/> 
		/// parameter to ending point of the arc.</param>
		/// <returns>A chord <see cref="Region"/>.</returns>
		public static Region CreateChordRegion(Rectangle rectangle, float startAngle, float sweepAngle)
		{
			return CreateArcRegion(rectangle, startAngle, sweepAngle, false);
		}
		
		/// <summary>
		/// Creates a polygon <see cref="Region"/> using an array of <see cref="Point"/> structures.
		/// </summary>
		/// <param name="polygonPoints">An array of <see cref="Point"/> . The endpoints of each line in the polygon.
		/// </param>
		/// <returns>A polygon <see cref="Region"/>.</returns>
		public static Region CreatePolygonRegion(Point[] polygonPoints)
		{
			return CreatePolygonRegion(polygonPoints, PolyFillMode.Winding);
		}

		/// <summary>
		/// Creates a polygon <see cref="Region"/> using an array of <see cref="Point"/> structures and
		/// a <see cref="PolyFillMode"/>.
		/// </summary>
		/// <param name="polygonPoints">An array of <see cref="Point"/> . The endpoints of each line in the polygon.</param>
		/// <param name="polyFillMode">A <see cref="PolyFillMode"/> which determines how the interior is
		/// calculated.</param>
		/// <returns>A polygon <see cref="Region"/>.</returns>
		public static Region CreatePolygonRegion(Point[] polygonPoints, PolyFillMode polyFillMode)
		{
			return new Region(CreatePolygonHandle(polygonPoints, polyFillMode));
		}

		/// <summary>
		/// Points are copied into the native POINT layout expected by CreatePolygonRgn. A null
		/// array throws when its Length is read.
		/// </summary>
		internal static IntPtr CreatePolygonHandle(Point[] polygonPoints, PolyFillMode polyFillMode)
		{
			NativePoint[] polygon = new NativePoint[polygonPoints.Length];
			for (int i = 0; i < polygonPoints.Length; i++)
				polygon[i] = new NativePoint(polygonPoints[i].X, polygonPoints[i].Y) ;

			IntPtr hRgn = GdiNative.CreatePolygonRgn(polygon, polygon.Length, (int)polyFillMode);

			if(hRgn == IntPtr.Zero)
				throw new SystemErrorException();

			return hRgn;
		}

		#endregion Public & Overriden

	}

	/// <summary>
	/// Specifies the text layout information (such as alignment, orientation and tab stops) 
	/// for display of text.
	/// </summary>
	public sealed class StringFormat : ICloneable
	{
		#region Fields

		private StringAlignment alignment;
		private StringAlignment lineAlignment;
		private StringFormatFlags formatFlags;
		private HotkeyPrefix hotkeyPrefix;
		private StringTrimming trimming;
		/// <summary>
		/// Starts empty rather than null, so Clone and GetTabStops never have to check for null.
		/// </summary>
		private int[] tabStops = new int[0];
		private int firstTabOffset;
		private TabUnit tabUnit;
		#endregion Fields

		#region Ctors

		/// <summary>
		/// Constructor.
		/// </summary>
		public StringFormat() : this(StringAlignment.Near, StringAlignment.Near, StringFormatFlags.Nothing)
		{
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="formatFlags">A <see cref="StringFormatFlags"/> that contains formatting information.</param>
		public StringFormat(StringFormatFlags formatFlags) :
			this(StringAlignment.Near, StringAlignment.Near, formatFlags)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="alignment">A <see cref="StringAlignment"/> that specifies the alignment of the text 
		/// string relative to the layout rectangle.</param>
		/// <param name="lineAlignment">A <see cref="StringAlignment"/> that specifies the line alignment of the 
		/// text string relative to the layout rectangle.</param>
		/// <param name="formatFlags">A <see cref="StringFormatFlags"/> that contains formatting information.</param>
		public StringFormat(StringAlignment alignment, StringAlignment lineAlignment, StringFormatFlags formatFlags)
		{
			this.alignment = alignment;
			this.lineAlignment = lineAlignment;
			this.formatFlags = formatFlags;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="stringFormat">A <see cref="StringFormat"/> instance.</param>
		public StringFormat(StringFormat stringFormat)
		{
			this.alignment = stringFormat.alignment;
			this.lineAlignment = stringFormat.lineAlignment;
			this.formatFlags = stringFormat.formatFlags;
			this.hotkeyPrefix = stringFormat.hotkeyPrefix;
			this.trimming = stringFormat.trimming;
			this.firstTabOffset = stringFormat.firstTabOffset;
			this.tabUnit = stringFormat.tabUnit;
			// The tab-stop array is copied so that the two formats do not share it.
			this.tabStops = (int[])stringFormat.tabStops.Clone();
		}
	
		#endregion Ctors

		#region Public

		/// <summary>
		/// Gets or sets a <see cref="StringAlignment"/> value that specifies the alignment of the text 
		/// string relative to the layout rectangle.
		/// </summary>
		public StringAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="StringAlignment"/> value that specifies the line alignment of the 
		/// text string relative to the layout rectangle.
		/// </summary>
		public StringAlignment LineAlignment
		{
			get { return lineAlignment; }
			set { lineAlignment = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="StringFormatFlags"/> that contains formatting information.
		/// </summary>
		public StringFormatFlags FormatFlags
		{
			get { return formatFlags; }
			set { formatFlags = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="HotkeyPrefix"/>.
		/// </summary>
		public HotkeyPrefix HotkeyPrefix
		{
			get { return hotkeyPrefix; }
			set { hotkeyPrefix = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="StringTrimming"/>.
		/// </summary>
		public StringTrimming Trimming
		{
			get { return trimming; }
			set { trimming = value;}
		}

		/// <summary>
		/// Gets an array of tab-stop positions for the <see cref="StringFormat"/>.
		/// </summary>
		/// <param name="firstTabOffset">The amount of space between the beginning of a text line and
		/// the first tab stop.</param>
		/// <param name="tabUnit">The <see cref="TabUnit"/> to which the tab stops are applied.</param>
		/// <returns>An array of distances between tab stops.</returns>
		public int[] GetTabStops(out int firstTabOffset, out TabUnit tabUnit)
		{
			firstTabOffset = this.firstTabOffset;
			tabUnit = this.tabUnit;
			// A copy is returned, so changes made by the caller do not alter this format.
			return (int[])tabStops.Clone();
		}

		/// <summary>
		/// Sets tab stops for the <see cref="StringFormat"/>.
		/// </summary>
		/// <param name="firstTabOffset">The amount of space between the beginning of a text line and
		/// the first tab stop.</param>
		/// <param name="tabStops">An array of distances between tab stops.</param>
		/// <param name="tabUnit">The <see cref="TabUnit"/> to which the tab stops are applied.</param>
		public void SetTabStops(int firstTabOffset, int[] tabStops, TabUnit tabUnit)
		{
			this.firstTabOffset = firstTabOffset;
			this.tabUnit = tabUnit;
			// A null array is stored as an empty array, and any other array is copied.
			this.tabStops = tabStops == null ? new int[0] : (int[])tabStops.Clone(); 
		}

		#endregion Public

		#region IClonable Implementation

		/// <summary>
		/// Creates an exact copy of this <see cref="StringFormat"/> instance.
		/// </summary>
		/// <returns>A copy of <see cref="StringFormat"/>.</returns>
		public object Clone()
		{
			return new StringFormat(this);
		}

		#endregion IClonable Implementation
	}

	/// <summary>
	/// Represents a matrix used for coordinate transformations.
	/// </summary>
	public sealed class TransformMatrix : Matrix<float>
	{
		#region Statics

		/// <summary>
		/// Create a standard transform matrix.
		/// </summary>
        public static TransformMatrix Unit => new TransformMatrix();
		#endregion Statics

    	#region Ctors

		/// <summary>
		/// Constructor.
		/// </summary>
		public TransformMatrix()
		{
			// Row-vector layout: translation sits in the third row. Transform computes x' = x·M11
			// + y·M21 + Dx.
			_data = new float[3, 3] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } };
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="m11">The <see cref="TransformMatrix.M11"/>.</param>
		/// <param name="m12">The <see cref="TransformMatrix.M12"/>.</param>
		/// <param name="m21">The <see cref="TransformMatrix.M21"/>.</param>
		/// <param name="m22">The <see cref="TransformMatrix.M22"/>.</param>
		/// <param name="dx">The <see cref="TransformMatrix.Dx"/>.</param>
		/// <param name="dy">The <see cref="TransformMatrix.Dy"/>.</param>
		public TransformMatrix(float m11, float m12, float m21, float m22, float dx, float dy)
		{
			_data = new float[3, 3] { { m11, m12, 0 }, { m21, m22, 0 }, { dx, dy, 1 } };
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dx">The <see cref="TransformMatrix.Dx"/>.</param>
		/// <param name="dy">The <see cref="TransformMatrix.Dy"/>.</param>
		public TransformMatrix(float dx, float dy)
		{
			_data = new float[3, 3] { { 1, 0, 0 }, { 0, 1, 0 }, { dx, dy, 1 } };
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="m11">The <see cref="TransformMatrix.M11"/>.</param>
		/// <param name="m12">The <see cref="TransformMatrix.M12"/>.</param>
		/// <param name="m21">The <see cref="TransformMatrix.M21"/>.</param>
		/// <param name="m22">The <see cref="TransformMatrix.M22"/>.</param>
		public TransformMatrix(float m11, float m12, float m21, float m22)
		{
			_data = new float[3, 3] { { m11, m12, 0 }, { m21, m22, 0 }, { 0, 0, 1 } };
		}

		#endregion Ctors

		#region Matrix Elements

		/// <summary>
		/// Gets or sets the first row and first column of the <see cref="TransformMatrix"/>.
		/// </summary>
		public float M11
		{
			get { return this[0, 0]; }
			set { this[0, 0] = value; }
		}

		/// <summary>
		/// Gets or sets the first row and second column of the <see cref="TransformMatrix"/>.
		/// </summary>
		public float M12
		{
			get { return this[0, 1]; }
			set { this[0, 1] = value; }
		}

		/// <summary>
		/// Gets or sets the second row and first column of the <see cref="TransformMatrix"/>.
		/// </summary>
		public float M21
		{
			get { return this[1, 0]; }
			set { this[1, 0] = value; }
		}

		/// <summary>
		/// Gets or sets the second row and second column of the <see cref="TransformMatrix"/>.
		/// </summary>
		public float M22
		{
			get { return this[1, 1]; }
			set { this[1, 1] = value; }
		}

		/// <summary>
		/// Gets or sets the third row and first column of the <see cref="TransformMatrix"/>.
		/// </summary>
		public float Dx
		{
			get { return this[2, 0]; }
			set { this[2, 0] = value; }
		}

		/// <summary>
		/// Gets or sets the third row and second column of the <see cref="TransformMatrix"/>.
		/// </summary>
		public float Dy
		{
			get { return this[2, 1]; }
			set { this[2, 1] = value; }
		}

		#endregion Matrix Elements

		#region Public

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by appending a rotation matrix.
		/// </summary>
		/// <param name="angle">The angle of rotation.</param>
		public void Rotate(float angle)
		{
			Rotate(angle, TransformOrder.Append);
		}
	
		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by appending a translation matrix.
		/// </summary>
		/// <param name="offsetX">The translation factor on the x axis.</param>
		/// <param name="offsetY">The translation factor on the y axis.</param>
		public void Translate(float offsetX, float offsetY)
		{
			Translate(offsetX, offsetY, TransformOrder.Append);
		}
	
		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by appending a scale matrix.
		/// </summary>
		/// <param name="scaleX">The scale factor on the x axis.</param>
		/// <param name="scaleY">The scale factor on the y axis.</param>
		public void Scale(float scaleX, float scaleY)
		{
			Scale(scaleX, scaleY, TransformOrder.Append);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by appending a shear matrix.
		/// </summary>
		/// <param name="shearX">The shear factor on the x axis.</param>
		/// <param name="shearY">The shear factor on the y axis.</param>
		public void Shear(float shearX, float shearY)
		{
			Shear(shearX, shearY, TransformOrder.Append);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by multiply the <see cref="TransformMatrix"/> 
		/// by the reflect transformation matrix about the x axis.
		/// </summary>
		public void XAxisReflect()
		{
			XAxisReflect(TransformOrder.Append);
		}
	
		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by multiply the <see cref="TransformMatrix"/> 
		/// by the reflect transformation matrix about the y axis.
		/// </summary>
		public void YAxisReflect()
		{
			YAxisReflect(TransformOrder.Append);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by multiply the <see cref="TransformMatrix"/> 
		/// by the reflect transformation matrix about the slash.
		/// </summary>
		public void SlashReflect()
		{
			SlashReflect(TransformOrder.Append);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by multiply the 
		/// <see cref="TransformMatrix"/> by the reflect transformation matrix about the back slash.
		/// </summary>
		public void BackslashReflect()
		{
			BackslashReflect(TransformOrder.Append);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by prepending or appending a rotation matrix.
		/// </summary>
		/// <param name="angle">The angle of rotation.</param>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void Rotate(float angle, TransformOrder order)
		{
			angle = angle * (float)Math.PI / 180f;
			float sin = (float)Math.Sin(angle);
			float cos = (float)Math.Cos(angle);

			// Positive angles rotate from +x toward +y; with y pointing down, that is clockwise on
			// screen. For example, 90° sends (1,0) to (0,1).
			TransformMatrix m = new TransformMatrix(cos, sin, -sin, cos);
			// Under the row-vector convention, Prepend (LeftMultiply) applies m before the
			// existing transform, and Append applies it after.
			if (order == TransformOrder.Prepend)
				this.LeftMultiply(m);
			else
				this.RightMultiply(m);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by prepending or appending a translation matrix.
		/// </summary>
		/// <param name="offsetX">The translation factor on the x axis.</param>
		/// <param name="offsetY">The translation factor on the y axis.</param>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void Translate(float offsetX, float offsetY, TransformOrder order)
		{
			TransformMatrix m = new TransformMatrix(offsetX, offsetY);
			if (order == TransformOrder.Prepend)
				this.LeftMultiply(m);
			else
				this.RightMultiply(m);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by prepending or appending a scale matrix.
		/// </summary>
		/// <param name="scaleX">The scale factor on the x axis.</param>
		/// <param name="scaleY">The scale factor on the y axis.</param>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void Scale(float scaleX, float scaleY, TransformOrder order)
		{
			TransformMatrix m = new TransformMatrix(scaleX, 0, 0, scaleY);
			if (order == TransformOrder.Prepend)
				this.LeftMultiply(m);
			else
				this.RightMultiply(m);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by prepending or appending a shear matrix.
		/// </summary>
		/// <param name="shearX">The shear factor on the x axis.</param>
		/// <param name="shearY">The shear factor on the y axis.</param>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void Shear(float shearX, float shearY, TransformOrder order)
		{
			// M12 carries shearY and M21 carries shearX, so x' = x + y·shearX and y' = x·shearY +
			// y.
			TransformMatrix m = new TransformMatrix(1, shearY, shearX, 1);
			if (order == TransformOrder.Prepend)
				this.LeftMultiply(m);
			else
				this.RightMultiply(m);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by multiply the <see cref="TransformMatrix"/> 
		/// by the reflect transformation matrix about the x axis.
		/// </summary>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void XAxisReflect(TransformOrder order)
		{
			TransformMatrix m = new TransformMatrix(1, 0, 0, -1);
			if (order == TransformOrder.Prepend)
				this.LeftMultiply(m);
			else
				this.RightMultiply(m);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by multiply the <see cref="TransformMatrix"/> 
		/// by the reflect transformation matrix about the y axis.
		/// </summary>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void YAxisReflect(TransformOrder order)
		{
			TransformMatrix m = new TransformMatrix(-1, 0, 0, 1);
			if (order == TransformOrder.Prepend)
				this.LeftMultiply(m);
			else
				this.RightMultiply(m);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by multiply the <see cref="TransformMatrix"/> 
		/// by the reflect transformation matrix about the slash.
		/// </summary>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void SlashReflect(TransformOrder order)
		{
			TransformMatrix m = new TransformMatrix(0, 1, 1, 0);
			if (order == TransformOrder.Prepend)
				this.LeftMultiply(m);
			else
				this.RightMultiply(m);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by multiply the 
		/// <see cref="TransformMatrix"/> by the reflect transformation matrix about the back slash.
		/// </summary>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void BackslashReflect(TransformOrder order)
		{
			TransformMatrix m = new TransformMatrix(0, -1, -1, 0);
			if (order == TransformOrder.Prepend)
				this.LeftMultiply(m);
			else
				this.RightMultiply(m);
		}

		/// <summary>
		/// Multiples each vector of an array with the transformation matrix.
		/// </summary>
		/// <param name="value">The coordinate left to multiply.</param>
		/// <returns>Transformed Coordinate</returns>
		public Coordinate Transform(Coordinate value)
		{
			return new Coordinate(
				value.X*M11 + value.Y*M21 + Dx,
				value.X*M12 + value.Y*M22 + Dy);
		}

		/// <summary>
		/// Inverse multiples each vector of an array with the transformation matrix.
		/// </summary>
		/// <param name="value">The coordinate left to multiply.</param>
		/// <returns>Transformed Coordinate</returns>
		public Coordinate InverseTransform(Coordinate value)
		{
			// This inverts the 2×2 part and removes the translation. A determinant of zero gives
			// infinities or NaN instead of an exception. For example, with scale 2, translation
			// (10,0) and point (30,4), the result is (10,2).
			float det = M11*M22 - M12*M21;
			return new Coordinate(
				((value.X - Dx)*M22 - (value.Y - Dy)*M21)/det,
				((value.Y - Dy)*M11 - (value.X - Dx)*M12)/det);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by applying the specified rotation around the specified 
		/// point if appended to any other transformations.
		/// </summary>
		/// <param name="point">The <see cref="Coordinate"/>.</param>
		/// <param name="angle">The angle of rotation.</param>
		public void RotateAt(Coordinate point, float angle)
		{
			RotateAt(point, angle, TransformOrder.Append);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by applying the specified reflection about the specified 
		/// line segment if appended to any other transformations.
		/// </summary>
		/// <param name="startPoint">The <see cref="Coordinate"/>.</param>
		/// <param name="endPoint">The <see cref="Coordinate"/>.</param>
		public void ReflectAt(Coordinate startPoint, Coordinate endPoint)
		{
			ReflectAt(startPoint, endPoint, TransformOrder.Append);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by applying the specified scaling centered about the specified
		/// point if appended to any other transformations.
		/// </summary>
		/// <param name="point">The <see cref="Coordinate"/>.</param>
		/// <param name="scaleX">The scale factor of x axis.</param>
		/// <param name="scaleY">The scale factor of y axis.</param>
		public void ScaleAt(Coordinate point, float scaleX, float scaleY)
		{
			ScaleAt(point, scaleX, scaleY, TransformOrder.Append);
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by applying the specified rotation around the specified 
		/// point.
		/// </summary>
		/// <param name="point">The <see cref="Coordinate"/>.</param>
		/// <param name="angle">The angle of rotation.</param>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void RotateAt(Coordinate point, float angle, TransformOrder order)
		{
			// With Prepend, each step goes in front of the previous ones, so the calls are listed
			// in reverse. Either way the point moves to the origin, is rotated, and then moves
			// back.
			if (order == TransformOrder.Prepend)
			{
				this.Translate(point.X, point.Y, order);
				this.Rotate(angle, order);
				this.Translate(-point.X, -point.Y, order);
			}
			else
			{
				this.Translate(-point.X, -point.Y, order);
				this.Rotate(angle, order);
				this.Translate(point.X, point.Y, order);
			}
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by applying the specified reflection about the specified 
		/// line segment.
		/// </summary>
		/// <param name="startPoint">The <see cref="Coordinate"/>.</param>
		/// <param name="endPoint">The <see cref="Coordinate"/>.</param>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void ReflectAt(Coordinate startPoint, Coordinate endPoint, TransformOrder order)
		{
			// A vertical segment is given an angle of 90°, because the slope would otherwise
			// divide by zero. Atan yields −90° to 90°, which is enough to describe a line.
			float angle = endPoint.X == startPoint.X ? 
				(float)(Math.PI/2): 
				(float)Math.Atan((endPoint.Y - startPoint.Y)/(endPoint.X - startPoint.X));
			angle = angle * 180f / (float)Math.PI;

			if (order == TransformOrder.Prepend)
			{
				this.Translate(startPoint.X, startPoint.Y, order);
				this.Rotate(angle, order);
				this.XAxisReflect(order);
				this.Rotate(-angle, order);
				this.Translate(-startPoint.X, -startPoint.Y, order);
			}
			else
			{
				this.Translate(-startPoint.X, -startPoint.Y, order);
				this.Rotate(-angle, order);
				this.XAxisReflect(order);
				this.Rotate(angle, order);
				this.Translate(startPoint.X, startPoint.Y, order);
			}
		}

		/// <summary>
		/// Updates the <see cref="TransformMatrix"/> by applying the specified scaling centered about the
		/// specified point.
		/// </summary>
		/// <param name="point">The <see cref="Coordinate"/>.</param>
		/// <param name="scaleX">The scale factor of x axis.</param>
		/// <param name="scaleY">The scale factor of y axis.</param>
		/// <param name="order">The <see cref="TransformOrder"/>.</param>
		public void ScaleAt(Coordinate point, float scaleX, float scaleY, TransformOrder order)
		{
			if (order == TransformOrder.Prepend)
			{
				this.Translate(point.X, point.Y, order);
				this.Scale(scaleX, scaleY, order);
				this.Translate(-point.X, -point.Y, order);
			}
			else
			{
				this.Translate(-point.X, -point.Y, order);
				this.Scale(scaleX, scaleY, order);
				this.Translate(point.X, point.Y, order);
			}
		}

		/// <summary>
		/// Explicit converts <see cref="TransformMatrix"/> to a new instance of <see cref="System.Drawing.Drawing2D.Matrix"/>.
		/// </summary>
		/// <param name="value">The <see cref="TransformMatrix"/>.</param>
		/// <returns>A <see cref="System.Drawing.Drawing2D.Matrix"/> instance.</returns>
		public static explicit operator System.Drawing.Drawing2D.Matrix(TransformMatrix value)
		{
			return new System.Drawing.Drawing2D.Matrix(
				(float)value.M11, (float)value.M12, 
				(float)value.M21, (float)value.M22, 
				(float)value.Dx, (float)value.Dy);
		}

		/// <summary>
		/// Explicit converts <see cref="System.Drawing.Drawing2D.Matrix"/> to a new instance of <see cref="TransformMatrix"/>.
		/// </summary>
		/// <param name="value">The <see cref="System.Drawing.Drawing2D.Matrix"/>.</param>
		/// <returns>A <see cref="TransformMatrix"/> instance.</returns>
		public static explicit operator TransformMatrix(System.Drawing.Drawing2D.Matrix value)
		{
			// Elements come in the order m11, m12, m21, m22, dx, dy, which matches this
			// constructor.
			float[] v = value.Elements;
			return new TransformMatrix(v[0], v[1], v[2], v[3], v[4], v[5]);
		}

		#endregion Public

	}

	/// <summary>
	/// Represents a coordinate in unit.
	/// </summary>
	/// <remarks>
	/// The <see cref="Coordinate"/> drives from <see cref="Vector{T}"/> and provides additional
	/// properties: <see cref="X"/> and <see cref="Y"/>.
	/// </remarks>
	public sealed class Coordinate : Vector<float>
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		public Coordinate(float x, float y)
		: base(new float[] { x, y })
		{
		}

		/// <summary>
		/// Gets or sets the x coordinate.
		/// </summary>
		public float X
		{
			get { return _data[0]; }
			set { _data[0] = value; }
		}

		/// <summary>
		/// Gets or sets the y coordinate.
		/// </summary>
		public float Y
		{
			get { return _data[1]; }
			set { _data[1] = value; }
		}


		/// <summary>
		/// Converts (implicit) the <see cref="Point"/> to a new instance of
		/// <see cref="Coordinate"/>.
		/// </summary>
		/// <param name="value">The <see cref="Point"/>.</param>
		/// <returns>A new instance of <see cref="Coordinate"/>.</returns>
		public static implicit operator Coordinate(Point value)
		{
			return new Coordinate((float)value.X, (float)value.Y);
		}

		/// <summary>
		/// Converts (implicit) a <see cref="Coordinate"/> to a <see cref="Point"/> instance.
		/// </summary>
		/// <param name="value">The <see cref="Coordinate"/>.</param>
		/// <returns>A <see cref="Point"/> instance.</returns>
		public static implicit operator Point(Coordinate value)
		{
			// The cast truncates toward zero, so −0.5 becomes 0.
			return new Point((int)value.X, (int)value.Y);
		}
	}

}
