/*
 * Holds the document's stylesheet. ReadRtf creates one style object for each group, choosing the
 * type from the group's first keyword. ValidateItem gives each style that lacks an ID the next
 * number from one of two counters, and WriteRtf and WriteXml emit the styles in collection order.
 * Lookups work by name through the string indexer, or by style keyword and ID through FindStyle.
 */
using C1.Util;

namespace C1.Word.Objects
{
  public class RtfStyleCollection
    : RtfCollection
  {
    /// <summary>
    /// Paragraph styles, including table styles, are numbered from 0; every other kind of style is
    /// numbered from 10.
    /// </summary>
    private int nextParagraphStyleId;

    private int nextOtherStyleId;

    internal RtfStyleCollection( RtfDocumentSection owner )
      : base( owner )
    {
      this.Initialize();
    }

    private void Initialize()
    {
      this.nextOtherStyleId = 10;
      this.nextParagraphStyleId = 0;
    }

    public RtfStyle this[ string name ]
    {
      get
      {
        // Matching is case-insensitive, and a null name throws before the loop starts. An exact
        // match returns at once. Otherwise the result is the first style whose name ends in the
        // same four characters as the requested one, or null; for example, "My Heading 1" falls
        // back to a style named "Heading 1" because both end in "ng 1".
        string value = ( string )name.ToLower();
        RtfStyle result = ( RtfStyle )null;
        foreach ( RtfStyle rtfStyle in ( RtfCollection )this )
        {
          string str = ( string )rtfStyle.Name.ToLower();
          if ( value.Equals( str ) )
            return rtfStyle;
          if ( result == null && ( value.Length >= 4 || str.Length >= 4 ) && ( value.Length >= 4 && str.Length >= 4 && value.Substring( value.Length - 4 ).Equals( str.Substring( str.Length - 4 ) ) ) )
            result = rtfStyle;
        }
        return result;
      }
    }

    internal int NextParagraphStyleId
    {
      get
      {
        return this.nextParagraphStyleId;
      }
    }

    internal int NextOtherStyleId
    {
      get
      {
        return this.nextOtherStyleId;
      }
    }

    /// <summary>
    /// Returns the style with this keyword whose StyleId equals id, or the first style with this
    /// keyword when id is negative or no ID matches. If no style has this keyword, s and ts return
    /// a new paragraph or table style that is owned by this collection but not added to it; any
    /// other keyword returns null.
    /// </summary>
    internal RtfStyle FindStyle( string keyword, int id = -1 )
    {
      RtfStyle firstMatch = ( RtfStyle )null;
      foreach ( RtfStyle rtfStyle in ( RtfCollection )this )
      {
        if ( keyword.ToLower().Equals( ( object )rtfStyle.Keyword.ToLower() ) )
        {
          if ( firstMatch == null )
            firstMatch = rtfStyle;
          if ( id < 0 || id == rtfStyle.StyleId )
            return rtfStyle;
        }
      }
      if ( firstMatch == null )
      {
        switch ( keyword.ToLower() )
        {
          case "s":
            firstMatch = ( RtfStyle )new RtfParagraphStyle( ( RtfObject )this );
            break;
          case "ts":
            firstMatch = ( RtfStyle )new RtfTableStyle( ( RtfObject )this );
            break;
        }
      }
      return firstMatch;
    }

    internal override void ReadRtf( RtfReader rtfReader )
    {
      // Reader level on entry; a closing group token read below this level ends the stylesheet.
      int level = rtfReader.Level;
      while ( rtfReader.ReadNextContent( true, false ) )
      {
        switch ( rtfReader.TokenType )
        {
          case RtfTokenType.GroupStart:
          case RtfTokenType.GroupEnd:
            RtfGroupToken groupToken = ( RtfGroupToken )rtfReader.CurrentToken;
            if ( level > rtfReader.Level && groupToken.IsClosing )
              return;
            // Reads the token after the opening brace and marks it for reuse, so the chosen
            // style's ReadRtf sees its own keyword again and can take StyleId from it.
            if ( rtfReader.ReadNextContent( false, false ) )
            {
              rtfReader.SetReuseCurrent( true );
              switch ( rtfReader.Keyword )
              {
                case "s":
                  RtfParagraphStyle rtfParagraphStyle = new RtfParagraphStyle( ( RtfObject )this );
                  rtfParagraphStyle.ReadRtf( rtfReader );
                  this.Add( ( RtfObject )rtfParagraphStyle );
                  break;
                case "cs":
                  RtfCharacterStyle rtfCharacterStyle = new RtfCharacterStyle( ( RtfObject )this );
                  rtfCharacterStyle.ReadRtf( rtfReader );
                  this.Add( ( RtfObject )rtfCharacterStyle );
                  break;
                case "ts":
                  RtfTableStyle rtfTableStyle = new RtfTableStyle( ( RtfObject )this );
                  rtfTableStyle.ReadRtf( rtfReader );
                  this.Add( ( RtfObject )rtfTableStyle );
                  break;
                case "ls":
                  RtfListStyle rtfListStyle = new RtfListStyle( ( RtfObject )this );
                  rtfListStyle.ReadRtf( rtfReader );
                  this.Add( ( RtfObject )rtfListStyle );
                  break;
                default:
                  // A group without a recognised style keyword becomes a paragraph style only when
                  // it is the first entry; later groups of this kind are not read into a style.
                  if ( this.Count == 0 )
                  {
                    RtfParagraphStyle defaultStyle = new RtfParagraphStyle( ( RtfObject )this );
                    defaultStyle.ReadRtf( rtfReader );
                    this.Add( ( RtfObject )defaultStyle );
                    break;
                  }
                  break;
              }
            }
            else
              break;
            break;
          case RtfTokenType.Binary:
            break;
          case RtfTokenType.Text2:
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
      // Each style writes its own group inside the stylesheet group.
      rtfWriter.WriteKeyword( "stylesheet" );
      foreach ( RtfStyle rtfStyle in ( RtfCollection )this )
        rtfStyle.WriteRtf( rtfWriter );
      rtfWriter.EndGroup();
    }

    internal override void ReadXml( System.Xml.XmlReader reader )
    {
    }

    internal override void WriteXml( System.Xml.XmlWriter writer )
    {
      string ns = "http://schemas.microsoft.com/office/word/2003/wordml";
      writer.WriteStartElement( "w", "styles", ns );
      writer.WriteStartElement( "w", "versionOfBuiltInStylenames", ns );
      writer.WriteAttributeString( "w", "val", ns, "4" );
      writer.WriteEndElement();
      foreach ( RtfStyle rtfStyle in ( RtfCollection )this )
        rtfStyle.WriteXml( writer );
      writer.WriteEndElement();
    }

    internal override void ReadText( System.IO.TextReader reader )
    {
    }

    internal override void WriteText( System.IO.TextWriter writer )
    {
    }

    public new RtfStyle this[ int index ]
    {
      get
      {
        return ( RtfStyle )( ( RtfCollection )this )[ index ];
      }
      set
      {
        ( ( RtfCollection )this )[ index ] = ( RtfObject )value;
      }
    }

    public override RtfCollection Clone( RtfObject owner )
    {
      // The clones go into the owner section's existing Styles collection, which is cleared first
      // and then returned in place of a new collection.
      if ( !( owner is RtfDocumentSection ) )
        throw new System.FormatException( "The owner is RTF document main section only." );
      RtfStyleCollection styleCollection = ( ( RtfDocumentSection )owner ).Styles;
      styleCollection.Clear();
      for ( int index = 0; index < this.Count; ++index )
      {
        RtfStyle rtfStyle = ( RtfStyle )this[ index ].Clone();
        styleCollection.Add( ( RtfObject )rtfStyle );
      }
      return ( RtfCollection )styleCollection;
    }

    internal override bool ValidateItem( RtfObject item )
    {
      if ( !( item is RtfStyle ) )
        throw new System.ArgumentException( "Collection for only RTF style objects." );
      // Styles that already carry an ID leave the counters unchanged. Items with no ID that arrive
      // here in the order paragraph, character, paragraph are assigned 0, 10 and 1.
      if ( ( ( RtfStyle )item ).StyleId < 0 )
      {
        if ( item is RtfParagraphStyle )
        {
          ( ( RtfStyle )item ).StyleId = this.nextParagraphStyleId;
          ++this.nextParagraphStyleId;
        }
        else
        {
          ( ( RtfStyle )item ).StyleId = this.nextOtherStyleId;
          ++this.nextOtherStyleId;
        }
      }
      return base.ValidateItem( item );
    }

    internal override void ResetState()
    {
      // After the base reset, both counters start again at 0 and 10.
      base.ResetState();
      this.Initialize();
    }
  }
}
