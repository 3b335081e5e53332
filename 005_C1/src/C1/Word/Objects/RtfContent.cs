/*
 * Holds an ordered list of document objects and moves it to and from RTF and plain text. Reading
 * starts in ReadContents, which pulls tokens until the group that was open on entry closes. Each
 * token is handed to ReadItem, which asks CreateItem to build an object for a keyword and then
 * puts it either in the collection or in the current paragraph content, passed along by reference
 * between calls. Writing gathers runs of consecutive paragraph content under a temporary
 * paragraph, so loose inline objects come out inside a paragraph. The reader's State.InParagraph
 * flag is set and cleared by ReadContents and passed into each token read.
 */
using System.IO;
using System.Xml;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents content of RTF document.
	/// </summary>
	public abstract class RtfContent : RtfCollection, IRtfContent
	{
		internal RtfContent( RtfObject owner )
			: base( owner )
		{
		}

		/// <summary>
		/// Current content circuit.
		/// </summary>
		public RtfObject Current
		{
			get
			{
				// With no items yet the owner is returned in place of the last item.
				if ( LastItem == null )
					return Owner;
				return LastItem;
			}
		}

		#region ** parse

		internal override void ReadRtf( RtfReader docReader )
		{
		}
		#endregion

		#region ** render

		/// <summary>
		/// When the owner is a section, items such as [run A, run B, table, run C] are written as
		/// paragraph(A, B), table, paragraph(C); clones go into the temporary paragraph, so the
		/// collection's own items are not moved.
		/// </summary>
		internal override void WriteRtf( RtfWriter docWriter )
		{
			RtfParagraph collectParagraph = null;
			// Grouping happens only under a section owner; under any other owner each item writes
			// itself as it stands.
			RtfSection rtfSection = Owner as RtfSection;

			foreach ( RtfObject rtfobj in this )
			{
				if ( !rtfobj.IsEmpty )
				{
					if ( rtfSection != null && rtfobj.IsParContent )
					{
						if ( collectParagraph == null )
							collectParagraph = new RtfParagraph( rtfSection );
						collectParagraph.Add( rtfobj.Clone() );
					}
					else
					{
						// A non-paragraph item ends the current run, so the gathered paragraph is
						// flushed first to keep output in item order.
						if ( collectParagraph != null )
						{
							collectParagraph.WriteRtf( docWriter );
							collectParagraph = null;
						}
						rtfobj.WriteRtf( docWriter );
					}
				}
			}

			// Flushes a run that reaches the end of the collection.
			if ( collectParagraph != null )
				collectParagraph.WriteRtf( docWriter );
		}
		#endregion

		#region ** xml

		internal override void ReadXml( XmlReader reader )
		{
		}

		internal override void WriteXml( XmlWriter writer )
		{
			foreach ( RtfObject rtfobj in this )
			{
				// XML output writes each non-empty item directly, with no paragraph grouping.
				if ( !rtfobj.IsEmpty )
					rtfobj.WriteXml( writer );
			}
		}
		#endregion

		#region ** text

		internal override void ReadText( TextReader reader )
		{
		}

		/// <summary>
		/// Same grouping as WriteRtf, but the owner check is repeated for each item.
		/// </summary>
		internal override void WriteText( TextWriter writer )
		{
			RtfParagraph collectParagraph = null;

			foreach ( RtfObject rtfobj in this )
			{
				if ( !rtfobj.IsEmpty )
				{
					RtfSection rtfSection = Owner as RtfSection;
					if ( rtfSection != null && rtfobj.IsParContent )
					{
						if ( collectParagraph == null )
							collectParagraph = new RtfParagraph( rtfSection );
						collectParagraph.Add( rtfobj.Clone() );
					}
					else
					{
						if ( collectParagraph != null )
						{
							collectParagraph.WriteText( writer );
							collectParagraph = null;
						}
						rtfobj.WriteText( writer );
					}
				}
			}

			if ( collectParagraph != null )
				collectParagraph.WriteText( writer );
		}
		#endregion

		#region ** static methods

		/// <summary>
		/// Returns true when a created item leaves the depth below the start, or when the group
		/// closes after at least one item was added; false when it closes with nothing added; if
		/// tokens run out, the reader's AtEnd value.
		/// </summary>
		internal static bool ReadContents( RtfReader docReader, IRtfContent content )
		{
			// Depth on entry; a closing group token that leaves the depth below it ends this
			// content.
			int level = docReader.Level;
			int startCount = content.Count;

			docReader.State.InParagraph = false;
			RtfParagraphContent contentParagraph = null;
			while ( docReader.ReadNextContent( false, docReader.State.InParagraph ) )
			{
				if ( ReadItem( docReader, content, ref contentParagraph ) )
				{
					// Item readers may consume tokens past the closing brace of this group; a
					// lower depth means the group is finished.
					if ( level > docReader.Level )
						return true;
					docReader.State.InParagraph = true;
					continue;
				}

				switch ( docReader.TokenType )
				{
					case RtfTokenType.Binary:
						continue;
					case RtfTokenType.Text2:
						continue; // content
					case RtfTokenType.Keyword:
					case RtfTokenType.Value:
						// Inside field content, keywords the field does not claim are skipped with
						// their data; other keywords are ignored.
						if ( content is IFieldContent && !( ( IFieldContent )content ).ContainsField( docReader ) )
						{
							RtfDocumentSection.SkipToken( docReader );
							continue;
						}

						continue;
					case RtfTokenType.GroupStart:
					case RtfTokenType.GroupEnd:
						RtfGroupToken rtg = ( RtfGroupToken )docReader.CurrentToken;
						if ( level > docReader.Level && rtg.IsClosed )
							return content.Count > startCount;

						// An opening brace clears the in-paragraph flag before the next read.
						if ( docReader.State.InParagraph && !rtg.IsClosed )
							docReader.State.InParagraph = false;

						C1WordDocument.Assert( level <= docReader.Level );
						continue;
				}

				// skip
				RtfDocumentSection.SkipToken( docReader );
			}

			return docReader.AtEnd;
		}

		/// <summary>
		/// Returns false only when CreateItem built nothing, so the caller handles the token
		/// itself. RtfEmpty means CreateItem already stored its result.
		/// </summary>
		internal static bool ReadItem( RtfReader docReader, IRtfContent content, ref RtfParagraphContent contentObject )
		{
			RtfObject v = CreateItem( docReader, content, ref contentObject );
			if ( v == null )
				return false;

			if ( !( v is RtfEmpty ) )
			{
				RtfListText listText = v as RtfListText;
				if ( listText != null )
				{
					// The first list text with no open paragraph creates one, aligned like the
					// list text, and makes its content the target.
					if ( contentObject == null )
					{
						// first item
						RtfParagraph para = new RtfParagraph( v.Owner );
						para.Alignment = listText.Alignment;
						content.Add( para );
						contentObject = para.Content;
					}

					contentObject.Add( v );
					// The owning paragraph then reads the formatting and text that follow the list
					// text.
					contentObject.ParagraphOwner.ReadRtf( docReader );
				}
				else if ( contentObject != null && v is IParagraphContent )
					contentObject.Add( v );
				else
				{
					// A paragraph replaces the target content with its own; other block items such
					// as tables leave the current target in place.
					if ( v is RtfParagraph )
						contentObject = null;

					content.Add( v );

					RtfParagraph par = v as RtfParagraph;
					if ( par != null )
						contentObject = par.Content;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns null to let the caller skip the token, RtfEmpty when the result was already
		/// stored, or else the object to add. With no target yet, a paragraph or hyperlink
		/// container supplies its own content.
		/// </summary>
		private static RtfObject CreateItem( RtfReader docReader, IRtfContent content, ref RtfParagraphContent contentObject )
		{
			RtfObject rtfObject = content as RtfObject;

			if ( contentObject == null )
			{
				RtfParagraph par = content as RtfParagraph;
				if ( par != null )
					contentObject = par.Content;
				else
				{
					RtfHyperlink hl = content as RtfHyperlink;
					if ( hl != null )
						contentObject = hl.Content;
				}
			}

			// Formatting starts a text run; with no target, a paragraph with the document's
			// current alignment is created and added first.
			if ( docReader.IsFormatting )
			{
				// new paragraph
				if ( contentObject == null )
				{
					// first item
					RtfParagraph para = new RtfParagraph( rtfObject );
					para.Alignment = rtfObject.Document.CurrentAlignment;
					contentObject = para.Content;
					content.Add( para );
				}
				contentObject.AddTextRun( docReader, null );
				return new RtfEmpty();
			}

			// The next token is read and marked for reuse so the keyword switch below sees it.
			if ( docReader.IsBreak )
			{
				// level change
				if ( !docReader.ReadNextContent( false, false ) )
					return null;
				docReader.SetReuseCurrent( true );
			}

			if ( docReader.TokenType == RtfTokenType.Keyword )
			{
				switch ( docReader.Keyword )
				{
					case "line":
						return new RtfLineBreak( rtfObject );

					case "column":
						return new RtfColumnBreak( rtfObject );

					case "page":
						return new RtfPageBreak( rtfObject );

					case "pict":
						RtfPicture rtfPict = new RtfPicture( rtfObject );
						rtfPict.ReadRtf( docReader );
						return rtfPict;

					case "shppict":
						RtfPictureShape shapePict = new RtfPictureShape( rtfObject );
						shapePict.ReadContent( docReader );
						return shapePict;

					case "listtext":
						RtfListText listText = new RtfListText( contentObject != null ? contentObject : rtfObject );
						listText.ReadRtf( docReader );
						return listText;

					case "pard":
						// A pard in a paragraph that already holds list text rereads that
						// paragraph and updates the list text; null is returned so nothing new is
						// added.
						if ( contentObject != null && contentObject.GetListTexts( false ).Count > 0 )
						{
							RtfParagraph p = contentObject.ParagraphOwner;

							int listLevel = p.HasBottomBorder;
							int listId = p.HasRightBorder;
							p.ReadRtf( docReader );

							// level correction
							RtfListText lp = ( ( RtfInnerContent )contentObject ).OwnerDocument as RtfListText;
							if ( lp != null )
							{
								// New HasRightBorder and HasBottomBorder values win, and the
								// values from before the read fill in the -1 gaps: 3 and 1 before,
								// -1 and -1 after, gives ListId 3 and ListLevel 1.
								if ( p.HasRightBorder != -1 )
								{
									lp.ListId = p.HasRightBorder;

									if ( p.HasBottomBorder != -1 )
										lp.ListLevel = p.HasBottomBorder;
									else
										lp.ListLevel = 0;

								}
								else if ( listId != -1 )
								{
									lp.ListId = listId;

									if ( p.HasBottomBorder != -1 )
										lp.ListLevel = p.HasBottomBorder;
									else if ( listLevel != -1 )
										lp.ListLevel = listLevel;
								}
							}

							return null;
						}
						else
						{
							RtfParagraph para = new RtfParagraph( rtfObject );
							// Alignment is captured before ResetParagraph and the read, and put
							// back on the state when the paragraph ends with par after changing
							// it.
							RtfHorizontalAlignment alignment = para.Alignment = docReader.State.CurrentAlignment;
							docReader.State.ResetParagraph();
							para.ReadRtf( docReader );

							// A tqr tab stop starts table of contents output: the rest is read
							// into an RtfSdtContent with the same alignment, which is returned in
							// place of the paragraph.
							if ( docReader.Keyword == "par" && alignment != docReader.State.CurrentAlignment )
								docReader.State.CurrentAlignment = alignment;
							else if ( docReader.Keyword == "tqr" )
							{
								// TOC interitance
								RtfSdtContent cont = new RtfSdtContent( rtfObject ) { Alignment = para.Alignment };
								cont.ReadRtf( docReader );
								return cont;
							}

							return para;
						}
					case "par":
						{
							// A par with no open paragraph creates an empty one; each par appends
							// an empty string as the paragraph mark.
							if ( contentObject == null )
							{
								// first paragraph mark
								RtfParagraph para = new RtfParagraph( rtfObject );
								contentObject = para.Content;
								content.Add( para );
							}

							// add empty paragraph mark
							RtfString rtfStr = new RtfString( contentObject );
							contentObject.Add( rtfStr );

							// The par token is consumed here rather than reused.
							docReader.SetReuseCurrent( false );
							return new RtfEmpty();
						}
					case "bkmkstart":
						RtfBookmarkStart bookmarkStart = new RtfBookmarkStart( rtfObject );
						bookmarkStart.ReadRtf( docReader );
						// Bookmark starts are also added to the main section's AllBordersUniform
						// collection.
						rtfObject.Document.MainSection.AllBordersUniform.Add( bookmarkStart );
						return bookmarkStart;

					case "bkmkend":
						RtfBookmarkEnd bookmarkEnd = new RtfBookmarkEnd( rtfObject );
						bookmarkEnd.ReadRtf( docReader );
						return bookmarkEnd;

					case "shpgrp":
						RtfDrawingCanvas canvas = new RtfDrawingCanvas( rtfObject );
						canvas.ReadRtf( docReader );
						return canvas;

					case "field":
						return RtfField.ParseField( docReader, rtfObject );

					case "trowd":
						RtfTable rtfTable = new RtfTable( rtfObject );
						rtfTable.ReadRtf( docReader );
						return rtfTable;
				}
			}

			return null;// skip
		}

		/// <summary>
		/// Discards tokens until the group open on entry closes or input ends.
		/// </summary>
		internal static void SkipGroup( RtfReader docReader )
		{
			int level = docReader.Level;
			while ( docReader.ReadNextContent( false, false ) )
			{
				if ( docReader.TokenType == RtfTokenType.GroupStart || docReader.TokenType == RtfTokenType.GroupEnd )
				{
					RtfGroupToken rtg = ( RtfGroupToken )docReader.CurrentToken;
					if ( level > docReader.Level && rtg.IsClosed )
						break;
				}
			}
		}
		#endregion
	}
}
