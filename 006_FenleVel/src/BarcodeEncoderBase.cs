using System;
using System.Drawing;

/// <summary>
/// Base class for all barcode encoding objects.
/// </summary>
internal abstract class BarcodeEncoderBase
{
	/// <summary>
	/// Default height of the bars.
	/// </summary>
	internal const float DefaultBarHeight = 125f;

	/// <summary>
	/// Every public property below reads straight from this object, so an encoder reflects changes
	/// to it immediately.
	/// </summary>
	private ImageExporter barcode;

	#region construction & disposale

	/// <summary>
	/// Initializes a new instance a <see cref="BarcodeEncoderBase"/>.
	/// </summary>
	/// <param name="barcode">The <see cref="ImageExporter"/> object associated with this encoder.</param>
	public BarcodeEncoderBase(ImageExporter barcode)
	{
		this.barcode = barcode;
	}

	#endregion

	/// <summary>
	/// Creates the layout object of this encoder.
	/// </summary>
	protected internal abstract BarcodeLayout CreateLayout();

	#region to override

	/// <summary>
	/// When overridden in a derived class, this method calculates the size of the
	/// encoded barcode if it is to be rendered.
	/// </summary>
	public abstract bool TryMeasure(out SizeF size);

	/// <summary>
	/// When overridden in a derived class, renders the barcode.
	/// </summary>
	/// <param name="g">The <see cref="Graphics"/> object on which to draw.</param>
	/// <param name="x">X coordinate where the barcode should be rendered.</param>
	/// <param name="y">Y coordinate where the barcode should be rendered.</param>
	public abstract bool TryDraw(Graphics g, float x, float y);

	#endregion

	#region helpers

	/// <summary>
	/// Determines whether the given <paramref name="source"/> ends with exactly
	/// <paramref name="length"/> digits starting at <paramref name="startIndex"/>.
	/// </summary>
	/// <param name="source">The <see cref="String"/> to analyse.</param>
	/// <param name="startIndex">First index to analyse.</param>
	/// <param name="length">Number of characters from the index to analyse.</param>
	public static bool IsDigitRun(string source, int startIndex, int length)
	{
		// check size
		if (source == null || startIndex + length != source.Length)
		    return false;
		
		// IsDigitRun requires the run to end exactly at the end of the string. For example ("123",
		// 0, 3) is true, while ("1234", 0, 3) is false.
		return HasDigitsAt(source, startIndex, length);
	}
	/// <summary>
	/// Unlike IsDigitRun, this allows characters to follow the run. It returns false on null or
	/// when the run would go past the end. char.IsDigit also accepts Unicode digits outside 0-9.
	/// </summary>
	public static bool HasDigitsAt(string source, int startIndex, int length)
	{
		// check size
		if (source == null || startIndex + length > source.Length)
		    return false;
		
		// check characters
		for (int i = 0; i < length; i++)
			if (!char.IsDigit(source[startIndex + i]))
			    return false;

		// success
		return true;
	}

	/// <summary>
	/// Relays an error notification through the <see cref="ImageExporter"/> object.
	/// </summary>
	/// <param name="type">Indicates the type of message.</param>
	/// <param name="index">Index within <see cref="Text"/> where the error occurred.</param>
	protected void ReportError(ToggleState type, int index)
	{
		// Encoders call this and then return null, so the failure itself is carried by the null
		// result.
		barcode.SetScope(type, index);
	}
	#endregion

	#region public

	/// <summary>
	/// Gets the <see cref="ImageExporter"/> object associated with this encoder.
	/// </summary>
	public ImageExporter Data
	{
		get { return barcode; }
	}

	/// <summary>
	/// Gets the layout object associated with this encoder.
	/// </summary>
	public BarcodeLayout Layout
	{
		get { return barcode.Options; }
	}

	/// <summary>
	/// Gets the source of the barcode.
	/// </summary>
	public string Text
	{
		get { return barcode.Label; }
	}

	/// <summary>
	/// Gets the background color of the barcode.
	/// </summary>
	public Color SecondaryColor
	{
		get { return barcode.BackColor; }
	}

	/// <summary>
	/// Gets the (foreground) color to use when drawing the barcode.
	/// </summary>
	public Color PrimaryColor
	{
		get { return barcode.ForeColor; }
	}

	/// <summary>
	/// Gets the magnification of the barcode.
	/// </summary>
	public float Magnification
	{
		get { return barcode.Rotation; }
	}

	/// <summary>
	/// Gets a value that determines if the source is to be drawn on the barcode.
	/// </summary>
	public bool ShowText
	{
		get { return barcode.IsFlipped; }
	}

	/// <summary>
	/// Gets the font to use when drawing the text of the barcode.
	/// </summary>
	public Font Font
	{
		get { return barcode.TextFont; }
	}

	/// <summary>
	/// Gets a value that determines whether the encoder supports alternate text.
	/// </summary>
	public virtual bool SupportsAlternateText
	{
		get { return false; }
	}

	/// <summary>
	/// Gets a value that determines whether the encoder supports a checksum.
	/// </summary>
	public virtual bool SupportsChecksum
	{
		get { return false; }
	}

	/// <summary>
	/// Gets the horizontal margin of the barcode.
	/// </summary>
	public virtual float HorizontalMargin
	{
		get { return 0f; }
		// The setter is empty, so assigning a value has no effect unless a derived class overrides
		// the property.
		set { }
	}

	/// <summary>
	/// Gets the vertical margin of the barcode.
	/// </summary>
	public virtual float VerticalMargin
	{
		get { return 0f; }
		set { }
	}
	#endregion
}
