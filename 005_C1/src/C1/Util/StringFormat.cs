namespace C1.Util
{
	/// <summary>
	/// Encapsulates text layout information (such as alignment and line spacing), display manipulations (such as ellipsis 
	/// insertion and national digit substitution) and OpenType features.
	/// </summary>
	public class StringFormat
	{
		HorizontalAlignment _alignment;
		VerticalAlignment _lineAlignment;
		StringFormatFlags _formatFlags;
		double _lineSpacing;
		double _angle;
		StringTrimming _trimming;

		static readonly StringFormat s_defaultFormat = new StringFormat();

		/// <summary>
		/// Gets a generic <see cref="StringFormat"/> object.
		/// </summary>
		public static StringFormat GenericDefault
		{
			get { return s_defaultFormat; }
		}

		/// <summary>
		/// Initializes a new instance of <see cref="StringFormat"/> class.
		/// </summary>
		public StringFormat()
		{
			// New formats start with the NoClip flag set.
			FormatFlags = StringFormatFlags.NoClip;
		}

		/// <summary>
		/// Gets or sets a data member of the horizontal alignment for the text.
		/// </summary>
		public HorizontalAlignment Alignment
		{
			get { return _alignment; }
			set { _alignment = value; }
		}

		/// <summary>
		/// Gets or sets a data member of the vertical alignment for the text.
		/// </summary>
		public VerticalAlignment LineAlignment
		{
			get { return _lineAlignment; }
			set { _lineAlignment = value; }
		}

		/// <summary>
		/// Gets or sets a data member that contains flags that indicate various text layout options.
		/// </summary>
		public StringFormatFlags FormatFlags
		{
			get { return _formatFlags; }
			set { _formatFlags = value; }
		}

		/// <summary>
		/// Gets or sets a data member of the line spacing in pixels between adjacent lines for the text.
		/// </summary>
		public double LineSpacing
		{
			get { return _lineSpacing; }
			set { _lineSpacing = value; }
		}

		public double Angle
		{
			get { return _angle; }
			set { _angle = value; }
		}

		/// <summary>
		/// Data for trimming.
		/// </summary>
		public StringTrimming Trimming
		{
			get { return _trimming; }
			set { _trimming = value; }
		}

		/// <summary>
		/// A LineSpacing of 0 means use the given height; a negative value is a multiplier, so -1.5
		/// with height 10 gives 15; a positive value is an absolute spacing.
		/// </summary>
		public double GetLineSpacing(double height)
		{
			if (LineSpacing == 0)
				return height;

			if (LineSpacing < 0)
				return -height * LineSpacing;

			return LineSpacing;
		}

		/// <summary>
		/// An explicit Angle wins; otherwise the angle follows the direction flags: right to left
		/// gives 180, vertical gives 90, and both give -90.
		/// </summary>
		public double GetAngle()
		{
			if (Angle != 0)
				return Angle;

			var isVertical = (FormatFlags & StringFormatFlags.DirectionVertical) != 0;
			var isRightToLeft = (FormatFlags & StringFormatFlags.DirectionRightToLeft) != 0;
			if (!isVertical && !isRightToLeft)
				return 0;
			if (!isVertical && isRightToLeft)
				return 180;
			if (isVertical && !isRightToLeft)
				return 90;
			return -90;
		}

		/// <summary>
		/// Create a new StringFormat object.
		/// </summary>
		/// <returns>New clone of the StringFormat object.</returns>
		public StringFormat Clone()
		{
			// This is a shallow copy; all fields are value types, so the clone changes
			// independently of the original.
			return (StringFormat)MemberwiseClone();
		}
	}
}
