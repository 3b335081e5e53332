using System;
using System.Drawing;
using System.IO;
using System.Xml;

namespace C1.Word.Objects
{
	/// <summary>
	/// Represents a SDT content object. This class cannot be inherited.
	/// </summary>
	/// <remarks>This class is used to wrap TOC output.</remarks>
	public class RtfSdtContent : RtfInnerContent, IDocumentContent, ITocHolder
	{
		#region ** fields
		private RtfHorizontalAlignment _ali;
		private RtfParagraph _sdt;
		private RtfString _sdtEnd;
		private int _id;
		private RtfTocField _toc;
		private string _galr;
		private string _pu;
		#endregion

		#region ** init
		/// <summary>
		/// The SDT paragraph always starts with one string, which SdtText relies on at index 0.
		/// </summary>
		internal RtfSdtContent( RtfObject owner )
			: base( owner )
		{
			_sdtEnd = new RtfString( owner );
			_sdt = new RtfParagraph( owner );
			_sdt.Add( new RtfString( owner ) );
		}
		#endregion

		#region ** object model
		/// <summary>
		/// Gets the sdt object id.
		/// </summary>
		public int Id
		{
			get
			{
				return _id;
			}
			internal set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// Gets the SDT <see cref="RtfParagraph"/> object.
		/// </summary>
		public RtfParagraph SdtParagraph
		{
			get
			{
				return _sdt;
			}
		}

		/// <summary>
		/// Gets the <see cref="RtfString"/> object in the begining of <see cref="RtfSdtContent.SdtParagraph"/>.
		/// </summary>
		public RtfString SdtText
		{
			get
			{
				return ( RtfString )_sdt.Content[0];
			}
		}

		/// <summary>
		/// Gets the <see cref="RtfString"/> object in the ending of <see cref="RtfSdtContent"/>.
		/// </summary>
		public RtfString SdtEndText
		{
			get
			{
				return _sdtEnd;
			}
		}

		/// <summary>
		/// Gets the <see cref="RtfTocField"/> field object.
		/// </summary>
		public RtfTocField TocField
		{
			get
			{
				return _toc;
			}
			set
			{
				_toc = value;
			}
		}

		/// <summary>
		/// Gets the docPartGallery value.
		/// </summary>
		public string PartGallery
		{
			get
			{
				return _galr;
			}
			internal set
			{
				_galr = value;
			}
		}

		/// <summary>
		/// Gets the docPartUnique value.
		/// </summary>
		public string PartUnique
		{
			get
			{
				return _pu;
			}
			internal set
			{
				_pu = value;
			}
		}

		/// <summary>
		/// Gets or sets the value that represents alignment.
		/// </summary>
		public RtfHorizontalAlignment Alignment
		{
			get
			{
				return _ali;
			}
			// Setting alignment also updates the document's current alignment so later paragraphs
			// inherit it.
			set
			{
				Document.CurrentAlignment = _ali = value;
			}
		}
		#endregion

		#region ** parse

		internal override void ReadRtf( RtfReader docReader )
		{
			if ( !RtfContent.ReadContents( docReader, this ) )
				RtfDocumentSection.SkipToken( docReader );
		}
		#endregion

		#region ** render

		/// <summary>
		/// Writes a paragraph reset, alignment and a right dot-leader tab at the page width, the
		/// same pattern ReadItem uses to recognise this content on read.
		/// </summary>
		internal override void WriteRtf( RtfWriter docWriter )
		{
			docWriter.WriteKeyword( "pard" );
			docWriter.WriteKeyword( "plain" );

			switch ( this.Alignment )
			{
				case RtfHorizontalAlignment.Center:
					docWriter.WriteKeyword( "qc" );
					break;
				case RtfHorizontalAlignment.Justify:
					docWriter.WriteKeyword( "qj" );
					break;
				case RtfHorizontalAlignment.Left:
					docWriter.WriteKeyword( "ql" );
					break;
				case RtfHorizontalAlignment.Right:
					docWriter.WriteKeyword( "qr" );
					break;
			}

			docWriter.WriteKeyword( "tqr" );
			docWriter.WriteKeyword( "tldot" );

			SizeF sSize = Document.PageSize;
			docWriter.WriteControlWord( "tx", sSize.Width );

			docWriter.WriteKeyword( "nowidctlpar" );

			_sdt.WriteParagraphFormatting( docWriter );

			base.WriteRtf( docWriter );
		}
		#endregion

		#region ** xml

		internal override void ReadXml( XmlReader reader )
		{
		}

		internal override void WriteXml( XmlWriter writer )
		{
			string defNS = "http://schemas.microsoft.com/office/word/2003/wordml";
			writer.WriteStartElement( "wx", "sect", defNS );
			writer.WriteEndElement();
		}
		#endregion

		#region ** text

		internal override void ReadText( TextReader reader )
		{
		}

		internal override void WriteText( TextWriter writer )
		{
			base.WriteText( writer );
		}
		#endregion

		#region ** object model
		/// <summary>
		/// List markers and paragraphs are accepted without the base check; everything else must be
		/// paragraph content.
		/// </summary>
		internal override bool ValidateItem( RtfObject value )
		{
			if ( value is RtfListText )
				return true;
			if ( value is RtfParagraph )
				return true;

			if ( ! ( value is IParagraphContent ) )
				throw new ArgumentException( "Collection for only IParagraphContent objects." );
			return base.ValidateItem( value );
		}
		#endregion
	}
}
