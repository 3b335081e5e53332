/*
 * Holds one piece of text with an optional reading and a fixed flag; the two-argument constructor
 * leaves it unfixed.
 */
using System;

class TextSegment
{
	#region メンバー
	private String _text;
	private String _reading;
	private Boolean _isFixed;
	#endregion メンバー

	public TextSegment(String text, String reading) : this(text, reading, false)
	{
	}

	public TextSegment(String text, String reading, Boolean isFixed)
	{
		// Text must be non-empty; an empty string also throws ArgumentNullException.
		if (String.IsNullOrEmpty(text))
			throw new System.ArgumentNullException("text");
		_text = text;
		_reading = reading;
		_isFixed = isFixed;
	}

	public String Text
	{
		get { return _text;			}
	}

	public String Reading
	{
		get { return _reading;			}
	}

	public String DisplayText
	{
		// Falls back to Text when Reading is null or empty.
		get { if (String.IsNullOrEmpty(this.Reading)) return this.Text; return this.Reading; }
	}

	public Boolean IsFixed
	{
		get { return _isFixed;	}
	}
}
