/*
 * Holds a table style as a paragraph style backed by a table with one row and one cell, whose cell
 * holds a paragraph with one string. Paragraph and String are overridden to point into that cell,
 * so the inherited WriteParagraphBody and the control-word routing in ReadRtf act on the cell's
 * content. Row and Table receive the row properties and borders read from the style group.
 */
using C1.Util;
using System.Globalization;

namespace C1.Word.Objects
{
  public class RtfTableStyle
    : RtfParagraphStyle
  {
    private RtfTable table;

    public RtfTableStyle()
    {
      this.Initialize();
    }

    internal RtfTableStyle( RtfObject owner )
      : base( owner )
    {
      this.Initialize();
    }

    /// <summary>
    /// Builds a fresh table on every call; the new row must contain a cell, or table[0, 0] returns
    /// null and the Content access fails.
    /// </summary>
    private void Initialize()
    {
      this.table = new RtfTable( ( RtfObject )this );
      RtfRow rtfRow = new RtfRow( this.table.Rows, 1 );
      this.table.Rows.Add( rtfRow );
      RtfParagraph rtfParagraph = new RtfParagraph( ( RtfObject )this.table );
      RtfString rtfString = new RtfString( ( RtfObject )rtfParagraph );
      rtfParagraph.Add( ( RtfObject )rtfString );
      this.table[ 0, 0 ].Content.Add( ( RtfObject )rtfParagraph );
    }

    public RtfTable Table
    {
      get
      {
        return this.table;
      }
    }

    public RtfRow Row
    {
      get
      {
        return this.table.Rows[ 0 ];
      }
    }

    public RtfCell Cell
    {
      get
      {
        return this.table[ 0, 0 ];
      }
    }

    /// <summary>
    /// These overrides point into the cell rather than at the paragraph built by the base class, so
    /// all formatting this style reads or writes goes through the table.
    /// </summary>
    public override RtfParagraph Paragraph
    {
      get
      {
        return ( RtfParagraph )this.table[ 0, 0 ].Content[ 0 ];
      }
    }

    public override RtfString String
    {
      get
      {
        return ( RtfString )( ( RtfParagraph )this.table[ 0, 0 ].Content[ 0 ] ).Content[ 0 ];
      }
    }

    internal override string Keyword
    {
      get
      {
        return "ts";
      }
    }

    /// <summary>
    /// Reads one style group. tsrowd starts a row definition in which properties go to Row first,
    /// and the next Text2 token ends it. Border keywords go to Table.ReadBorder, and other keywords
    /// and values go to Paragraph and then String, and are skipped if neither accepts them. Opening
    /// groups are skipped, and the loop returns at the first closing group token.
    /// </summary>
    internal override void ReadRtf( RtfReader rtfReader )
    {
      string text = "";
      bool inRowDefinition = false;
      while ( rtfReader.ReadNextContent( false, false ) )
      {
        RtfTokenType tokenType = rtfReader.TokenType;
        switch ( tokenType )
        {
          case RtfTokenType.GroupStart:
          case RtfTokenType.GroupEnd:
            if ( ( ( RtfGroupToken )rtfReader.CurrentToken ).IsClosing )
              return;
            RtfDocumentSection.SkipToken( rtfReader );
            continue;
          case RtfTokenType.Keyword:
            switch ( rtfReader.Keyword )
            {
              // Ignored on read; WriteRtf always writes tsvertalt and a fixed tscellwidthfts
              // value.
              case "tsvertalt":
              case "ssemihidden":
                continue;
              case "tsrowd":
                inRowDefinition = true;
                continue;
              default:
                switch ( rtfReader.Keyword )
                {
                  case "tsbrdrdgl":
                  case "tsbrdrdgr":
                  case "tsbrdrt":
                  case "tsbrdrl":
                  case "tsbrdrr":
                  case "tsbrdrb":
                  case "tsbrdrh":
                  case "tsbrdrv":
                    this.Table.ReadBorder( rtfReader, rtfReader.Keyword );
                    break;
                  default:
                    if ( inRowDefinition && this.Row.ApplyProperty( rtfReader ) || ( this.Paragraph.ApplyControlWord( rtfReader ) || this.String.TryApplyControlWord( rtfReader ) ) )
                      break;
                    RtfDocumentSection.SkipToken( rtfReader );
                    break;
                }
                continue;
            }
          case RtfTokenType.Value:
            RtfPropertyToken token = ( RtfPropertyToken ) rtfReader.CurrentToken;
            switch ( rtfReader.Keyword )
            {
              case "tscellwidthfts":
              case "langfenp":
                continue;
              case "ts":
                // StyleId is taken from the ts value only while it is still -1.
                if ( this.StyleId == -1 )
                {
                  this.StyleId = token.Value;
                  continue;
                }
                continue;
              case "langnp":
                // Same culture rule as the other styles: Culture changes only when the language
                // differs from the document's current culture.
                CultureInfo culture = C1WordDocument.GetCulture( token.Value );
                if ( !( culture == this.Document.CurrentCulture ) )
                {
                  this.Culture = culture;
                  continue;
                }
                continue;
              case "snext":
                this.NextStyleId = token.Value;
                continue;
              default:
                if ( inRowDefinition && this.Row.ApplyProperty( rtfReader ) || ( this.Paragraph.ApplyControlWord( rtfReader ) || this.String.TryApplyControlWord( rtfReader ) ) )
                  continue;
                RtfDocumentSection.SkipToken( rtfReader );
                continue;
            }
          case RtfTokenType.Text2:
            text = rtfReader.Text;
            inRowDefinition = false;
            continue;
          case RtfTokenType.Symbol2:
            if ( text.Length > 0 )
            {
              this.Name = text;
              continue;
            }
            continue;
          case RtfTokenType.Binary:
            continue;
          default:
            RtfDocumentSection.SkipToken( rtfReader );
            continue;
        }
      }
    }

    /// <summary>
    /// Writes the row part first: tsrowd, trftsWidthB, the cell spacing, trcbpat, trcfpat,
    /// tscellwidthfts, tsvertalt and the eight borders in a fixed order. It then writes the
    /// paragraph body from the cell, snext, ssemihidden, the name and a semicolon. The border
    /// keywords are the same set that ReadRtf passes to Table.ReadBorder.
    /// </summary>
    internal override void WriteRtf( RtfWriter rtfWriter )
    {
      rtfWriter.BeginDestination();
      rtfWriter.WriteControlWord( this.Keyword, this.StyleId );
      rtfWriter.WriteText();
      rtfWriter.WriteKeyword( "tsrowd" );
      rtfWriter.WriteControlWord( "trftsWidthB", 3 );
      this.Row.WriteCellSpacing( rtfWriter );
      rtfWriter.WriteControlWord( "trcbpat", 1 );
      rtfWriter.WriteControlWord( "trcfpat", 1 );
      rtfWriter.WriteControlWord( "tscellwidthfts", 0 );
      rtfWriter.WriteKeyword( "tsvertalt" );
      this.Table.WriteBorder( rtfWriter, "tsbrdrdgl" );
      this.Table.WriteBorder( rtfWriter, "tsbrdrdgr" );
      this.Table.WriteBorder( rtfWriter, "tsbrdrt" );
      this.Table.WriteBorder( rtfWriter, "tsbrdrl" );
      this.Table.WriteBorder( rtfWriter, "tsbrdrr" );
      this.Table.WriteBorder( rtfWriter, "tsbrdrb" );
      this.Table.WriteBorder( rtfWriter, "tsbrdrh" );
      this.Table.WriteBorder( rtfWriter, "tsbrdrv" );
      rtfWriter.WriteText();
      this.WriteParagraphBody( rtfWriter );
      rtfWriter.WriteText();
      rtfWriter.WriteControlWord( "snext", this.NextStyleId );
      rtfWriter.WriteText();
      rtfWriter.WriteKeyword( "ssemihidden" );
      rtfWriter.WriteText( this.Name, true, false );
      rtfWriter.WriteSemicolon();
      rtfWriter.EndGroup();
    }

    internal override void ReadXml( System.Xml.XmlReader reader )
    {
    }

    /// <summary>
    /// Writes only a style element containing a pitch child, with no ID or name.
    /// </summary>
    internal override void WriteXml( System.Xml.XmlWriter writer )
    {
      string ns = "http://schemas.microsoft.com/office/word/2003/wordml";
      writer.WriteStartElement( "w", "style", ns );
      writer.WriteStartElement( "w", "pitch", ns );
      writer.WriteAttributeString( "w", "val", ns, "variable" );
      writer.WriteEndElement();
      writer.WriteEndElement();
    }

    internal override void ResetState()
    {
      // After the paragraph-style reset, Initialize replaces the whole table, so Paragraph and
      // String then refer to the new cell's objects.
      base.ResetState();
      this.Initialize();
    }

    /// <summary>
    /// Registers nothing, so when RtfTable.RegisterColors adds a table style to the stylesheet, no
    /// colours are registered for it.
    /// </summary>
    internal override void RegisterColors( C1WordDocument document )
    {
    }
  }
}
