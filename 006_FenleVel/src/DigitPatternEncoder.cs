using System;

/// <summary>
/// Implementation of a barcode encoding algorithm.
/// </summary>
internal class DigitPatternEncoder : PostnetBarcode
{
	#region construction & disposal

	/// <summary>
	/// Initializes a new <see cref="DigitPatternEncoder"/>.
	/// </summary>
	/// <param name="barcode">The <see cref="ImageExporter"/> object associated with this encoder.</param>
	public DigitPatternEncoder(ImageExporter barcode)
		: base(barcode)
	{
	}
	#endregion

	#region implementation

	/// <summary>
	/// Every digit has exactly three 'N' and two 'n' elements. Any character other than 0-9 throws
	/// an exception.
	/// </summary>
	protected override string GetDigitPattern(char c)
	{
		switch (c)
		{
			case '0': return "nnNNN";
			case '1': return "NNNnn";
			case '2': return "NNnNn";
			case '3': return "NNnnN";
			case '4': return "NnNNn";
			case '5': return "NnNnN";
			case '6': return "NnnNN";
			case '7': return "nNNNn";
			case '8': return "nNNnN";
			case '9': return "nNnNN";
			default: throw new ArgumentException();
		}
	}

	#endregion
}
