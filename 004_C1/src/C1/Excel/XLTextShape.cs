using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.Excel
{
	/// <summary>
	/// Represents an abstract text object in a <see cref="XLSheet"/>.
	/// <para>A XLTextShape object is always contained in a <see cref="XLSheet"/> object .</para>
	/// </summary>
	/// <remarks>
	///   <para>A XLTextShape object can be inserted in to a <see cref="XLSheet"/> object at any row or column in the sheet.</para>
	///   <para>In Internal the row and column indices are zero-based.
	///         However, if you use <see cref="XLExtensions.ToAlphaNumericString(int,int,int)"/> on a <see cref="XLSheet"/> 
	///         XLCell.Property.Address property for example you can get the one base address of the xls file. </para>
	/// </remarks>
	public abstract class XLTextShape : XLShape
	{
		string txt;
		int font;
		System.Collections.Generic.Stack<FormulaToken> runs;
		byte? startingFlags;
		XLTextOrientation orientation;
		XLHorizTextAlign ha;
		XLVertTextAlign va;
		bool locked;
		bool wrapped;
		float scale;
		int _id;
		int dir;
		bool fit;
		int ml;
		int mr;
		int mt;
		int mb;

		internal XLTextShape()
		{
			this.Init();
		}

		internal XLTextShape(XLSheet sheet)
			: base(sheet)
		{
			this.Init();
		}

		void Init()
		{
			// Directionality starts at 2, and this value is written out because CreateProperties
			// writes any positive value.
			Bidirectional = 2;
			TextScale = 1f;
			Locked = true;
			HorizAlign = XLHorizTextAlign.Left;
			VertAlign = XLVertTextAlign.Top;
		}

		internal override XLShape Clone(XLSheet sheet)
		{
			XLTextShape result = (XLTextShape)base.Clone(sheet);
			// Font runs are copied only when the clone gets a book to re-target each token to;
			// otherwise the clone keeps the shallow-copied run stack.
			if (this.runs != null && this.runs.Count > 0 && sheet != null && sheet.Book != null)
			{
				result.font = this.font;
				result.runs = new System.Collections.Generic.Stack<FormulaToken>();
				// ToArray returns the items top-first, so they are pushed bottom-first to keep
				// the new stack in the original order.
				FormulaToken[] items = this.runs.ToArray();
				for (int i = items.Length - 1; i >= 0; --i)
					result.runs.Push(items[i].CloneFor(sheet.Book));
				result.startingFlags = this.startingFlags;
			}
			return result;
		}

		/// <summary>
		/// Gets or sets a value specifying the text.
		/// </summary>
		public string Text
		{
			get { return txt == null ? String.Empty : txt; }
			set { txt = value; }
		}

		/// <summary>
		/// Gets or sets a text orientation.
		/// </summary>
		public XLTextOrientation Orientation
		{
			get { return orientation; }
			set { orientation = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying horizontal alignment.
		/// </summary>
		public XLHorizTextAlign HorizAlign
		{
			get { return ha; }
			set { ha = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying a vertical alignment.
		/// </summary>
		public XLVertTextAlign VertAlign
		{
			get { return va; }
			set { va = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether a text object can be modified.
		/// </summary>
		///	<remarks>Deafult value is <b>true</b></remarks>
		public bool Locked
		{
			get { return locked; }
			set { locked = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to wrap text within a shape bounding rectangle.
		/// </summary>
		public bool Wrapped
		{
			get { return wrapped; }
			set { wrapped = value; }
		}

		/// <summary>
		/// Gets or sets a zoom ratio for text.
		/// </summary>
		///	<remarks>A value that is less than 1 makes text looks smaller then normal, more than 1 - large</remarks>
		public float TextScale
		{
			get { return scale; }
			set { scale = value; }
		}

		/// <summary>
		/// Gets or sets a text unique identifier.
		/// </summary>
		public int TextId
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying text directionality, such as left-to-right or right-to-left.
		/// </summary>
		public int Bidirectional
		{
			get { return dir; }
			set { dir = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether all text is autofilled within the shape boundaries.
		/// </summary>
		public bool TextToFit
		{
			get { return fit; }
			set { fit = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying a left margin.
		/// </summary>
		public int LeftMargin
		{
			get { return ml; }
			set { ml = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying a right margin.
		/// </summary>
		public int RightMargin
		{
			get { return mr; }
			set { mr = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying a top margin.
		/// </summary>
		public int TopMargin
		{
			get { return mt; }
			set { mt = value; }
		}

		/// <summary>
		/// Gets or sets a value specifying a bottom margin.
		/// </summary>
		public int BottomMargin
		{
			get { return mb; }
			set { mb = value; }
		}

		/// <summary>
		/// Converts Escher Object properties to a corresponding shape object properties.
		/// </summary>
		/// <param name="properties"></param>
		/// <returns></returns>
		protected internal override IDictionary ParseProperties(IDictionary properties)
		{
			Dictionary<ushort, int> userdata = new Dictionary<ushort, int>();
			// The base class consumes the shared drawing properties first; only what it leaves
			// unparsed is examined here, and what this method cannot use is passed on to
			// subclasses.
			properties = base.ParseProperties(properties);

			foreach (Object id in properties.Keys)
			{
				int value = (int)properties[id];
				ushort shortId = (ushort)(((ushort)id) & 0x3fff);
				switch (shortId)
				{
					case 0x0080:
						TextId = value;
						break;
					case 0x0082:
						TopMargin = (int)value;
						break;
					case 0x0084:
						BottomMargin = (int)value;
						break;
					case 0x0081:
						LeftMargin = (int)value;
						break;
					case 0x0083:
						RightMargin = (int)value;
						break;
					case 0x0085:
						Wrapped = value != 0;
						break;
					case 0x0086:
						// Text scale is 16.16 fixed point; for example 0x018000 reads as 1.5.
						TextScale = value / 65536f;
						break;
					case 0x008b:
						Bidirectional = value;
						break;
					case 0x00bf:
						// Only the exact value 0x00080008 means fit-to-text; any other value
						// clears it.
						TextToFit = value == 0x00080008;
						break;
					default:
						userdata.Add((ushort)id, value);
						break;
				}
			}// end foreach

			return userdata;
		}

		/// <summary>
		/// Serializes the XLTextShape class into raw EscherOpt.
		/// </summary>
		/// <param name="properties"></param>
		protected internal override void CreateProperties(IDictionary properties)
		{
			// The fit flag is always written, unlike the other text properties, and it comes
			// before the base properties.
			properties.Add((ushort)0x00bf, TextToFit ? 0x00080008 : 0x00080000);
			// Zero or negative ids and margins are treated as unset and omitted.
			if (TextId > 0) properties.Add((ushort)0x0080, TextId);
			if (TopMargin > 0) properties.Add((ushort)0x0082, TopMargin);
			if (BottomMargin > 0) properties.Add((ushort)0x0084, BottomMargin);
			if (LeftMargin > 0) properties.Add((ushort)0x0081, LeftMargin);
			if (RightMargin > 0) properties.Add((ushort)0x0083, RightMargin);
			if (Wrapped) properties.Add((ushort)0x0085, 0x0001);
			if (TextScale != 1f) properties.Add((ushort)0x0086, (int)(TextScale * 0x010000));
			if (Bidirectional > 0) properties.Add((ushort)0x008b, Bidirectional);

			base.CreateProperties(properties);
		}

		internal void ReadRecord(BiffReader reader)
		{
			ushort flags = reader.ReadUInt16();
			// Bits 1-3 of the flags hold the horizontal alignment, bits 4-6 the vertical alignment
			// and bit 9 the lock flag.
			ha = (XLHorizTextAlign)((flags & 0xe) >> 1);
			va = (XLVertTextAlign)((flags & 0x70) >> 4);
			locked = (flags & 0x200) != 0;
			orientation = (XLTextOrientation)(short)reader.ReadUInt16();

			// reserved
			reader.ReadUInt16();
			reader.ReadUInt16();
			reader.ReadUInt16();

			int cch = reader.ReadUInt16();
			int cbRuns = reader.ReadUInt16();
			reader.ReadInt32();

			// The run data follows the text, so the text must be read first to keep the reader
			// positioned correctly.
			string text = cch > 0 ? reader.ReadStringOfLength(cch) : string.Empty;

			RtfConverter theRuns = new RtfConverter(Workbook);

			if (cbRuns > 0)
			{
				// Each run entry is 8 bytes: a character offset, a font index and 4 unused bytes,
				// so any other length is rejected.
				if (cbRuns % 8 != 0)
					throw new FormatException(string.Format(Messages.InvalidBadFormatRunDataLength, cbRuns));

				int count = cbRuns / 8;
				for (int i = 0; i < count; ++i)
				{
					int ich = reader.ReadUInt16();
					int iFont = reader.ReadUInt16();
					reader.ReadInt32();
					// A repeated character offset makes this Add throw.
					theRuns.FontIndexByOffset.Add(ich, iFont);
				}
			}

			// The runs are filled in before the plain text is assigned, and the stored text is the
			// RTF built from both.
			theRuns.PlainText = text;
			this.txt = theRuns.Rtf;
		}
	}
}
