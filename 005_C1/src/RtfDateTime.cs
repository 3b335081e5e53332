using System;
using System.IO;
using System.Xml;
using C1.Word;
using C1.Word.Objects;

/// <summary>
/// Represents a date/time value in RTF. This class cannot be inherited.
/// </summary>
/// <remarks>RTF supports a minute precision only.</remarks>
internal class RtfDateTime : RtfObject
{
	#region ** fields
	private DateTime _date;
	#endregion

	#region ** initializing
	/// <summary>
	/// Initializes a new instance of the <see cref="RtfDateTime"/> class.
	/// </summary>
	/// <param name="value">
	/// The date/time value.
	/// </param>
	public RtfDateTime( DateTime value )
	{
		this._date = value;
	}

	internal RtfDateTime()
	{
	}
	#endregion

	#region ** object model
	/// <summary>
	/// Gets a date.
	/// </summary>
	/// <remarks>RTF supports a minute precision only.</remarks>
	public new DateTime OwnerDocument
	{
		get
		{
			return _date;
		}
	}
	#endregion

	#region ** parse

	/// <summary>
	/// Year, month and day must be present; hour, minute and second default to 0. An invalid
	/// combination makes the DateTime constructor throw.
	/// </summary>
	internal override void ReadRtf( RtfReader docReader )
	{
		int year = -1;
		int month = -1;
		int day = -1;
		int hour = 0, min = 0, sec = 0;

		while ( docReader.ReadNextContent( false, false ) )
		{
			switch ( docReader.TokenType )
			{
				case RtfTokenType.Value:
					RtfPropertyToken ps = ( RtfPropertyToken )docReader.CurrentToken;
					switch ( docReader.Keyword )
					{
						case "yr":
							year = ps.Value;
							break;
						case "mo":
							month = ps.Value;
							break;
						case "dy":
							day = ps.Value;
							break;
						case "hr":
							hour = ps.Value;
							break;
						case "min":
							min = ps.Value;
							break;
						case "sec":
							sec = ps.Value;
							break;
					}
					break;
				case RtfTokenType.GroupStart:
					C1WordDocument.Assert( ((RtfGroupToken)docReader.CurrentToken).IsClosed && year > 0 && month > 0 && day > 0 );
					this._date = new DateTime( year, month, day, hour, min, sec );
					return;

				default:
					C1WordDocument.Assert( false );
					break;
			}
		}
	}
	#endregion

	#region ** render

	/// <summary>
	/// Seconds are not written, so a round trip drops them to minute precision.
	/// </summary>
	internal override void WriteRtf( RtfWriter docWriter )
	{
		DateTime dt = this.OwnerDocument;
		docWriter.WriteControlWord( "yr", dt.Year );
		docWriter.WriteControlWord( "mo", dt.Month );
		docWriter.WriteControlWord( "dy", dt.Day );
		docWriter.WriteControlWord( "hr", dt.Hour );
		docWriter.WriteControlWord( "min", dt.Minute );
	}
	#endregion

	#region ** xml

	internal override void ReadXml( XmlReader reader )
	{
		// Reads back the UTC text written by WriteXml as a local time.
		DateTime.TryParse( reader.ReadString(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out this._date );
	}

	internal override void WriteXml( XmlWriter writer )
	{
		// The value is converted to UTC, then the universal sortable pattern has its space
		// replaced with T, e.g. 2020-01-02 03:04:05Z becomes 2020-01-02T03:04:05Z.
		DateTime dt = this.OwnerDocument.ToUniversalTime();
		writer.WriteString( dt.ToString( "u" ).Replace( ' ', 'T' ) );
	}
	#endregion

	#region ** text

	internal override void ReadText( TextReader reader )
	{
	}

	internal override void WriteText( TextWriter writer )
	{
	}

	/// <summary>
	/// Converts a date value to a string format.
	/// </summary>
	/// <returns>A string representation of a date value.</returns>
	public override string GetTextValue()
	{
		return this._date.ToString();
	}
	#endregion

	#region ** conversion

	/// <summary>
	/// Converts the specified instance of <see cref="RtfDateTime"/> class to a <see cref="DateTime"/>.
	/// </summary>
	/// <param name="dt">
	/// The RtfDateTime object to convert to a DateTime.
	/// </param>
	public static implicit operator DateTime( RtfDateTime dt )
	{
		return dt.OwnerDocument;
	}
	#endregion
}
