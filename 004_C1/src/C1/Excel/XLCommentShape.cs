using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Excel
{
	/// <summary>
	/// Represents a baloon shape object shown when hovering with mouse over a XLSheet cell.
	/// </summary>
	/// <remarks>
	///   <para>A XLCommentShape object can be inserted in to a <see cref="XLSheet"/> object at any row or column in the sheet.</para>
	///   <para>In Internal the row and column indices are zero-based.
	///         However, if you use <see cref="XLExtensions.ToAlphaNumericString(int,int,int)"/> on a <see cref="XLSheet"/>
	///         XLCell.Property.Address property for example you can get the one base address of the xls file. </para>
	/// </remarks>
	public class XLCommentShape : XLTextShape
	{
		bool visible;
		XLShape linkedShape;

		/// <summary>
		/// Initializes a new instance of the <see cref="XLCommentShape"/> class.
		/// </summary>
		/// <param name="text">A text inside of a shape.</param>
		/// <param name="x">An x-coordinate of a point that is the upper-left corner of the shape.</param>
		/// <param name="y">A y-coordinate of a point that is the upper-left corner of the shape.</param>
		public XLCommentShape(string text, int x, int y)
			: this(text, x, y, -1, -1)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="XLCommentShape"/> class.
		/// </summary>
		/// <param name="text">A text inside of a shape.</param>
		/// <param name="x">An x-coordinate of a point that is the upper-left corner of the shape.</param>
		/// <param name="y">A y-coordinate of a point that is the upper-left corner of the shape.</param>
		/// <param name="width">The width of the shape.</param>
		/// <param name="height">The height of the shape.</param>
		public XLCommentShape(string text, int x, int y, int width, int height)
		{
			// Width and height default to -1; because Rectangle normalises the corners, the stored
			// rectangle becomes 1 unit wide and high, ending at x and y.
			Rectangle = new Rectangle(x, y, width, height);
			this.Text = text;
			InitializeAsComment();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XLCommentShape"/> class.
		/// </summary>
		/// <param name="text">A text inside of a shape.</param>
		/// <param name="rc">A rectangle that specifies the bounds of the shape.</param>
		public XLCommentShape(string text, Rectangle rc)
			: this(text, rc.X, rc.Y, rc.Width, rc.Height)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="XLCommentShape"/> class.
		/// </summary>
		/// <param name="text">A text inside of a shape.</param>
		public XLCommentShape(string text)
			: this(text, 0, 0, -1, -1)
		{ }

		/// <summary>
		/// The members below hide the base FillColor and TextColor with unrelated meanings, so
		/// inside this class the base colours are reached only through base.
		/// </summary>
		List<RecordEntry> records = new List<RecordEntry>();
		internal new List<RecordEntry> FillColor
		{
			get { return this.records; }
		}

		internal new XLShape TextColor
		{
			get { return this.linkedShape; }
			set { this.linkedShape = value; }
		}

		internal XLCommentShape(XLSheet sheet, string text)
			: base(sheet)
		{
			this.Text = text;
			InitializeAsComment();
		}

		void InitializeAsComment()
		{
			base.TextColor = Color.Black;
			// Comments default to light yellow for both fill and fore colour, with hidden
			// visibility and fit-to-text on.
			base.FillColor = XLStyle.ToSystemColor(Color.LightYellow);
			ForeColor = XLStyle.ToSystemColor(Color.LightYellow);
			TextToFit = true;
			Visible = false;
		}

		/// <summary>
		/// Gets a value indicating whether the current shape is empty (has no content).
		/// </summary>
		public override bool IsEmpty
		{
			// A comment with no text is empty and ShapeCollection.Insert refuses to add it.
			get { return string.IsNullOrEmpty(Text); }
		}

		/// <summary>
		/// Gets or sets a value specifying visibility of comment.
		/// </summary>
		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// Gets the <see cref="ShapeType"/> of the current shape.
		/// </summary>
		internal override ShapeType ShapeKind
		{
			get { return ShapeType.TextBox; }
		}

		internal override AnchorType AnchorKind
		{
			get { return AnchorType.Comment; }
		}

		internal override bool SupportsText
		{
			get { return true; }
		}


		/// <summary>
		/// Converts Escher Object properties to a corresponding shape object properties.
		/// </summary>
		/// <param name="properties">The object properties.</param>
		/// <returns>An unparsed properties.</returns>
		protected internal override IDictionary ParseProperties(IDictionary properties)
		{
			Dictionary<ushort, int> userproperties = new Dictionary<ushort,int>();
			properties = base.ParseProperties(properties);

			foreach (Object id in properties.Keys)
			{
				int value = (int)properties[id];
				ushort shortId = (ushort)(((ushort)id) & 0x3fff);
				switch (shortId)
				{
					case 0x0201:
						base.TextColor = Color.FromArgb(value);
						break;
					case 0x03bf:
						// Only the value 0x00020002 marks the comment as hidden; any other value
						// makes it visible.
						Visible = value != 0x00020002;
						break;
					// These ids are consumed and discarded because CreateProperties always writes
					// them with fixed values.
					case 0x0158:
						break;
					case 0x023f:
						break;
					default:
						userproperties.Add((ushort)id, value);
						break;
				}
			}// end foreach
			return userproperties;
		}

		/// <summary>
		/// Serializes the XLCommentShape class into raw EscherOpt.
		/// </summary>
		/// <param name="properties">The table to put the properties</param>
		protected internal override void CreateProperties(IDictionary properties)
		{
			// The hidden marker 0x00020002 is written only when the comment is not visible.
			properties.Add((ushort)0x03bf, Visible ? 0x00020000 : 0x00020002);
			properties.Add((ushort)0x023f, 0x030003);
			// Only the RGB part of the text colour is written; alpha is dropped, and FromArgb on
			// reading gives back a colour with alpha 0.
			properties.Add((ushort)0x201, base.TextColor.ToArgb() & 0xffffff);
			properties.Add((ushort)0x158, 0);
			base.CreateProperties(properties);
		}
	}
}
