/*
 * Holds one list style entry of the RTF stylesheet. ReadRtf takes its ID, next-style ID, culture
 * and name from one style group, while WriteRtf writes back only the ID and the name. WriteXml
 * writes a minimal style element. The entry owns no formatting objects, so ResetState only resets
 * the base style state and RegisterColors does nothing.
 */
using C1.Util;
using System.Globalization;

namespace C1.Word.Objects
{
  public class RtfListStyle
    : RtfStyle
  {
    public RtfListStyle()
    {
    }

    internal RtfListStyle( RtfObject owner )
      : base( owner )
    {
    }

    internal override string Keyword
    {
      get
      {
        return "ls";
      }
    }

    /// <summary>
    /// Opening groups and unknown keywords or values are skipped, and ssemihidden and langfenp are
    /// accepted without effect. The loop returns at the first closing group token.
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
            RtfDocumentSection.SkipToken( rtfReader );
            break;
          case RtfTokenType.Keyword:
            if ( rtfReader.Keyword == "ssemihidden" )
              break;
            RtfDocumentSection.SkipToken( rtfReader );
            break;
          case RtfTokenType.Value:
            RtfPropertyToken token = ( RtfPropertyToken )rtfReader.CurrentToken;
            switch ( rtfReader.Keyword )
            {
              case "langfenp":
                break;
              case "ls":
                if ( this.StyleId == -1 )
                {
                  this.StyleId = token.Value;
                  break;
                }
                break;
              case "langnp":
                // Culture changes only when the language differs from the document's current
                // culture; otherwise it keeps the value set by RtfStyle.Initialize.
                CultureInfo culture = C1WordDocument.GetCulture( token.Value );
                if ( !( culture == this.Document.CurrentCulture ) )
                {
                  this.Culture = culture;
                  break;
                }
                break;
              case "snext":
                this.NextStyleId = token.Value;
                break;
              default:
                RtfDocumentSection.SkipToken( rtfReader );
                break;
            }
            break;
          case RtfTokenType.Text2:
            text = rtfReader.Text;
            // A text ending in a semicolon names the style directly, with spaces and semicolons
            // trimmed from both ends: "List 1;" becomes "List 1".
            if ( text.EndsWith( ";" ) )
            {
              this.Name = text.Trim( new char[ 2 ]
              {
                ' ',
                ';'
              } );
              break;
            }
            break;
          case RtfTokenType.Symbol2:
            // A Symbol2 token that follows text names the style with the raw text, untrimmed.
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
      // Writes the ls control word with StyleId, then the name and a semicolon; the NextStyleId
      // and Culture values that ReadRtf reads are not written.
      rtfWriter.WriteControlWord( this.Keyword, this.StyleId );
      rtfWriter.WriteText();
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
    }

    internal override void RegisterColors( C1WordDocument document )
    {
    }
  }
}
