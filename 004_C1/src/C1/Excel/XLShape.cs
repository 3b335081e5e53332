using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Excel
{
	/// <summary>
	/// Represents a Shape object in a <see cref="XLSheet"/>.
	/// <para>A XLShape object is always contained in a <see cref="XLSheet"/> object .</para>
	/// </summary>
	/// <remarks>
	///   <para>A XLShape object can be inserted in to a <see cref="XLSheet"/> object at any row or column in the sheet.</para>
	///   <para>In Internal the row and column indices are zero-based.
	///         However, if you use <see cref="XLExtensions.ToAlphaNumericString(int,int,int)"/> on a <see cref="XLSheet"/> 
	///         XLCell.Property.Address property for example you can get the one base address of the xls file. </para>
	/// </remarks>
	public abstract class XLShape : ICloneable
	{
		internal XLSheet parentSheet;
		internal int shapeId;
		internal int rowIndex;
		internal int columnIndex;
		PointF _p0;
		PointF _p1;
		object _data;
		float _angle;
		string _hyper;
		TxO txo;
		int thick;
		Color color;
		XLShapeLineStyle pen;
		XLShapeDashedLineStyle gap;
		Color clrfill;
		Color shadow;
		int alpha;
		int mod;
		Color tcolor;
		string name;
		string comments;
		byte[] unknown;
		ShapeFlags flags;
		long objectFlags;
		Dictionary<ushort, int> user;
		RecordEntry anchor;
		AnchorType anchorType;

		/// <summary>
		/// Gets a value indicating whether the current shape is empty (has no content).
		/// </summary>
		public abstract bool IsEmpty { get; }

		/// <summary>
		/// Gets the <see cref="ShapeType"/> of the current shape.
		/// </summary>
		internal abstract ShapeType ShapeKind { get; }

		internal abstract bool SupportsText { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="XLShape" /> class without a target sheet.
		/// </summary>
		internal XLShape()
		{
			// New shapes start locked, printable and with automatic fill and line.
			flags = ShapeFlags.Locked | ShapeFlags.Print | ShapeFlags.AutoFill | ShapeFlags.AutoLine;
			user = new Dictionary<ushort, int>();
			this.AnchorKind = AnchorType.Default;
			clrfill = Color.Transparent;
			shadow = Color.Transparent;
			tcolor = Color.Black;
			color = Color.Black;
			// 0x010000 is full opacity in 16.16 fixed point (1.0), and it is the value
			// CreateProperties treats as the default and omits.
			alpha = 0x010000;
			// Both start at -1 as an "unset" marker; ClassId falls back to a per-kind default
			// while objectFlags is -1.
			objectFlags = -1;
			shapeId = -1;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XLShape" /> class onto the given shape.
		/// </summary>
		internal XLShape(XLSheet sheet)
			: this()
		{
			parentSheet = sheet;
		}

		#region ICloneable
		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Creates a deep copy of the current shape.
		/// </summary>
		/// <returns></returns>
		public XLShape Clone()
		{
			return Clone(null);
		}

		internal virtual XLShape Clone(XLSheet sheet)
		{
			// MemberwiseClone is shallow, so the clone shares the user property dictionary, the
			// anchor entry, the raw data array and the text format with the source.
			XLShape result = (XLShape)MemberwiseClone();
			result.parentSheet = sheet;
			return result;
		}
		#endregion

		/// <summary>
		/// Gets the unique Id of the current shape.
		/// </summary>
		public int Id
		{
			get { return shapeId; }
		}

		/// <summary>
		/// Gets or sets the zero-based index of starting row.
		/// </summary>
		/// <remarks>If <see cref="Row"/> is less than 0 than it is set to 0.</remarks>
		public int Row
		{
			get { return rowIndex; }
			set
			{
				this.rowIndex = Math.Max(0, value);
			}
		}

		/// <summary>
		/// Gets or sets the zero-based index of the starting column.
		/// </summary>
		/// <remarks>If <see cref="Column"/> is less than 0 than it is set to 0.</remarks>
		public int Column
		{
			get { return columnIndex; }
			set
			{
				this.columnIndex = Math.Max(0, value);
			}
		}

		/// <summary>
		/// Gets a value specifying a <see cref="XLSheet"/> wich contains current shape or null if ther is no such sheet.
		/// </summary>
		public XLSheet Sheet
		{
			get
			{
				return parentSheet;
			}
		}

		/// <summary>
		/// Gets a value specifying a <see cref="C1XLBook"/> that contains current shape
		/// or null if a shape is outside of any book.
		/// </summary>
		public C1XLBook Workbook
		{
			get
			{
				return parentSheet == null ? null : parentSheet.Book;
			}
		}

		/// <summary>
		/// Gets or sets a value specifying current shape's bounding rectangle in points.
		/// </summary>
		public RectangleF Rectangle
		{
			get
			{
				// The two corner points may be stored in any order; the rectangle is normalised so
				// width and height are never negative.
				PointF loc = new PointF(Math.Min(_p0.X, _p1.X), Math.Min(_p0.Y, _p1.Y));
				float height = Math.Abs(_p0.Y - _p1.Y);
				float width = Math.Abs(_p0.X - _p1.X);
				return new RectangleF(loc.X, loc.Y, width, height);
			}
			set
			{
				// Assigning an equal rectangle keeps the stored points, so their original order is
				// preserved.
				if (value != Rectangle)
				{
					_p0 = new PointF(value.X, value.Y);
					_p1 = new PointF(value.Right, value.Bottom);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value specifying a shape rotation angle in degrees.
		/// </summary>
		public float Rotation
		{
			get { return _angle; }
			set { _angle = value; }
		}

		/// <summary>
		/// Gets or sets a border thickness or 0, if shape has no border.
		/// </summary>
		public int LineWidth
		{
			get { return thick; }
			set { thick = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying a border color.
		/// </summary>
		public Color LineColor
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying a border line style.
		/// </summary>
		public XLShapeLineStyle LineStyle
		{
			get { return pen; }
			set { pen = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying a border dashed line style.
		/// </summary>
		public XLShapeDashedLineStyle DashedLineStyle
		{
			get { return gap; }
			set { gap = value; }
		}

		internal Color FillColor
		{
			get { return clrfill; }
			set
			{
				clrfill = value;
			}
		}

		internal Color TextColor
		{
			get { return tcolor; }
			set { tcolor = value; }
		}

		internal Color ForeColor
		{
			get { return shadow; }
			set
			{
				// A transparent fore colour also sets the mod value written under property 0x01bf,
				// and any other colour clears it to 0, so set ForeColor after any mod value read
				// from a file or it is overwritten.
				mod = XLStyle.IsTransparent(value) ? 0x110010 : 0;
				shadow = value;
			}
		}

		internal int FillOpacity
		{
			get { return alpha; }
			// Opacity is clamped to 0..0x010000, that is 0.0 to 1.0 in 16.16 fixed point.
			set { alpha = Math.Max(0, Math.Min(value, 0x010000)); }
		}

		/// <summary>
		/// Gets or sets a value indicating hyperlink to the shape. If not set, the return value is empty string.
		/// </summary>
		public string Hyperlink
		{
			get { return _hyper == null ? string.Empty : _hyper; }
			set { _hyper = value; }
		}

		/// <summary>
		/// Gets intial rectangle point in points.
		/// </summary>
		public PointF StartPoint
		{
			get { return _p0; }
			internal set { _p0 = value; }
		}

		/// <summary>
		/// Gets final rectangle point in points.
		/// </summary>
		public PointF EndPoint
		{
			get { return _p1; }
			internal set { _p1 = value; }
		}

		internal object Tag
		{
			get { return _data; }
			set { _data = value; }
		}

		internal virtual AnchorType AnchorKind
		{
			get { return anchorType; }
			set { anchorType = value; }
		}

		internal string ShapeName
		{
			get { return name == null ? string.Empty : name; }
			set { name = value; }
		}
		internal string AlternativeText
		{
			get { return comments == null ? string.Empty : comments; }
			set { comments = value; }
		}

		internal TxO Format
		{
			get { return txo; }
			set { txo = value; }
		}

		internal RecordEntry Anchor
		{
			get { return anchor; }
			set { anchor = value; }
		}

		internal byte[] RawData
		{
			get { return unknown; }
			set { unknown = value; }
		}

		internal ShapeFlags Flags
		{
			get { return flags; }
			set { flags = value; }
		}

		internal long ClassId
		{
			get
			{
				if (objectFlags != -1)
					return objectFlags;
				else
				{
					switch (ShapeKind)
					{
						case ShapeType.Rectangle:
						case ShapeType.RoundRectangle:
						case ShapeType.TextBox:
							// Comment-anchored text shapes report 0 instead of the text-box
							// default.
							return AnchorKind == AnchorType.Comment ? 0 : 0x01584850012F1B44;
						case ShapeType.PictureFrame:
							return 0x012F0D5C;
						default:
							return 0x012F06E0;
					}
				}
			}
			set
			{
				objectFlags = value;
			}
		}

		/// <summary>
		/// Converts Escher Object properties to a corresponding shape object properties.
		/// </summary>
		/// <param name="properties">The object properties.</param>
		/// <returns>An unparsed properties.</returns>
		protected internal virtual IDictionary ParseProperties(IDictionary properties)
		{
			Dictionary<ushort, int> unparsed = new Dictionary<ushort, int>();
			foreach (ushort id in properties.Keys)
			{
				int value = (int)properties[id];
				// The top two bits of a property id are flag bits, so they are masked off before
				// matching, while the unparsed and user tables keep the full id.
				switch (id & 0x3fff)
				{
					case 0x04:
						// Rotation is stored in 16.16 fixed point; for example 0x5A0000 becomes 90
						// degrees.
						_angle = ((float)value) / 0x010000;
						break;
					case 0x0181:
						// 0x00E1FFFF is mapped to palette index 0x50 before the colour lookup.
						if (value == 0x00E1FFFF)
							value = 0x50;
						// The colour is resolved through the workbook palette when the shape
						// belongs to a book, otherwise through the default colour index table.
						clrfill = parentSheet != null && parentSheet.Book != null ?
							parentSheet.Book.ColorFromPaletteIndex(value & 0xffff) : XLStyle.ColorFromIndex(value & 0xffff);
						break;
					case 0x0182:
						alpha = value & 0xffff;
						break;
					case 0x0183:
						if (value == 0x00E1FFFF)
							value = 0x50;
						shadow = parentSheet != null && parentSheet.Book != null ?
							parentSheet.Book.ColorFromPaletteIndex(value & 0xffff) : XLStyle.ColorFromIndex(value & 0xffff);
						break;
					case 0x01bf:
						mod = value;
						break;
					case 0x01c0:
						color = parentSheet != null && parentSheet.Book != null ?
							parentSheet.Book.ColorFromPaletteIndex(value & 0xffff) : XLStyle.ColorFromIndex(value & 0xffff);
						break;
					case 0x01cb:
						// The file stores line width in EMUs, at 635 per stored unit, so 6350
						// reads back as 10.
						thick = (int)Math.Round(((float)value) / 635);
						break;
					case 0x01cd:
						pen = (XLShapeLineStyle)value;
						break;
					case 0x01ce:
						gap = (XLShapeDashedLineStyle)value;
						break;
					case 0x007f:
					case 0x01ff:
					case 0x033f:
						// Only the first value for a given id is kept; later duplicates are
						// ignored.
						if (!user.ContainsKey(id))
							user.Add(id, value);
						break;
					default:
						unparsed.Add(id, value);
						break;
				}
			}

			return unparsed;
		}

		/// <summary>
		/// Serializes the XLShape class into raw EscherOpt.
		/// </summary>
		/// <param name="properties">The table to put the properties.</param>
		protected internal virtual void CreateProperties(IDictionary properties)
		{
			// Properties equal to their defaults are left out, so reading the output back restores
			// the same values.
			if (_angle != 0)
				properties.Add((ushort)0x04, (int)Math.Round(_angle * 0x010000));

			if (clrfill != Color.Transparent)
			{
				int color = parentSheet != null && parentSheet.Book != null ?
					parentSheet.Book.PaletteIndexFromColor(clrfill) : (XLStyle.IndexFromColor(clrfill));
				// The 0x08000000 bit is set on every colour written here, and reading keeps only
				// the low 16 bits as the palette index.
				properties.Add((ushort)0x0181, color | 0x08000000);
			}

			if (alpha != 0x010000)
				properties.Add((ushort)0x0182, alpha);

			if (shadow != Color.Transparent)
			{
				int color = parentSheet != null && parentSheet.Book != null ?
					parentSheet.Book.PaletteIndexFromColor(shadow) : XLStyle.IndexFromColor(shadow);
				properties.Add((ushort)0x0183, color | 0x08000000);
			}

			if (mod != 0)
				properties.Add((ushort)0x01bf, (int)mod);

			if (this.color != Color.Black)
			{
				int color = parentSheet != null && parentSheet.Book != null ?
					parentSheet.Book.PaletteIndexFromColor(this.color) : XLStyle.IndexFromColor(this.color);
				properties.Add((ushort)0x01c0, color | 0x08000000);
			}

			// Line width, style and dash are written only when the width is positive; a width of 0
			// writes no line properties at all.
			if (thick > 0)
				properties.Add((ushort)0x01cb, (int)(thick * 635));

			if (thick > 0 && pen != default(XLShapeLineStyle))
				properties.Add((ushort)0x01cd, (int)pen);

			if (thick > 0)
				properties.Add((ushort)0x01ce, (int)gap);

			// Properties kept by ParseProperties are written back unchanged, and IDictionary.Add
			// throws if a subclass has already added the same key.
			if (user.Count > 0)
			{
				foreach (ushort key in user.Keys)
					properties.Add(key, user[key]);
			}
		}
	}
}
