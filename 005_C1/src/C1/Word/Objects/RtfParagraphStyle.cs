/*
 * Holds one paragraph style. Its formatting lives in an owned RtfParagraph whose first content
 * item is an RtfString, and ReadRtf offers each control word first to the paragraph and then to
 * the string. WriteRtf and WriteXml read that formatting back from the same two objects.
 * WriteParagraphBody is shared by WriteRtf, WriteKeywordAndBody and the RtfTableStyle subclass,
 * which overrides Paragraph and String to point into a table cell.
 */
using C1.Util;
using System.Globalization;

namespace C1.Word.Objects
{
  public class RtfParagraphStyle
    : RtfStyle
  {
    private RtfParagraph paragraph;

    public RtfParagraphStyle()
    {
      this.Initialize();
    }

    internal RtfParagraphStyle( RtfObject owner )
      : base( owner )
    {
      this.Initialize();
    }

    /// <summary>
    /// Creates the paragraph only on the first call, but appends a new RtfString on every call;
    /// String reads Content[0], so the paragraph must hold a string at index 0.
    /// </summary>
    private void Initialize()
    {
      if ( this.paragraph == null )
        this.paragraph = new RtfParagraph( ( RtfObject )this );
      RtfString rtfString = new RtfString( ( RtfObject )this.paragraph );
      this.paragraph.Add( ( RtfObject )rtfString );
    }

    public virtual RtfParagraph Paragraph
    {
      get
      {
        return this.paragraph;
      }
    }

    public virtual RtfString String
    {
      get
      {
        return ( RtfString )this.paragraph.Content[ 0 ];
      }
    }

    internal override string Keyword
    {
      get
      {
        return "s";
      }
    }

    /// <summary>
    /// Keyword tokens and unrecognised values go to Paragraph.ApplyControlWord, then to
    /// String.TryApplyControlWord, and are skipped only when both decline. The s value sets StyleId
    /// only while it is still -1, and langnp changes Culture only when the language differs from
    /// the document's current culture.
    /// </summary>
    internal override void ReadRtf( RtfReader rtfReader )
    {
      string text = string.Empty;
      // Reader level on entry; the assertion below allows nested groups at most one level deeper
      // than this.
      int level = rtfReader.Level;
      while ( rtfReader.ReadNextContent( false, false ) )
      {
        switch ( rtfReader.TokenType )
        {
          case RtfTokenType.Keyword:
            if ( !this.Paragraph.ApplyControlWord( rtfReader ) && !this.String.TryApplyControlWord( rtfReader ) )
            {
              RtfDocumentSection.SkipToken( rtfReader );
              break;
            }
            break;
          case RtfTokenType.Value:
            RtfPropertyToken token = ( RtfPropertyToken )rtfReader.CurrentToken;
            switch ( rtfReader.Keyword )
            {
              case "s":
                if ( this.StyleId == -1 )
                {
                  this.StyleId = token.Value;
                  break;
                }
                break;
              case "langfenp":
                break;
              case "langnp":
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
                if ( !this.Paragraph.ApplyControlWord( rtfReader ) && !this.String.TryApplyControlWord( rtfReader ) )
                {
                  RtfDocumentSection.SkipToken( rtfReader );
                  break;
                }
                break;
            }
            break;
          case RtfTokenType.GroupStart:
          case RtfTokenType.GroupEnd:
            if ( ( ( RtfGroupToken )rtfReader.CurrentToken ).IsClosing )
              return;
            C1WordDocument.Assert( level + 1 >= rtfReader.Level );
            break;
          case RtfTokenType.Text2:
            text = rtfReader.Text;
            break;
          case RtfTokenType.Symbol2:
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
      rtfWriter.BeginGroup();
      // StyleId 0 and the unassigned -1 both leave out the s control word; for example, StyleId 3
      // writes s3 before the paragraph body.
      if ( this.StyleId > 0 )
        rtfWriter.WriteControlWord( this.Keyword, this.StyleId );
      this.WriteParagraphBody( rtfWriter );
      rtfWriter.WriteText();
      rtfWriter.WriteControlWord( "snext", this.NextStyleId );
      rtfWriter.WriteText( this.Name, true, false );
      rtfWriter.WriteSemicolon();
      rtfWriter.EndGroup();
    }

    internal void WriteParagraphBody( RtfWriter rtfWriter )
    {
      this.Paragraph.WriteParagraphFormatting( rtfWriter );
      rtfWriter.WriteText();
      this.String.WriteFontAttributes( rtfWriter );
      this.String.WriteColorAndExpansion( rtfWriter, false );
      this.String.WriteLanguage( rtfWriter );
    }

    /// <summary>
    /// Writes the same formatting as WriteRtf but without the enclosing group, snext or name.
    /// </summary>
    internal void WriteKeywordAndBody( RtfWriter rtfWriter )
    {
      if ( this.StyleId > 0 )
        rtfWriter.WriteControlWord( this.Keyword, this.StyleId );
      this.WriteParagraphBody( rtfWriter );
    }

    internal override void ReadXml( System.Xml.XmlReader reader )
    {
    }

    /// <summary>
    /// Writes a w:style element of type paragraph with styleId, name and next children, formatting
    /// numbers with the invariant culture, followed by the run properties of String.
    /// </summary>
    internal override void WriteXml( System.Xml.XmlWriter writer )
    {
      string ns = "http://schemas.microsoft.com/office/word/2003/wordml";
      writer.WriteStartElement( "w", "style", ns );
      writer.WriteAttributeString( "w", "type", ns, "paragraph" );
      writer.WriteAttributeString( "w", "styleId", ns, this.StyleId.ToString( CultureInfo.InvariantCulture ) );
      writer.WriteStartElement( "w", "name", ns );
      writer.WriteAttributeString( "w", "val", ns, this.Name );
      writer.WriteEndElement();
      writer.WriteStartElement( "w", "next", ns );
      writer.WriteAttributeString( "w", "val", ns, this.NextStyleId.ToString( CultureInfo.InvariantCulture ) );
      writer.WriteEndElement();
      RtfString.WriteRunProperties( writer, this.Document, new RtfString[] { this.String } );
      writer.WriteEndElement();
    }

    internal override void ReadText( System.IO.TextReader reader )
    {
    }

    internal override void WriteText( System.IO.TextWriter writer )
    {
    }

    /// <summary>
    /// Resets the base fields and the paragraph's state, then runs Initialize again, which appends
    /// a fresh RtfString to the paragraph.
    /// </summary>
    internal override void ResetState()
    {
      base.ResetState();
      this.Paragraph.ResetState();
      this.Initialize();
    }

    /// <summary>
    /// Colours are registered through the paragraph, which contains String.
    /// </summary>
    internal override void RegisterColors( C1WordDocument document )
    {
      this.Paragraph.RegisterColors( document );
    }
  }
}
