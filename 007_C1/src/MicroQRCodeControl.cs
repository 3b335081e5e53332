/*
 * Builds a Micro QR symbol matrix from the mark data and draws it as a grid of filled rectangles.
 * CreateEncoder fills _Matrix, which FitModuleWidth, ComputeSize and DrawModules read, so it must
 * run first. FitModuleWidth sets module width, ComputeSize derives row height and pixel size from
 * it, and DrawModules lays modules out with both.
 */
using C1.BarCode;
using C1.Win.Interop;
using System;
using System.Collections;
using System.Text;

/// <summary>
/// The Micro-QR Code barcode class.
/// </summary>
internal class MicroQRCodeControl : BarCodeControlBase
{
	private const double _DefaultSize = 250;
	private QRMatrix _Matrix;

	/// <summary>
	/// An integer representing the code page used to encode the text.
	/// </summary>
	public int CodePage;

	protected override void FitModuleWidth()
	{
		// The symbol is square, so its row count also serves as column count.
		double numCols = _Matrix.m_symbol.Length;
		// For example, a 13-module symbol gives a width of at least about 19.2.
		_minWidth = Math.Max(_minWidth, _DefaultSize / numCols);
		if (_DataRows != -1)
			InternalMinSizeChange();
		if (_MaxRect.Width > 0)
			_minWidth = Math.Max(_MaxRect.Width / numCols, _minWidth);
	}
	protected override Size ComputeSize()
	{
		double numCols = _Matrix.m_symbol.Length;
		_rowHeight = _minWidth;
		if (_DataRows != -1)
			_rowHeight = _rowHeight * _Ratio / _DataRows;
		if (_rowHeight < 1.0)
			_rowHeight = 1.0;
		_MinDataWidth = numCols * _minWidth;
		return new Size((int)_MinDataWidth, (int)(numCols * _rowHeight));
	}

	protected override void CreateEncoder()
	{
		base.CreateEncoder();
		_Matrix = new MicroQREncoder().Encode(MarkData, new Hashtable
		{
			{ ParameterNames.ErrorLevel, ErrorLevel },
			{ ParameterNames.Mask, Mask },
			{ ParameterNames.Version, Version },
			{ ParameterNames.Encoding, Encoding.GetEncoding(CodePage).WebName },
		});
	}
	protected override void DrawModules(IDrawingDevice dd, System.Drawing.Color color)
	{
		IDrawingDevice g = dd;

		int h = _Matrix.m_symbol.Length;
		double symbolTop = 0;

		for (int y = 0; y < h; y++)
		{
			double symbolLeft = 0;

			for (int x = 0; x < h; x++)
			{
				// Only cells equal to 1 are painted.
				if (_Matrix.m_symbol[y][x] == 1)
					InternalDrawRectangle(g, color, symbolLeft, symbolTop, symbolLeft + _minWidth, symbolTop + _rowHeight);
				symbolLeft += _minWidth;
			}
			symbolTop += _rowHeight;
		}
	}

	/// <summary>
	/// Error correction level.
	/// </summary>
	public MicroQRCodeErrorLevel ErrorLevel = MicroQRCodeErrorLevel.L;

	/// <summary>
	/// Mask Index.
	/// </summary>
	public MicroQRCodeMask Mask = MicroQRCodeMask.Auto;

	/// <summary>
	/// Version.
	/// </summary>
	public MicroQRVersion Version = MicroQRVersion.Auto;
}
