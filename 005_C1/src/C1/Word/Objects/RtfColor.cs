using System;
using System.Drawing;
using System.IO;
using System.Xml;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents a RGB color in RTF.
	/// </summary>
	public class RtfColor : RtfObject
	{
		#region ** fields
		private Color _clr;
		#endregion

		#region ** initializing
		/// <summary>
		/// Initializes a new instance of the <see cref="RtfColor"/> class.
		/// </summary>
		/// <param name="clr">
		/// The color value.
		/// </param>
		public RtfColor( Color clr )
		{
			this._clr = clr;
		}

		internal RtfColor()
		{
		}
		#endregion

		#region ** object model
		/// <summary>
		/// Gets a ARGB color.
		/// </summary>
		public Color Color
		{
			get
			{
				return _clr;
			}
		}
		#endregion

		#region ** parse

		/// <summary>
		/// Reads one colour entry up to its terminating semicolon; components left unset default to
		/// 0 and alpha to 255.
		/// </summary>
		internal override void ReadRtf( RtfReader docReader )
		{
			byte a = 255;
			byte r = 0, g = 0, b = 0;
			int tint = 255;

			int level = docReader.Level;
			while ( docReader.ReadNextContent( false, false ) )
			{
				RtfTokenType id = docReader.TokenType;
				switch ( id )
				{
					case RtfTokenType.Keyword:
						switch ( docReader.Keyword )
						{
							// Theme colour keywords carry no RGB data and are ignored; only
							// explicit red, green and blue values set the colour.
							case "ctextone":
							case "ctexttwo":
							case "ctextsix":
							case "ctextthree":
							case "caccentone":
							case "caccenttwo":
							case "caccentsix":
							case "chyperlink":
							case "ctextfour":
							case "ctextfive":
							case "caccentthree":
							case "caccentfour":
							case "caccentfive":
								continue;
						}
						break;
					case RtfTokenType.Value:
						RtfPropertyToken pm = ( RtfPropertyToken )docReader.CurrentToken;
						switch ( docReader.Keyword )
						{
							case "red":
								r = ( byte )pm.Value;
								break;
							case "green":
								g = ( byte )pm.Value;
								break;
							case "blue":
								b = ( byte )pm.Value;
								break;
							case "cshade":
								// The shade value is stored straight into alpha, so a shade of 128
								// gives a colour with alpha 128.
								a = ( byte )pm.Value;
								break;
							case "ctint":
								tint = pm.Value;
								break;
						}
						break;
					case RtfTokenType.Symbol2:
						// Tint is applied only when an entry ends with a semicolon; an entry
						// closed by its group end keeps the raw colour.
						this._clr = Color.FromArgb( a, r, g, b );
						if ( tint != 255 )
							_clr = ApplyTint( _clr, tint / 255.0 );
						return;
					case RtfTokenType.GroupStart:
						RtfGroupToken tg = ( RtfGroupToken )docReader.CurrentToken;
						if ( level == docReader.Level && tg.IsClosed )
						{
							this._clr = Color.FromArgb( a, r, g, b );
							return;
						}
						break;
					case RtfTokenType.Binary:
						break;
					case RtfTokenType.Text2: // content
						break;
				}
			}
		}
		#endregion

		#region ** render

		/// <summary>
		/// Only RGB is written, so alpha, shade and tint read earlier are lost on output.
		/// </summary>
		internal override void WriteRtf( RtfWriter docWriter )
		{
			docWriter.WriteControlWord( "red", _clr.R );
			docWriter.WriteControlWord( "green", _clr.G );
			docWriter.WriteControlWord( "blue", _clr.B );
		}
		#endregion

		#region ** xml

		internal override void ReadXml( XmlReader reader )
		{
		}

		internal override void WriteXml( XmlWriter writer )
		{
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
		/// Returns an empty <see cref="String"/> object.
		/// </summary>
		/// <returns>An empty string value.</returns>
		public override string GetTextValue()
		{
			return String.Empty;
		}
		#endregion

		#region ** static methods
		/// <summary>
		/// Determines whether the specified color is transparent.
		/// </summary>
		/// <param name="clr">The color value to test.</param>
		/// <returns><b>true</b> if specified color is transparent; otherwise, <b>false</b>.</returns>
		public static bool IsTransparent( Color clr )
		{
			if ( clr.A == 0 )
				return true;
			return false;
		}

		/// <summary>
		/// Determines whether the specified color is empty. If color does not contains any alpha/red/green/blue values, the value is empty.
		/// </summary>
		/// <param name="clr">The color value to test.</param>
		/// <returns><b>true</b> if specified color is empty; otherwise, <b>false</b>.</returns>
		public static bool IsEmpty( Color clr )
		{
			return( clr.A == 0 && clr.R == 0 && clr.G == 0 && clr.B == 0 );
		}

		/// <summary>
		/// Determines whether the specified color is White.
		/// </summary>
		/// <param name="clr">The color value to test.</param>
		/// <returns><b>true</b> if specified color is White; otherwise, <b>false</b>.</returns>
		public static bool IsWhite( Color clr )
		{
			return( clr.A == 255 && clr.R == 255 && clr.G == 255 && clr.B == 255 );
		}

		/// <summary>
		/// Determines whether the specified color is Black.
		/// </summary>
		/// <param name="clr">The color value to test.</param>
		/// <returns><b>true</b> if specified color is Black; otherwise, <b>false</b>.</returns>
		public static bool IsBlack( Color clr )
		{
			return( clr.A == 255 && clr.R == 0 && clr.G == 0 && clr.B == 0 );
		}

		internal static bool MatchesRgb( Color a, byte r, byte g, byte b )
		{
			// Alpha 254 or 255 counts as opaque here, unlike MatchesArgb which needs an exact
			// alpha.
			return a.A >= 0xfe && a.R == r && a.G == g && a.B == b;
		}

		internal static bool MatchesArgb( Color clr, byte a, byte r, byte g, byte b )
		{
			return clr.A == a && clr.R == r && clr.G == g && clr.B == b;
		}

		internal static bool AreEqual( Color x, Color y )
		{
			return x.A == y.A && x.R == y.R && x.G == y.G && x.B == y.B;
		}

		/// <summary>
		/// A positive tint blends toward white and a negative one scales toward black; 0, 1 and NaN
		/// return the colour unchanged.
		/// </summary>
		internal static Color ApplyTint( Color clr, double tint )
		{
			if ( tint == 0.0 || tint == 1.0 || Double.IsNaN( tint ) )
				return clr;

			byte a = clr.A;
			byte r = clr.R;
			byte g = clr.G;
			byte b = clr.B;
			if ( tint > 0.0 )
			{
				// With tint 0.25 the factor is 0.75, so red 100 becomes round(75 + 63.75) = 139.
				double factor = Math.Round( 1 - tint, 2 );
				r = ( byte )Math.Round( r * factor + 255 * ( 1 - factor ) );
				g = ( byte )Math.Round( g * factor + 255 * ( 1 - factor ) );
				b = ( byte )Math.Round( b * factor + 255 * ( 1 - factor ) );
			}
			else
			{
				// With tint -0.5 the factor is 0.5, so every channel including alpha is halved,
				// e.g. 200 becomes 100.
				double factor = Math.Round( 1 + tint, 2 );
				a = ( byte )Math.Round( a * factor );
				r = ( byte )Math.Round( r * factor );
				g = ( byte )Math.Round( g * factor );
				b = ( byte )Math.Round( b * factor );
			}
			return Color.FromArgb( a, r, g, b );
		}
		#endregion

		#region ** conversion

		/// <summary>
		/// Converts the specified instance of <see cref="RtfColor"/> class to a <see cref="Color"/>.
		/// </summary>
		/// <param name="color">
		/// The RtfColor object to convert to a Color.
		/// </param>
		public static implicit operator Color( RtfColor color )
		{
			return color.Color;
		}
		#endregion
	}
}
