/*
 * Holds one character style of the RTF stylesheet. ReadRtf takes the style's ID and name from the
 * tokens of one style group, WriteRtf writes that group back out, and WriteXml writes a minimal
 * style element. An RtfString owned by the style holds its character formatting, and ResetState
 * and RegisterColors pass through to it.
 */
using C1.Util;

namespace C1.Word.Objects
{
  public class RtfCharacterStyle
    : RtfStyle
  {
    /// <summary>
    /// Assigned only in the constructors and never replaced, so ResetState resets this same object
    /// in place.
    /// </summary>
    private RtfString rtfString;

    public RtfCharacterStyle()
    {
      this.rtfString = new RtfString( ( RtfObject )this );
    }

    internal RtfCharacterStyle( RtfObject owner )
      : base( owner )
    {
      this.rtfString = new RtfString( ( RtfObject )this );
    }

    public RtfString String
    {
      get
      {
        return this.rtfString;
      }
    }

    internal override string Keyword
    {
      get
      {
        return "cs";
      }
    }

    /// <summary>
    /// Reads until the first closing group token. Only the first cs value sets StyleId, and only
    /// while StyleId is still -1. Keyword tokens are ignored, so formatting control words in the
    /// group never reach String.
    /// </summary>
    internal override void ReadRtf( RtfReader rtfReader )
    {
      string text = "";
      while ( rtfReader.ReadNextContent( false, false ) )
      {
        switch ( rtfReader.TokenType )
        {
          case RtfTokenType.GroupStart:
          case RtfTokenType.GroupEnd:
            if ( ( ( RtfGroupToken )rtfReader.CurrentToken ).IsClosing )
              return;
            // An opening group inside a character style is not expected here; the assertion flags
            // it and reading continues.
            C1WordDocument.Assert( false );
            break;
          case RtfTokenType.Keyword:
            break;
          case RtfTokenType.Value:
            RtfPropertyToken token = ( RtfPropertyToken )rtfReader.CurrentToken;
            if ( this.StyleId == -1 && ( ( RtfControlToken )token ).Keyword == this.Keyword )
            {
              this.StyleId = token.Value;
              break;
            }
            break;
          case RtfTokenType.Text2:
            text = rtfReader.Text;
            break;
          case RtfTokenType.Symbol2:
            // Name takes the most recent Text2 text; a Symbol2 token that arrives before any text
            // leaves Name unchanged.
            if ( text.Length > 0 )
            {
              this.Name = text;
              break;
            }
            break;
          case RtfTokenType.Binary:
            break;
          default:
            RtfDocumentSection.SkipToken( rtfReader );
            break;
        }
      }
    }

    internal override void WriteRtf( RtfWriter rtfWriter )
    {
      rtfWriter.BeginDestination();
      // The group holds the cs control word with StyleId, the additive and ssemihidden keywords,
      // the name and a closing semicolon.
      rtfWriter.WriteControlWord( this.Keyword, this.StyleId );
      rtfWriter.WriteText();
      rtfWriter.WriteKeyword( "additive" );
      rtfWriter.WriteKeyword( "ssemihidden" );
      rtfWriter.WriteText( this.Name, true, false );
      rtfWriter.WriteSemicolon();
      rtfWriter.EndGroup();
    }

    internal override void ReadXml( System.Xml.XmlReader reader )
    {
    }

    internal override void WriteXml( System.Xml.XmlWriter writer )
    {
      string ns = "http://schemas.microsoft.com/office/word/2003/wordml";
      writer.WriteStartElement( "w", "style", ns );
      writer.WriteStartElement( "w", "pitch", ns );
      writer.WriteAttributeString( "w", "val", ns, "variable" );
      writer.WriteEndElement();
      writer.WriteEndElement();
    }

    internal override void ReadText( System.IO.TextReader reader )
    {
    }

    internal override void WriteText( System.IO.TextWriter writer )
    {
    }

    internal override void ResetState()
    {
      base.ResetState();
      this.String.ResetState();
    }

    internal override void RegisterColors( C1WordDocument document )
    {
      this.String.RegisterColors( document );
    }
  }
}
