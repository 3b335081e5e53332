/*
 * Two content kinds built on a TextStyle, one holding an image and one holding text, each
 * returning its value and an encoded string and adding no extra height.
 */
using System;
using C1.Util;

internal class ImageContent : ContentBase
{
	private GrapeCity.Documents.Drawing.Image _image;
	private System.Drawing.SizeF _lastImageSize;

	public ImageContent(TextStyle style, GrapeCity.Documents.Drawing.Image image = null)
		: base(style)
	{
		// Assigning through Picture runs the same notification logic at construction.
		Picture = image;
	}

	public GrapeCity.Documents.Drawing.Image Picture
	{
		get { return _image; }
		set
		{
			if ((object)_image != (object)value)
			{
				System.Drawing.SizeF isi = ((object)value != null)
					? new System.Drawing.SizeF((float)value.Width, (float)value.Height)
					: System.Drawing.SizeF.Empty;
				_image = value;
				// A changed image with no fixed size, or with the same pixel size as the last one,
				// calls OnLayoutChanged; fixed-size content whose image size changed only calls
				// RequestRefresh. Null counts as an empty size.
				if (!HasFixedSize || _lastImageSize == isi)
				{
					OnLayoutChanged();
				}
				else
				{
					RequestRefresh();
				}
				_lastImageSize = isi;
			}
		}
	}

	public override object GetValue()
	{
		return Picture;
	}

	public override string GetEncodedContent()
	{
		return SvgRendering.ToBase64(_image);
	}

	public override float ExtraHeight
	{
		get { return 0; }
	}
}

internal class TextContent : ContentBase
{
	private string _text;

	public TextContent(TextStyle style)
		: base(style)
	{
	}

	public void SetText(string txt)
	{
		_text = txt;
	}

	public override object GetValue()
	{
		// Null and empty text both give Defaults.EmptyText, while GetEncodedContent gives an empty
		// string for null.
		if (!String.IsNullOrEmpty(_text))
			return _text;
		return Defaults.EmptyText;
	}

	public override string GetEncodedContent()
	{
		return _text != null ? _text : String.Empty;
	}

	public override float ExtraHeight
	{
		get { return 0; }
	}
}
